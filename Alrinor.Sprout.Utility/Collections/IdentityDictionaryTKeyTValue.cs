namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// Maps keys, told apart by reference, to values.
    /// </summary>
    [Serializable]
    public class IdentityDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public IdentityDictionary()
            : base(IdentityComparer<TKey>.Instance)
        {
        }
    }
}
