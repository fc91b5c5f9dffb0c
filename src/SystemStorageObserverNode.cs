/*
 * Keeps the system-wide error list and modified flag for a tree of nodes. Node changes arrive
 * through Notify, which adds or removes nodes in the error collection and marks the system
 * modified on deletion, property and collection changes. Error-list changes raise the per-node
 * error event directly, and through the collection's change handler they raise a count event only
 * when the count moves. The modified event fires on a clean-to-dirty transition, can be held back
 * between SuppressNotification and UnsuppressNotification, and ResetModificationFlag clears the
 * flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Node which is attached to the system and watches changes to the System
    /// Whenever a change happens, the SystemFile is flagged dirty to be saved. 
    /// and the user is notified as well. 
    /// </summary>
    [Serializable]
    internal class SystemStorageObserverNode : BaseNodeType
    {
        #region ctor
        public SystemStorageObserverNode() : base()
        {                   
            m_ObjectWithErrors.CollectionChanged += new NotifyCollectionChangedEventHandler(m_ObjectWithErrors_CollectionChanged);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same method on the same instance compares equal to the
                // one added in the constructor, so this removes it.
                m_ObjectWithErrors.CollectionChanged -= new NotifyCollectionChangedEventHandler(m_ObjectWithErrors_CollectionChanged);
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Error Count Tracking
        /// <summary>
        /// Holds the nodes currently reported in error, with no duplicates because Notify checks
        /// Contains before adding; ErrorCount, HasAnyError and ErrorInSystem all read it.
        /// </summary>
        [NonSerialized]
        internal ObservableCollection<BaseNodeType> m_ObjectWithErrors
            = new ObservableCollection<BaseNodeType>();
        internal int ErrorCount
        {
            get { return m_ObjectWithErrors.Count; }
        }
        /// <summary>
        /// Holds the last count sent with the count event. Starting at -1 makes the first change
        /// always report, and the value is only updated while the event has a subscriber.
        /// </summary>
        int previousErrorCount = -1;
        private void m_ObjectWithErrors_CollectionChanged(object sender,NotifyCollectionChangedEventArgs e)
        {
            bool notify = false;
            // Only Add, Remove and Reset change the count; Replace and Move are ignored.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    notify = true;
                    break;
            }
            if (notify)
            {
                if (null != onSystemErrorCountChangeEvent)
                {
                    // Example: adding a node when the last reported count was 0 sends 1, and a
                    // change that leaves the count at its last sent value sends nothing.
                    if (m_ObjectWithErrors.Count != previousErrorCount)
                    {
                        previousErrorCount = m_ObjectWithErrors.Count;
                        onSystemErrorCountChangeEvent(new ErrorCountEventArgs(m_ObjectWithErrors.Count));
                    }                    
                }
            }
        }

        #endregion
        #region Modifications tracking

        [field: NonSerialized]
        internal event onSystemModified onSystemModifiedEvent;

        internal bool HasModification
        {
            get { return m_HasModificationField; }
        }

        private bool m_HasModificationField = false;


        /// <summary>
        /// Set to true if System Object is modified.
        /// Value is triggerred off NotifyUpDependecies call,
        /// 
        /// Flag is reset by calling a seralize to XML methods from parser
        /// to prohibit multiple serializes.
        /// </summary>
        private void setModificationFlag()
        {
            // Flag and suppression state change under lock(this), and modified-event handlers run
            // while that lock is held.
            lock (this)
            {
                // Only the clean-to-dirty transition raises the event, so many edits before
                // ResetModificationFlag produce one notification. While suppressed, the flag is
                // still set but nothing is raised.
                if (!m_HasModificationField)
                {
                    m_HasModificationField = true;
                    if(null != this.onSystemModifiedEvent && false == m_SuppressNotification)
                    {
                        this.onSystemModifiedEvent();
                    }                   
                }
            }
        }               
        
        internal void ResetModificationFlag()
        {
            lock (this)
            {             
               // Clearing the flag lets the next change raise the modified event again.
               m_HasModificationField = false;                   
            }
        }

        private bool m_SuppressNotification = false;

        private bool m_HasModificationStateOnSuppressed = false;
        internal void  SuppressNotification()
        {
            lock(this)
            {
                m_SuppressNotification = true;
                // Remembering the flag lets UnsuppressNotification tell whether edits made while
                // suppressed turned a clean system dirty.
                m_HasModificationStateOnSuppressed = m_HasModificationField;//Save the system modification flag state before suppression
            }
        }
        internal void UnsuppressNotification()
        {
            lock(this)
            {
                m_SuppressNotification = false;
                //if the flag was not modified when the notification is supressed, and there is some modifcation made while suppression is set
                //Notify about it.
                if(false == m_HasModificationStateOnSuppressed)
                {
                    // Example: the system is clean at suppression, then an edit sets the flag
                    // without an event, and unsuppressing raises it once. If the system was
                    // already dirty at suppression, listeners were told earlier and nothing is
                    // raised.
                    if(m_HasModificationField)
                    {
                        if(null != this.onSystemModifiedEvent)
                        {
                            this.onSystemModifiedEvent();
                        }
                    }
                }
            }
        }

        #endregion

        #region Tracking Error

        [field: NonSerialized]
        internal event onSystemError onSystemErrorChangeEvent;

        [field: NonSerialized]
        internal event onSystemErrorCountChanged onSystemErrorCountChangeEvent;

        internal bool HasAnyError
        {
            get { return 0 != m_ObjectWithErrors.Count; }
        }

        internal BaseNodeType[] ErrorInSystem
        {
            // ToArray returns a new array, so callers can iterate it while the collection changes.
            get { return m_ObjectWithErrors.ToArray(); }
        }

        #endregion
        internal override void Notify( BaseNodeType theChangingObject,
                                       OnNodeChangeEventArgs args)
        {
            // Actions other than the five handled below change nothing.
            if (args.m_action == OnNodeChangeEventArgs.K_ERROR)
            {
                // A node already in the list gets a refresh event instead of a new-node event, so
                // repeated error reports never duplicate it.
                bool isNewNodeInColllection = false;
                if(false == m_ObjectWithErrors.Contains(theChangingObject))
                {
                    isNewNodeInColllection = true;
                    m_ObjectWithErrors.Add(theChangingObject);
                }

                if (null != onSystemErrorChangeEvent)
                {
                    if(isNewNodeInColllection)
                    {
                        onSystemErrorChangeEvent(
                        new OnErrorChangeEventArgs(OnErrorChangeEventArgs.K_NEW_NODE_IN_ERR_SYSTEM,
                                                    theChangingObject));
                    }
                    else
                    {
                        onSystemErrorChangeEvent(
                        new OnErrorChangeEventArgs(OnErrorChangeEventArgs.K_REFRESH_NODE_ERR_LIST,
                                                    theChangingObject));
                    }
                }
            }
            else if (args.m_action == OnNodeChangeEventArgs.K_NO_ERROR)
            {
                // The removal event is raised only if the node was actually in the list.
                if (m_ObjectWithErrors.Remove(theChangingObject))
                {
                    if (null != onSystemErrorChangeEvent)
                    {
                        onSystemErrorChangeEvent(
                        new OnErrorChangeEventArgs(OnErrorChangeEventArgs.K_REMOVE_NODE_FROM_ERR_SYSTEM,
                                                    theChangingObject));
                    }
                }
            }
            else if (args.m_action == OnNodeChangeEventArgs.K_DELETED)
            {
                // The deleted node stops being watched under the watcher's dependent id, and the
                // removal event is raised even if the node had no error.
                setModificationFlag();
                m_ObjectWithErrors.Remove(theChangingObject);                        
                stopMonitoringInternalDependent(theChangingObject, SystemStorageWatcher.K_SYSTEM_STORAGE_WATCHER_DEPENDENTID);
                if (null != onSystemErrorChangeEvent)
                {
                    onSystemErrorChangeEvent(
                        new OnErrorChangeEventArgs(OnErrorChangeEventArgs.K_REMOVE_NODE_FROM_ERR_SYSTEM,
                                                    theChangingObject));
                }
            }
            else if (args.m_action == OnNodeChangeEventArgs.K_PROPERTY_CHANGED)
            {
                setModificationFlag();
            }
            else if (args.m_action == OnNodeChangeEventArgs.K_COLLECTION_CHANGED)
            {
                setModificationFlag();
            }
        }

    }
}
