using System.Collections.Generic;

namespace Alrinor.Sprout.Model.Cache
{
    /// <summary>
    /// A cache rule that looks up one value per key.
    /// </summary>
    public interface ILookupCacheRule<TKey, TValue> : ILookupCacheRule, IDictionary<TKey, TValue>
    {
    }
}
