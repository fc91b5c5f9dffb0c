/*
 * Adds the class's shared error code, collection-change forwarding, ordering, string form and a
 * few private fields. OnCollectionChanged first tells every observing node, through
 * notifyObservingNodes, that a collection changed, and then raises CollectionChanged to direct
 * subscribers. Nodes compare only by numeric ID, so ordering ignores names, and comparing with an
 * object that is not a BaseNodeType throws. ToString returns Name.
 */
using System;
using System.Collections.Generic;


namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// BaseType node's constant definition.
    /// </summary>
    public partial class BaseNodeType
    {
        /// <summary>
        /// Code carried by every Error this class builds when moving a node or removing a property
        /// fails.
        /// </summary>
        private const ErrorCode K_SYSTEM_STORAGE_ERROR = unchecked((ErrorCode)(-307676));

        #region ICollectionChangedHelper Implementation
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;
        public void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_COLLECTION_CHANGED, null));
            if (CollectionChanged != null)
            {
                CollectionChanged(this, e);
            }
        }
        #endregion

        #region IComparable Implementation
        public int CompareTo(System.Object obj)
        {
            if (obj is BaseNodeType)
            {
                BaseNodeType o = (obj as BaseNodeType);
                return CompareTo(o);
            }

            throw new ArgumentException("Object is not a BaseNodeType");
        }


        public int CompareTo(BaseNodeType other)
        {
            return this.ID.CompareTo(other.ID);
        }
        #endregion

        #region Object overrides

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region private fields
        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<string, ErrorEntry> autoErrCache = new Dictionary<string, ErrorEntry>();

        [System.Xml.Serialization.XmlIgnore]
        private List<PropertyType> tempPropertiesField;
        private bool _disposed;
        #endregion
    }
}
