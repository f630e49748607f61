/*
 * Sealed lookup cache rule that adds no members to its base; keys must provide metadata and values
 * must be entities.
 */
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence.Cache
{
    internal sealed class LookupCacheRule<TKey, TValue> : LookupCacheRuleBase<TKey, TValue>
        where TKey : class, IMetadataProvider
        where TValue : class, Dom.IEntity
    {
    }
}
