/*
 * Holds the fields shared across this partial class: a perspective, a query cache, a per-type
 * table of representation factories and a static instance slot.
 */
using System;
using System.Collections.Concurrent;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Provides the textual representation of a sourceModelEntity.
    /// </summary>
    public sealed partial class EntityRepresentationProvider 
    {
        private readonly IPerspective perspective;
    
        private readonly IQueryCache queryCache;
        /// <summary>
        /// Keyed by type; each value pairs an int with a factory that builds a cache item from a
        /// metadata provider, stored concurrently for multithreaded access.
        /// </summary>
        private readonly ConcurrentDictionary<Type, Tuple<int, Func<IMetadataProvider, EntityRepresentationCacheItem>>> representationFactories;
        private static EntityRepresentationProvider instance;
    }
}
