#pragma warning disable 1591

namespace NationalInstruments.VeriStand.SystemStorage {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayDictionaryProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DictionaryProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VariantProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DependentFileProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataSourceNodeProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DependentNodeProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayBooleanProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayI16Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayI32Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayI64Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayU16Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayU32Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayU64Property))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayDoubleProperty))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayStringProperty))]
    public class BaseCustomNodeProperty : System.ICloneable, System.IDisposable, System.ComponentModel.INotifyPropertyChanged {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        protected PropertyType OwnerPropertyType { get; set; }

        public BaseCustomNodeProperty() {}
        internal BaseCustomNodeProperty(PropertyType owner) {
            this.OwnerPropertyType = owner;
        }

        public BaseCustomNodeProperty(BaseCustomNodeProperty toCopy) {}

        private bool _disposed;
        
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        ~BaseCustomNodeProperty()
        {
            Dispose(false);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    SetOwningPropertyType(null);
                }
            }
            _disposed = true;
        }

        object System.ICloneable.Clone() {
            return Clone();
        }
        
        public BaseCustomNodeProperty Clone() { 
            return new BaseCustomNodeProperty(this);
        }

        internal void SetOwningPropertyType(PropertyType owner)
        {
            var prevOwner = this.OwnerPropertyType;
            if (prevOwner != null)
            {
                this.PropertyChanged -= prevOwner.Item_PropertyChanged;
                this.OwnerPropertyType = null;
            }
            if (owner != null)
            {
                this.OwnerPropertyType = owner;
                this.PropertyChanged += owner.Item_PropertyChanged;
                this.RaisePropertyChanged("owner");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
