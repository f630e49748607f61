/*
 * Collection cache rule whose collection is built by a factory delegate given to the constructor.
 * The base class calls CreateCollection lazily on first use and after each Clear, and a null clear
 * predicate lets the base install its default type-matching predicate.
 */
using System;

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache
{
    [Serializable]
    internal sealed class CollectionCacheRule<TValue> : CollectionCacheRuleBase<TValue>
        where TValue : class, IEntity
    {
        [NonSerialized]
        private readonly Func<IEntityCollection<TValue>> provider;

        public CollectionCacheRule(QueryCache queryCache,
                                   Func<IEntityCollection<TValue>> provider,
                                   Func<Type[], bool> clearPredicate = null)
            : base(queryCache, clearPredicate)
        {
            if (provider == null)
                throw new ArgumentNullException("provider");

            this.provider = provider;
        }

        protected override IEntityCollection<TValue> CreateCollection()
        {
            return this.provider();
        }
    }
}
