namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// A set whose members are told apart by reference, not by their own equality.
    /// </summary>
    [Serializable]
    public class IdentitySet<T> : HashSet<T>
    {
        public IdentitySet()
            : base(IdentityComparer<T>.Instance)
        {
        }

        public IdentitySet(IEnumerable<T> items)
            : base(items, IdentityComparer<T>.Instance)
        {
        }
    }
}
