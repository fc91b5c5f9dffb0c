using System;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// What the storage watcher reports when a node enters, changes or leaves the set of nodes in
    /// error.
    /// </summary>
    public class OnErrorChangeEventArgs : EventArgs
    {
        public const string K_NEW_NODE_IN_ERR_SYSTEM = "NewNodeInErrorSystem";
        public const string K_REFRESH_NODE_ERR_LIST = "RefreshNodeErrorList";
        public const string K_REMOVE_NODE_FROM_ERR_SYSTEM = "RemoveNodeFromErrorSystem";

        public string m_action;
        public BaseNodeType m_node;

        public OnErrorChangeEventArgs(string action, BaseNodeType node)
        {
            m_action = action;
            m_node = node;
        }
    }
}
