using System;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// What a node tells the nodes that observe it: the kind of change and its optional data.
    /// </summary>
    public class OnNodeChangeEventArgs : EventArgs
    {
        public const string K_DELETED = "Deleted";
        public const string K_ERROR = "Error";
        public const string K_NO_ERROR = "NoError";
        public const string K_PROPERTY_CHANGED = "PropertyChanged";
        public const string K_COLLECTION_CHANGED = "CollectionChanged";

        public string m_action;
        public byte[] m_data;

        public OnNodeChangeEventArgs(string action, byte[] data)
        {
            m_action = action;
            m_data = data;
        }
    }
}
