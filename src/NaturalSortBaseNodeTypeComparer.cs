using System.Collections.Generic;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Compares two BaseNodeType objects using natural sorting.
    /// Natural sorting looks for numbers embedded inside of strings and sorts them in a human
    /// friendly manner.  For example, given a list of ["channel 10.1", "channel 2.1, "channel 2.2",
    /// "channel 10.2"] standard string comparison sorting will produce ["channel 10.1", "channel
    /// 10.2", "channel 2.1", "channel 2.2"] while natural string comparison sorting will produce
    /// ["channel 2.1", "channel 2.2", "channel 10.1", "channel 10.2"]
    /// </summary>
    public class NaturalSortBaseNodeTypeComparer : Comparer<BaseNodeType>
    {
        /// <summary>
        /// Creates an instance of NaturalSortBaseNodeTypeComparer
        /// </summary>
        public NaturalSortBaseNodeTypeComparer()
        {
        }

        /// <summary>
        /// Compares two BaseNodeType objects using natural sorting.
        /// </summary>
        public override int Compare(BaseNodeType xNode, BaseNodeType yNode)
        {
            // Only the node names are compared, so two different nodes with equal names compare as
            // 0. A null node, on either side, throws NullReferenceException when its Name is read.
            return NaturalStringComparer.Compare2String(xNode.Name, yNode.Name);
        }
    }
}
