namespace NationalInstruments.VeriStand.SystemStorage.Utilities
{
    /// <summary>
    /// Utilities for navigating an SSD node hierarchy.
    /// </summary>
    public class NodeLookup
    {
        /// <summary>
        /// Returns the Target that owns the given node.
        /// </summary>
        /// <param name="node">The node for which to get the owning target.</param>
        /// <returns>The owning target of the given node (tyipcally, where the object resides).</returns>
        public static BaseNodeType GetOwningTarget(BaseNodeType node)
        {
            // Stays null when neither lookup finds an ancestor; callers must handle a null result.
            BaseNodeType targetNode = null;

            // first, check for a base-type Target
            if (!node.FindGUIDUp("775504BB-1485-13A6-56755DBF2C326980", out targetNode))
            {
                // if not found, look for it by general type
                node.FindGUIDUp("1437c744-7286-401a-9ab4-d277f13bccc7", out targetNode);
            }

            // Returns the nearest ancestor matching the first GUID. The second GUID is tried only
            // when the first finds nothing.
            return targetNode;
        }

        /// <summary>
        /// Returns true if two given nodes are contained in the same Target.
        /// </summary>
        /// <param name="referenceNode">One node.</param>
        /// <param name="node">The other node, possibly in the same target.</param>
        /// <returns>True if both nodes are in the same target.</returns>
        public static bool IsNodeUnderSameTarget(BaseNodeType referenceNode, BaseNodeType node)
        {
            // Find Target which contains reference node
            BaseNodeType referenceNodeParentTarget = GetOwningTarget(referenceNode);
            // Both nodes are resolved on their own; a node with no owning target never counts as
            // sharing one.
            BaseNodeType nodeParentTarget = GetOwningTarget(node);

            // if either does not exist, then return false
            if (referenceNodeParentTarget == null || nodeParentTarget == null)
            {
                return false;
            }

            // Reference equality: two distinct target nodes with the same name are treated as
            // different targets.
            return referenceNodeParentTarget == nodeParentTarget;
        }

        /// <summary>
        /// Returns the channel node that the given node is a channel or an alias to a channel.
        /// </summary>
        /// <param name="node">The node under question.</param>
        /// <returns>The channel node associated with the given node.</returns>
        public static ChannelType ResolveToAChannel(BaseNodeType node)
        {
            // Null input gives null rather than throwing, so callers can chain lookups.
            if (node == null)
            {
                return null;
            }

            // same type?
            if (node.GetNodeType() == NodeType.K_CHANNEL)
            {
                // A channel resolves to itself.
                return node as ChannelType;
            }

            // alias?
            if (node.GetNodeType() == NodeType.K_ALIAS)
            {
                // Only one alias hop is followed. If the reference is not a channel, including an
                // alias to an alias, the `as` cast gives null.
                return ((AliasType)node).ResolveAliasReference as ChannelType;
            }

            // Any other node type, such as a parameter or section, has no channel.
            return null;
        }
    }
}
