using System;
using System.Collections.Generic;

namespace Agilent.Ccl.Wsl.UI
{
    /// <summary>
    /// Keeps event handlers through weak references, so a subscriber can be collected without
    /// unsubscribing. The subscriber must hold its own reference to the handler delegate.
    /// </summary>
    internal static class WeakEventHandlerManager
    {
        /// <summary>
        /// Calls every handler that is still alive, in subscription order, and drops the
        /// collected ones.
        /// </summary>
        public static void CallWeakReferenceHandlers(object sender, List<WeakReference> handlers)
        {
            if (handlers == null)
            {
                return;
            }

            // The live handlers are copied first, so a handler may unsubscribe while it is called.
            var callees = new List<EventHandler>(handlers.Count);
            handlers.RemoveAll(reference =>
            {
                var handler = reference.Target as EventHandler;
                if (handler != null)
                {
                    callees.Add(handler);
                }
                return handler == null;
            });

            foreach (var handler in callees)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds a weak reference to the handler, creating the list on first use.
        /// </summary>
        public static void AddWeakReferenceHandler(ref List<WeakReference> handlers, EventHandler handler, int defaultListSize)
        {
            if (handlers == null)
            {
                handlers = new List<WeakReference>(defaultListSize);
            }

            handlers.Add(new WeakReference(handler));
        }

        /// <summary>
        /// Removes the handler, and any collected handlers along with it.
        /// </summary>
        public static void RemoveWeakReferenceHandler(List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers == null)
            {
                return;
            }

            handlers.RemoveAll(reference =>
            {
                var existing = reference.Target as EventHandler;
                return existing == null || existing == handler;
            });
        }
    }
}
