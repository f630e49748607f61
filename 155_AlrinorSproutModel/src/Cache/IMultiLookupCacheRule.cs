using System.Collections.Generic;

namespace Alrinor.Sprout.Model.Cache
{
    /// <summary>
    /// A cache rule that looks up a set of values per key.
    /// </summary>
    public interface IMultiLookupCacheRule<TKey, TValue> : ILookupCacheRule<TKey, ISet<TValue>>
    {
    }
}
