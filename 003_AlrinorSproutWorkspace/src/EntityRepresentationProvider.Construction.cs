using System;
using System.Collections.Concurrent;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {
        /// <summary>The representations built so far, by entity id (or type resource key for other metadata providers).</summary>
        private readonly ConcurrentDictionary<string, EntityRepresentationCacheItem> entityRepresentationCache = new ConcurrentDictionary<string, EntityRepresentationCacheItem>();

        /// <summary>
        /// Initializes a provider for the entities of the given perspective, read through its query cache.
        /// Factories are found per type on first use (see GetRepresentationFactory).
        /// </summary>
        public EntityRepresentationProvider(IPerspective perspective)
        {
            this.perspective = perspective ?? throw new ArgumentNullException(nameof(perspective));
            this.queryCache = perspective.QueryCache;
            this.representationFactories = new ConcurrentDictionary<Type, Tuple<int, Func<IMetadataProvider, EntityRepresentationCacheItem>>>();
        }
    }
}
