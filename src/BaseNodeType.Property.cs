/*
 * Stores named, typed values on a node in two lists: names beginning with an underscore go to
 * TempProperties, which is not serialized, and the rest go to Properties. Every setter and getter
 * finds its index through GetProperty, in the list picked by that prefix. Setters create a missing
 * property and return false for it, and true when it existed. Getters never create; they return
 * false when the name is absent and leave a default out value. Getter exceptions are rethrown
 * wrapped with the property name and node path. Node-reference setters resolve against this node's
 * root.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region private helpers

        // Helper function to check the name format of the property
        private bool IsTempPropertyName(string name)
        {
            // An empty name is never temporary and goes to the persistent list. Example:
            // "_scratch" is temporary; "scratch" and "a_b" are persistent.
            return name.Length > 0 && name[0] == '_';
        }

        /////////////////////////////////////////////////////////////
        // These methods deals with handling properties
        /////////////////////////////////////////////////////////////  

        //Return index of the property, or -1 if not found
        //newProperty is set to true if a new property has been created
        private int GetProperty(string name, bool CreateIfNotFound, out bool newProperty)
        {
            // Cleared first, so every return without an append reports an existing or a missing
            // property.
            newProperty = false;
            // Callers repeat this same test to choose which list the returned index points into,
            // so the two must always agree.
            bool isTempProperty = IsTempPropertyName(name);

            // Something is wrong if properties has not been allocated at this point
            if (Properties == null)
                Properties = new System.Collections.Generic.List<PropertyType>();
            // Replacing a null list goes through the setter, so PropertyChanged fires for that
            // list.
            if (TempProperties == null)
                TempProperties = new System.Collections.Generic.List<PropertyType>();

            int result = -1;
            if (isTempProperty)
            {
                // Names match by ordinal, case-sensitive equality and the first match wins, so
                // "Gain" and "gain" are separate properties.
                result = TempProperties.FindIndex(
                    delegate (PropertyType property) { return property.Name == name; });
            }
            else
            {
                result = Properties.FindIndex(
                    delegate (PropertyType property) { return property.Name == name; });
            }

            // A missing name with creation requested is appended, which leaves all existing
            // indices valid. Example: with two temporary properties present, a new "_x" lands at
            // index 2 and 2 is returned.
            if (CreateIfNotFound && (result < 0))
            {
                newProperty = true;
                // The new property has this node as owner and only its name set; its value comes
                // from whichever setter called here, if any.
                PropertyType newProp = new PropertyType(this)
                {
                    Name = name
                };

                int newIndex = 0;
                if (isTempProperty)
                {
                    newIndex = TempProperties.Count;
                    TempProperties.Add(newProp);
                }
                else
                {
                    // Only persistent properties are hooked to the node's handler, so their own
                    // changes reach observing nodes. Temporary properties are not hooked, and
                    // adding one raises no PropertyChanged.
                    newProp.PropertyChanged += BaseNodeType_PropertyChangedHandler;
                    newIndex = Properties.Count;
                    Properties.Add(newProp);
                    RaisePropertyChanged(nameof(Properties));
                }
                return newIndex;
            }

            return result;
        }

        /// <summary>
        /// Ignores sender and event name and reports every change to all observing nodes as
        /// K_PROPERTY_CHANGED. It is hooked to the node's own PropertyChanged and to each
        /// persistent property created by GetProperty.
        /// </summary>
        internal void BaseNodeType_PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            notifyObservingNodes(new OnNodeChangeEventArgs(
                OnNodeChangeEventArgs.K_PROPERTY_CHANGED, null));
        }
        #endregion

        #region public methods
        /// <summary>
        /// Both arrays are sized for the two lists together and filled persistent first, then
        /// temporary, so names[i] and types[i] describe the same property. Example: Properties {A,
        /// B} and TempProperties {_t} give A, B, _t.
        /// </summary>
        public void GetNodeProperties(out string[] names, out PropertyContent[] types)
        {
            names = new string[Properties.Count + TempProperties.Count];
            types = new PropertyContent[Properties.Count + TempProperties.Count];
            int m = 0;
            foreach (var prop in this.Properties)
            {
                names[m] = prop.Name;
                types[m] = prop.Type;
                m++;
            }

            foreach (var prop in this.TempProperties)
            {
                names[m] = prop.Name;
                types[m] = prop.Type;
                m++;
            }
        }

        public bool GetNodePropertyType(string name, out PropertyContent type)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // K_BOOL is only a placeholder for a missing name; the false return is what marks
                // the property as absent.
                type = PropertyContent.K_BOOL;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        type = TempProperties[index].Type;
                    else
                        type = Properties[index].Type;
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                // The original exception becomes the inner exception. Building the message reads
                // NodePath, which walks up the parent chain of this node.
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        /// <summary>
        /// Gets an array of all property names for a given prop type.
        /// </summary>
        /// <param name="propType">Property type to find.</param>
        /// <returns>Array of property names for a given type.</returns>
        public string[] GetAllPropertiesWithType(PropertyContent propType)
        {
            // Persistent names come first, then temporary ones, each in list order; an empty array
            // comes back when nothing has the type.
            var returnList = new System.Collections.Generic.List<string>();
            foreach (var prop in Properties)
            {
                if (prop.Type == propType)
                {
                    returnList.Add(prop.Name);
                }
            }

            foreach (var tempProp in TempProperties)
            {
                if (tempProp.Type == propType)
                {
                    returnList.Add(tempProp.Name);
                }
            }

            return returnList.ToArray();
        }

        /// <summary>
        /// Same lookup and placeholder as GetNodePropertyType, but any exception passes through
        /// unwrapped.
        /// </summary>
        public bool HasNodeProperty(string name, out PropertyContent type)
        {
            bool newProperty;
            int index = GetProperty(name, false, out newProperty);
            type = PropertyContent.K_BOOL;

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    type = TempProperties[index].Type;
                else
                    type = Properties[index].Type;
            }

            return (index >= 0);
        }

        public void ClearProperties()
        {
            // The event is raised after the clear and only when persistent properties existed.
            // Clearing only temp properties raises nothing.
            bool hadProperties = Properties.Count > 0;

            foreach (var prop in Properties)
            {
                prop.Dispose();
            }

            foreach (var tempProp in TempProperties)
            {
                tempProp.Dispose();
            }

            // The list instances are emptied in place rather than replaced, so code holding a
            // reference to either list sees the clear, and the list setters are not called.
            Properties.Clear();
            TempProperties.Clear();
            if (hadProperties)
            {
                RaisePropertyChanged(nameof(Properties));
            }
        }

        /// <summary>
        /// Copies values first, then, if this node is under a root, lets PatchLinkerForNode relink
        /// the copied properties against that root. A node with no root skips relinking.
        /// </summary>
        public void DuplicateProperties(BaseNodeType otherNode)
        {
            DuplicatePropertiesValueOnly(otherNode);
            var root = this.GetNodeRoot();

            if (root != null)
            {
                PatchLinkerForNode.RelinkPropertiesOfNode(this, ref root);
            }
        }

        private void DuplicatePropertiesValueOnly(BaseNodeType otherNode)
        {
            // Existing properties are disposed and cleared first, so the result is a copy of the
            // other node's lists rather than a merge. Copies are added straight to the lists,
            // bypassing GetProperty, so no PropertyChanged is raised per copy and no handler is
            // hooked here.
            ClearProperties();

            foreach (var property in otherNode.Properties)
            {
                var newProp = property.Clone();
                // The clone is re-owned, so it belongs to this node and not to otherNode.
                newProp.SetOwner(this);
                this.Properties.Add(newProp);
            }

            foreach (var tempProperty in otherNode.TempProperties)
            {
                var newProp = tempProperty.Clone();
                newProp.SetOwner(this);
                this.TempProperties.Add(newProp);
            }
        }
        /////////////////
        //Setters
        ////////////////
        public bool SetStringProperty(string name, string value)
        {
            // Example: the first SetStringProperty("Units", "V") creates the property and returns
            // false; a second call with "A" overwrites it and returns true. The lookup matches by
            // name only, so writing a string to a name that holds another type reuses that
            // property, and PropertyType decides the outcome.
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetStringValue(value);
                else
                    Properties[index].SetStringValue(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// Stores raw bytes. Reading them back with GetBinaryStringProperty yields an empty array
        /// rather than null when the name is absent.
        /// </summary>
        public bool SetBinaryStringProperty(string name, byte[] value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetBinaryStringValue(value);
                else
                    Properties[index].SetBinaryStringValue(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// A temporary name such as "_busy" lands in TempProperties, which is not hooked to the
        /// node's handler and is not serialized, so the value is not written out with the node.
        /// </summary>
        public bool SetBooleanProperty(string name, bool value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetBooleanValue(value);
                else
                    Properties[index].SetBooleanValue(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// The matching getter reports 0 with a false return when the name is absent, so 0 alone
        /// does not tell a stored zero from a missing property.
        /// </summary>
        public bool SetI32Property(string name, Int32 value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetI32Value(value);
                else
                    Properties[index].SetI32Value(value);
            }
            return (!newProperty);
        }


        /// <summary>
        /// 16-bit signed counterpart of SetI32Property, with the same create-or-overwrite rule and
        /// return meaning.
        /// </summary>
        public bool SetI16Property(string name, Int16 value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetI16Value(value);
                else
                    Properties[index].SetI16Value(value);
            }
            return (!newProperty);
        }


        /// <summary>
        /// An existing property of the same name is overwritten in place and keeps its position in
        /// its list.
        /// </summary>
        public bool SetI64Property(string name, Int64 value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetI64Value(value);
                else
                    Properties[index].SetI64Value(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// The property is created before the value is written, so an exception from SetU32Value
        /// still leaves a new property in the list.
        /// </summary>
        public bool SetU32Property(string name, UInt32 value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetU32Value(value);
                else
                    Properties[index].SetU32Value(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// For a persistent name, a newly created property has already been announced through
        /// PropertyChanged before this value is written.
        /// </summary>
        public bool SetU16Property(string name, UInt16 value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetU16Value(value);
                else
                    Properties[index].SetU16Value(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// GetDoubleProperty returns 0 for a missing name, so a value read back must be paired with
        /// the boolean to know whether the property exists.
        /// </summary>
        public bool SetDoubleProperty(string name, double value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetDoubleValue(value);
                else
                    Properties[index].SetDoubleValue(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// Unsigned 64-bit value; like the other scalar setters, it touches only the one property
        /// named.
        /// </summary>
        public bool SetU64Property(string name, UInt64 value)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetU64Value(value);
                else
                    Properties[index].SetU64Value(value);
            }
            return (!newProperty);
        }

        /// <summary>
        /// Type and data are passed as two separate byte arrays; GetVariantValue returns both as
        /// null when the name is absent.
        /// </summary>
        public bool SetVariantProperty(string name, byte[] type, byte[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetVariantValue(type, data);
                else
                    Properties[index].SetVariantValue(type, data);
            }
            return (!newProperty);
        }

        /// <summary>
        /// The array getters leave their out value null, not empty, when the name is absent.
        /// </summary>
        public bool SetDoubleArrayProperty(string name, double[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetDoubleArrayValue(data);
                else
                    Properties[index].SetDoubleArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Boolean array form; creation and return follow GetProperty like every other setter.
        /// </summary>
        public bool SetBooleanArrayProperty(string name, bool[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetBooleanArrayValue(data);
                else
                    Properties[index].SetBooleanArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Unsigned 64-bit array, written through SetU64ArrayValue on the property found by name.
        /// </summary>
        public bool SetU64ArrayProperty(string name, UInt64[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetU64ArrayValue(data);
                else
                    Properties[index].SetU64ArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Unsigned 32-bit array; the index points into whichever list the name's prefix selects.
        /// </summary>
        public bool SetU32ArrayProperty(string name, UInt32[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetU32ArrayValue(data);
                else
                    Properties[index].SetU32ArrayValue(data);
            }

            return (!newProperty);
        }


        /// <summary>
        /// Unsigned 16-bit array; a persistent name that is new raises PropertyChanged for
        /// Properties before the data is written.
        /// </summary>
        public bool SetU16ArrayProperty(string name, UInt16[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetU16ArrayValue(data);
                else
                    Properties[index].SetU16ArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Signed 64-bit array, with the same create-or-overwrite rule.
        /// </summary>
        public bool SetI64ArrayProperty(string name, Int64[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetI64ArrayValue(data);
                else
                    Properties[index].SetI64ArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Signed 32-bit array; an existing property is overwritten in place.
        /// </summary>
        public bool SetI32ArrayProperty(string name, Int32[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetI32ArrayValue(data);
                else
                    Properties[index].SetI32ArrayValue(data);
            }

            return (!newProperty);
        }


        /// <summary>
        /// Signed 16-bit array; the return is true only when the name already existed.
        /// </summary>
        public bool SetI16ArrayProperty(string name, Int16[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetI16ArrayValue(data);
                else
                    Properties[index].SetI16ArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// The getter gives null for a missing name, unlike GetStringProperty, which gives an empty
        /// string.
        /// </summary>
        public bool SetStringArrayProperty(string name, string[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetStringArrayValue(data);
                else
                    Properties[index].SetStringArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Stores one DictionaryProperty; GetDictionaryProperty returns null for a missing name.
        /// </summary>
        public bool SetDictionaryProperty(string name, DictionaryProperty data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetDictionaryValue(data);
                else
                    Properties[index].SetDictionaryValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Array form of SetDictionaryProperty, with the same return rule.
        /// </summary>
        public bool SetDictionaryArrayProperty(string name, DictionaryProperty[] data)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                    TempProperties[index].SetDictionaryArrayValue(data);
                else
                    Properties[index].SetDictionaryArrayValue(data);
            }

            return (!newProperty);
        }

        /// <summary>
        /// Stores a dependent-file description and, when no checksum is passed in, tries to compute
        /// one from the file first.
        /// </summary>
        public bool SetDependentFileValue(string name, string filePath, DependentFilePropertyType type,
            string version, bool forceDownload, string rtDest, string supportedTarget, string MD5)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                // Only an empty MD5 triggers the computation; any other value, null included, is
                // stored as given.
                if (MD5 == string.Empty)
                {
                    try
                    {
                        string fullFilePath = string.Empty;
                        // The full path depends on type. Absolute uses filePath as is; Relative
                        // joins it to the folder of the root's document file when there is a
                        // document owner and that folder exists; the last two join it to shared
                        // folders. Example: Relative with a document at C:\work\sys.xml and
                        // filePath lib\m.dll gives C:\work\lib\m.dll. Any other type leaves the
                        // path empty.
                        switch (type)
                        {
                            case DependentFilePropertyType.Absolute:
                                fullFilePath = filePath;
                                break;
                            case DependentFilePropertyType.Relative:
                                // A node with no root makes the next line throw; the catch below
                                // turns that into an empty checksum.
                                RootType rootNode = this.GetNodeRoot();
                                if (rootNode.DocOwner != null)
                                {
                                    var fileInfo = new System.IO.FileInfo(rootNode.DocOwner.DocumentFilePath);
                                    if (fileInfo.Directory != null && fileInfo.Directory.Exists)
                                    {
                                        fullFilePath = System.IO.Path.Combine(fileInfo.Directory.FullName, filePath);
                                    }
                                }
                                break;
                            case DependentFilePropertyType.ToApplicationDataDir:
                                fullFilePath = System.IO.Path.Combine(NationalInstruments.VeriStand.Internal.DirectoryUtilities.CommonApplicationData, filePath);
                                break;
                            case DependentFilePropertyType.ToCommonDocDir:
                                fullFilePath = System.IO.Path.Combine(NationalInstruments.VeriStand.Internal.DirectoryUtilities.CommmonDocuments, filePath);
                                break;
                        }
                        // If this call or the path work throws, the exception is swallowed and MD5
                        // stays empty, so the property is still stored, just without a checksum.
                        MD5 = NationalInstruments.VeriStand.Internal.MD5Utilities.getMD5ForFile(fullFilePath);
                    }
                    catch (Exception)
                    {
                        //calculating the dependent file checksum on demand only
                    }
                }

                // The caller's filePath and type are stored, not the resolved full path, so a
                // relative path stays relative.
                if (IsTempPropertyName(name))
                    TempProperties[index].SetDependentFileValue(filePath, type, version, forceDownload, rtDest, supportedTarget, MD5);
                else
                    Properties[index].SetDependentFileValue(filePath, type, version, forceDownload, rtDest, supportedTarget, MD5);
            }

            return (!newProperty);
        }

        public bool SetDependentNodeValue(string name, BaseNodeType node)
        {
            // Three cases. A null node clears the reference through the reset path. A node in the
            // same tree, meaning the same root or both rootless, is stored with its path and the
            // object. A node from another tree stores only its path, with a null object.
            if (node == null)
                return SetDependentNodeValue(name, true, string.Empty, null);
            else if (node.GetNodeRoot() == this.GetNodeRoot())
                return SetDependentNodeValue(name, false, node.NodePath, node);
            else
            {
                // The path is computed in the other tree, so it only names a node here if this
                // tree has the same layout.
                string fallbackPath = node.NodePath;
                return SetDependentNodeValue(name, false, fallbackPath, null);
            }
        }

        public bool SetDependentNodeValue(string name, string nodePath)
        {
            // The path is looked up from this node's root. With no root or no match, the path text
            // is still stored, with a null node.
            string[] path = StringArrayToNodePathUtils.NodePathToStringArray(nodePath);
            RootType rootNode = GetNodeRoot();
            BaseNodeType node = null;
            if (rootNode != null)
                rootNode.FindNode(path, out node);
            return SetDependentNodeValue(name, false, nodePath, node);
        }

        /// <summary>
        /// Both public overloads end here. With reset true, nodepath and node are ignored.
        /// </summary>
        private bool SetDependentNodeValue(string name, bool reset, string nodepath, BaseNodeType node)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                {
                    // The same reset-or-set choice is made for either list; only the list differs.
                    if (reset)
                        TempProperties[index].ResetDependentNodeValue();
                    else
                        TempProperties[index].SetDependentNodeValue(nodepath, node);
                }
                else
                {
                    if (reset)
                        Properties[index].ResetDependentNodeValue();
                    else
                        Properties[index].SetDependentNodeValue(nodepath, node);
                }
            }

            return (!newProperty);
        }

        public bool SetDataSourceValue(string name, BaseNodeType node)
        {
            // Mirrors the dependent-node setter for the data-source slot. When the referenced node
            // is later deleted, Notify clears the stored object only if the property was watched
            // under an internal ID.
            if (node == null)
                return SetDataSourceValue(name, true, string.Empty, null);
            else if (node.GetNodeRoot() == this.GetNodeRoot())
                return SetDataSourceValue(name, false, node.NodePath, node);
            else
            {
                string fallbackPath = node.NodePath;
                return SetDataSourceValue(name, false, fallbackPath, null);
            }
        }

        /// <summary>
        /// Same lookup from the root as the dependent-node path overload; an unresolved path is
        /// kept with a null node.
        /// </summary>
        public bool SetDataSourceValue(string name, string nodePath)
        {
            string[] path = StringArrayToNodePathUtils.NodePathToStringArray(nodePath);
            RootType rootNode = GetNodeRoot();
            BaseNodeType node = null;
            if (rootNode != null)
                rootNode.FindNode(path, out node);
            return SetDataSourceValue(name, false, nodePath, node);
        }

        /// <summary>
        /// Shared tail of both data-source overloads; reset true ignores nodepath and node.
        /// </summary>
        private bool SetDataSourceValue(string name, bool reset, string nodepath, BaseNodeType node)
        {
            bool newProperty;
            int index = GetProperty(name, true, out newProperty);

            if (index >= 0)
            {
                if (IsTempPropertyName(name))
                {
                    if (reset)
                        TempProperties[index].ResetDataSourceNodeValue();
                    else
                        TempProperties[index].SetDataSourceNodeValue(nodepath, node);
                }
                else
                {
                    if (reset)
                        Properties[index].ResetDataSourceNodeValue();
                    else
                        Properties[index].SetDataSourceNodeValue(nodepath, node);
                }
            }

            return (!newProperty);
        }

        /////////////////
        //Getters
        ////////////////
        public bool GetStringProperty(string name, out string value)
        {
            // Example: after SetStringProperty("Units", "V"), reading "Units" returns true and
            // "V", while reading "units" returns false and an empty string, since names are
            // case-sensitive.
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                value = string.Empty;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetStringValue();
                    else
                        value = Properties[index].GetStringValue();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetBinaryStringProperty(string name, out byte[] value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // The default is a new zero-length array, so callers can read Length without a
                // null check even when the name is absent.
                value = new byte[0];

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetBinaryStringValue();
                    else
                        value = Properties[index].GetBinaryStringValue();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetBooleanProperty(string name, out bool value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // False is both the default and a possible stored value; only the return tells
                // them apart.
                value = false;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetBooleanValue();
                    else
                        value = Properties[index].GetBooleanValue();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetI32Property(string name, out Int32 value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // Reads with GetI32Value on the property found by name; this method does not check
                // the stored type itself.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetI32Value();
                    else
                        value = Properties[index].GetI32Value();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }


        public bool GetI16Property(string name, out Int16 value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // A missing name gives 0 and false; no property is created by the read.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetI16Value();
                    else
                        value = Properties[index].GetI16Value();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }


        public bool GetI64Property(string name, out Int64 value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // Same read pattern for 64-bit signed values.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetI64Value();
                    else
                        value = Properties[index].GetI64Value();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetU32Property(string name, out UInt32 value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // Unsigned 32-bit read; any exception comes back wrapped with the property name
                // and node path.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetU32Value();
                    else
                        value = Properties[index].GetU32Value();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetU16Property(string name, out UInt16 value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // Unsigned 16-bit read, defaulting to 0 for a missing name.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetU16Value();
                    else
                        value = Properties[index].GetU16Value();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDoubleProperty(string name, out double value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // Double read; 0 with a false return means the name is absent.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetDoubleValue();
                    else
                        value = Properties[index].GetDoubleValue();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetU64Property(string name, out UInt64 value)
        {
            try
            {
                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                // Unsigned 64-bit read, defaulting to 0.
                value = 0;

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        value = TempProperties[index].GetU64Value();
                    else
                        value = Properties[index].GetU64Value();
                }
                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetVariantValue(string name, out byte[] type, out byte[] data)
        {
            try
            {
                // Both outs start as null and are replaced only when the property exists.
                type = null;
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);
                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetVariantValue(out type, out data);
                    else
                        Properties[index].GetVariantValue(out type, out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDoubleArrayProperty(string name, out double[] data)
        {
            try
            {
                // data stays null for a missing name, so callers must check the return before
                // using the array.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDoubleArrayValue(out data);
                    else
                        Properties[index].GetDoubleArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetBooleanArrayProperty(string name, out bool[] data)
        {
            try
            {
                // Boolean array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetBooleanArrayValue(out data);
                    else
                        Properties[index].GetBooleanArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetU64ArrayProperty(string name, out UInt64[] data)
        {
            try
            {
                // Unsigned 64-bit array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetU64ArrayValue(out data);
                    else
                        Properties[index].GetU64ArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetU32ArrayProperty(string name, out UInt32[] data)
        {
            try
            {
                // Unsigned 32-bit array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetU32ArrayValue(out data);
                    else
                        Properties[index].GetU32ArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetU16ArrayProperty(string name, out UInt16[] data)
        {
            try
            {
                // Unsigned 16-bit array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetU16ArrayValue(out data);
                    else
                        Properties[index].GetU16ArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetI64ArrayProperty(string name, out Int64[] data)
        {
            try
            {
                // Signed 64-bit array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetI64ArrayValue(out data);
                    else
                        Properties[index].GetI64ArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetI32ArrayProperty(string name, out Int32[] data)
        {
            try
            {
                // Signed 32-bit array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetI32ArrayValue(out data);
                    else
                        Properties[index].GetI32ArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetI16ArrayProperty(string name, out Int16[] data)
        {
            try
            {
                // Signed 16-bit array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetI16ArrayValue(out data);
                    else
                        Properties[index].GetI16ArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetStringArrayProperty(string name, out string[] data)
        {
            try
            {
                // String array read; null when absent, unlike the single-string getter.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetStringArrayValue(out data);
                    else
                        Properties[index].GetStringArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDictionaryProperty(string name, out DictionaryProperty data)
        {
            try
            {
                // Dictionary read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDictionaryValue(out data);
                    else
                        Properties[index].GetDictionaryValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDictionaryArrayProperty(string name, out DictionaryProperty[] data)
        {
            try
            {
                // Dictionary array read; null when absent.
                data = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDictionaryArrayValue(out data);
                    else
                        Properties[index].GetDictionaryArrayValue(out data);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDependentNodeValue(string name, out string nodePath)
        {
            try
            {
                // Returns the path form of the reference, which the setters store even when no
                // node object was found.
                nodePath = string.Empty;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDependentNodeValue(out nodePath);
                    else
                        Properties[index].GetDependentNodeValue(out nodePath);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDependentNodeValue(string name, out BaseNodeType node)
        {
            try
            {
                // The node is null when the setter got a node from another tree or a path that
                // matched nothing, or after Notify cleared it because the referenced node was
                // deleted.
                node = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDependentNodeValue(out node);
                    else
                        Properties[index].GetDependentNodeValue(out node);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDataSourceNodeValue(string name, out string nodePath)
        {
            try
            {
                // Path form of the data-source reference; empty when the name is absent.
                nodePath = string.Empty;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDataSourceNodeValue(out nodePath);
                    else
                        Properties[index].GetDataSourceNodeValue(out nodePath);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDataSourceNodeValue(string name, out BaseNodeType node)
        {
            try
            {
                // Object form of the data-source reference; null when absent, unresolved or
                // cleared on deletion.
                node = null;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDataSourceNodeValue(out node);
                    else
                        Properties[index].GetDataSourceNodeValue(out node);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        public bool GetDependentFileValue(string name, out string filePath, out DependentFilePropertyType type,
            out string version, out bool forceDownload, out string rtDest, out string supportedTarget, out string MD5)
        {
            try
            {
                // All seven outs get defaults first (Absolute type, empty strings, no forced
                // download), which is what a missing name returns.
                type = DependentFilePropertyType.Absolute;
                version = supportedTarget = rtDest = filePath = MD5 = string.Empty;
                forceDownload = false;

                bool newProperty;
                int index = GetProperty(name, false, out newProperty);

                if (index >= 0)
                {
                    if (IsTempPropertyName(name))
                        TempProperties[index].GetDependentFileValue(out filePath, out type, out version, out forceDownload, out rtDest, out supportedTarget, out MD5);
                    else
                        Properties[index].GetDependentFileValue(out filePath, out type, out version, out forceDownload, out rtDest, out supportedTarget, out MD5);
                }

                return (index >= 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading property " + name + " on node " + NodePath, e);
            }
        }

        /// <summary>
        /// Convenience overload that discards the error detail.
        /// </summary>
        public bool RemoveProperty(string name)
        {
            Error err;
            return RemoveProperty(name, out err);
        }

        public bool RemoveProperty(string name, out Error error)
        {
            bool isTempProperty = IsTempPropertyName(name);
            // The temporary list is checked only for underscore names, but the persistent list is
            // checked for every name.
            if (isTempProperty && TempProperties == null)
            {
                error = new Error(K_SYSTEM_STORAGE_ERROR, "BaseNodeType has no temporary properties.");
                return false;
            }

            if (Properties == null)
            {
                error = new Error(K_SYSTEM_STORAGE_ERROR, "BaseNodeType has no properties.");
                return false;
            }

            int index = -1;
            if (isTempProperty)
            {
                index = TempProperties.FindIndex(
                    delegate (PropertyType property) { return property.Name == name; });
                if (index >= 0)
                {
                    // Disposed before it leaves the list. Temporary removals raise no
                    // PropertyChanged, matching how GetProperty treats additions.
                    TempProperties[index].Dispose();
                    TempProperties.RemoveAt(index);
                }
            }
            else
            {
                index = Properties.FindIndex(
                    delegate (PropertyType property) { return property.Name == name; });
                if (index >= 0)
                {
                    Properties[index].Dispose();
                    Properties.RemoveAt(index);
                    // Raised only for persistent properties, after the removal.
                    RaisePropertyChanged(nameof(Properties));
                }
            }

            if (index >= 0)
            {//property was found and removed.
                // An internal error keyed by the property name is dropped as well, which also
                // sends observers the node's current error state.
                removeInternalError(name);
            }
            bool result = index >= 0;
            // A missing name returns false with an error and changes nothing else.
            error = result ? Error.NoError : new Error(K_SYSTEM_STORAGE_ERROR, "Could not find matching property.");
            return result;
        }

        #endregion
    }
}
