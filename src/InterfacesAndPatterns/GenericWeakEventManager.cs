using System;
using System.Windows;

namespace NationalInstruments.VeriStand.SystemStorage.InterfacesAndPatterns
{
    /// <summary>
    /// Weak event manager for a given type.
    /// </summary>
    /// <typeparam name="T">The type for which this WeakEventManager will manage the associated handlers.</typeparam>
    /// <remarks>In the case where the source is an IDisposable, 
    /// will dispose the source when stop listening is called.</remarks>
    internal class GenericWeakEventManager<T> : WeakEventManager
    {
        #region Public static methods 
        /// <summary>
        /// Registers the handler weakly, so the source never keeps the listener alive. There is one
        /// shared manager for each T.
        /// </summary>
        public static void AddListener(T source, IWeakEventListener handler)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            // Both arguments are checked first, so a null argument never reaches the shared
            // manager.
            CurrentManager.ProtectedAddListener(source, handler);
        }
        public static void RemoveListener(T source, IWeakEventListener handler)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }
            CurrentManager.ProtectedRemoveListener(source, handler);
        }
        #endregion

        #region Private static properties 
        /// <summary>
        /// One manager instance per closed generic type T, stored by WeakEventManager's per-type
        /// registry.
        /// </summary>
        private static GenericWeakEventManager<T> CurrentManager
        {
            get
            {
                var managerType = typeof(GenericWeakEventManager<T>);
                var manager = (GenericWeakEventManager<T>)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    // Created lazily on first access and registered so later calls get the same
                    // instance.
                    manager = new GenericWeakEventManager<T>();
                    SetCurrentManager(managerType, manager);
                }
                return manager;
            }
        }
        #endregion

        #region Non public methods 
        /// <summary>
        /// There is no event to attach to the source; listeners are added and removed only through
        /// the manager's own list.
        /// </summary>
        protected override void StartListening(object source)
        { 
            // no code is needed here. 
        }

        /// <summary>
        /// WeakEventManager calls this when the last listener is removed from a source, so
        /// disposing here ends the source's life. Its owner must not use it after the final
        /// RemoveListener.
        /// </summary>
        protected override void StopListening(object source)
        {
            // If the source (e.g collection) is IDisposable, dispose it when listening stops. 
            if (source is IDisposable)
            {
                ((IDisposable)source).Dispose();
            }
        }
        #endregion
    }
}
