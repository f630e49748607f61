namespace Alrinor.Sprout.Utility
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// The state of one cloning pass: every source object already cloned, mapped to its clone,
    /// so that shared references stay shared and cycles end.
    /// </summary>
    public class CloningContext
    {
        public CloningContext()
            : this(null)
        {
        }

        /// <summary>
        /// Sources are told apart by the given comparer, by default by reference.
        /// </summary>
        public CloningContext(IEqualityComparer<object> comparer)
        {
            this.CloneMap = new ConcurrentDictionary<object, object>(comparer ?? IdentityComparer.Instance);
        }

        public ConcurrentDictionary<object, object> CloneMap { get; }

        public void Clear()
        {
            this.CloneMap.Clear();
        }
    }
}
