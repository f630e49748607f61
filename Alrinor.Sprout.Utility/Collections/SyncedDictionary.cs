namespace Alrinor.Sprout.Utility.Collections
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    /// <summary>
    /// A dictionary that many threads may read and fill at once.
    /// </summary>
    public class SyncedDictionary<TKey, TValue> : ConcurrentDictionary<TKey, TValue>
    {
        public SyncedDictionary(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }
    }
}
