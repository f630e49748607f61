using System;
using System.Linq;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache
{
    internal abstract partial class CollectionCacheRuleBase<TValue>
    {
        /// <summary>
        /// The entities of this collection that are of the derived type T (see QueryCache.RegisterCollectionCacheRule).
        /// Reading it builds this collection when it is not built yet, whether or not the caller is created-aware.
        /// </summary>
        internal IEntityCollection<T> Cast<T>(bool isCreatedAware) where T : class, IEntity
        {
            return this.collection.Value.OfType<T>().ToEntityCollection();
        }

        /// <summary>The entities of this collection of the derived type T that pass the predicate.</summary>
        internal IEntityCollection<T> Cast<T>(Func<T, bool> predicate, bool isCreatedAware) where T : class, IEntity
        {
            return this.collection.Value.OfType<T>().Where(predicate).ToEntityCollection();
        }
    }
}
