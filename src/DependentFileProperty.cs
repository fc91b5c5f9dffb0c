using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemStorage.InterfacesAndPatterns;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace NationalInstruments.VeriStand.SystemStorage
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    public class DependentFileProperty : BaseCustomNodeProperty, ICloneable, IResetable, System.Windows.IWeakEventListener
    {
        private string versionField;

        private bool forceDownloadField;

        private bool forceDownloadFieldSpecified;

        private string rTDestinationField;

        private string supportedTargetField;

        private string mD5Field;

        private DependentFilePropertyType typeField;

        private string pathField;

        public DependentFileProperty()
        {
            Type = DependentFilePropertyType.Absolute;
            Path = string.Empty;
            Version = string.Empty;
            ForceDownload = false;
            forceDownloadFieldSpecified = false;
            RTDestination = string.Empty;
            SupportedTarget = string.Empty;
            MD5 = string.Empty;
            PropertyChanged += DependentFileProperty_PropertyChanged;
        }

        public DependentFileProperty(DependentFileProperty toCopy)
            : base(toCopy)
        {
            Type = toCopy.Type;
            Path = toCopy.Path;
            Version = toCopy.Version;
            ForceDownload = toCopy.ForceDownload;
            forceDownloadFieldSpecified = toCopy.forceDownloadFieldSpecified;
            RTDestination = toCopy.RTDestination;
            SupportedTarget = toCopy.SupportedTarget;
            MD5 = toCopy.MD5;
            PropertyChanged += DependentFileProperty_PropertyChanged;
        }

        internal DependentFileProperty(PropertyType owner) : base(owner)
        {
            Type = DependentFilePropertyType.Absolute;
            Path = string.Empty;
            Version = string.Empty;
            ForceDownload = false;
            forceDownloadFieldSpecified = false;
            RTDestination = string.Empty;
            SupportedTarget = string.Empty;
            MD5 = string.Empty;
            PropertyChanged += DependentFileProperty_PropertyChanged;
        }

        public static string PathTypePairToAbsolutePath(string path, DependentFilePropertyType type, string basePath)
        {
            if (string.IsNullOrEmpty(path)) { return string.Empty; }
            switch (type)
            {
                case DependentFilePropertyType.Relative:
                    return BuildPath(basePath, path);
                case DependentFilePropertyType.ToApplicationDataDir:
                    return BuildPath(DirectoryUtilities.CommonApplicationData, path);
                case DependentFilePropertyType.ToCommonDocDir:
                    return BuildPath(DirectoryUtilities.CommmonDocuments, path);
                
                case DependentFilePropertyType.Absolute:
                default:
                    return path;
            }
        }

        public static string BuildPath(string path, string relative)
        {
            string combined = System.IO.Path.Combine(path, relative);
            return System.IO.Path.IsPathRooted(combined) ? System.IO.Path.GetFullPath(combined) : combined;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public DependentFileProperty Clone()
        {
            return new DependentFileProperty(this);
        }

        #region Dynamic Path Check Support Code

        private System.IO.FileSystemWatcher fileWatcher;

        private RootType root { get; set; }

        private void DependentFileProperty_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.ToLower() == "type" || e.PropertyName.ToLower() == "path" || e.PropertyName.ToLower() == "owner")
            {
                CheckSourcePath();
            }
        }

        private void CheckSourcePath()
        {
            var prop = OwnerPropertyType;
            if (prop == null || prop.GetOwner() == null) { return; }

            BaseNodeType owningNode = prop.GetOwner();
            RootType node = owningNode.GetNodeRoot();

            if (!ReferenceEquals(root, node) && root != null)
            {
                root.PropertyChanged -= root_PropertyChanged;
            }

            if (node != null)
            {
                if (!ReferenceEquals(root, node))
                {
                    root = node;
                    root.PropertyChanged += root_PropertyChanged;
                }

                string dir = string.Empty;
                if (!string.IsNullOrEmpty(node.GetOwningDocumentFilePath()))
                {
                    dir = System.IO.Path.GetDirectoryName(node.GetOwningDocumentFilePath());
                }

                string path = PathTypePairToAbsolutePath(Path, Type, dir);

                if (!string.IsNullOrEmpty(path))
                {
                    // Check if this is a file within LLB and correct it (since the function GetDirectoryName trims the LLB path)
                    string tmpPath = System.IO.Path.GetDirectoryName(path);
                    // Check if file's parent is an  LLB, and the LLB File exists
                    if (System.IO.Path.HasExtension(tmpPath))
                    {
                        string extension = System.IO.Path.GetExtension(tmpPath).ToLowerInvariant();
                        if (extension == ".llb" && File.Exists(tmpPath) && (File.GetAttributes(tmpPath) & FileAttributes.Directory) != FileAttributes.Directory)
                        {
                            path = tmpPath;
                        }
                    }
                }

                if (!System.IO.File.Exists(path))
                {
                    if (string.IsNullOrEmpty(path))
                    {
                        path = "Path could not be resolved";
                    }
                    AddNodeToError(owningNode, prop, path);
                }
                else
                {
                    RemoveNodeFromError(owningNode, prop);
                    AttachFileSystemWatcher(path);
                }
            }
        }

        private void root_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propName = e.PropertyName;
            if (propName == "DocOwner")
            {
                CheckSourcePath();
            }
        }

        private void AddNodeToError(BaseNodeType owningNode, PropertyType prop, string path)
        {
            owningNode.addInternalError(prop.Name, true, -307832,
                "Dependent File Property '" + prop.Name + "' does not have a valid path.\n" + path);
        }

        private void RemoveNodeFromError(BaseNodeType owningNode, PropertyType prop)
        {
            owningNode.removeInternalError(prop.Name);
        }

        public void DetachFileSystemWatcher()
        {
            if (fileWatcher != null)
            {
                GenericWeakEventManager<FileSystemWatcher>.RemoveListener(fileWatcher, this);
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Dispose();
                fileWatcher = null;
            }
        }

        private void AttachFileSystemWatcher(string path)
        {
            DetachFileSystemWatcher();
            try
            {
                fileWatcher = new System.IO.FileSystemWatcher(System.IO.Path.GetDirectoryName(path), System.IO.Path.GetFileName(path));
                fileWatcher.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName;
                fileWatcher.Created += fileWatcher_Changed;
                fileWatcher.Deleted += fileWatcher_Changed;
                fileWatcher.Renamed += fileWatcher_Renamed;
                GenericWeakEventManager<FileSystemWatcher>.AddListener(fileWatcher, this);
                fileWatcher.EnableRaisingEvents = true;
            }
            catch { }
        }

        private void fileWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            CheckSourcePath();
        }

        private void fileWatcher_Renamed(object sender, System.IO.RenamedEventArgs e)
        {
            CheckSourcePath();
        }

        #endregion Dynamic Path Check Support Code

        #region IDisposable Support

        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    DetachFileSystemWatcher();

                    if (disposing && root != null)
                    {
                        root.PropertyChanged -= root_PropertyChanged;
                    }
                    if (disposing && OwnerPropertyType != null && OwnerPropertyType.GetOwner() != null)
                    {
                        RemoveNodeFromError(OwnerPropertyType.GetOwner(), OwnerPropertyType);
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                    disposed = true;
                }
            }
        }

        public void Reset()
        {
            if (root != null)
            {
                root.PropertyChanged -= root_PropertyChanged;
                root = null;
            }
            DetachFileSystemWatcher();
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(FileSystemWatcher) &&
                (e.GetType() == typeof(System.IO.RenamedEventArgs) || e.GetType() == typeof(System.IO.FileSystemEventArgs)))
            {
                CheckSourcePath();
                return true;
            }
            return false;
        }

        #endregion IDisposable Support

        /// <remarks/>
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                if ((this.versionField != value))
                {
                    this.versionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        /// <remarks/>
        public bool ForceDownload
        {
            get
            {
                return this.forceDownloadField;
            }
            set
            {
                if ((this.forceDownloadField.Equals(value) != true))
                {
                    this.forceDownloadField = value;
                    this.RaisePropertyChanged("ForceDownload");
                }
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ForceDownloadSpecified
        {
            get
            {
                return this.forceDownloadFieldSpecified;
            }
            set
            {
                if ((this.forceDownloadFieldSpecified.Equals(value) != true))
                {
                    this.forceDownloadFieldSpecified = value;
                    this.RaisePropertyChanged("ForceDownloadSpecified");
                }
            }
        }

        /// <remarks/>
        public string RTDestination
        {
            get
            {
                return this.rTDestinationField;
            }
            set
            {
                if ((this.rTDestinationField != value))
                {
                    this.rTDestinationField = value;
                    this.RaisePropertyChanged("RTDestination");
                }
            }
        }

        /// <remarks/>
        public string SupportedTarget
        {
            get
            {
                return this.supportedTargetField;
            }
            set
            {
                if ((this.supportedTargetField != value))
                {
                    this.supportedTargetField = value;
                    this.RaisePropertyChanged("SupportedTarget");
                }
            }
        }

        /// <remarks/>
        public string MD5
        {
            get
            {
                return this.mD5Field;
            }
            set
            {
                if ((this.mD5Field != value))
                {
                    this.mD5Field = value;
                    this.RaisePropertyChanged("MD5");
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public DependentFilePropertyType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                if ((this.typeField.Equals(value) != true))
                {
                    this.typeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                if ((this.pathField != value))
                {
                    this.pathField = value;
                    this.RaisePropertyChanged("Path");
                }
            }
        }
    }
}
