namespace NationalInstruments.VeriStand.SystemStorage
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VariantProperty : BaseCustomNodeProperty, System.ICloneable {
        
        private byte[] typeField;
        
        private byte[] dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Type {
            get {
                return this.typeField;
            }
            set {
                if ((object.ReferenceEquals(this.typeField, value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                if ((object.ReferenceEquals(this.dataField, value) != true)) {
                    this.dataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        public VariantProperty() {
            
            this.Type = null;
        }

        internal VariantProperty(PropertyType owner)
            :base(owner) {
        }

        public VariantProperty(VariantProperty toCopy)
            :base(toCopy) {
            CopyTypeValueAsNeeded(ref toCopy.typeField, ref toCopy.dataField);
        }

        public void CopyTypeValueAsNeeded(ref byte[] typeIn, ref byte[] dataIn)
        {
            if (SimpleArrayUtils.CopyArrayValueAsNeeded(ref this.typeField, ref typeIn))
            {
                this.RaisePropertyChanged("Type");
            }
            if (SimpleArrayUtils.CopyArrayValueAsNeeded(ref this.dataField, ref dataIn))
            {
                this.RaisePropertyChanged("Data");
            }
        }

        public void GetTypeValueDataCopy(out byte[] typeOut, out byte[] dataOut)
        {
            typeOut = SimpleArrayUtils.GetArrayValueDataCopy(ref this.typeField);
            dataOut = SimpleArrayUtils.GetArrayValueDataCopy(ref this.dataField);
        }

        #region ICloneable Members

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        public VariantProperty Clone()
        {
            return new VariantProperty(this);
        }

        #endregion
    }

}
