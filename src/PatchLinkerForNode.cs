using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// A class used to patch any dependent linkages to pointers after they have been lost by serialization/de-serialization.
    /// </summary>
    internal class PatchLinkerForNode 
    {
        /// <summary>
        /// element is passed by ref but is never reassigned here.
        /// </summary>
        private static void RelinkProperty(PropertyType property, ref BaseNodeType element, ref RootType rootNode, bool isTempProperty)
        {
            // Set the owner.
            property.SetOwner(element);
            // Resetting first clears earlier subscribers, so a node that is relinked again does
            // not get a second copy of the handler.
            property.ResetPropertyChanged();
            // Temporary properties get an owner but do not report changes to the node or link back
            // to their property.
            if (isTempProperty == false)
            {
                // Changes to a property reach its owning node only through this handler.
                property.PropertyChanged += new PropertyChangedEventHandler(element.BaseNodeType_PropertyChangedHandler);
                // Every item based on BaseCustomNodeProperty reports its changes through its
                // owning property.
                if (property.Item is BaseCustomNodeProperty)
                {
                    (property.Item as BaseCustomNodeProperty).SetOwningPropertyType(property);
                }
            }

            // De-serialization of the Property will not automatically create this
            // variables containing the dependent linkages since those event handlers
            // are stored via the series of documents:
            //  - Property stores DataSourceNodeProperty
            //  - DataSourceNodeProperty stores Channel and an extra object called m_channelObject
            //  - m_channelObject is a BaseNodeType of the dependent channel
            // The patch below must occur every time a node is de-serialized, and applies to
            // nodes that pertains to a property that contains linkages.  Sometimes these linkages
            // can be to Self, (e.g. FPGA Target Signal/Feedback Nodes), so it is important to have 
            // this check after the BaseNodeType of the property has its Owner initialized.
            if (property.Item is DependentNodeProperty)
            {
                DependentNodeProperty dependentProperty = property.Item as DependentNodeProperty;
                // A link that is already resolved is kept, so running this twice does not repeat
                // the lookup.
                if (dependentProperty.m_dependentObject == null)
                {
                    // An empty path, or no root to search from, leaves the link unresolved; a null
                    // Path is not equal to string.Empty and goes on to the lookup.
                    if (dependentProperty.Path != string.Empty && rootNode != null)
                    {
                        // This block of code is used to lookup the BaseNodeType from a relative or absolute string for a node path after serialization
                        // The process involves getting the owner of the property, which is the node that corresponds to the dependency linkage property, which is a BaseNodeType.
                        // The owner we have at this point is the BaseNodeType of the element requesting serialization.
                        // The dependency can be either be relative the node of the BaseNodeType or the node to which the BaseNodeType is a child of.
                        // To accommodate this, we chose to search from the Root node of the Node Storage tree instead of trying to keep track of a relative path search index.
                        string[] separators = StringArrayToNodePathUtils.NodePathToStringArray(dependentProperty.Path);
                        BaseNodeType nodeForDependent = null;
                        // The out value is taken whatever FindNode returns, so a path that is not
                        // found leaves the link null.
                        rootNode.FindNode(separators, out nodeForDependent);
                        dependentProperty.m_dependentObject = nodeForDependent;
                    }
                    else
                    {
                        dependentProperty.m_dependentObject = null;
                    }
                }
            }
            else if (property.Item is DataSourceNodeProperty)
            {
                DataSourceNodeProperty dataSourceProperty = property.Item as DataSourceNodeProperty;
                if (dataSourceProperty.m_channelObject == null)
                {
                    if (dataSourceProperty.Channel != string.Empty && rootNode != null)
                    {
                        // This block of code is used to lookup the BaseNodeType from a relative or absolute string for a node path after serialization
                        // The process involves getting the owner of the property, which is the node that corresponds to the dependency linkage property, which is a BaseNodeType.
                        // The owner we have at this point is the BaseNodeType of the element requesting serialization.  The dependency can be either be relative 
                        // the node of the BaseNodeType or the node to which the BaseNodeType is a child of.  To accomodate this, we chose to search from the Root 
                        // node of the Node Storage tree instead of trying to keep track of a relative path search index.
                        string[] separators = StringArrayToNodePathUtils.NodePathToStringArray(dataSourceProperty.Channel);
                        BaseNodeType nodeForDataSource = null;
                        rootNode.FindNode(separators, out nodeForDataSource);
                        dataSourceProperty.m_channelObject = nodeForDataSource;
                    }
                    else
                    {
                        dataSourceProperty.m_channelObject = null;
                    }
                }
            }
            else if (property.Item is DependentFileProperty)
            {
                DependentFileProperty dependentOfFile = property.Item as DependentFileProperty;
                // Absolute file paths inside the document's folder become relative, so the link
                // still works when the folder is moved.
                if ( DependentFilePropertyType.Absolute == dependentOfFile.Type && rootNode != null && rootNode.DocOwner != null )
                {
                    String dependentFilePath = dependentOfFile.Path;
                    String baseFilePath = rootNode.DocOwner.DocumentFilePath;
                    if ( baseFilePath != String.Empty )
                    {
                        String baseDirectory = new FileInfo(baseFilePath).DirectoryName;
                        // The check for a separator stops a sibling folder from matching, e.g.
                        // base /a would wrongly match /ab/f.txt.
                        if ( dependentFilePath.StartsWith(baseDirectory)
                            && ( baseDirectory.EndsWith(Path.DirectorySeparatorChar)
                                || ( dependentFilePath.Length > baseDirectory.Length && dependentFilePath[baseDirectory.Length] == Path.DirectorySeparatorChar ) ) )
                        {
                            dependentOfFile.Type = DependentFilePropertyType.Relative;
                            dependentOfFile.Path = dependentFilePath.Remove(0, baseDirectory.Length + (baseDirectory.EndsWith(Path.DirectorySeparatorChar) ? 0 : 1));
                        }
                    }
                }
            }
        }

        internal static void RelinkPropertiesOfNode(BaseNodeType element, ref RootType rootNode)
        {
            // The node is cached by ID before its properties are resolved.
            IDManagement.theInstance.AddNodeToCache( element.ID, element );

            // If the object has properties, D&Q the algorithms based on the different property types.
            if (element.Properties != null)
            {
                foreach (PropertyType property in element.Properties)
                {
                    // Call function for property type with additional argument of section the argument is being
                    // applied to.  It is necessary to push down the system storage in the tree since some dependent
                    // objects reference node using their relative path name, and cannot be found correctly from
                    // the Class Structure Root Node.
                    RelinkProperty(property, ref element, ref rootNode, false);
                }
            }
            if (element.TempProperties != null)
            {
                foreach (PropertyType property in element.TempProperties)
                {
                    // Call function for property type with additional argument of section the argument is being
                    // applied to.  It is necessary to push down the system storage in the tree since some dependent
                    // objects reference node using their relative path name, and cannot be found correctly from
                    // the Class Structure Root Node.
                    RelinkProperty( property, ref element, ref rootNode, true);
                }
            }
            // Watching for dependents and raising errors again need a document; a tree with no
            // document only gets relinked.
            if (rootNode != null && rootNode.DocOwner != null)
            {
                rootNode.DocOwner.StorageWatcher.m_watcherNode.startMonitoringInternalDependent( element, SystemStorageWatcher.K_SYSTEM_STORAGE_WATCHER_DEPENDENTID );
                element.retriggerErrorEvent();
            }
        }
    }   // class PatchLinkerForNode
}   // namespace
