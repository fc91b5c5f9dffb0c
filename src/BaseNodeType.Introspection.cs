/*
 * Exposes the numeric ID and the parent link. Setting ID moves the node's IDManagement cache entry
 * from the old ID to the new one.
 */
using System;
using System.Xml.Serialization;
namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region Introspection
        [XmlIgnore]
        public UInt64 ID
        {
            get
            {
                return (m_id);
            }
            set
            {
                // Remove before add, so the node ends up cached only under the new ID.
                IDManagement.theInstance.RemoveNodeFromCache(m_id);
                IDManagement.theInstance.AddNodeToCache(value, this);
                m_id = value;
            }
        }

        [XmlIgnore]
        internal BaseNodeType m_parent { get; set; }

        #endregion

    }
}
