using System;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Hands out node IDs and keeps the nodes by ID. Nodes stay in the cache until they are
    /// removed; finalizers remove them too, so every member is thread-safe.
    /// </summary>
    internal class IDManagement
    {
        internal static readonly IDManagement theInstance = new IDManagement();

        private long m_lastID = 0;

        private readonly Dictionary<UInt64, BaseNodeType> m_cache = new Dictionary<UInt64, BaseNodeType>();

        private IDManagement()
        {
        }

        /// <summary>
        /// A new ID; UInt64.MaxValue, which FindNode reserves, is never given.
        /// </summary>
        internal UInt64 GetNextAvailableID()
        {
            return (UInt64)Interlocked.Increment(ref m_lastID);
        }

        internal void AddNodeToCache(UInt64 id, BaseNodeType node)
        {
            lock (m_cache)
            {
                m_cache[id] = node;
            }
        }

        internal void RemoveNodeFromCache(UInt64 id)
        {
            lock (m_cache)
            {
                m_cache.Remove(id);
            }
        }

        internal bool GetNodeFromCache(UInt64 id, out BaseNodeType node)
        {
            lock (m_cache)
            {
                return m_cache.TryGetValue(id, out node);
            }
        }
    }
}
