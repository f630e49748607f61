/*
 * Keeps a process-wide registry of statistics providers held through weak references, so
 * registering a provider does not keep it alive. Add first rebuilds the list without references
 * whose targets have been collected, then appends the new one. Reading Providers prunes the list
 * the same way and returns a new list of strong references to the live providers. All access goes
 * through one private lock.
 */
using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
    public static class StatisticsBroker
    {
        /// <summary>
        /// Add and Providers replace this field with a pruned list instead of editing it in place.
        /// </summary>
        private static IList<WeakReference> providers = new List<WeakReference>();
        private static object locker = new Object();

        public static void Add(IStatisticsProvider provider)
        {
            lock (locker)
            {
                // Cleanup dependant objects that have been garbage collected
                {
                    // The old count is the largest size the pruned list can reach.
                    IList<WeakReference> list = new List<WeakReference>(providers.Count);

                    for (int i = 0; i < providers.Count; i++)
                    {
                        WeakReference reference = providers[i];
                        IStatisticsProvider target = (IStatisticsProvider)reference.Target;

                        if (target == null)
                            continue;

                        list.Add(reference);
                    }

                    providers = list;
                }

                // Add provider
                providers.Add(new WeakReference(provider));
            }
        }


        /// <summary>
        /// Returns the registered providers that are still alive.
        /// </summary>
        public static IEnumerable<IStatisticsProvider> Providers
        {
            get
            {
                lock (locker)
                {
                    // Cleanup dependant objects that have been garbage collected
                    IList<IStatisticsProvider> list = new List<IStatisticsProvider>(providers.Count);
                    IList<WeakReference> weakList = new List<WeakReference>(providers.Count);

                    for (int i = 0; i < providers.Count; i++)
                    {
                        WeakReference reference = providers[i];
                        // Target is read once into a local, so the object cannot be collected
                        // between the null check and the list.Add.
                        IStatisticsProvider target = (IStatisticsProvider)reference.Target;

                        if (target == null)
                            continue;

                        list.Add(target);
                        weakList.Add(reference);
                    }

                    providers = weakList;
                    // The result is a snapshot: later registrations or collections do not change
                    // it, and it keeps its providers alive until the caller drops it.
                    return list;
                }
            }
        }

        /// <summary>
        /// Drops every registration; Providers then yields nothing until Add is called again.
        /// </summary>
        public static void Clear()
        {
            lock (locker)
            {
                providers.Clear();
            }
        }
    }
}
