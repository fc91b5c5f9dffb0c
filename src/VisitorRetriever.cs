using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Acts as a simple vistor pattern for the system storage class structure; but designed to explore the hierarchy in a completely effecient manner and with a filter class to return a particlar subset of the hierarchy.
    /// </summary>
    internal class FilteredHierarchyRetriever : IVisitorWithInspection
    {
        // Filtering funcitons specified for any particular recursion
        private ITraverseNodeFilter _leafFilter;
        /// <summary>
        /// Either filter may be null, which means every node of that kind passes.
        /// </summary>
        private ITraverseNodeFilter _branchFilter;

        // Class specifiers
        private List<string>    _guidsToEscape; // String array of GUIDs for nodes in the hierarchy that should not have alpha-numeric sorting
        private bool            _deepTraversal; // Check if deep traversal has been requested
        private bool            _shouldNaturalSort; // Determine if child nodes should be alphabetically or naturally sorted

        /// <summary>
        /// Constructor for visitor sumulator.
        /// </summary>
        /// <param name="deepTraversal">Flag to specify if function should recurse through deep hierarchy.</param>
        /// <param name="leafFilter">Type of filter used during traversal; with respect to leaf nodes.</param>
        public FilteredHierarchyRetriever( string[] guidsToEscape, bool naturalSort, bool deepTraversal, ITraverseNodeFilter leafFilter, ITraverseNodeFilter branchFilter )
        {
            // Copied into a list so Contains can be used; a null array throws here.
            _guidsToEscape = new List<string>( guidsToEscape );
            _deepTraversal = deepTraversal;
            _shouldNaturalSort = naturalSort;
            _leafFilter = leafFilter;
            _branchFilter = branchFilter;
        }

        /// <summary>
        /// Generic string sorter used for comparison of child nodes. Uses the default culture-sensitive string comparison.
        /// </summary>
        private static int AlphabeticalStringComparer( BaseNodeType x, BaseNodeType y )
        {
            // String.Compare with no comparison type is culture-sensitive, so the order can differ
            // between machines with different cultures.
            return String.Compare( x.Name, y.Name );
        }

        /// <summary>
        /// This function is used to determine if a particular node, using the BaseNodeType.TypeGUID, requires a natural-sort comparator or an alphabetical comparator.
        /// </summary>
        /// <param name="listToSort">Raw list to sort, only order may be modified.</param>
        private void SortListIfNeeded( ref List<BaseNodeType> listToSort, BaseNodeType parentNode )
        {
            // Check against special GUIDs that should not be sorted; alias parameters as opposed to alias channels for example.
            if (_guidsToEscape.Contains( parentNode.TypeGUID ))
            {
                // Children of these parent types keep their stored order and are never sorted.
                return;
            }

            // Perform the desired sort on the unfiltered child list.
            if (_shouldNaturalSort)
            {
                var stringComparer = new NaturalSortBaseNodeTypeComparer();

                // Sorts in place; callers pass a list built only for this call, so no stored child
                // collection is reordered.
                listToSort.Sort( stringComparer );
            }
            else
            {
                listToSort.Sort( AlphabeticalStringComparer );
            }
        }

        private bool FilterLeafNode(BaseNodeType leafNodeType)
        {
            // No leaf filter means every child counts as passing.
            if (_leafFilter == null)
            {
                return true;
            }

            return _leafFilter.CheckWithFilter( leafNodeType );
        }

        private bool FilterBranchNode(BaseNodeType branchNodeType)
        {
            if (_branchFilter == null )
            {
                return true;
            }

            return _branchFilter.CheckWithFilter( branchNodeType );
        }

        /// <summary>
        /// An alias passes unless one of the sections, target sections or targets above the node it
        /// resolves to fails the branch filter.
        /// </summary>
        private bool FilterAliasBranchNodes(AliasType aliasType)
        {
            // Shortcut of no filter defined for this search
            if( _branchFilter == null )
            {
                return true;
            }

            // Resolve alias
            BaseNodeType node = aliasType.ResolveAliasReference;
            // An alias that does not resolve is kept, because there is no ancestry to test.
            if (node == null)
            {
                return true;
            }

            // Iteratively recurse up the tree here because the depth of the filter is sometimes way too deep.
            // Theoretically the depth should be of the hierarchy of the SystemExplorer.
            // Get parent node and repeat
            while (node.GetParent( out node ))
            {
                // Section found, run through the filter
                switch(node.GetNodeType())
                {
                    case NodeType.K_SECTION:
                    case NodeType.K_TARGETSECTION:
                    case NodeType.K_TARGET:
                        {
                            // One failing ancestor is enough to drop the alias; any other node
                            // type on the path is skipped.
                            if(!FilterBranchNode(node) )
                            {
                                return false;
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            return true;
        }

        private IInspectorResult InsertSortedChildren(List<BaseNodeType> unfilteredDirectChild, BaseNodeType parent)
        {
            List<BaseNodeType> filteredChildren = new List<BaseNodeType>();
            // Sorting happens before filtering, so the filtered list and the deep children
            // appended after each parent keep the sorted order.
            this.SortListIfNeeded( ref unfilteredDirectChild, parent );

            // With no leaf filter and no deep traversal every child passes and nothing would be
            // appended, so the sorted list is returned as it is.
            if(_leafFilter == null && _deepTraversal == false )
            {
                return new FilteredHiererarchyInspectorResult( unfilteredDirectChild );
            }

            // Filter the rest of the nodes
            foreach (var childNode in unfilteredDirectChild)
            {
                bool filter = FilterLeafNode( childNode );

                // Perform a deep traversal of the tree here
                FilteredHiererarchyInspectorResult nestedChildList = new FilteredHiererarchyInspectorResult();
                // Descends only when it is needed: a failing node is searched for passing
                // descendants, and deep traversal always descends.
                if (filter == false || _deepTraversal == true)
                {
                    // The cast needs every Accept on this visitor to return a
                    // FilteredHiererarchyInspectorResult, which each Visit here does.
                    nestedChildList = (FilteredHiererarchyInspectorResult)childNode.Accept( this );
                }

                // A node that fails the filter is still kept when a descendant passes, so the path
                // to that descendant stays visible.
                if (filter == true || nestedChildList.ListResult().Count > 0)
                {
                    // If this particular node 'passes' the filter or there are children underneath this node
                    // then append; so that we have a root directory with all necessary children.
                    filteredChildren.Add( childNode );

                    // Append deeper children to the list
                    if (_deepTraversal == true)
                    {
                        // In deep mode the result is flat, with each node followed by all of its
                        // kept descendants in depth-first order.
                        filteredChildren.AddRange( nestedChildList.ListResult() );
                    }
                }
            }

            return new FilteredHiererarchyInspectorResult( filteredChildren );
        }

        #region IVisitor Members

        /// <summary>
        /// Filtering out root node only
        /// </summary>
        public IInspectorResult Visit( BaseNodeType element )
        {
            // Leaf types have no children, so they always give an empty result.
            return new FilteredHiererarchyInspectorResult();
        }

        public IInspectorResult Visit( ChannelType element )
        {
            return new FilteredHiererarchyInspectorResult();
        }

        public IInspectorResult Visit( ParameterType element )
        {
            return new FilteredHiererarchyInspectorResult();
        }

        public IInspectorResult Visit( SectionType element )
        {
            // Create list to append on self visitor
            List<BaseNodeType> unfilteredDirectChild = new List<BaseNodeType>();
            
            // Add parameters, channels, sections from the direct children

            if (element.Alias != null)
            {
                foreach (var alias in element.Alias)
                {
                    // Aliases are filtered by the ancestry of their target, not by the alias node
                    // itself.
                    if (FilterAliasBranchNodes(alias))
                    {
                        unfilteredDirectChild.Add( alias );
                    }
                    
                }
            }

            if (element.Channel != null)
            {
                foreach (var channel in element.Channel)
                {
                    // Channels, waveforms and parameters are not branch filtered here; the leaf
                    // filter checks them later.
                    unfilteredDirectChild.Add( channel );
                }
            }

            if (element.Section != null)
            {
                foreach (var section in element.Section)
                {
                    if( FilterBranchNode( section ) )
                    {
                        unfilteredDirectChild.Add( section );
                    }
                }
            }

            if (element.Waveform != null)
            {
                foreach (var waveform in element.Waveform)
                {
                    unfilteredDirectChild.Add( waveform );
                }
            }

            if (element.Parameter != null)
            {
                foreach (var parameter in element.Parameter)
                {
                    unfilteredDirectChild.Add( parameter );
                }
            }

            // Filter through and insert into sorted/filtered list
            return InsertSortedChildren( unfilteredDirectChild, element );
        }

        public IInspectorResult Visit( AliasType element )
        {
            return new FilteredHiererarchyInspectorResult();
        }

        public IInspectorResult Visit( TargetType element )
        {
            List<BaseNodeType> unfilteredDirectChild = new List<BaseNodeType>();

            if (element.Section != null)
            {
                foreach (var section in element.Section)
                {
                    if( FilterBranchNode( section ) )
                    {
                        unfilteredDirectChild.Add( section );
                    }
                }
            }

            return InsertSortedChildren( unfilteredDirectChild, element );
        }

        public IInspectorResult Visit( TargetSectionsType element )
        {
            List<BaseNodeType> unfilteredDirectChild = new List<BaseNodeType>();

            if (element.Target != null)
            {
                foreach (var target in element.Target)
                {
                    if( FilterBranchNode( target ) )
                    {
                        unfilteredDirectChild.Add( target );
                    }
                }
            }

            return InsertSortedChildren( unfilteredDirectChild, element );
        }

        public IInspectorResult Visit( RootType element )
        {
            List<BaseNodeType> unfilteredDirectChild = new List<BaseNodeType>();

            if (element.TargetSections != null && FilterBranchNode( element.TargetSections ) )
            {
                unfilteredDirectChild.Add( element.TargetSections );
            }

            if (element.Section != null)
            {
                foreach (var section in element.Section)
                {
                    if( FilterBranchNode( section ) )
                    {
                        unfilteredDirectChild.Add( section );
                    }
                }
            }

            return InsertSortedChildren( unfilteredDirectChild, element );
        }

        #endregion
    }
}
