using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache
{
    public sealed partial class QueryCache
    {
        /// <summary>The source of the entities of one type that a rule is built from (see RegisterRules).</summary>
        private EntitySource<T> From<T>() where T : Entity
        {
            return new EntitySource<T>(this);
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
