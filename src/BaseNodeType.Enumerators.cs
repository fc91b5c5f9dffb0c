using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region enumerators

        /////////////////////////////////////////////////////////////
        // Enumerators for both BFS and DFS will:
        // be a shallow enumerator
        // Be a read-only enumerator i.e. Do not allow for the removal or addition of any elements
        // in the enumerator or to itself
        /////////////////////////////////////////////////////////////
        public virtual IEnumerator GetEnumerator()
        {
            // The default enumeration is depth-first.
            return DFSEnumerator;
        }

        public virtual IEnumerator<BaseNodeType> BFSEnumerator
        {
            get { return new BaseTypeBFSEnumerator(this); }
        }

        public virtual IEnumerator<BaseNodeType> DFSEnumerator
        {
            get { return new BaseTypeDFSEnumerator(this); }
        }

        public virtual IEnumerator<BaseNodeType> ChildOnlyEnumerator
        {
            get { return new BaseTypeChildrenOnlyEnumerator(this); }
        }

        public virtual IEnumerator ChildOnlyObjectEnumerator
        {
            get { return new BaseTypeChildrenOnlyEnumerator(this); }
        }

        /// <summary>
        /// Starts at the parent and excludes self. A detached node yields nothing.
        /// </summary>
        public IEnumerator<BaseNodeType> TravParentEnumerator
        {
            get
            {
                // UP enumerator that returns all parents up the tree
                // not including self.
                return new BaseNodeTypeTraverseParentEnumerator(this);
            }
        }

        #endregion
    }
}
