namespace NationalInstruments.VeriStand.SystemStorage
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// A link from a node's property to any other node of the tree. The sibling of
    /// DataSourceNodeProperty, which links to a channel.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DependentNodeProperty : BaseCustomNodeProperty, IDisposable, ICloneable, IResetable
    {
        // Add on to resolve node dependency.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private global::NationalInstruments.VeriStand.SystemStorage.BaseNodeType m_dependentObjectField;

        private bool disposed;

        private string pathField;

        /// <remarks/>
        public DependentNodeProperty()
        {
            this.Path = string.Empty;
            this.m_dependentObject = null;
        }

        internal DependentNodeProperty(PropertyType owner)
            : base(owner)
        {
            this.Path = string.Empty;
            this.m_dependentObject = null;
        }

        /// <remarks/>
        public DependentNodeProperty(DependentNodeProperty toCopy)
            : base(toCopy)
        {
            toCopy.RefreshNodePath();
            this.Path = toCopy.Path;
            this.m_dependentObject = null;
        }

        // Add on to resolve node dependency.
        [XmlIgnore]
        internal global::NationalInstruments.VeriStand.SystemStorage.BaseNodeType m_dependentObject
        {
            get
            {
                return m_dependentObjectField;
            }
            set
            {
                if (m_dependentObjectField != value)
                {
                    // Stop watching the OLD node and drop its error.
                    RemoveOwnerDependencyAndError();
                    m_dependentObjectField = value;

                    // Watch the NEW node, or flag the broken link.
                    AttachOwnerDependencyAndError();
                }
                else if (this.m_dependentObjectField == null)
                {
                    AttachOwnerDependencyAndError();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                try
                {
                    if (disposing)
                    {
                        this.RemoveOwnerDependencyAndError();
                    }

                    disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <remarks/>
        public new DependentNodeProperty Clone()
        {
            return new DependentNodeProperty(this);
        }

        /// <summary>
        /// Synchronizes the node path with the node that this object was referring to.
        /// </summary>
        public void RefreshNodePath()
        {
            if (m_dependentObjectField != null)
            {
                this.pathField = m_dependentObjectField.NodePath;
            }
        }

        private void AttachOwnerDependencyAndError()
        {
            var p = this.OwnerPropertyType;
            var t = p?.GetOwner();
            if (t != null)
            {
                if (this.m_dependentObjectField == null)
                {
                    // The link does not reach a node: it was reset, or its node was deleted or
                    // not found.
                    t.addInternalError(p.Name, true, -307829, string.Format(
                        "Property {0}: This dependency does not refer to a valid node. The node may have been deleted.\nNode Path: '{1}'",
                        p.Name, this.Path));
                }
                else
                {
                    t.removeInternalError(p.Name);
                    t.startMonitoringInternalDependent(this.m_dependentObjectField, p.Name);
                }
            }
        }

        private void RemoveOwnerDependencyAndError()
        {
            var p = this.OwnerPropertyType;
            var t = p?.GetOwner();
            if (t != null)
            {
                if (this.m_dependentObjectField != null)
                {
                    t.stopMonitoringInternalDependent(this.m_dependentObjectField, p.Name);
                }

                t.removeInternalError(p.Name);
            }

            this.m_dependentObjectField = null;
        }

        /// <summary>
        /// Gives up the linked node, as part of fixing up dependencies during loading or a move.
        /// </summary>
        public void Reset()
        {
            this.RemoveOwnerDependencyAndError();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                if (this.pathField != value)
                {
                    this.pathField = value;
                    this.RaisePropertyChanged("Path");
                }
            }
        }
    }
}
