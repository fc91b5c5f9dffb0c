using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region Generic Nodes

        // Generic feature to convert the hierarchy into an array path
        protected virtual string[] ComputeNodePathArray()
        {
            // The walk is leaf upward. Pushing onto the stack and then calling ToArray gives a
            // root-first order. For example, leaf C under B under A gives {"A","B","C"}.
            System.Collections.Generic.IEnumerator<BaseNodeType> travEnum = this.TravParentEnumerator;
            Stack<string> nodeStrStack = new Stack<string>();
            nodeStrStack.Push(this.Name);
            while (travEnum.MoveNext())
            {
                // don't include root
                if (!(travEnum.Current is RootType))
                    nodeStrStack.Push(travEnum.Current.Name);
            }

            return nodeStrStack.ToArray();
        }

        [System.Xml.Serialization.XmlIgnore]
        public string[] NodePathArray { get { return ComputeNodePathArray(); } }

        [System.Xml.Serialization.XmlIgnore]
        public string NodePath { get { return StringArrayToNodePathUtils.PathArrayToString(NodePathArray); } }

        public virtual NodeType GetNodeType()
        {
            return NodeType.K_BASE;
        }

        [System.Xml.Serialization.XmlIgnore]
        public ErrorEntry[] ErrorsArray
        {
            // Both directions copy. Changing the returned array does not touch Errors. A null
            // value on set throws.
            get { return Errors.ToArray(); }
            set { Errors = value.ToList(); }
        }

        // Getting all the child nodes of this node.
        // It will return an array of named basenode.
        // Since this is the base class, it returns an empty array instead.
        public virtual BaseNodeType[] GetNodeChildren(bool deep, TraversalMode mode)
        {
            // Returns an empty array for non-compound values
            return (new BaseNodeType[0]);
        }

        /// <summary>
        /// Deep and sorted results come from a visitor. The result is expected to be a
        /// List&lt;BaseNodeType&gt;, and the cast throws otherwise.
        /// </summary>
        public virtual BaseNodeType[] GetSortedNodeChildren(bool deepTraversal, bool naturalSort,
            string[] guidsToSkipChildSort)
        {
            //Important - since parent nodes filter themselves out of the result set, 
            //we need a parent node filter in order to accomplish sorted traversal.
            var filteredRetriever = new FilteredHierarchyRetriever(guidsToSkipChildSort, naturalSort, deepTraversal, null, null);
            var result = this.Accept(filteredRetriever).Result();
            return ((System.Collections.Generic.List<BaseNodeType>)result).ToArray();
        }

        public virtual BaseNodeType[] GetSortedNodeChildren(bool deepTraversal, bool naturalSort,
            string[] guidsToSkipChildSort, ITraverseNodeFilter leafFilter, ITraverseNodeFilter branchFilter)
        {
            //Important - since parent nodes filter themselves out of the result set, 
            //we need a parent node filter in order to accomplish sorted traversal.
            var filteredRetriever = new FilteredHierarchyRetriever(guidsToSkipChildSort, naturalSort,
                deepTraversal, leafFilter, branchFilter);
            var result = this.Accept(filteredRetriever).Result();
            return ((System.Collections.Generic.List<BaseNodeType>)result).ToArray();
        }

        /// <summary>
        /// -1 when absent. Matching is by reference equality, since Equals is not overridden.
        /// </summary>
        public int FindNodeInArray(ref BaseNodeType[] List)
        {
            return Array.IndexOf(List, this);
        }

        public BaseNodeType[] FilterBaseNodeTypes(ref BaseNodeType[] list, ITraverseNodeFilter filter)
        {
            var returnList = new System.Collections.Generic.List<BaseNodeType>();

            foreach (BaseNodeType node in list)
            {
                if (filter.CheckWithFilter(node))
                {
                    returnList.Add(node);
                }
            }

            return returnList.ToArray();
        }


        // Use to check if the node reference is actually referring to the same object
        public bool IsReferenceSameObject(BaseNodeType nodeToCompare)
        {
            // Reference identity. BaseNodeType does not overload ==.
            if (this == nodeToCompare)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns false for a bad format or a sibling name clash. Renaming to the current name
        /// also returns false when the node has a parent, because it finds itself among the
        /// children.
        /// </summary>
        public bool RenameNode(string newName)
        {
            // Check for valid names
            if (!NodeNameValidator.ValidateNameFormat(newName))
                return false;

            // Check for sibling with the same name
            if (m_parent == null)
            {
                Name = newName;
                return true;
            }

            bool foundSiblingWithSameName = false;
            BaseNodeType[] matchedSibilings = m_parent.GetNodeChildren(false, TraversalMode.K_BFS);
            foreach (var matchedSibiling in matchedSibilings)
            {
                if (matchedSibiling.Name == newName)
                    foundSiblingWithSameName |= true;
            }

            if (foundSiblingWithSameName)
            {
                return false;
            }
            else
            {
                // Rename
                Name = newName;

                // Trigger a rename event
                // Pass on the changed name and newly updated array
                System.Collections.Generic.IEnumerator<BaseNodeType> bfshNodeEnum = this.BFSEnumerator;
                // Each descendant's path contains this name, so the whole subtree is told that
                // NodePath has changed.
                while (bfshNodeEnum.MoveNext())
                {
                    bfshNodeEnum.Current.RaisePropertyChanged("NodePathArray");
                    bfshNodeEnum.Current.RaisePropertyChanged("NodePath");
                }

                return true;
            }
        }


        /// <summary>
        /// True when nodeToCheck is this node or one of its ancestors. MoveNodeTo calls it on
        /// newParent, so true there means newParent is inside this node's subtree.
        /// </summary>
        public bool IsNodeRelative(BaseNodeType nodeToCheck)
        {
            System.Collections.Generic.IEnumerator<BaseNodeType> travEnum = this.TravParentEnumerator;

            if (this == nodeToCheck)
            {
                return true;
            }

            while (travEnum.MoveNext())
            {
                if (travEnum.Current == nodeToCheck)
                {
                    return true;
                }
            }

            return false;
        }

        public virtual void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public virtual IInspectorResult Accept(IVisitorWithInspection visitorInspection)
        {
            return visitorInspection.Visit(this);
        }
        // Get Root of the tree
        public virtual RootType GetNodeRoot()
        {
            System.Collections.Generic.IEnumerator<BaseNodeType> travEnum = this.TravParentEnumerator;
            RootType result = null;
            // Stops at the first RootType going upward. It returns null for a detached node and
            // for the root itself, since the enumerator excludes self.
            while (travEnum.MoveNext() && result == null)
            {
                var rootThing = travEnum.Current as RootType;
                if (rootThing != null)
                    result = rootThing;
            }

            return result;
        }
        // Get parent of Node
        // Returns false if the node has no parent
        public bool GetParent(out BaseNodeType parent)
        {
            parent = m_parent;

            return m_parent != null;
        }

        public BaseNodeType GetDuplicateReference()
        {
            return this;
        }

        // Finding a Node through its ID
        // First check Id in IDManagement, if not found, traverse the tree.
        public bool FindNode(UInt64 id, out BaseNodeType found)
        {
            // This prevents users from trying to actually find a node and should not
            // be used in the node repository as a purpose.
            if (id == System.UInt64.MaxValue)
            {
                found = null;
                return false;
            }

            // try to find node in IDManagement
            bool idManagerGetNode = IDManagement.theInstance.GetNodeFromCache(id, out found);
            // check if the node belong to this repository
            if (idManagerGetNode && found.GetNodeRoot() != null && found.GetNodeRoot() == this.GetNodeRoot())
            {
                // return result if the node found belongs to this repository.
                return idManagerGetNode;
            }
            // if node is not in this repository, continue as nothing was found in cache
            found = null;

            // traverse the tree and compare nodeID
            TravNdMatchNodeIDFilter nodeFilter = new TravNdMatchNodeIDFilter(id);
            TraverseNodes trav = new TraverseNodes(TraversalMode.K_BFS, this, nodeFilter);

            // Fallback breadth-first search through the filter. Only the first match is taken.
            while (trav.Next())
            {
                found = trav.Current();
                break;
            }
            return (found != null);
        }

        // Find node from path
        public bool FindNode(string[] path, out BaseNodeType found)
        {
            found = null;

            if (path.Length == 0)
                found = this;
            else
            {
                // Create a queue
                Queue<string> nodepath = new Queue<string>(path.Length + 1);
                // Push on its name first
                nodepath.Enqueue(this.Name);

                // Copy and push in rest of path
                foreach (var path_part in path)
                    nodepath.Enqueue(path_part);

                // Create a visitor
                FindByNodePathVisitor findPath = new FindByNodePathVisitor(nodepath);
                Accept(findPath);
                found = findPath.m_found;
            }

            return (found != null);
        }

        // do a quick search and return first child with same name using BFH.
        public bool FindFirstChildNodeWithName(string name, out BaseNodeType found)
        {
            found = null;
            TravNdMatchNodeNameFilter nameFilter = new TravNdMatchNodeNameFilter(name);

            TraverseNodes trav = new TraverseNodes(TraversalMode.K_BFS, this, nameFilter);
            while (trav.Next())
            {
                found = trav.Current();

                // By definition, the "first child" found by this algorithm should not ever
                // be a reference to itself
                if (!found.IsReferenceSameObject(this))
                    break;
                else
                    found = null;
            }

            return (found != null);
        }

        // Take a GUID to get back nodes matching the GUID
        // if recurse is set to false, only the first match node is returned
        // else all match nodes are returned.
        public BaseNodeType[] FindNodeMatchGUID(string guid, bool recurse)
        {
            var arrGuid = new string[] { guid };
            BaseNodeType[] nodes = null;
            // Depth-first, and with recurse false only the first match is kept. The result is
            // never null, though it may be empty.
            this.FindNodesbyGUID(arrGuid, recurse, TraversalMode.K_DFS, out nodes);

            return nodes;
        }

        // Same functionality as above but finds only the first match
        public BaseNodeType FindNodeMatchGUID(string guid)
        {
            BaseNodeType[] nodes = FindNodeMatchGUID(guid, false);

            if (nodes == null || nodes.Length == 0)
                return null;

            return nodes[0];
        }

        // Same functionality as above, just pass in multiple guids to match
        // FirstElementGUID is the type GUID of the first match
        public BaseNodeType[] FindNodeMatchGUID(string[] guids, bool recurse, out string firstElementGUID)
        {
            // Stays empty when nothing matches. On success it is the TypeGUID of the first node
            // found.
            firstElementGUID = "";

            BaseNodeType[] nodes = null;

            if (this.FindNodesbyGUID(guids, recurse, TraversalMode.K_DFS, out nodes))
                firstElementGUID = nodes[0].TypeGUID;

            return nodes;
        }


        /// <summary>
        /// Finds nodes with given type GUID. This is a recursive operation.
        /// </summary>
        /// <param name="guids">Collection of TypeGUIDs to match.</param>
        /// <param name="recurse">Specifies if search should return all nodes at only the first node.</param>
        /// <param name="traversalMode">Specifies traversing mode.</param>
        /// <param name="MatchingNodes">Collection of matching nodes.</param>
        /// <returns>True if at least one matching node found.</returns>
        public bool FindNodesbyGUID(string[] guids, bool recurse, TraversalMode traversalMode, out BaseNodeType[] MatchingNodes)
        {
            bool foundAtLeastOne = false;

            TravNdMatchGUIDFilter matchGUIDFilter = new TravNdMatchGUIDFilter(guids);
            TraverseNodes trav = new TraverseNodes(traversalMode, this, matchGUIDFilter);

            System.Collections.Generic.List<BaseNodeType> tempMatch = new System.Collections.Generic.List<BaseNodeType>();

            while (trav.Next())
            {
                tempMatch.Add(trav.Current());
                // if only need to search for max counts
                if (!recurse)
                    break;
            }

            if (tempMatch.Count > 0)
                foundAtLeastOne = true;

            MatchingNodes = tempMatch.ToArray();

            return foundAtLeastOne;
        }

        // FindGUIDUp -- search match upward
        public bool FindGUIDUp(string guid, out BaseNodeType found)
        {
            var guids = new string[1];
            guids[0] = guid;
            string firstElementGUID = "";
            return FindGUIDUp(guids, out found, out firstElementGUID);
        }

        public bool FindGUIDUp(string[] guid, out BaseNodeType found, out string firstMatchedGUID)
        {
            found = null;
            firstMatchedGUID = "";

            TravNdMatchGUIDFilter matchGUIDFilter = new TravNdMatchGUIDFilter(guid);

            // check if self is the correct type, if so return self instead.
            if (matchGUIDFilter.CheckWithFilter(this))
                found = this;
            else
            {
                TraverseNodes trav = new TraverseNodes(TraversalMode.K_UP, this, matchGUIDFilter);
                while (trav.Next())
                {
                    found = trav.Current();
                    break;
                }
            }

            if (found != null)
                firstMatchedGUID = found.TypeGUID;

            return (found != null);
        }

        // Commit deletion of current node and all of its child (if applicable)
        public void RemoveNode()
        {
            RemoveNode(false);
        }

        /// <summary>
        /// forReuse resets properties instead of disposing them, so the subtree can be attached
        /// elsewhere, as MoveNodeTo does.
        /// </summary>
        public void RemoveNode(bool forReuse)
        {
            // Observers receive K_DELETED before they are cleared, so they can drop their
            // references to this node.
            RemoveAllObservingNode(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_DELETED, null));
            RemoveAllDependentNode();
            RemoveAllDependentFiles();
            RemoveProperties(Properties, forReuse);
            RemoveProperties(TempProperties, forReuse);
            // remove all children
            System.Collections.Generic.IEnumerator<BaseNodeType> bfshEnum = this.BFSEnumerator;

            // skip first node in enum since it is the parent
            bfshEnum.MoveNext();
            while (bfshEnum.MoveNext())
            {
                var child = bfshEnum.Current;
                child.RemoveAllObservingNode(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_DELETED, null));
                child.RemoveAllDependentNode();
                child.RemoveAllDependentFiles();
                // These calls run on each child. Children are taken out of the ID cache but remain
                // linked under this node.
                RemoveProperties(child.Properties, forReuse);
                RemoveProperties(child.TempProperties, forReuse);
                IDManagement.theInstance.RemoveNodeFromCache(child.ID);
            }

            // remove from parent node
            if (m_parent != null)
            {
                // Detaching from the parent comes after the cleanup of the subtree.
                m_parent.RemoveChildNode(this);
                m_parent = null;
            }
            IDManagement.theInstance.RemoveNodeFromCache(ID);
        }

        private static void RemoveProperties(List<PropertyType> properties, bool forReuse)
        {
            if (forReuse)
            {
                foreach (var property in properties)
                {
                    property.ResetProperty();
                }
            }
            else
            {
                foreach (var property in properties)
                {
                    property.Dispose();
                }
            }
        }

        protected virtual void RemoveChildNode(BaseNodeType node)
        { }

        // Commit moving a node and all of its children (if applicable)
        public bool MoveNodeTo(BaseNodeType newParent)
        {
            Error err;
            return MoveNodeTo(newParent, out err);
        }

        public bool MoveNodeTo(BaseNodeType newParent, out Error error)
        {
            // Each reject reason is tested twice, once to fail and once to choose the message. The
            // order of the else-if chain picks the reported reason.
            if (m_parent == newParent ||
            newParent == this ||
            newParent.IsNodeRelative(this) ||
            !newParent.IsAcceptableChildNodeType(this))
            {
                if (m_parent == newParent)
                    error = new Error(K_SYSTEM_STORAGE_ERROR, "Cannot move node to same parent.");
                else if (newParent == this)
                    error = new Error(K_SYSTEM_STORAGE_ERROR, "Cannot move node to itself.");
                else if (newParent.IsNodeRelative(this))
                    error = new Error(K_SYSTEM_STORAGE_ERROR, "Cannot move node to a child of itself.");
                else if (!newParent.IsAcceptableChildNodeType(this))
                    error = new Error(K_SYSTEM_STORAGE_ERROR, "Parent node cannot accept this type of node.");
                else
                    error = new Error(K_SYSTEM_STORAGE_ERROR, "Could not move node to parent.");
                return false;
            }

            System.Collections.Generic.IEnumerator<BaseNodeType> childEnum = newParent.ChildOnlyEnumerator;
            while (childEnum.MoveNext())
            {
                // Names must be unique among siblings. The comparison is an exact, case-sensitive
                // string match.
                if (childEnum.Current.Name == this.Name)
                {
                    error = new Error(K_SYSTEM_STORAGE_ERROR, "Parent node already contains a node with this name.");
                    return false;
                }
            }


            // Within one tree, the node is just relinked. No reset is needed because node
            // references stay valid. Two nodes under no root count as one tree, so a node with no
            // parent may come here.
            if (newParent.GetNodeRoot() == this.GetNodeRoot())
            {
                if (m_parent != null)
                {
                    m_parent.RemoveChildNode(this);
                }
                newParent.AttachedChildNode(this, relinkNeeded: false);
            }
            else
            {
                //we need to anotate the children
                var moveAnot = new MoveLinkerAnotator(this);
                // Annotating must come before RemoveNode(true), while the subtree can still
                // resolve its links in the old tree.
                Accept(moveAnot);
                //this order is important for relinker to be able to find the nodes in OLD root parent tree.
                RemoveNode(true);
                // Attaching with relink on resolves node-reference properties against the new
                // tree.
                newParent.AttachedChildNode(this, relinkNeeded: true);
                moveAnot.RestoreAnotation();
            }

            System.Collections.Generic.IEnumerator<BaseNodeType> bfshNodeEnum = this.BFSEnumerator;
            while (bfshNodeEnum.MoveNext())
            {
                bfshNodeEnum.Current.RaisePropertyChanged("NodePathArray");
                bfshNodeEnum.Current.RaisePropertyChanged("NodePath");
            }
            error = Error.NoError;
            return true;
        }

        /// <summary>
        /// The base refuses every child. Only subclasses that accept children can be move targets.
        /// </summary>
        protected virtual bool IsAcceptableChildNodeType(BaseNodeType node)
        {
            return false;
        }

        public bool AttachedChildNode(BaseNodeType nodeToAttached)
        {
            return AttachedChildNode(nodeToAttached, relinkNeeded: true);
        }

        /// <summary>
        /// The base attaches nothing and returns false.
        /// </summary>
        protected virtual bool AttachedChildNode(BaseNodeType node, bool relinkNeeded)
        {
            return false;
        }

        #endregion
    }
}
