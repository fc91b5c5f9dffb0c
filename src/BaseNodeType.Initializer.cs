/*
 * Builds and tears down nodes. Each constructor takes a fresh ID from the shared IDManagement
 * instance and starts with no parent and empty observer, dependent, property, temp-property and
 * error collections. It registers the node in the ID cache and hooks the node's own
 * PropertyChanged handler, so that changes reach observers. The copy constructor also copies name,
 * description, type GUID, cloned properties and public errors, but gets a new Identifier. Dispose
 * runs once, whether called directly or through the finalizer; it removes the cache entry and
 * unhooks the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Initializers and Copy Constructor
    /// </summary>
    public partial class BaseNodeType
    {
        #region Constructors & Destructor
        /// <summary>
        /// Used where values are filled in afterwards; name, type GUID and description start empty
        /// and Identifier is not assigned.
        /// </summary>
        internal BaseNodeType()
        {
            m_id = IDManagement.theInstance.GetNextAvailableID();
            m_parent = null;
            m_observerContainer = new HashSet<BaseNodeType>();
            m_dependentContainer = new Dictionary<BaseNodeType, HashSet<string>>();
            this.nameField = String.Empty;
            this.typeGUIDField = String.Empty;
            this.descriptionField = String.Empty;
            autoErrCache = new Dictionary<string, ErrorEntry>();
            this.propertiesField = new System.Collections.Generic.List<PropertyType>();
            this.tempPropertiesField = new System.Collections.Generic.List<PropertyType>();
            this.errorsField = new List<ErrorEntry>();
            IDManagement.theInstance.AddNodeToCache(m_id, this);
            this.PropertyChanged += BaseNodeType_PropertyChangedHandler;
        }

        public BaseNodeType(string nodeName, string type_guid)
        {
            // Check for valid namesStr
            if (!NodeNameValidator.ValidateNameFormat(nodeName))
            {
                // Thrown before any ID is allocated or cached, so an invalid name leaves no entry
                // in IDManagement.
                throw new ArgumentException("Node name cannot contain the following characters: \n" +
                                                   @",ASCII Ranges(0x00-0x1F)," +
                                                   @"DELL char" +
                                                   "and start or end with character /",
                                                   "nodeName " + nodeName);
            }

            m_id = IDManagement.theInstance.GetNextAvailableID();
            m_parent = null;
            m_observerContainer = new HashSet<BaseNodeType>();
            m_dependentContainer = new Dictionary<BaseNodeType, HashSet<string>>();
            autoErrCache = new Dictionary<string, ErrorEntry>();
            this.propertiesField = new List<PropertyType>();
            this.tempPropertiesField = new List<PropertyType>();
            this.errorsField = new List<ErrorEntry>();
            this.descriptionField = string.Empty;
            // Set through the properties, but the node's handler is attached only below, so these
            // assignments notify nobody.
            Name = nodeName;
            TypeGUID = type_guid;
            Identifier = Guid.NewGuid();
            IDManagement.theInstance.AddNodeToCache(m_id, this);
            this.PropertyChanged += BaseNodeType_PropertyChangedHandler;
        }

        public BaseNodeType(BaseNodeType toCopy)
        {
            m_id = IDManagement.theInstance.GetNextAvailableID();
            m_parent = null;
            m_observerContainer = new HashSet<BaseNodeType>();
            m_dependentContainer = new Dictionary<BaseNodeType, HashSet<string>>();
            autoErrCache = new Dictionary<string, ErrorEntry>();
            this.propertiesField = new List<PropertyType>();
            this.tempPropertiesField = new List<PropertyType>();
            this.errorsField = new List<ErrorEntry>();
            Name = toCopy.Name;
            Description = toCopy.Description;
            TypeGUID = toCopy.TypeGUID;
            Identifier = Guid.NewGuid();
            IDManagement.theInstance.AddNodeToCache(m_id, this);
            // Plain assignment; the event has no subscribers yet at this point, so the result is
            // the same single subscription as in the other constructors.
            PropertyChanged = BaseNodeType_PropertyChangedHandler;

            // Properties are cloned by value and re-owned; the new node has no root, so no
            // relinking happens here.
            DuplicatePropertiesValueOnly(toCopy);
            DuplicatePublicErrors(toCopy);
        }
        ~BaseNodeType()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// When called from the finalizer, disposing is false and the properties are left alone;
        /// the handler unhook and cache removal run in both paths.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                foreach (var prop in this.Properties.Concat(this.TempProperties))
                    prop.Dispose();
            }
            this.PropertyChanged -= BaseNodeType_PropertyChangedHandler;
            IDManagement.theInstance.RemoveNodeFromCache(m_id);
            _disposed = true;
        }

        #endregion
    }
}
