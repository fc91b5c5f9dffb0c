using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;


namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Shared helpers for child lists; the caller passes its own list and parent by ref so a null
    /// list can be created in place.
    /// </summary>
    internal class ArrayCollectionUtils<Type> where Type : BaseNodeType, ICollectionChangedHelper, ITreeCopy
    {
        private class MatchName
        {
            public MatchName(string toMatch)
                => m_ToMatch = toMatch;

            public bool MatchNamePredicate(BaseNodeType node) => node.Name == m_ToMatch;

            private string m_ToMatch = null;
        }

        internal bool AddChildNode(
            ref List<Type> inArray, ref BaseNodeType parent, Type newNode, bool relinkNeeded)
        {
            // Should generally be caught higher in the stack. The value of checking parent is low
            // since the only other time we update an array using the functions is when it's created
            if (inArray == null)
            {
                inArray = new List<Type>();
            }
            // Names are checked against all of the parent's current children, not just this list,
            // so names stay unique across the parent's child lists.
            BaseNodeType[] children = parent.GetNodeChildren(false, TraversalMode.K_BFS);
            MatchName matchName = new MatchName(newNode.Name);
            if (Array.Find(children, new Predicate<BaseNodeType>(matchName.MatchNamePredicate)) != null)
            {
                // A duplicate leaves the list unchanged and raises no event.
                return false;
            }

            inArray.Add(newNode);
            // The parent must be set before relinking so GetNodeRoot and the linker can reach the
            // new node's tree.
            newNode.m_parent = parent;

            if (relinkNeeded)
            {
                PostLoadLinkerPatch postLoadLinkerPatch = new PostLoadLinkerPatch(parent.GetNodeRoot());
                newNode.Accept(postLoadLinkerPatch);
            }

            // Packages and notifies of the change - optionally we only do this on add related changes because
            // replace scenarios are closely related to reorder scenarios and should be signaled from GUI specific reorder
            // functionality
            List<Type> addedNodeList = new List<Type>();
            addedNodeList.Add(newNode);
            parent.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, addedNodeList));

            return true;
        }

        /// <summary>
        /// Skips the name check and always relinks, so the caller must guarantee the name is
        /// unique.
        /// </summary>
        internal void AddChildNodeWithoutCheckIfExistedBefore(
            ref List<Type> inArray, ref BaseNodeType parent, Type newNode)
        {
            // Should generally be caught higher in the stack. The value of checking parent is low
            // since the only other time we update an array using the functions is when it's created
            if (inArray == null)
            {
                inArray = new List<Type>();
            }
            inArray.Add(newNode);
            newNode.m_parent = parent;

            PostLoadLinkerPatch postLoadLinkerPatch = new PostLoadLinkerPatch(parent.GetNodeRoot());
            newNode.Accept(postLoadLinkerPatch);


            // Packages and notifies of the change - optionally we only do this on add related changes because
            // replace scenarios are closely related to reorder scenarios and should be signaled from GUI specific reorder
            // functionality
            List<Type> addedNodeList = new List<Type>();
            addedNodeList.Add(newNode);
            parent.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, addedNodeList));
        }

        internal bool AddChildNodes(ref List<Type> inArray, ref BaseNodeType parent, ref Type[] newNodes, bool relinkNeeded)
        {
            return AddChildNodes(ref inArray, ref parent, ref newNodes, relinkNeeded, DuplicateOp.Assert);
        }

        /// <summary>
        /// Add a collection of children nodes, return true on success and false on failure.
        /// </summary>
        internal bool AddChildNodes(ref List<Type> inArray, ref BaseNodeType parent, ref Type[] newNodes, bool relinkNeeded, DuplicateOp duplicateOp)
        {
            if (inArray == null)
            {
                inArray = new List<Type>();
            }

            // Names are added to this list as nodes are accepted, so two equal names within one
            // batch also count as duplicates.
            var existingNames = parent.GetNodeChildren(false, TraversalMode.K_BFS).Select(sibling => sibling.Name).ToList();
            var newNames = newNodes.Select(newNode => newNode.Name).ToList();

            IList<Type> nodesToBeAdded = new List<Type>();

            foreach (Type newNode in newNodes)
            {
                bool addNode = true;
                if (existingNames.Contains(newNode.Name))
                {
                    switch (duplicateOp)
                    {
                        case DuplicateOp.Assert:
                            throw new VeriStandException(ErrorCode.TreeAddDuplicateItem, "Cannot add nodes with duplicate names");
                        case DuplicateOp.Rename:
                            // Candidates are checked against new names too, so a generated name
                            // cannot clash with a later node in the batch. For example "AI"
                            // already present becomes "AI_1", or "AI_2" if "AI_1" is taken.
                            string uniqueName = TryCreateUniqueName(existingNames.Concat(newNames), newNode, "{0}_{1}");
                            if (uniqueName == null)
                            {
                                throw new VeriStandException(ErrorCode.TreeAddDuplicateItem, string.Format("Unable to generate unique name for {0}", newNode.Name));
                            }
                            newNode.Name = uniqueName;
                            break;
                        case DuplicateOp.UniqueOnly:
                            addNode = false;
                            break;
                        default:
                            // Returns before anything is added, but nodes earlier in the batch may
                            // already have been renamed.
                            return false;
                    }
                }
                if (addNode)
                {
                    nodesToBeAdded.Add(newNode);
                    existingNames.Add(newNode.Name);
                }
            }

            // Nodes are added only after the whole batch is checked, so a throw above leaves the
            // list unchanged.
            foreach (Type newNode in nodesToBeAdded)
            {
                inArray.Add(newNode);
                newNode.m_parent = parent;

                if (relinkNeeded)
                {
                    PostLoadLinkerPatch postLoadLinkerPatch = new PostLoadLinkerPatch(parent.GetNodeRoot());
                    newNode.Accept(postLoadLinkerPatch);
                }
            }

            // Packages and notifies of the change - optionally we only do this on add related changes because
            // replace scenarios are closely related to reorder scenarios and should be signaled from GUI specific reorder
            // functionality
            List<Type> addedNodeList = new List<Type>();
            addedNodeList.AddRange(nodesToBeAdded);
            // Raised even when nothing was added, for example when every node is dropped under
            // UniqueOnly.
            parent.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Add, addedNodeList));

            return true;
        }

        private string TryCreateUniqueName(IEnumerable<string> existingNames, Type node, string format)
        {
            var names = existingNames.ToList();
            // Only suffixes 1 to 99 are tried; null is returned when all of them are taken.
            for (int i = 1; i < 100; i++)
            {
                string name = string.Format(format, node.Name, i);
                if (!names.Contains(name))
                {
                    return name;
                }
            }
            return null;
        }

        public bool ReorderChildNodes(BaseNodeType owner, ref List<Type> currentList, BaseNodeType[] orderedList)
        {
            if (currentList.Count != orderedList.Length)
                throw new VeriStandException(ErrorCode.TreeAddDuplicateItem, "The length of the ordered list does not match the length of the current list.");

            // Preserve pre-mod state
            var currentValues = new List<Type>(currentList);

            // We should sanity check before we try to reorder that the future is still within expected bounds

            //Sanity check all initially valid type casts
            var sortedList = new List<Type>(currentList);
            // Both lists are sorted with the default comparer and then compared by reference,
            // which checks that the new order holds exactly the same nodes.
            sortedList.Sort();

            var orderedCastList = new List<Type>(orderedList.Length);
            foreach (BaseNodeType node in orderedList)
                orderedCastList.Add(node as Type);
            // A node that is not of this list's element type becomes null here and then fails the
            // reference comparison.
            orderedCastList.Sort();

            for (int i = 0; i < sortedList.Count; ++i)
            {
                if (!ReferenceEquals(sortedList[i], orderedCastList[i]))
                    throw new VeriStandException(ErrorCode.TreeAddDuplicateItem, "Unable to properly sort the list");
            }


            // The list is changed in place, so references held by others see the new order.
            for (int i = 0; i < orderedList.Length; ++i)
                currentList[i] = orderedList[i] as Type;

            // The new items are the live list itself; the old order travels as the snapshot taken
            // before the change.
            owner.OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Replace, currentList, currentValues));

            return true;
        }

        internal Type FindChildNode(ref List<Type> inArray, string nodeName)
        {
            // Returns null when the list has not been created yet or no child has that name.
            return inArray?.Find(node => node.Name == nodeName);
        }

        internal void DuplicateChildNodes(ref List<Type> inArray, ref List<Type> outArray)
        {
            if (inArray != null)
            {
                if (outArray == null)
                {
                    // Copies are appended, so a list that is already there keeps its existing
                    // entries.
                    outArray = new List<Type>(inArray.Count);
                }

                foreach (Type oldNode in inArray)
                {
                    // The result of the cast is null if DeepCopy returns a different type, and
                    // that null is still added.
                    Type copiedNode = ((ITreeCopy)oldNode).DeepCopy() as Type;
                    outArray.Add(copiedNode);
                }
            }
        }
    }
}
