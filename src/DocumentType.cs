using System;
using System.Xml.Serialization;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// A document: a tree with its version and content kind, saved to and loaded from an XML file
    /// that SystemStorage.xsd describes. The document watches its tree through StorageWatcher.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRoot("Document", Namespace = "", IsNullable = false)]
    public class DocumentType : IDisposable
    {
        private VersionType versionField;

        private RootType rootField;

        private DocumentTypeContent contentField;

        [NonSerialized]
        private SystemStorageWatcher storageWatcherField;

        public DocumentType()
        {
            this.versionField = new VersionType();
            this.DocumentFilePath = string.Empty;
            this.storageWatcherField = new SystemStorageWatcher();
        }

        public VersionType Version
        {
            get { return this.versionField; }
            set { this.versionField = value; }
        }

        /// <summary>
        /// The tree. Putting a root here makes this document its owner and links the tree again,
        /// so its links resolve and the watcher watches every node.
        /// </summary>
        public RootType Root
        {
            get
            {
                return this.rootField;
            }
            set
            {
                if (this.rootField != value)
                {
                    Unwatch(this.rootField);
                    this.rootField = value;
                    if (value != null)
                    {
                        value.DocOwner = this;
                        value.Accept(new PostLoadLinkerPatch(value));
                    }
                }
            }
        }

        [XmlAttribute]
        public DocumentTypeContent Content
        {
            get { return this.contentField; }
            set { this.contentField = value; }
        }

        /// <summary>
        /// The file this document was last saved to or loaded from; empty before that.
        /// </summary>
        [XmlIgnore]
        public string DocumentFilePath { get; private set; }

        [XmlIgnore]
        public SystemStorageWatcher StorageWatcher
        {
            get { return this.storageWatcherField; }
        }

        /// <summary>
        /// Writes the document to filePath, with each link written as the path of its node.
        /// </summary>
        public bool Save(string filePath, out string error)
        {
            if (this.rootField != null)
            {
                this.rootField.Accept(new PreSaveLinkerFlatten(this.rootField));
            }
            if (!new SerializerUtils<DocumentType>().SerializeTo(filePath, this, out error))
            {
                return false;
            }
            bool newPath = this.DocumentFilePath != filePath;
            this.DocumentFilePath = filePath;
            if (newPath && this.rootField != null)
            {
                this.rootField.RaiseDocOwnerChanged();
            }
            this.StorageWatcher.ResetModificationFlag();
            return true;
        }

        /// <summary>
        /// Reads filePath, validated against the schema at schemaPath, in place of this document's
        /// content. On failure the document is unchanged and error says why.
        /// </summary>
        public bool Load(string filePath, string schemaPath, out string error)
        {
            DocumentType loaded;
            if (!new SerializerUtils<DocumentType>().DeserializeFrom(filePath, schemaPath, out loaded, out error))
            {
                return false;
            }
            RootType loadedRoot = loaded.Root;
            loaded.Dispose();
            this.Version = loaded.Version;
            this.Content = loaded.Content;
            this.DocumentFilePath = filePath;
            this.Root = loadedRoot;
            this.StorageWatcher.ResetModificationFlag();
            return true;
        }

        /// <summary>
        /// Stops this document's watcher watching the nodes of a tree it lets go.
        /// </summary>
        private void Unwatch(RootType root)
        {
            if (root == null)
            {
                return;
            }
            var nodes = root.DFSEnumerator;
            while (nodes.MoveNext())
            {
                this.storageWatcherField.m_watcherNode.stopMonitoringInternalDependent(nodes.Current, SystemStorageWatcher.K_SYSTEM_STORAGE_WATCHER_DEPENDENTID);
            }
            root.DocOwner = null;
        }

        public void Dispose()
        {
            Unwatch(this.rootField);
            this.rootField = null;
            this.storageWatcherField.Dispose();
        }
    }
}
