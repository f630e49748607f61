namespace Alrinor.Sprout.Utility
{
    using System;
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

        /// <summary>
        /// When set, the objects whose fields are being cloned, innermost on top.
        /// </summary>
        public Stack<object> CloneStack { get; set; }

        /// <summary>
        /// When set, an object it refuses is not cloned: the clone keeps the original.
        /// </summary>
        public Func<CloningContext, object, bool> ClonePredicate { get; set; }

        public void Clear()
        {
            this.CloneMap.Clear();
        }
    }
}
