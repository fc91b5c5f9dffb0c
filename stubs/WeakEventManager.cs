// Stand-in for WPF's System.Windows.WeakEventManager and IWeakEventListener, which .NET on Linux
// does not have. Only the members GenericWeakEventManager and DependentFileProperty use: one
// manager per manager type, and per source a weakly held list of listeners.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace System.Windows
{
    public interface IWeakEventListener
    {
        bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e);
    }

    public abstract class WeakEventManager
    {
        private static readonly Dictionary<Type, WeakEventManager> managers = new Dictionary<Type, WeakEventManager>();

        private readonly ConditionalWeakTable<object, List<WeakReference<IWeakEventListener>>> listeners
            = new ConditionalWeakTable<object, List<WeakReference<IWeakEventListener>>>();

        protected static WeakEventManager GetCurrentManager(Type managerType)
        {
            lock (managers)
            {
                WeakEventManager manager;
                managers.TryGetValue(managerType, out manager);
                return manager;
            }
        }

        protected static void SetCurrentManager(Type managerType, WeakEventManager manager)
        {
            lock (managers)
            {
                managers[managerType] = manager;
            }
        }

        /// <summary>
        /// Adds the listener to the source's list; the source's first listener starts listening.
        /// </summary>
        protected void ProtectedAddListener(object source, IWeakEventListener listener)
        {
            bool first;
            lock (listeners)
            {
                List<WeakReference<IWeakEventListener>> list;
                first = !listeners.TryGetValue(source, out list);
                if (first)
                {
                    list = new List<WeakReference<IWeakEventListener>>();
                    listeners.Add(source, list);
                }
                list.Add(new WeakReference<IWeakEventListener>(listener));
            }
            if (first)
            {
                StartListening(source);
            }
        }

        /// <summary>
        /// Removes the listener, and listeners that are gone, from the source's list; when the
        /// list is left empty, listening to the source stops.
        /// </summary>
        protected void ProtectedRemoveListener(object source, IWeakEventListener listener)
        {
            bool last = false;
            lock (listeners)
            {
                List<WeakReference<IWeakEventListener>> list;
                if (listeners.TryGetValue(source, out list))
                {
                    list.RemoveAll(reference =>
                    {
                        IWeakEventListener target;
                        return !reference.TryGetTarget(out target) || ReferenceEquals(target, listener);
                    });
                    last = list.Count == 0;
                    if (last)
                    {
                        listeners.Remove(source);
                    }
                }
            }
            if (last)
            {
                StopListening(source);
            }
        }

        protected abstract void StartListening(object source);

        protected abstract void StopListening(object source);
    }
}
