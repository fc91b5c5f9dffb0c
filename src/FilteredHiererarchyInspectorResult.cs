using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Result type for a filter hierarchy search.
    /// </summary>
    internal class FilteredHiererarchyInspectorResult : IInspectorResult
    {
        /// <summary>
        /// Holds the caller's list itself when built from one, so changes made through ListResult
        /// are seen by every holder of this result.
        /// </summary>
        internal List<BaseNodeType> result;

        /// <summary>
        /// Default constructor for FilteredHiererarchyInspectorResult, starts with an empty list.
        /// </summary>
        internal FilteredHiererarchyInspectorResult()
        {
            result = new List<BaseNodeType>();
        }

        /// <summary>
        /// Constructor for FilteredHiererarchyInspectorResult that uses the given list as the result.
        /// </summary>
        internal FilteredHiererarchyInspectorResult( List<BaseNodeType> items )
        {
            // No copy is made; the list passed in becomes the result.
            result = items;
        }

        /// <summary>
        /// Returns a list of the filtered hierarchy for the current node in the pipeline.
        /// </summary>
        /// <returns>List of BaseNodeType objects, the filtered hierarchy for the current node in the pipeline.</returns>
        public List<BaseNodeType> ListResult()
        {
            // Returns the live list rather than a copy.
            return result;
        }

        /// <summary>
        /// Returns a generic object, <see cref="List{BaseNodeType}"/> in this case; prefer to use ListResult().
        /// </summary>
        /// <returns>List of BaseNodeType objects</returns>
        public object Result()
        {
            return result;
        }
    }
}
