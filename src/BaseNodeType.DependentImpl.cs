/*
 * Keeps two-way links between nodes so that a node can react when a node it depends on changes or
 * is deleted. Each node holds a set of the nodes observing it, and a map from each node it watches
 * to the prefixed IDs it watches that node under. The start and stop methods keep both sides in
 * step by calling Register and UnRegister on the watched node. notifyObservingNodes calls Notify
 * on each observer, and on a deletion Notify clears node references held by internal dependent
 * properties, drops the deleted node and raises onNodeChangeEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        /// <summary>
        /// Nodes registered as observers of this node; each access in this class locks on the set
        /// itself.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        internal HashSet<BaseNodeType> m_observerContainer;

        /// <summary>
        /// Maps each watched node to its set of IDs. A key is added together with registering on
        /// that node and dropped together with unregistering, except on deletion, when Notify drops
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<BaseNodeType, HashSet<string>> m_dependentContainer;

        [System.Xml.Serialization.XmlIgnore]
        private UInt64 m_id;

        #region Implement Dependent
        private void Register(BaseNodeType anObserver)
        {
            lock (m_observerContainer)
            {
                m_observerContainer.Add(anObserver);
            }
        }

        private void UnRegister(BaseNodeType anObserver)
        {
            lock (m_observerContainer)
            {
                m_observerContainer.Remove(anObserver);
            }
        }

        /// <summary>
        /// Order matters: observers are notified while this node is still in their maps, so each
        /// can drop it in Notify before the set is emptied. The lock is reentrant, so
        /// notifyObservingNodes can take it again.
        /// </summary>
        private void RemoveAllObservingNode(OnNodeChangeEventArgs args)
        {
            lock (m_observerContainer)
            {
                notifyObservingNodes(args); //dereference self from observers before removing
                m_observerContainer.Clear();
            }
        }

        /// <summary>
        /// Unregisters this node from every node it watches, then forgets them, so no further
        /// notices arrive from them.
        /// </summary>
        private void RemoveAllDependentNode()
        {
            lock (m_dependentContainer)
            {
                foreach (var n in m_dependentContainer)
                {
                    n.Key.UnRegister(this);
                }

                m_dependentContainer.Clear();
            }
        }

        /// <summary>
        /// Detaches the file watcher of every dependent-file property, persistent and temporary;
        /// each name from GetAllPropertiesWithType is looked up again without creating anything.
        /// </summary>
        private void RemoveAllDependentFiles()
        {
            foreach (var n in GetAllPropertiesWithType(PropertyContent.K_DEPENDENTFILE))
            {
                bool newProperty;
                int index = GetProperty(n, false, out newProperty);
                if (index >= 0)
                {
                    var property = IsTempPropertyName(n) ? TempProperties[index] : Properties[index];
                    (property.Item as DependentFileProperty).DetachFileSystemWatcher();
                }
            }
        }

        public event onNodeChangeDelegate onNodeChangeEvent;
        /// <summary>
        /// Called by a watched node for each change it reports; for every action it raises
        /// onNodeChangeEvent with that node's ID.
        /// </summary>
        internal virtual void Notify(BaseNodeType theChangingObject, OnNodeChangeEventArgs args)
        {
            if (args.m_action == OnNodeChangeEventArgs.K_DELETED)
            {
                lock (m_dependentContainer)
                {
                    foreach (var y in m_dependentContainer[theChangingObject].ToArray())
                    {
                        // Only IDs starting with the internal prefix name a property of this node.
                        // The characters after the prefix are the property name, and other IDs
                        // cause no reset.
                        if (y.Length > 0 && y[0] == PrefixUtils.K_INTERNAL_PREFIX)
                        {
                            //internal dependent only
                            string propName = y.Substring(1);
                            PropertyType propertyToReset = null;
                            bool newProperty = false;
                            // Creation is requested here, so a name with no property yet gets a
                            // new empty property before the type check.
                            int index = GetProperty(propName, true, out newProperty);
                            if (index >= 0)
                            {
                                if (IsTempPropertyName(propName))
                                    propertyToReset = TempProperties[index];
                                else
                                    propertyToReset = Properties[index];

                                if (propertyToReset.Type == PropertyContent.K_DEPENDENTNODE)
                                    (propertyToReset.Item as DependentNodeProperty).m_dependentObject = null;
                                else if (propertyToReset.Type == PropertyContent.K_DATASOURCENODE)
                                    (propertyToReset.Item as DataSourceNodeProperty).m_channelObject = null;
                            }
                        }
                    }
                    // Dropped without UnRegister, since the deleted node empties its own observer
                    // set after notifying.
                    m_dependentContainer.Remove(theChangingObject);
                }
            }

            //propogate Notification
            if (onNodeChangeEvent != null)
                onNodeChangeEvent(args.m_action, theChangingObject.m_id, args.m_data);
        }

        /// <summary>
        /// The first ID for a node also registers this node with it; later IDs only join the set,
        /// and a repeated ID is absorbed by the HashSet. A null dependent is ignored.
        /// </summary>
        private void startMonitoringDependentCore(BaseNodeType dependent, string id)
        {
            if (dependent != null)
            {
                lock (m_dependentContainer)
                {
                    if (!m_dependentContainer.ContainsKey(dependent))
                    {
                        dependent.Register(this);
                        var newHashSet = new HashSet<string>();
                        newHashSet.Add(id);
                        m_dependentContainer.Add(dependent, newHashSet);
                    }
                    else
                        m_dependentContainer[dependent].Add(id);
                }
            }
        }

        /// <summary>
        /// The internal form is what Notify recognizes when the watched node is deleted.
        /// </summary>
        internal void startMonitoringInternalDependent(BaseNodeType dependent, string id)
        {
            startMonitoringDependentCore(dependent, PrefixUtils.BuildInternalDependentID(id));
        }

        public void startMonitoringDependent(BaseNodeType dependent, string id)
        {
            startMonitoringDependentCore(dependent, PrefixUtils.BuildExternalID(id));
        }

        /// <summary>
        /// Example: watching node N under ids a and b, stopping a leaves b and the registration in
        /// place; stopping b empties the set, drops N and unregisters from it. An unknown node or
        /// ID changes nothing.
        /// </summary>
        private void stopMonitoringDependentCore(BaseNodeType dependent, string id)
        {
            lock (m_dependentContainer)
            {
                HashSet<string> idSet;
                if (m_dependentContainer.TryGetValue(dependent, out idSet))
                {
                    idSet.Remove(id);
                    if (m_dependentContainer[dependent].Count == 0)
                    {
                        m_dependentContainer.Remove(dependent);
                        dependent.UnRegister(this);
                    }
                }
            }
        }

        internal void stopMonitoringInternalDependent(BaseNodeType dependent, string id)
        {
            stopMonitoringDependentCore(dependent, PrefixUtils.BuildInternalDependentID(id));
        }

        public void stopMonitoringDependent(BaseNodeType dependent, string id)
        {
            stopMonitoringDependentCore(dependent, PrefixUtils.BuildExternalID(id));
        }

        /// <summary>
        /// Generic feature to return NodeTypes that are observing it.
        /// </summary>
        /// <returns>returns the set of observing nodes</returns>
        public System.Collections.Generic.IEnumerable<BaseNodeType> GetObservingNodes()
        {
            // Internal observer nodes are hidden. The result is a snapshot, taken under the lock.
            lock (m_observerContainer)
            {
                return new HashSet<BaseNodeType>(m_observerContainer.Where(n => n is SystemStorageObserverNode == false));
            }
        }

        /// <summary>
        /// The copy is taken under the lock and Notify runs outside it, so an observer that
        /// registers or unregisters during Notify does not change the loop.
        /// </summary>
        public void notifyObservingNodes(OnNodeChangeEventArgs arg)
        {
            HashSet<BaseNodeType> localContainer = null;
            lock (m_observerContainer)
            {
                localContainer = new HashSet<BaseNodeType>(m_observerContainer);
            }

            //For each of observer, call notify.
            foreach (var n in localContainer)
            {
                n.Notify(this, arg);
            }
        }
        #endregion
    }
}
