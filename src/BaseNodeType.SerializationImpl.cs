/*
 * Exposes the temporary property list, marked XmlIgnore so underscore-named properties are never
 * written out. Assigning a different list instance raises PropertyChanged.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region implementation


        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<PropertyType> TempProperties
        {
            get
            {
                return this.tempPropertiesField;
            }
            set
            {
                // Reference comparison, so assigning the same instance again raises nothing.
                if ((this.tempPropertiesField != value))
                {
                    this.tempPropertiesField = value;
                    RaisePropertyChanged(nameof(TempProperties));
                }
            }
        }
        #endregion
    }
}
