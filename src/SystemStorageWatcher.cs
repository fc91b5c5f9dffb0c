/*
 * Exposes a system-storage observer node to outside callers. The constructor creates the node and
 * relays its error, error-count and modified events to public events of the same shape, and the
 * other members forward reads and commands to it. Dispose detaches the relays and disposes the
 * node, after which members that reach the node would dereference null.
 */
using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    
     /// <summary>
     /// Dependent for observing the system, nofication is sent to Watcher class for each change in the system
     /// </summary>
    [Serializable]    
    public class SystemStorageWatcher : IDisposable
    {
        internal SystemStorageWatcher()
        {
            m_watcherNode = new SystemStorageObserverNode();
            m_watcherNode.onSystemErrorChangeEvent += new onSystemError(m_watcherNode_onSystemErrorChangeEvent);
            m_watcherNode.onSystemModifiedEvent += new onSystemModified(m_watcherNode_onSystemModifiedEvent);
            m_watcherNode.onSystemErrorCountChangeEvent += new onSystemErrorCountChanged(m_watcherNode_onSystemErrorCountChangedEvent);
        }

        #region Events
        [field: NonSerialized]
        public event onSystemError onSystemErrorChangeEvent;
        [field: NonSerialized]
        public event onSystemModified onSystemModifiedEvent;
        [field: NonSerialized]
        public event onSystemErrorCountChanged onSystemErrorCountChangedEvent;

        public int ErrorCount
        {
            get { return m_watcherNode.ErrorCount; }
        }
        /// <summary>
        /// Each relay raises the matching public event only when it has subscribers, passing the
        /// node's arguments through unchanged.
        /// </summary>
        internal void m_watcherNode_onSystemModifiedEvent()
        {
            if(null != onSystemModifiedEvent)
            {
                onSystemModifiedEvent();
            }
        }
        internal void m_watcherNode_onSystemErrorCountChangedEvent(ErrorCountEventArgs args)
        {
            if(null != onSystemErrorCountChangedEvent)
            {
                onSystemErrorCountChangedEvent(args);
            }
        }
        internal void m_watcherNode_onSystemErrorChangeEvent(OnErrorChangeEventArgs args)
        {
            if (null != onSystemErrorChangeEvent)
            {
                onSystemErrorChangeEvent(args);
            }
        }

        public bool HasModification
        {
            get { return m_watcherNode.HasModification; }
        }

        #endregion

        /// <summary>
        /// Created in the constructor and set to null by Dispose; every forwarding member reads it.
        /// </summary>
        [NonSerialized]
        internal SystemStorageObserverNode m_watcherNode = null;

        /// <summary>
        /// The observer node passes this when it stops monitoring a node reported as deleted.
        /// </summary>
        [NonSerialized]
        public static string K_SYSTEM_STORAGE_WATCHER_DEPENDENTID = "4ea50a30-fdf0-49eb-b24b-26554bde9028";



        public void ResetModificationFlag()
        {
            m_watcherNode.ResetModificationFlag();
        }


        /// <summary>
        /// Fires error count changed event. 
        /// This is required when the count is not entirely event driven, such
        /// as in the case of frame stub re resolution issues
        /// </summary>
        public void FireCountEvent()
        {
            // Sends the current count even when it equals the last reported value, unlike the
            // node's own count event, which skips unchanged counts.
            if(null != onSystemErrorCountChangedEvent)
            {
                onSystemErrorCountChangedEvent(new ErrorCountEventArgs(m_watcherNode.ErrorCount));
            }
        }

        #region Supression Control
        /// <summary>
        /// Suppression holds back only the modified event; error and count events still reach
        /// subscribers.
        /// </summary>
        public void SupressNotification()
        {
            m_watcherNode.SuppressNotification();
        }

        public void UnsupressNotification()
        {
            m_watcherNode.UnsuppressNotification();
        }
        #endregion

        public BaseNodeType[] ErrorInSystem
        {
            get
            {
                return m_watcherNode.ErrorInSystem;                 
            }
        }

        public bool IsNodeInErrorCollection(BaseNodeType node)
        {
            // Checks membership in the node's error list directly; that list holds each node at
            // most once.
            return m_watcherNode.m_ObjectWithErrors.Contains(node);
        }

        public bool HasAnyError
        {
            get { return m_watcherNode.HasAnyError; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed;
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (_disposed) return;
            if (disposing)
            {
                if (null != m_watcherNode)
                {   
                    // New delegates for the same methods on this instance compare equal to the
                    // ones added in the constructor, so these lines remove them before the node is
                    // disposed.
                    m_watcherNode.onSystemErrorChangeEvent -= new onSystemError(m_watcherNode_onSystemErrorChangeEvent);
                    m_watcherNode.onSystemModifiedEvent -= new onSystemModified(m_watcherNode_onSystemModifiedEvent);
                    m_watcherNode.onSystemErrorCountChangeEvent -= new onSystemErrorCountChanged(m_watcherNode_onSystemErrorCountChangedEvent);
                    m_watcherNode.Dispose();
                    m_watcherNode = null;
                }
            }
            _disposed = true;
        }
        #endregion
    }
}
