/*
 * Holds a static table that groups related query types, plus the constructors, the Loaded event
 * and typed cache-rule properties of a query cache. A cache is built over either a persistence
 * catalog or a catalog operation unit. It can also be seeded from an earlier, loaded cache, taking
 * over that cache's collection rules except those for Pair value types, and optionally those
 * marked to clear for given types. Every constructor sets its fields first and calls RegisterRules
 * last, so the seeded rules, shared entities and provider are already in place when rules are
 * registered.
 */
namespace Alrinor.Sprout.Workspace.Cache {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;
    using Utility;

    public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver {
        static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Maps each listed query type to the types grouped with it. It is filled once in the
        /// static constructor and never changed in the code shown here.
        /// </summary>
        static readonly ConcurrentDictionary<Type, IEnumerable<Type>> FriendQueryTypes;

        /// <summary>
        /// Entries go into a plain Dictionary first, whose Add throws on a repeated key, so each
        /// type can be a key only once. The runtime runs this static constructor once, before the
        /// type is first used.
        /// </summary>
        static QueryCache() {
            var queryTypes = new Dictionary<Type, IEnumerable<Type>>();

            // Road group with four types: each key lists the other three, so looking up any member
            // yields the rest of the group.
            queryTypes.Add(typeof(IAlignment), new[] { typeof(Alignment), typeof(FacilityPart), typeof(Pair<Road, IRoadElement>) });
            queryTypes.Add(typeof(Alignment), new[] { typeof(IAlignment), typeof(FacilityPart), typeof(Pair<Road, IRoadElement>) });
            queryTypes.Add(typeof(FacilityPart), new[] { typeof(IAlignment), typeof(Alignment), typeof(Pair<Road, IRoadElement>) });
            queryTypes.Add(typeof(Pair<Road, IRoadElement>), new[] { typeof(IAlignment), typeof(Alignment), typeof(FacilityPart) });

            // Area group, built the same way: each of the four area-related types maps to the
            // other three.
            queryTypes.Add(typeof(IArea), new[] { typeof(Surface), typeof(Block), typeof(BlockReferenceEntity) });
            queryTypes.Add(typeof(Block), new[] { typeof(IArea), typeof(Surface), typeof(BlockReferenceEntity) });
            queryTypes.Add(typeof(Surface), new[] { typeof(IArea), typeof(Block), typeof(BlockReferenceEntity) });
            queryTypes.Add(typeof(BlockReferenceEntity), new[] { typeof(IArea), typeof(Block), typeof(Surface) });

            // Point group: the key maps to technical points, COGO applications, level line
            // applications and entities. Entries repeat in these arrays; they are enumerables, not
            // sets, so repeats stay as written.
            queryTypes.Add(typeof(IAbstractPoint), new[]
            {
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(CogoApplication),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(LevelLineApplication),
                typeof(Entity)
            });

            // Same shape as the IAbstractPoint entry, except that the first element is
            // IAbstractPoint.
            queryTypes.Add(typeof(TechnicalPoint), new[]
            {
                typeof(IAbstractPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(CogoApplication),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(LevelLineApplication),
                typeof(Entity)
            });

            // Same list as the IAbstractPoint entry, keyed by the concrete AbstractPoint type.
            queryTypes.Add(typeof(AbstractPoint), new[]
            {
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(CogoApplication),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(TechnicalPoint),
                typeof(LevelLineApplication),
                typeof(Entity)
            });

            // QueryCache is grouped only with itself.
            queryTypes.Add(typeof(QueryCache), new[] { typeof(QueryCache) });

            // The finished table is copied into a ConcurrentDictionary, so later reads from
            // several threads need no extra locking.
            FriendQueryTypes = new ConcurrentDictionary<Type, IEnumerable<Type>>(queryTypes);
        }

        public QueryCache(IPersistenceCatalog catalog) {
            // The catalog is required. This path sets neither an operation unit nor seeded rules,
            // so those fields keep their defaults.
            if (catalog == null)
                throw new ArgumentNullException("catalog");
            this.catalog = catalog;
            RegisterRules();
        }

        public QueryCache(ICatalogOperationUnit operationUnit) {
            // The operation unit is required. No catalog is stored on this path.
            this.operationUnit = operationUnit ?? throw new ArgumentNullException("operationUnit");
            RegisterRules();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public QueryCache(QueryCache initialQueryCache, ICatalogOperationUnit operationUnit) {
            // The source cache may be null, and only a loaded source contributes rules. With a
            // null or unloaded source, initialCollectionCacheRules stays unset rather than empty.
            this.operationUnit = operationUnit ?? throw new ArgumentNullException(nameof(operationUnit));
            if (initialQueryCache != null) {
                if (initialQueryCache.IsLoaded) {
                    this.initialCollectionCacheRules = new Dictionary<Type, ICollectionCacheRule>();
                    // A rule is skipped when its value type's name contains "Pair", for example
                    // the generic Pair<Road, IRoadElement>, whose runtime name is Pair`2. The kept
                    // rule objects are the same instances as in the source, not copies.
                    // Dictionary.Add throws if two kept rules share a ValueType.
                    foreach (ICollectionCacheRule collectionRule in initialQueryCache.collectionCacheRules.Values.Where(x => !x.ValueType.Name.Contains("Pair"))) {
                        this.initialCollectionCacheRules.Add(collectionRule.ValueType, collectionRule);
                    }
                }
            }

            RegisterRules();
        }

        /// <summary>
        /// A private seeding constructor that can also share loaded entities, take a provider
        /// function and drop rules tied to clearTypes. Calling it with no clearTypes passes an
        /// empty array, not null.
        /// </summary>
        QueryCache(QueryCache initialQueryCache, ICatalogOperationUnit operationUnit, Func<Type, IEnumerable<Entity>, IEnumerable<Entity>> provide, params Type[] clearTypes) {
            this.operationUnit = operationUnit ?? throw new ArgumentNullException("operationUnit");

            // The provider is stored as given, and null is accepted here.
            this.provide = provide;

            if (initialQueryCache != null) {
                if (initialQueryCache.IsLoaded) {
                    // Entities are shared only after the source has actually created them; an
                    // entities object that was never created is not shared. When they are shared,
                    // batchQueriedTypes is taken with them, so both caches refer to the same
                    // objects and changes through either one are visible to the other.
                    if (initialQueryCache.entities.IsValueCreated) {
                        this.entities = initialQueryCache.entities;
                        this.batchQueriedTypes = initialQueryCache.batchQueriedTypes;
                    }

                    this.initialCollectionCacheRules = new Dictionary<Type, ICollectionCacheRule>();
                    foreach (var collectionRule in initialQueryCache.collectionCacheRules.Values.Where(x => !x.ValueType.Name.Contains("Pair"))) {
                        // With null clearTypes every non-Pair rule is kept. Rules that are not
                        // CacheRuleBase are always kept, because ShouldClear is only asked of
                        // CacheRuleBase instances.
                        if (clearTypes != null) {
                            var cacheRuleBase = collectionRule as CacheRuleBase;
                            if (cacheRuleBase != null && cacheRuleBase.ShouldClear(clearTypes))
                                continue;
                        }

                        // Rules that pass both filters are keyed by ValueType; as in the public
                        // copy constructor, a duplicate ValueType makes Add throw.
                        this.initialCollectionCacheRules.Add(collectionRule.ValueType, collectionRule);
                    }
                }

                // Unlike the rules and entities, the batch query types are appended whenever the
                // source is not null, even if it is not loaded. ToArray takes a snapshot, so later
                // changes to the source's collection do not reach this cache.
                this.AppendBatchQueryTypes(initialQueryCache.batchQueryTypes.ToArray());
            }

            RegisterRules();
        }

        /// <summary>
        /// Adds a handler without a lock. Each pass reads the current delegate, combines the new
        /// handler with it and publishes the result with CompareExchange, which succeeds only if
        /// the field still holds the value that was read.
        /// </summary>
        public event EventHandler Loaded {
            add {
                EventHandler initialHandler;
                EventHandler expectedHandler = loadedEventHandler;
                do {
                    initialHandler = expectedHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(initialHandler, value);
                    // If another thread replaced the delegate in between, the returned value
                    // differs, and the loop retries from that value. For example, if A is read but
                    // B was stored meanwhile, the next pass combines with B, so neither thread's
                    // handler is lost.
                    expectedHandler = Interlocked.CompareExchange(ref loadedEventHandler, newHandler, initialHandler);
                } while (expectedHandler != initialHandler);
            }

            // Removal uses the same compare-and-retry loop. Removing a handler that is not
            // subscribed leaves the delegate as it was.
            remove {
                EventHandler initialHandler;
                EventHandler expectedHandler = loadedEventHandler;
                do {
                    initialHandler = expectedHandler;
                    // Delegate.Remove returns null once the last handler is removed, so the field
                    // becomes null again.
                    EventHandler newHandler = (EventHandler)Delegate.Remove(initialHandler, value);
                    expectedHandler = Interlocked.CompareExchange(ref loadedEventHandler, newHandler, initialHandler);
                } while (expectedHandler != initialHandler);
            }
        }

        /// <summary>
        /// Reaches the cache through the static active-project chain instead of an instance passed
        /// in, and is marked Obsolete, so the compiler warns at each use.
        /// </summary>
        [Obsolete]
        public static QueryCache ActiveQueryCache => Alrinor.Sprout.Workspace.Project.ProjectPerspective.ActiveProject.QueryCache;


        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.AbstractPoint"/> cache.
        /// </summary>
        public ICollectionCacheRule<Alrinor.Sprout.Dom.AbstractPoint> AbstractPoints { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to <see cref="Alrinor.Sprout.Model.Entity"/> cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, Alrinor.Sprout.Model.Entity> AbstractPointToEntities { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// generic <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> from staking cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToGenericStakedTechnicalPoints { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> cache.
        /// </summary>
        public ILookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToHighestDisplayTechnicalPoint { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> cache.
        /// </summary>
        public ILookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToHighestTechnicalPoint { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication"/> cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, LevelLineApplication> AbstractPointToLevelLineApplication { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> from library cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToLibraryTechnicalPoints { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> from GNSS Ppp cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToGNSSPppTechnicalPoints { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> from road staking cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToRoadStakedTechnicalPoints { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> from staking cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToStakedTechnicalPoints { get; private set; }


        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.IAbstractPoint"/> to 
        /// <see cref="Alrinor.Sprout.Dom.TechnicalPoint"/> cache.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToTechnicalPoints { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Adjustment.AdjustmentResult"/> cache.
        /// </summary>
        public ICollectionCacheRule<AdjustmentResult> AdjustmentResults { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Infrastructure.Alignment"/> cache.
        /// </summary>
        public ICollectionCacheRule<Alignment> Alignments => this.alignments;

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Infrastructure.IAlignment"/> to <see cref="Alrinor.Sprout.Dom.Infrastructure.FacilityPart"/> cache.
        /// </summary>
        public IMultiLookupCacheRule<IAlignment, FacilityPart> AlignmentToFacilityPart { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Infrastructure.IAlignment"/> to road element cache.
        /// </summary>
        public IMultiLookupCacheRule<IAlignment, Pair<Road, IRoadElement>> AlignmentToRoadElement { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.ApplicationEntity"/> cache.
        /// </summary>
        public ICollectionCacheRule<ApplicationEntity> Applications => this.applications;

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.ArchiveAuditLogEntry"/> cache.
        /// </summary>
        public ICollectionCacheRule<ArchiveAuditLogEntry> ArchiveAuditLogEntries { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Features.Area"/> cache.
        /// </summary>
        public ICollectionCacheRule<Area> Areas => this.areas;

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Features.IArea"/> to <see cref="Alrinor.Sprout.Dom.Features.Surface"/> cache
        /// </summary>
        public IMultiLookupCacheRule<IArea, Surface> AreaToSurface { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Project.AsciiExportTemplate"/> cache.
        /// </summary>
        public ICollectionCacheRule<AsciiExportTemplate> AsciiExportTemplates { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Project.AsciiImportTemplate"/> cache.
        /// </summary>
        public ICollectionCacheRule<AsciiImportTemplate> AsciiImportTemplates { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.ITechnicalPoint"/> to <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoApplication"/> cache.
        /// </summary>
        public IMultiLookupCacheRule<ITechnicalPoint, CogoApplication> AuxiliaryPointToCogoApplication { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Features.BlockReferenceEntity"/> cache.
        /// </summary>
        public ICollectionCacheRule<BlockReferenceEntity> BlockReferences { get; private set; }

        /// <summary>
        /// Property for <see cref="Alrinor.Sprout.Dom.Features.Block"/> cache.
        /// </summary>
        public ICollectionCacheRule<Block> Blocks { get; private set; }
    }
}
