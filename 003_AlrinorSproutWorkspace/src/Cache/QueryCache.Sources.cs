using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace.Cache
{
    public sealed partial class QueryCache
    {
        /// <summary>The source of the entities of one type that a rule is built from (see RegisterRules).</summary>
        private EntitySource<T> From<T>() where T : Entity
        {
            return new EntitySource<T>(this);
        }

        /// <summary>
        /// Reads every stored entity of type T: through the cache's operation unit when it has one,
        /// else through a read unit opened on its catalog for this call.
        /// </summary>
        private IEnumerable<T> NewCache<T>() where T : Entity
        {
            if (this.operationUnit != null)
                return this.operationUnit.Get<T>().ToList();
            using (var unit = this.catalog.BeginRead())
            {
                return unit.Get<T>().ToList();
            }
        }

        /// <summary>
        /// Reads the batch-queried types in one query, through the cache's operation unit when it has one, else
        /// through a read unit on its catalog, grouped by each entity's own type; then the cache counts as loaded.
        /// </summary>
        private IDictionary<Type, ChunkedCollection<Entity>> QueryBatch()
        {
            var result = new Dictionary<Type, ChunkedCollection<Entity>>();
            var read = new HashSet<string>();
            Action<Entity> add = e =>
            {
                lock (result)
                {
                    if (!read.Add(e.Id))
                        return;
                    if (!result.TryGetValue(e.GetType(), out var entities))
                        result.Add(e.GetType(), entities = new ChunkedCollection<Entity>(1024));
                    entities.Add(e);
                }
            };
            if (this.operationUnit != null)
            {
                this.operationUnit.Get(this.batchQueriedTypes.ToList(), add);
            }
            else
            {
                using (var unit = this.catalog.BeginRead())
                {
                    unit.Get(this.batchQueriedTypes.ToList(), add);
                }
            }

            this.isLoaded = true;
            this.loadedEventHandler?.Invoke(this, EventArgs.Empty);
            return result;
        }

        /// <summary>The store's content, read through this cache.</summary>
        private ContentSource Database
        {
            get { return new ContentSource(this); }
        }

        private sealed class EntitySource<T> where T : Entity
        {
            private readonly QueryCache cache;

            internal EntitySource(QueryCache cache)
            {
                this.cache = cache;
            }

            /// <summary>All entities of the type, as the rules that index them see them.</summary>
            internal IEnumerable<T> ProvideForAll()
            {
                return this.cache.Provide<T>();
            }

            /// <summary>All entities of the type, before a rule filters them.</summary>
            internal IEnumerable<T> ProvideAll()
            {
                return this.cache.Provide<T>();
            }
        }

        private sealed class ContentSource
        {
            private readonly QueryCache cache;

            internal ContentSource(QueryCache cache)
            {
                this.cache = cache;
            }

            internal IEnumerable<T> GetContent<T>() where T : Entity
            {
                return this.cache.Provide<T>();
            }
        }
    }
}
