using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace NationalInstruments.VeriStand.SystemStorage
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(RootType))]
    [System.Xml.Serialization.XmlInclude(typeof(TargetSectionsType))]
    [System.Xml.Serialization.XmlInclude(typeof(TargetType))]
    [System.Xml.Serialization.XmlInclude(typeof(SectionType))]
    [System.Xml.Serialization.XmlInclude(typeof(WaveformType))]
    [System.Xml.Serialization.XmlInclude(typeof(ChannelType))]
    [System.Xml.Serialization.XmlInclude(typeof(AliasType))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class BaseNodeType : ICloneable, INotifyCollectionChanged, IComparable, IComparable<BaseNodeType>, ICollectionChangedHelper, ITreeCopy, IDisposable, INotifyPropertyChanged
    {

        #region ITreeCopy Implementation
        public virtual BaseNodeType ShallowCopy()
        {
            return Clone();
        }

        public virtual BaseNodeType DeepCopy()
        {
            return Clone();
        }
        #endregion
    }
}
