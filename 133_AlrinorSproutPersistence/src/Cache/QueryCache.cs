/*
 * Keeps a cache of persisted domain entities for one operation unit as a graph of cache rules.
 * Root collection rules load entities through the operation unit, and every other collection,
 * lookup or multi-lookup is derived from them the first time it is read. Results feeds technical
 * points, measurements, data sources, groupables and the other result kinds. Features feeds lines,
 * areas and surfaces, Setups feeds TPS instrument setups, and Measurements feeds TPS measurements.
 * The lookups index these collections by a related object such as a setup, data source, scan or
 * technical point. The Clear overloads evict entries, Find resolves references against the
 * registered collection rules, and the batch query types widen what derived collections ask their
 * base for.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Persistence.Cache
{
    /// <summary>
    /// Each public rule property is built on its first read and then reused from its backing field.
    /// The getters assign that field directly, so a rule built by a getter is registered in rules
    /// only when one of the Create helpers made it. The private setters ignore null and are the
    /// other way into rules; AutoMergeLookupCacheRulesPopulate uses them. Properties without a
    /// setter return concrete CollectionCacheRule&lt;T&gt; fields that other rules build on.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Temporary, until AutoMerge is removed.")]
    public sealed class QueryCache
    {
        /// <summary>
        /// Maps a batch query type to the related types that EnsureCacheRulesLoaded adds to
        /// batchQueryTypes alongside it. For example, a batch set of { Scan } becomes { Scan,
        /// Panorama, Image, Result } after one pass. The seed dictionary is copied into a
        /// ConcurrentDictionary that every instance shares. Types with no key here are logged as
        /// unknown and skipped.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IEnumerable<Type>> BatchQueries = new ConcurrentDictionary<Type, IEnumerable<Type>>(new Dictionary<Type, IEnumerable<Type>>
                                                                                                                                            {
                                                                                                                                                { typeof(Line), new[] { typeof(Surface), typeof(Result) } },
                                                                                                                                                { typeof(MeasurementEntity), new[] { typeof(SetupEntity), typeof(Result) } },
                                                                                                                                                { typeof(TPSMeasurement), new[] { typeof(SetupEntity), typeof(Result) } },
                                                                                                                                                { typeof(DataSource), new[] { typeof(MeasurementEntity), typeof(SetupEntity), typeof(TPSInstrumentMeasurement), typeof(GNSSBaseline), typeof(FeatureEntity), typeof(Result) } },
                                                                                                                                                { typeof(Panorama), new[] { typeof(Image), typeof(Result) } },
                                                                                                                                                { typeof(Scan), new[] { typeof(Panorama), typeof(Image), typeof(Result) } },
                                                                                                                                                { typeof(TechnicalPoint), new[] { typeof(MeasurementEntity), typeof(SetupEntity), typeof(Result) } },
                                                                                                                                            });

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created on the first Value read and shared by every instance. Lazy&lt;T&gt; in its
        /// default mode runs the factory at most once, even when it is accessed concurrently.
        /// </summary>
        private static readonly Lazy<TechnicalPointByRoleComparer> TechnicalPointByRoleComparerLazy = new Lazy<TechnicalPointByRoleComparer>(() => new TechnicalPointByRoleComparer());

        /// <summary>
        /// Entity types that derived collection rules ask their base rule for, on top of their own
        /// type. SetBatchQueryTypes and AppendBatchQueryTypes fill it, EnsureCacheRulesLoaded
        /// widens it, and every rule from CreateCollectionCacheRuleFromBase reads it each time it
        /// evaluates its source. Being a set, it drops duplicates.
        /// </summary>
        private readonly HashSet<Type> batchQueryTypes = new HashSet<Type>();
        /// <summary>
        /// Taken from the operation unit, or from the current PersistenceManager's local catalog
        /// when the unit has none.
        /// </summary>
        private readonly IPersistenceCatalog catalog;
        /// <summary>
        /// Holds every collection rule made by the three Create helpers, which add the same rule to
        /// rules as well. Clear() and GetCollectionCacheRule walk this list.
        /// </summary>
        private readonly List<ICollectionCacheRule> databaseEntitiesCacheRules = new List<ICollectionCacheRule>();
        /// <summary>
        /// Passed to every collection rule the Create helpers build, so all of them work through
        /// this one unit.
        /// </summary>
        private readonly ICatalogOperationUnit operationUnit;
        private readonly bool readOnly;
        /// <summary>
        /// Rules visited by the Clear overloads and by Find, in the order they were added. Find
        /// returns the first match in that order.
        /// </summary>
        private readonly List<ICacheRule> rules = new List<ICacheRule>();

        /// <summary>
        /// Backing fields for the base collections. Unlike the interface-typed fields below, they
        /// hold concrete rules, and their properties have no setters.
        /// </summary>
        private CollectionCacheRule<Area> areaCollectionCacheRule;
        /// <summary>
        /// Rebuilt on every AutoMergeLookupCacheRulesPopulate call by scanning the assembly that
        /// defines AbstractPoint.
        /// </summary>
        private HashSet<Type> autoMergeTypes;
        /// <summary>
        /// Replaced with a fresh Lazy on every populate call, so nothing is computed until its
        /// Value is read.
        /// </summary>
        private Lazy<ICollection<Entity>> autoMergedPointsLazy;
        private CollectionCacheRule<FeatureEntity> featureEntityCollectionCacheRule;
        private CollectionCacheRule<Line> lineCollectionCacheRule;
        private CollectionCacheRule<MeasurementEntity> measurementEntityCollectionCacheRule;
        private CollectionCacheRule<Result> resultCollectionCacheRule;
        private CollectionCacheRule<SetupEntity> setupEntityCollectionCacheRule;
        private CollectionCacheRule<Surface> surfaceCollectionCacheRule;
        private CollectionCacheRule<TechnicalPoint> technicalPointCollectionCacheRule;
        private CollectionCacheRule<TPSMeasurement> tpsMeasurementCollectionCacheRule;

        /// <summary>
        /// Backing fields for derived rules. Each stays null until its property is first read, and
        /// from then on holds the rule that every later read returns.
        /// </summary>
        private ILookupCacheRule<IAbstractPoint, TechnicalPoint> abstractPointToHighestDisplayTechnicalPointLookupCacheRule;
        private ILookupCacheRule<IAbstractPoint, TechnicalPoint> abstractPointToHighestTechnicalPointLookupCacheRule;
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> abstractPointToTechnicalPointsMultiLookupCacheRule;
        private ICollectionCacheRule<AbstractPoint> abstractPointsCollectionCacheRule;
        private ICollectionCacheRule<AdjustmentResult> adjustmentResultsCollectionCacheRule;
        private ICollectionCacheRule<ArchiveAuditLogEntry> archiveAuditLogEntryCollectionCacheRule;
        private IMultiLookupCacheRule<IArea, Surface> areaToSurfaceMultiLookupCacheRule;
        private ICollectionCacheRule<BlockReferenceEntity> blockReferencesCollectionCacheRule;
        private ICollectionCacheRule<Block> blocksCollectionCacheRule;
        private ICollectionCacheRule<CodeLookupTable> codeLookupTablesCollectionCacheRule;
        private ICollectionCacheRule<CodeTable> codeTablesCollectionCacheRule;
        private IMultiLookupCacheRule<IDataSource, CodeTable> dataSourceToCodeTableMultiLookupCacheRule;
        private IMultiLookupCacheRule<IDataSource, FeatureEntity> dataSourceToFeatureMultiLookupCacheRule;
        private IMultiLookupCacheRule<IDataSource, Groupable> dataSourceToGroupableMultiLookupCacheRule;
        private IMultiLookupCacheRule<IDataSource, SetupEntity> dataSourceToSetupMultiLookupCacheRule;
        private IMultiLookupCacheRule<IDataSource, TechnicalPoint> dataSourceToTechnicalPointMultiLookupCacheRule;
        private ICollectionCacheRule<DataSource> dataSourcesCollectionCacheRule;
        private IMultiLookupCacheRule<IEntity, Image> entityToImageMultiLookupCacheRule;
        private IMultiLookupCacheRule<IEntity, TransformationSet> entityToTransfomationSetsMultilookupCacheRule;
        private ICollectionCacheRule<GNSSBaseline> gnssBaselinesCollectionCacheRule;
        private ICollectionCacheRule<GNSSInstrumentSetupEntity> gnssInstrumentSetupsCollectionCacheRule;
        private ICollectionCacheRule<Groupable> groupablesCollectionCacheRule;
        private ILookupCacheRule<IImage, Panorama> imageToPanoramaLookupCacheRule;
        private ICollectionCacheRule<Image> imagesCollectionCacheRule;
        private ICollectionCacheRule<Layer> layersCollectionCacheRule;
        private ICollectionCacheRule<Area> libraryAreasCollectionCacheRule;
        private ICollectionCacheRule<Line> libraryLinesCollectionCacheRule;
        private ICollectionCacheRule<Surface> librarySurfacesCollectionCacheRule;
        private ICollectionCacheRule<TechnicalPoint> libraryTechnicalPointsCollectionCacheRule;
        private IMultiLookupCacheRule<ILine, Surface> lineToSurfaceMultiLookupCacheRule;
        private ICollectionCacheRule<Panorama> panoramasCollectionCacheRule;
        private ICollectionCacheRule<ScanGroup> scanGroupsCollectionCacheRule;
        private IMultiLookupCacheRule<IScan, Panorama> scanToPanoramaMultiLookupCacheRule;
        private IMultiLookupCacheRule<IScan, ScanGroup> scanToScanGroupMultilookupCacheRule;
        private ICollectionCacheRule<Scan> scansCollectionCacheRule;
        private IMultiLookupCacheRule<ISetup, GNSSBaseline> setupToGNSSBaselineMultiLookupCacheRule;
        private IMultiLookupCacheRule<ISetup, Image> setupToImageMultiLookupCacheRule;
        private IMultiLookupCacheRule<ISetup, MeasurementEntity> setupToMeasurementMultiLookupCacheRule;
        private IMultiLookupCacheRule<ISetup, Panorama> setupToPanoramaMultiLookupCacheRule;
        private IMultiLookupCacheRule<ISetup, Scan> setupToScanMultiLookupCacheRule;
        private IMultiLookupCacheRule<ISetup, TPSInstrumentMeasurement> setupToTPSInstrumentMeasurementMultiLookupCacheRule;
        private IMultiLookupCacheRule<ISetup, TPSMeasurement> setupToTPSMeasurementMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> tpsSetsOfAnglesTargetToTpsInstrumentSetupMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> tpsSetupTargetToTpsInstrumentSetupMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITPSCalibration, TPSInstrumentMeasurement> tpsCalibrationToTpsInstrumentMeasurementMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITPSCorrection, TPSMeasurement> tpsCorrectionToTPSMeasurementMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITPSInstrumentInfo, TPSInstrumentSetup> tpsInstrumentInfoToTPSInstrumentSetupMultiLookupCacheRule;
        private ICollectionCacheRule<TPSInstrumentMeasurement> tpsInstrumentMeasurementsCollectionCacheRule;
        private IMultiLookupCacheRule<ITPSInstrumentSetup, TPSTraverseApplication> tpsInstrumentSetupToTPSTraverseApplicationMultiLookupCacheRule;
        private ICollectionCacheRule<TPSInstrumentSetup> tpsInstrumentSetupsCollectionCacheRule;
        private IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> tpsMeasurementToTPSTraverseApplicationMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> tpsReflectorToTPSMeasurementMultiLookupCacheRule;
        private ICollectionCacheRule<TPSReflector> tpsReflectorsCollectionCacheRule;
        private ICollectionCacheRule<TPSTraverseApplication> tpsTraverseApplicationsCollectionCacheRule;
        private IMultiLookupCacheRule<ITechnicalPoint, FeatureEntity> technicalPointToFeatureMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITechnicalPoint, MeasurementEntity> technicalPointToMeasurementMultiLookupCacheRule;
        private IMultiLookupCacheRule<ITechnicalPoint, SetupEntity> technicalPointToSetupMultiLookupCacheRule;
        private ICollectionCacheRule<TransformationSet> transformationSetsCollectionCacheRule;

        /// <summary>
        /// Creates a fresh operation unit from the catalog and makes the cache read-only. The
        /// catalog is dereferenced directly, so null throws NullReferenceException.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Only used by tests so no need for extensive validation.")]
        public QueryCache(IPersistenceCatalog catalog)
            : this(catalog.CreateOperationUnit(), true)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Only used by tests so no need for extensive validation.")]
        public QueryCache(ICatalogOperationUnit operationUnit, bool readOnly)
        {
            this.operationUnit = operationUnit;
            // When the unit reports no catalog, the check below falls back to the current
            // PersistenceManager's local catalog.
            this.catalog = operationUnit.Catalog;
            this.readOnly = readOnly;
            if (this.catalog == null)
            {
                this.catalog = PersistenceManager.Current.LocalCatalog;
            }
        }

        /// <summary>
        /// Runs the chained constructor with the other cache's operation unit and read-only flag,
        /// then swaps in the given operation unit. The catalog therefore stays the one resolved
        /// from the other cache's unit. No rules are copied; the new cache builds its own on
        /// demand.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Other is checked, operationUnit can be null.")]
        public QueryCache(QueryCache other, ICatalogOperationUnit operationUnit)
            : this(other.operationUnit, other.readOnly)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            this.operationUnit = operationUnit;
        }

        /// <summary>
        /// Asks the current PersistenceManager to load its active cache and then returns that
        /// cache. Returns null when no manager is current.
        /// </summary>
        public static QueryCache ActiveQueryCache
        {
            get
            {
                PersistenceManager persistenceManager = PersistenceManager.Current;
                if (persistenceManager != null)
                {
                    persistenceManager.LoadActiveQueryCache();
                    return persistenceManager.ActiveQueryCache;
                }

                return null;
            }
        }

        /// <summary>
        /// Picks one technical point per abstract point for display. p as TechnicalPoint is null
        /// unless the key is itself a technical point. The first candidate that is not p and comes
        /// from a different data source wins; otherwise the first candidate is used. For candidates
        /// [A, B] where only B has a different data source than p, B is returned.
        /// EnsureCacheRulesLoaded replaces this rule with a plain first-candidate lookup.
        /// </summary>
        public ILookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToHighestDisplayTechnicalPoint
        {
            get
            {
                return this.abstractPointToHighestDisplayTechnicalPointLookupCacheRule ?? (this.abstractPointToHighestDisplayTechnicalPointLookupCacheRule = this.AbstractPointToTechnicalPoints.ToLookup((p, t) =>
                {
                    TechnicalPoint technicalPoint = p as TechnicalPoint;
                    return t.FirstOrDefault(tp => (tp != technicalPoint) && tp.IsDifferentDataSource(technicalPoint)) ?? t.First();
                }));
            }

            // Only AutoMergeLookupCacheRulesPopulate calls this. A null value is ignored and the
            // current rule stays in place.
            private set
            {
                if (value != null)
                {
                    this.abstractPointToHighestDisplayTechnicalPointLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Picks one technical point per abstract point from the groups in
        /// AbstractPointToTechnicalPoints, falling back to the group's first element. Like the
        /// display lookup, it is swapped for a first-candidate lookup every time
        /// EnsureCacheRulesLoaded runs.
        /// </summary>
        public ILookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToHighestTechnicalPoint
        {
            get
            {
                return this.abstractPointToHighestTechnicalPointLookupCacheRule ?? (this.abstractPointToHighestTechnicalPointLookupCacheRule = this.AbstractPointToTechnicalPoints.ToLookup((p, t) => ((EntityTypeSelector(p) is TPSInstrumentSetup) ? t.OrderByDescending(tp => tp, new TechnicalPointByRoleComparer()) : t).FirstOrDefault() ?? t.First()));
            }

            private set
            {
                if (value != null)
                {
                    this.abstractPointToHighestTechnicalPointLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Groups TechnicalPoints by abstract point. Each technical point's abstract-point ID is
        /// resolved through GetByID on the key collection given to the selector, so points sharing
        /// an ID land in one group. Both single-point lookups above are built on this rule, so
        /// reading either one also builds this rule and, through TechnicalPoints, Results.
        /// </summary>
        public IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToTechnicalPoints
        {
            get
            {
                return this.abstractPointToTechnicalPointsMultiLookupCacheRule ?? (this.abstractPointToTechnicalPointsMultiLookupCacheRule = this.TechnicalPoints.ToMultiLookup((tp, aps) => aps.GetByID(tp.GetAbstractPointID())));
            }

            private set
            {
                if (value != null)
                {
                    this.abstractPointToTechnicalPointsMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Projects LibraryTechnicalPoints to their abstract points with ap != null as the filter.
        /// Only library points contribute, and points without an abstract point are dropped.
        /// </summary>
        public ICollectionCacheRule<AbstractPoint> AbstractPoints
        {
            get
            {
                return this.abstractPointsCollectionCacheRule ?? (this.abstractPointsCollectionCacheRule = this.LibraryTechnicalPoints.Select(tp => tp.AbstractPoint, ap => ap != null));
            }

            private set
            {
                if (value != null)
                {
                    this.abstractPointsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Built from Results through CreateCollectionCacheRuleFromBase. It asks Results for
        /// AdjustmentResult plus the current batch query types, and it is registered for clearing
        /// and for Find.
        /// </summary>
        public ICollectionCacheRule<AdjustmentResult> AdjustmentResults
        {
            get
            {
                return this.adjustmentResultsCollectionCacheRule ?? (this.adjustmentResultsCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<AdjustmentResult, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }

            private set
            {
                if (value != null)
                {
                    this.adjustmentResultsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// A root collection loaded through the operation unit, not derived from Results.
        /// </summary>
        public ICollectionCacheRule<ArchiveAuditLogEntry> ArchiveAuditLogEntries
        {
            get
            {
                return this.archiveAuditLogEntryCollectionCacheRule ?? (this.archiveAuditLogEntryCollectionCacheRule = this.CreateCollectionCacheRule<ArchiveAuditLogEntry>());
            }

            private set
            {
                if (value != null)
                {
                    this.archiveAuditLogEntryCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Groups Surfaces by area, resolving each surface's AreaID through the key collection.
        /// Clear(items) evicts it by area ID.
        /// </summary>
        public IMultiLookupCacheRule<IArea, Surface> AreaToSurface
        {
            get
            {
                return this.areaToSurfaceMultiLookupCacheRule ?? (this.areaToSurfaceMultiLookupCacheRule = this.Surfaces.ToMultiLookup((s, areas) => areas.GetByID(s.AreaID)));
            }

            private set
            {
                if (value != null)
                {
                    this.areaToSurfaceMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Features narrowed to Area. Reading it first creates Features if that rule does not exist
        /// yet.
        /// </summary>
        public ICollectionCacheRule<Area> Areas
        {
            get
            {
                return this.areaCollectionCacheRule ?? (this.areaCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<Area, FeatureEntity>((CollectionCacheRuleBase<FeatureEntity>)this.Features));
            }
        }

        public ICollectionCacheRule<BlockReferenceEntity> BlockReferences
        {
            get
            {
                // Holds one entry per distinct Block.Entity across all Results, using the default
                // equality of the entity type.
                return this.blockReferencesCollectionCacheRule ?? (this.blockReferencesCollectionCacheRule = (from r in this.Results select r.Block.Entity).Distinct().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.blockReferencesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Block> Blocks
        {
            get
            {
                // Same source as BlockReferences, but keeps each result's Block.MainBlock, so
                // several results in one main block yield a single entry.
                return this.blocksCollectionCacheRule ?? (this.blocksCollectionCacheRule = (from r in this.Results select r.Block.MainBlock).Distinct().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.blocksCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<CodeLookupTable> CodeLookupTables
        {
            get
            {
                // Narrowed from Results the same way as the other result kinds, so batch query
                // types widen what it requests.
                return this.codeLookupTablesCollectionCacheRule ?? (this.codeLookupTablesCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<CodeLookupTable, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }

            private set
            {
                if (value != null)
                {
                    this.codeLookupTablesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<CodeTable> CodeTables
        {
            get
            {
                // Derived in two steps, Results to Groupables to CodeTable, so reading it builds
                // both parents if they are missing.
                return this.codeTablesCollectionCacheRule ?? (this.codeTablesCollectionCacheRule = this.Groupables.OfType<CodeTable>().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.codeTablesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IDataSource, CodeTable> DataSourceToCodeTables
        {
            get
            {
                // Groups CodeTables by their DataSource. Clear(items) evicts it by those data
                // sources when code tables are removed.
                return this.dataSourceToCodeTableMultiLookupCacheRule ?? (this.dataSourceToCodeTableMultiLookupCacheRule = this.CodeTables.ToMultiLookup(u => u.DataSource));
            }

            private set
            {
                if (value != null)
                {
                    this.dataSourceToCodeTableMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IDataSource, FeatureEntity> DataSourceToFeatures
        {
            get
            {
                // Groups Features by DataSource. Clear(items) evicts the data-source entries of
                // removed features before it removes the features.
                return this.dataSourceToFeatureMultiLookupCacheRule ?? (this.dataSourceToFeatureMultiLookupCacheRule = this.Features.ToMultiLookup(f => f.DataSource));
            }

            private set
            {
                if (value != null)
                {
                    this.dataSourceToFeatureMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IDataSource, Groupable> DataSourceToGroupables
        {
            get
            {
                // Groups every Groupable by its DataSource. It is built from Groupables, not from
                // CodeTables, so it covers every result kind.
                return this.dataSourceToGroupableMultiLookupCacheRule ?? (this.dataSourceToGroupableMultiLookupCacheRule = this.Groupables.ToMultiLookup(g => g.DataSource));
            }

            private set
            {
                if (value != null)
                {
                    this.dataSourceToGroupableMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IDataSource, SetupEntity> DataSourceToSetups
        {
            get
            {
                // Groups Setups by DataSource. This is the data-source index for setups that
                // Clear(items) evicts when setups are removed.
                return this.dataSourceToSetupMultiLookupCacheRule ?? (this.dataSourceToSetupMultiLookupCacheRule = this.Setups.ToMultiLookup(o => o.DataSource));
            }

            private set
            {
                if (value != null)
                {
                    this.dataSourceToSetupMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IDataSource, TechnicalPoint> DataSourceToTechnicalPoints
        {
            get
            {
                // Groups TechnicalPoints by their DataSource. Clear(items) evicts the entries of
                // each removed point's data source before it removes the points.
                return this.dataSourceToTechnicalPointMultiLookupCacheRule ?? (this.dataSourceToTechnicalPointMultiLookupCacheRule = this.TechnicalPoints.ToMultiLookup(tp => tp.DataSource));
            }

            private set
            {
                if (value != null)
                {
                    this.dataSourceToTechnicalPointMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<DataSource> DataSources
        {
            get
            {
                // Keeps the DataSource instances among Results; all other result kinds are
                // filtered out.
                return this.dataSourcesCollectionCacheRule ?? (this.dataSourcesCollectionCacheRule = this.Results.OfType<DataSource>().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.dataSourcesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IEntity, Image> EntityToImage
        {
            get
            {
                // Groups Images by the entity their EntityID resolves to.
                // EntityToTransfomationSets below uses the same ID scheme.
                return this.entityToImageMultiLookupCacheRule ?? (this.entityToImageMultiLookupCacheRule = this.Images.ToMultiLookup((i, items) => items.GetByID(i.EntityID)));
            }

            private set
            {
                if (value != null)
                {
                    this.entityToImageMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IEntity, TransformationSet> EntityToTransfomationSets
        {
            get
            {
                // Groups TransformationSets by the entity their EntityID resolves to. Clear(items)
                // evicts it by the EntityID of removed sets.
                return this.entityToTransfomationSetsMultilookupCacheRule ?? (this.entityToTransfomationSetsMultilookupCacheRule = this.TransformationSets.ToMultiLookup((t, items) => items.GetByID(t.EntityID)));
            }

            private set
            {
                if (value != null)
                {
                    this.entityToTransfomationSetsMultilookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<FeatureEntity> Features
        {
            get
            {
                // Root collection of features loaded through the operation unit. Lines, Areas and
                // Surfaces are narrowed from it, and DataSourceToFeatures and
                // TechnicalPointToFeature index it.
                return this.featureEntityCollectionCacheRule ?? (this.featureEntityCollectionCacheRule = this.CreateCollectionCacheRule<FeatureEntity>());
            }
        }

        public ICollectionCacheRule<GNSSBaseline> GNSSBaselines
        {
            get
            {
                // Narrowed from Results. SetupToGNSSBaseline groups these baselines by SetupID.
                return this.gnssBaselinesCollectionCacheRule ?? (this.gnssBaselinesCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<GNSSBaseline, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }

            private set
            {
                if (value != null)
                {
                    this.gnssBaselinesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<GNSSInstrumentSetupEntity> GNSSInstrumentSetups
        {
            get
            {
                // Narrowed from Setups with OfType rather than CreateCollectionCacheRuleFromBase,
                // so batch query types have no effect on it.
                return this.gnssInstrumentSetupsCollectionCacheRule ?? (this.gnssInstrumentSetupsCollectionCacheRule = this.Setups.OfType<GNSSInstrumentSetupEntity>().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.gnssInstrumentSetupsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Groupable> Groupables
        {
            get
            {
                // Every result viewed as a Groupable. CodeTables and DataSourceToGroupables are
                // built from it.
                return this.groupablesCollectionCacheRule ?? (this.groupablesCollectionCacheRule = this.Results.Cast<Groupable>().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.groupablesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ILookupCacheRule<IImage, Panorama> ImageToPanorama
        {
            get
            {
                // Keys each panorama by its Image. For a given key, the value is the first
                // panorama whose Image is the very same object, compared by reference rather than
                // by equality. If two panoramas share one image, the earlier one in the group is
                // returned.
                return this.imageToPanoramaLookupCacheRule ?? (this.imageToPanoramaLookupCacheRule = this.Panoramas.ToLookup(pano => (IImage)pano.Image, (image, panos) => panos.First(pano => ReferenceComparer<IImage>.Default.Equals(pano.Image, image))));
            }

            private set
            {
                if (value != null)
                {
                    this.imageToPanoramaLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Image> Images
        {
            get
            {
                // A root collection loaded through the operation unit. EntityToImage and
                // SetupToImage index it.
                return this.imagesCollectionCacheRule ?? (this.imagesCollectionCacheRule = this.CreateCollectionCacheRule<Image>());
            }

            private set
            {
                if (value != null)
                {
                    this.imagesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Runs EnsureCacheRulesLoaded on every read, so each read repopulates the auto-merge
        /// lookups and widens the batch query types. The value returned is always true.
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                this.EnsureCacheRulesLoaded();
                return true;
            }
        }

        public ICollectionCacheRule<Layer> Layers
        {
            get
            {
                // Collects the distinct layers of results that carry a non-null Result. Each such
                // Result is cast to Feature, so any other type there throws InvalidCastException.
                return this.layersCollectionCacheRule ?? (this.layersCollectionCacheRule = (from r in this.Results where r.Result != null select ((Feature)r.Result).Layer).Distinct().ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.layersCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Area> LibraryAreas
        {
            get
            {
                // Areas filtered by IsLibraryFeature through
                // CreateCollectionCacheRuleFromCollection. The filter runs when the rule
                // enumerates its source, not when the rule is created.
                return this.libraryAreasCollectionCacheRule ?? (this.libraryAreasCollectionCacheRule = this.CreateCollectionCacheRuleFromCollection(this.Areas, f => f.IsLibraryFeature));
            }

            private set
            {
                if (value != null)
                {
                    this.libraryAreasCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Line> LibraryLines
        {
            get
            {
                // Lines filtered by IsLibraryFeature. Clear(items) clears it together with Lines
                // whenever lines are removed.
                return this.libraryLinesCollectionCacheRule ?? (this.libraryLinesCollectionCacheRule = this.CreateCollectionCacheRuleFromCollection(this.Lines, f => f.IsLibraryFeature));
            }

            private set
            {
                if (value != null)
                {
                    this.libraryLinesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Surface> LibrarySurfaces
        {
            get
            {
                // Surfaces filtered by IsLibraryFeature, evaluated lazily in the same way as the
                // other library subsets.
                return this.librarySurfacesCollectionCacheRule ?? (this.librarySurfacesCollectionCacheRule = this.CreateCollectionCacheRuleFromCollection(this.Surfaces, f => f.IsLibraryFeature));
            }

            private set
            {
                if (value != null)
                {
                    this.librarySurfacesCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TechnicalPoint> LibraryTechnicalPoints
        {
            get
            {
                // TechnicalPoints filtered by IsLibraryTechnicalPoint. AbstractPoints is projected
                // from this subset.
                return this.libraryTechnicalPointsCollectionCacheRule ?? (this.libraryTechnicalPointsCollectionCacheRule = this.CreateCollectionCacheRuleFromCollection(this.TechnicalPoints, f => f.IsLibraryTechnicalPoint));
            }

            private set
            {
                if (value != null)
                {
                    this.libraryTechnicalPointsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ILine, Surface> LineToSurface
        {
            get
            {
                // Groups Surfaces by line, resolving each surface's LineID through the key
                // collection given to the selector.
                return this.lineToSurfaceMultiLookupCacheRule ?? (this.lineToSurfaceMultiLookupCacheRule = this.Surfaces.ToMultiLookup((s, lines) => lines.GetByID(s.LineID)));
            }

            private set
            {
                if (value != null)
                {
                    this.lineToSurfaceMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Line> Lines
        {
            get
            {
                // Features narrowed to Line, which also makes it the base of LibraryLines.
                return this.lineCollectionCacheRule ?? (this.lineCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<Line, FeatureEntity>((CollectionCacheRuleBase<FeatureEntity>)this.Features));
            }
        }

        public ICollectionCacheRule<MeasurementEntity> Measurements
        {
            get
            {
                // Results narrowed to MeasurementEntity. TPSMeasurements is narrowed further from
                // this rule, so TPS measurements pass through both.
                return this.measurementEntityCollectionCacheRule ?? (this.measurementEntityCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<MeasurementEntity, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }
        }

        public ICollectionCacheRule<Panorama> Panoramas
        {
            get
            {
                // A root collection of panoramas loaded through the operation unit.
                // ImageToPanorama, ScanToPanorama and SetupToPanorama index it.
                return this.panoramasCollectionCacheRule ?? (this.panoramasCollectionCacheRule = this.CreateCollectionCacheRule<Panorama>());
            }

            private set
            {
                if (value != null)
                {
                    this.panoramasCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Result> Results
        {
            get
            {
                // The root of most rules: technical points, measurements, data sources,
                // groupables, GNSS baselines, scan groups and traverse applications are all
                // narrowed or projected from it.
                return this.resultCollectionCacheRule ?? (this.resultCollectionCacheRule = this.CreateCollectionCacheRule<Result>());
            }
        }

        public ICollectionCacheRule<ScanGroup> ScanGroups
        {
            get
            {
                // Narrowed from Results through the base-rule helper. ScanToScanGroup does not use
                // this rule.
                return this.scanGroupsCollectionCacheRule ?? (this.scanGroupsCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<ScanGroup, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }

            private set
            {
                if (value != null)
                {
                    this.scanGroupsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IScan, Panorama> ScanToPanorama
        {
            get
            {
                // Groups Panoramas by the scan their ScanID resolves to.
                return this.scanToPanoramaMultiLookupCacheRule ?? (this.scanToPanoramaMultiLookupCacheRule = this.Panoramas.ToMultiLookup((pano, scan) => scan.GetByID(pano.ScanID)));
            }

            private set
            {
                if (value != null)
                {
                    this.scanToPanoramaMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<IScan, ScanGroup> ScanToScanGroup
        {
            get
            {
                // Built directly from Results.OfType<ScanGroup>() rather than from ScanGroups.
                // Each scan group is mapped to every scan listed in its RawElements, so a group
                // with three raw elements appears under three keys.
                return this.scanToScanGroupMultilookupCacheRule ?? (this.scanToScanGroupMultilookupCacheRule = this.Results.OfType<ScanGroup>().ToMultiLookup((scanGroup, scans) => scans.GetByIDs(scanGroup.RawElements)));
            }

            private set
            {
                if (value != null)
                {
                    this.scanToScanGroupMultilookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<Scan> Scans
        {
            get
            {
                // A root collection loaded through the operation unit. SetupToScan groups it by
                // owner setup.
                return this.scansCollectionCacheRule ?? (this.scansCollectionCacheRule = this.CreateCollectionCacheRule<Scan>());
            }

            private set
            {
                if (value != null)
                {
                    this.scansCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, GNSSBaseline> SetupToGNSSBaseline
        {
            get
            {
                // Groups GNSSBaselines by the setup their SetupID resolves to.
                return this.setupToGNSSBaselineMultiLookupCacheRule ?? (this.setupToGNSSBaselineMultiLookupCacheRule = this.GNSSBaselines.ToMultiLookup((b, s) => s.GetByID(b.SetupID)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToGNSSBaselineMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, Image> SetupToImage
        {
            get
            {
                // Groups Images by OwnerSetup through ImageToSetup.
                return this.setupToImageMultiLookupCacheRule ?? (this.setupToImageMultiLookupCacheRule = this.Images.ToMultiLookup(i => ImageToSetup(i)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToImageMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, MeasurementEntity> SetupToMeasurement
        {
            get
            {
                // Groups Measurements by the setup their SetupID resolves to. TPS measurements are
                // included, because TPSMeasurements is narrowed from Measurements.
                return this.setupToMeasurementMultiLookupCacheRule ?? (this.setupToMeasurementMultiLookupCacheRule = this.Measurements.ToMultiLookup((m, s) => s.GetByID(m.SetupID)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, Panorama> SetupToPanorama
        {
            get
            {
                // Only panoramas whose IsUsable is true are indexed. An unusable panorama is
                // therefore missing under its owner setup even though Panoramas still holds it.
                return this.setupToPanoramaMultiLookupCacheRule ?? (this.setupToPanoramaMultiLookupCacheRule = this.Panoramas.Where(p => p.IsUsable).ToMultiLookup(p => PanoramaToSetup(p)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToPanoramaMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, Scan> SetupToScan
        {
            get
            {
                return this.setupToScanMultiLookupCacheRule ?? (this.setupToScanMultiLookupCacheRule = this.Scans.ToMultiLookup(s => ScanToSetup(s)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToScanMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, TPSInstrumentMeasurement> SetupToTPSInstrumentMeasurement
        {
            get
            {
                // Groups TPSInstrumentMeasurements by the setup their SetupID resolves to.
                return this.setupToTPSInstrumentMeasurementMultiLookupCacheRule ?? (this.setupToTPSInstrumentMeasurementMultiLookupCacheRule = this.TPSInstrumentMeasurements.ToMultiLookup((m, s) => s.GetByID(m.SetupID)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToTPSInstrumentMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ISetup, TPSMeasurement> SetupToTPSMeasurement
        {
            get
            {
                // Groups TPSMeasurements by SetupID, which overlaps with SetupToMeasurement for
                // the same objects.
                return this.setupToTPSMeasurementMultiLookupCacheRule ?? (this.setupToTPSMeasurementMultiLookupCacheRule = this.TPSMeasurements.ToMultiLookup((m, s) => s.GetByID(m.SetupID)));
            }

            private set
            {
                if (value != null)
                {
                    this.setupToTPSMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<SetupEntity> Setups
        {
            get
            {
                // A root collection of setups. TPSInstrumentSetups and GNSSInstrumentSetups are
                // narrowed from it.
                return this.setupEntityCollectionCacheRule ?? (this.setupEntityCollectionCacheRule = this.CreateCollectionCacheRule<SetupEntity>());
            }
        }

        public ICollectionCacheRule<Surface> Surfaces
        {
            get
            {
                // Features narrowed to Surface. Several lookups and LibrarySurfaces build on it.
                return this.surfaceCollectionCacheRule ?? (this.surfaceCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<Surface, FeatureEntity>((CollectionCacheRuleBase<FeatureEntity>)this.Features));
            }
        }

        public IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSSetsOfAnglesTargetToTPSInstrumentSetup
        {
            get
            {
                // Built on the setup-to-traverse lookup. For each entry k, whose Value is a
                // traverse application, a non-transit application contributes the setups that its
                // non-cylinder-target measurements' SetupIDs resolve to. A transit application
                // returns null and so adds no keys.
                return this.tpsSetsOfAnglesTargetToTpsInstrumentSetupMultiLookupCacheRule ?? (this.tpsSetsOfAnglesTargetToTpsInstrumentSetupMultiLookupCacheRule = this.TPSInstrumentSetupToTPSTraverseApplication.ToMultiLookup((k, tpsISs) =>
                                {
                                    TPSTraverseApplication app = k.Value;
                                    return !app.IsTransitTraverseApplication ? app.TPSMeasurements.Where(m => !(m.Reflector is TPSCylinderTarget)).Select(m => tpsISs.GetByID(m.SetupID)) : null;
                                }));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsSetsOfAnglesTargetToTpsInstrumentSetupMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSSetupTargetToTPSInstrumentSetup
        {
            get
            {
                // The counterpart of the sets-of-angles lookup: it keeps only measurements whose
                // reflector is a TPSCylinderTarget. Together the two split the measurements of a
                // non-transit application by reflector type.
                return this.tpsSetupTargetToTpsInstrumentSetupMultiLookupCacheRule ?? (this.tpsSetupTargetToTpsInstrumentSetupMultiLookupCacheRule = this.TPSInstrumentSetupToTPSTraverseApplication.ToMultiLookup((k, tpsISs) =>
                                {
                                    TPSTraverseApplication app = k.Value;
                                    return !app.IsTransitTraverseApplication ? app.TPSMeasurements.Where(m => m.Reflector is TPSCylinderTarget).Select(m => tpsISs.GetByID(m.SetupID)) : null;
                                }));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsSetupTargetToTpsInstrumentSetupMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITPSCalibration, TPSInstrumentMeasurement> TPSCalibrationToTPSInstrumentMeasurement
        {
            get
            {
                // Groups TPSInstrumentMeasurements by the calibration their CalibrationID resolves
                // to. Clear(items) evicts it by TPSCalibration objects directly.
                return this.tpsCalibrationToTpsInstrumentMeasurementMultiLookupCacheRule ?? (this.tpsCalibrationToTpsInstrumentMeasurementMultiLookupCacheRule = this.TPSInstrumentMeasurements.ToMultiLookup((m, s) => s.GetByID(m.CalibrationID)));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsCalibrationToTpsInstrumentMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITPSCorrection, TPSMeasurement> TPSCorrectionToTPSMeasurement
        {
            get
            {
                // Groups TPSMeasurements by the correction their CorrectionID resolves to.
                return this.tpsCorrectionToTPSMeasurementMultiLookupCacheRule ?? (this.tpsCorrectionToTPSMeasurementMultiLookupCacheRule = this.TPSMeasurements.ToMultiLookup((m, s) => s.GetByID(m.CorrectionID)));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsCorrectionToTPSMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITPSInstrumentInfo, TPSInstrumentSetup> TPSInstrumentInfoToTPSInstrumentSetup
        {
            get
            {
                // Groups TPSInstrumentSetups by InstrumentInfoID. Clear(items) evicts it by the
                // InstrumentInfo of each removed setup.
                return this.tpsInstrumentInfoToTPSInstrumentSetupMultiLookupCacheRule ?? (this.tpsInstrumentInfoToTPSInstrumentSetupMultiLookupCacheRule = this.TPSInstrumentSetups.ToMultiLookup((s, info) => info.GetByID(s.InstrumentInfoID)));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsInstrumentInfoToTPSInstrumentSetupMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TPSInstrumentMeasurement> TPSInstrumentMeasurements
        {
            get
            {
                return this.tpsInstrumentMeasurementsCollectionCacheRule ?? (this.tpsInstrumentMeasurementsCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<TPSInstrumentMeasurement, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsInstrumentMeasurementsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITPSInstrumentSetup, TPSTraverseApplication> TPSInstrumentSetupToTPSTraverseApplication
        {
            get
            {
                // Maps each traverse application to every instrument setup in its SetupIDs, so one
                // application appears under each of its setups. Clear(items) evicts this lookup
                // both by removed setups and by the SetupIDs of removed applications.
                return this.tpsInstrumentSetupToTPSTraverseApplicationMultiLookupCacheRule ?? (this.tpsInstrumentSetupToTPSTraverseApplicationMultiLookupCacheRule = this.TPSTraverseApplications.ToMultiLookup((app, tpsISs) => tpsISs.GetByIDs(app.SetupIDs)));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsInstrumentSetupToTPSTraverseApplicationMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TPSInstrumentSetup> TPSInstrumentSetups
        {
            get
            {
                // Setups narrowed to TPSInstrumentSetup. Several TPS lookups resolve setup IDs
                // against it.
                return this.tpsInstrumentSetupsCollectionCacheRule ?? (this.tpsInstrumentSetupsCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<TPSInstrumentSetup, SetupEntity>((CollectionCacheRuleBase<SetupEntity>)this.Setups));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsInstrumentSetupsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> TPSMeasurementToTPSTraverseApplication
        {
            get
            {
                // Maps each traverse application to every measurement it lists. Clear(items)
                // evicts it by the MeasurementIDs of removed applications.
                return this.tpsMeasurementToTPSTraverseApplicationMultiLookupCacheRule ?? (this.tpsMeasurementToTPSTraverseApplicationMultiLookupCacheRule = this.TPSTraverseApplications.ToMultiLookup((app, multitpsms) => multitpsms.GetByIDs(app.TPSMeasurements)));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsMeasurementToTPSTraverseApplicationMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TPSMeasurement> TPSMeasurements
        {
            get
            {
                // Narrowed from Measurements, not from Results, so it depends on the measurement
                // rule.
                return this.tpsMeasurementCollectionCacheRule ?? (this.tpsMeasurementCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<TPSMeasurement, MeasurementEntity>((CollectionCacheRuleBase<MeasurementEntity>)this.Measurements));
            }
        }

        public IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> TPSReflectorToTPSMeasurement
        {
            get
            {
                return this.tpsReflectorToTPSMeasurementMultiLookupCacheRule ?? (this.tpsReflectorToTPSMeasurementMultiLookupCacheRule = this.TPSMeasurements.ToMultiLookup((m, s) => s.GetByID(m.ReflectorID)));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsReflectorToTPSMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TPSReflector> TPSReflectors
        {
            get
            {
                // Collects the non-null reflectors of TPSMeasurements and keeps one per ID, the
                // first one met. Measurements with reflector IDs 7, 7 and 9 plus one with no
                // reflector yield two reflectors.
                return this.tpsReflectorsCollectionCacheRule ?? (this.tpsReflectorsCollectionCacheRule = this.TPSMeasurements.Select(u => u.Reflector, ru => ru != null).GroupBy(t => t.ID).Select(u => u.First()).ToCollectionCacheRule());
            }

            private set
            {
                if (value != null)
                {
                    this.tpsReflectorsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TPSTraverseApplication> TPSTraverseApplications
        {
            get
            {
                // Narrowed from Results. The two traverse lookups and, through them, both
                // target-to-setup lookups are built on it.
                return this.tpsTraverseApplicationsCollectionCacheRule ?? (this.tpsTraverseApplicationsCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<TPSTraverseApplication, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }

            private set
            {
                if (value != null)
                {
                    this.tpsTraverseApplicationsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITechnicalPoint, FeatureEntity> TechnicalPointToFeature
        {
            get
            {
                // Groups Features by the technical point their TechnicalPointID resolves to.
                return this.technicalPointToFeatureMultiLookupCacheRule ?? (this.technicalPointToFeatureMultiLookupCacheRule = this.Features.ToMultiLookup((f, tps) => tps.GetByID(f.TechnicalPointID)));
            }

            private set
            {
                if (value != null)
                {
                    this.technicalPointToFeatureMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITechnicalPoint, MeasurementEntity> TechnicalPointToMeasurement
        {
            get
            {
                // Groups Measurements by the technical point their TechnicalPointID resolves to.
                return this.technicalPointToMeasurementMultiLookupCacheRule ?? (this.technicalPointToMeasurementMultiLookupCacheRule = this.Measurements.ToMultiLookup((s, tp) => tp.GetByID(s.TechnicalPointID)));
            }

            private set
            {
                if (value != null)
                {
                    this.technicalPointToMeasurementMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public IMultiLookupCacheRule<ITechnicalPoint, SetupEntity> TechnicalPointToSetup
        {
            get
            {
                // Groups Setups by the technical point their TechnicalPointID resolves to.
                return this.technicalPointToSetupMultiLookupCacheRule ?? (this.technicalPointToSetupMultiLookupCacheRule = this.Setups.ToMultiLookup((s, tp) => tp.GetByID(s.TechnicalPointID)));
            }

            private set
            {
                if (value != null)
                {
                    this.technicalPointToSetupMultiLookupCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        public ICollectionCacheRule<TechnicalPoint> TechnicalPoints
        {
            get
            {
                // Results narrowed to TechnicalPoint. The abstract-point, data-source and library
                // rules all start here.
                return this.technicalPointCollectionCacheRule ?? (this.technicalPointCollectionCacheRule = this.CreateCollectionCacheRuleFromBase<TechnicalPoint, Result>((CollectionCacheRuleBase<Result>)this.Results));
            }
        }

        public ICollectionCacheRule<TransformationSet> TransformationSets
        {
            get
            {
                // A root collection loaded through the operation unit. EntityToTransfomationSets
                // groups it by EntityID.
                return this.transformationSetsCollectionCacheRule ?? (this.transformationSetsCollectionCacheRule = this.CreateCollectionCacheRule<TransformationSet>());
            }

            private set
            {
                if (value != null)
                {
                    this.transformationSetsCollectionCacheRule = value;
                    this.rules.Add(value);
                }
            }
        }

        /// <summary>
        /// Adds types without removing any; a type already present is ignored. Derived collections
        /// see the change on their next evaluation, because they read the set when they run.
        /// </summary>
        public void AppendBatchQueryTypes(params Type[] types)
        {
            this.batchQueryTypes.UnionWith(types);
        }

        /// <summary>
        /// Clears every rule in rules, then every database collection rule. Rules from the Create
        /// helpers sit in both lists, so they are cleared in both loops. Derived rules built by the
        /// property getters are reached only if they were registered in rules.
        /// </summary>
        public void Clear()
        {
            foreach (ICacheRule cacheRule in this.rules)
            {
                cacheRule.Clear();
            }

            foreach (ICollectionCacheRule cacheRule in this.databaseEntitiesCacheRules)
            {
                cacheRule.Clear();
            }
        }

        /// <summary>
        /// Passes the types to every rule in rules. Database collection rules need no separate loop
        /// here, because the Create helpers add each of them to rules as well.
        /// </summary>
        public void Clear(Type[] types)
        {
            foreach (ICacheRule cacheRule in this.rules)
            {
                cacheRule.Clear(types);
            }
        }

        /// <summary>
        /// Evicts the given objects from the rules that hold their type, along with the lookup
        /// entries keyed by their related objects. Reading a property builds its rule, so clearing
        /// can create rules, and their bases, that did not exist yet.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No reason to break up this function more.")]
        public void Clear(IEnumerable<IMetadataProvider> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Groups the non-null items by exact runtime type, so a subclass instance appears only
            // under its own key. A TPSMeasurement is not listed under MeasurementEntity, which is
            // why its branch also clears Measurements. Given two FeatureEntity objects and one
            // Line, the dictionary holds two keys with two and one items.
            IDictionary<Type, IEnumerable<object>> typeToItems = items.Where(item => item != null).GroupBy(item => EntityTypeSelector(item)).ToDictionary(ig => ig.Key, ig => (IEnumerable<object>)ig);
            IEnumerable<object> values;
            if (typeToItems.TryGetValue(typeof(FeatureEntity), out values))
            {
                // The data-source entries are evicted before the features leave Features.
                DataSourceToFeatures.Clear(values.Select(o => ((FeatureEntity)o).DataSource));
                Features.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(AbstractPoint), out values))
            {
                AbstractPoints.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(SetupEntity), out values))
            {
                DataSourceToSetups.Clear(values.Select(o => ((SetupEntity)o).DataSource));
                Setups.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(MeasurementEntity), out values))
            {
                Measurements.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(TPSMeasurement), out values))
            {
                // TPS measurements are removed from their own rule and from Measurements, because
                // TPSMeasurements is narrowed from Measurements.
                TPSMeasurements.Clear(values);
                Measurements.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(TechnicalPoint), out values))
            {
                DataSourceToTechnicalPoints.Clear(values.Select(o => ((TechnicalPoint)o).DataSource));
                TechnicalPoints.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(TPSCalibration), out values))
            {
                // Calibrations are evicted only as lookup keys; there is no calibration collection
                // rule here.
                TPSCalibrationToTPSInstrumentMeasurement.Clear(values.Cast<ITPSCalibration>());
            }

            if (typeToItems.TryGetValue(typeof(TPSInstrumentMeasurement), out values))
            {
                TPSInstrumentMeasurements.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(AdjustmentResult), out values))
            {
                AdjustmentResults.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(ResultsSetOfAngles), out values))
            {
                // These result objects are cast to ITechnicalPoint and evicted as keys of the
                // sets-of-angles lookup. ResultsSetup objects are handled the same way for the
                // setup-target lookup below.
                TPSSetsOfAnglesTargetToTPSInstrumentSetup.Clear(values.Cast<ITechnicalPoint>());
            }

            if (typeToItems.TryGetValue(typeof(ResultsSetup), out values))
            {
                TPSSetupTargetToTPSInstrumentSetup.Clear(values.Cast<ITechnicalPoint>());
            }

            if (typeToItems.TryGetValue(typeof(DataSource), out values))
            {
                DataSources.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(TPSInstrumentSetup), out values))
            {
                // Evicts the setups as keys of the traverse lookup and their InstrumentInfo as
                // keys of the instrument-info lookup, then removes the setups themselves.
                TPSInstrumentSetupToTPSTraverseApplication.Clear(values.Cast<ITPSInstrumentSetup>());
                TPSInstrumentInfoToTPSInstrumentSetup.Clear(values.Cast<TPSInstrumentSetup>().Select(tpsIs => tpsIs.InstrumentInfo));
                TPSInstrumentSetups.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(CodeLookupTable), out values))
            {
                CodeLookupTables.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(CodeTable), out values))
            {
                CodeTables.Clear(values);
                // The code tables are removed first, then the data-source entries that index them.
                DataSourceToCodeTables.Clear(values.Cast<CodeTable>().Select(ct => ct.DataSource));
            }

            if (typeToItems.TryGetValue(typeof(GNSSBaseline), out values))
            {
                GNSSBaselines.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(GNSSInstrumentSetupEntity), out values))
            {
                GNSSInstrumentSetups.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(ScanGroup), out values))
            {
                ScanGroups.Clear(values);
                // A scan group is evicted from ScanToScanGroup through the IDs in its RawElements,
                // matching how that lookup was keyed.
                ScanToScanGroup.Clear(values.Cast<ScanGroup>().SelectMany(sg => sg.RawElements));
            }

            if (typeToItems.TryGetValue(typeof(Image), out values))
            {
                Images.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(Panorama), out values))
            {
                Panoramas.Clear(values);
                // Panoramas are evicted from ImageToPanorama by their Image, the key that lookup
                // was built with.
                ImageToPanorama.Clear(values.Cast<Panorama>().Select(pano => pano.Image));
            }

            if (typeToItems.TryGetValue(typeof(BlockReferenceEntity), out values))
            {
                BlockReferences.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(Block), out values))
            {
                Blocks.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(Layer), out values))
            {
                Layers.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(Groupable), out values))
            {
                Groupables.Clear(values);
                // Groupables are evicted from the data-source index by each item's DataSource,
                // mirroring how that index was built.
                DataSourceToGroupables.Clear(values.Cast<Groupable>().Select(s => s.DataSource));
            }

            if (typeToItems.TryGetValue(typeof(Scan), out values))
            {
                Scans.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(TPSTraverseApplication), out values))
            {
                TPSTraverseApplications.Clear(values);
                // Traverse applications are evicted from both traverse lookups by the measurement
                // and setup IDs they carry.
                TPSMeasurementToTPSTraverseApplication.Clear(values.Cast<TPSTraverseApplication>().SelectMany(tpsTraverseApp => tpsTraverseApp.MeasurementIDs));
                TPSInstrumentSetupToTPSTraverseApplication.Clear(values.Cast<TPSTraverseApplication>().SelectMany(tpsTraverseApp => tpsTraverseApp.SetupIDs));
            }

            if (typeToItems.TryGetValue(typeof(TransformationSet), out values))
            {
                TransformationSets.Clear(values);
                // Transformation sets are evicted from EntityToTransfomationSets by EntityID.
                EntityToTransfomationSets.Clear(values.Cast<TransformationSet>().Select(t => t.EntityID));
            }

            if (typeToItems.TryGetValue(typeof(TPSReflector), out values))
            {
                TPSReflectors.Clear(values);
                // Also evicts TPSReflectorToTPSMeasurement by each removed reflector's
                // Measurement, skipping reflectors whose Measurement is null.
                TPSReflectorToTPSMeasurement.Clear(values.Select(o => (TPSReflector)o).SelectNotNull(m => m.Measurement));
            }

            if (typeToItems.TryGetValue(typeof(ArchiveAuditLogEntry), out values))
            {
                ArchiveAuditLogEntries.Clear(values);
            }

            if (typeToItems.TryGetValue(typeof(Line), out values))
            {
                LibraryLines.Clear(values);
                Lines.Clear(values);
                // Line-to-surface entries are evicted by line ID. Library lines are cleared here,
                // along with the full Lines collection.
                LineToSurface.Clear(values.Cast<Line>().Select(l => l.ID));
            }

            if (typeToItems.TryGetValue(typeof(Area), out values))
            {
                LibraryAreas.Clear(values);
                // Areas leave LibraryAreas and are evicted by ID from AreaToSurface.
                AreaToSurface.Clear(values.Cast<Area>().Select(a => a.ID));
            }

            if (typeToItems.TryGetValue(typeof(Surface), out values))
            {
                LibrarySurfaces.Clear(values);
                // Surfaces leave both the library subset and the full Surfaces collection.
                Surfaces.Clear(values);
            }
        }

        /// <summary>
        /// Returns null and logs at trace level for a null reference or one whose IsNull() is true.
        /// Otherwise it asks each collection rule in rules that handles the reference's EntityType,
        /// in registration order, and returns the first non-null hit; a miss is also logged at
        /// trace level.
        /// </summary>
        public IMetadataProvider Find(IDomainObjectReference domainObjectReference)
        {
            if (domainObjectReference == null || domainObjectReference.IsNull())
            {
                Logger.Trace(CultureInfo.InvariantCulture, "Invalid domain object reference: '{0}'.", domainObjectReference);
                return null;
            }

            IMetadataProvider result = this.rules.OfType<ICollectionCacheRule>().Where(r => r.HandlesType(domainObjectReference.EntityType)).SelectNotNull(r => r.Find(domainObjectReference)).FirstOrDefault();
            if (result == null)
            {
                Logger.Trace(CultureInfo.InvariantCulture, "Could not find '{0}'.", domainObjectReference);
            }

            return result;
        }

        /// <summary>
        /// A lazy iterator: nothing runs until it is enumerated, and a null sequence yields
        /// nothing. References whose IsNull() is true are skipped; each other reference yields
        /// Find's result, which is null on a miss, so the output keeps input order and can contain
        /// nulls.
        /// </summary>
        public IEnumerable<IMetadataProvider> FindMany(IEnumerable<IDomainObjectReference> domainObjectReferences)
        {
            if (domainObjectReferences == null)
            {
                yield break;
            }

            foreach (IDomainObjectReference domainObjectReference in domainObjectReferences)
            {
                if (domainObjectReference.IsNull())
                {
                    continue;
                }

                yield return this.Find(domainObjectReference);
            }
        }

        /// <summary>
        /// Replaces the batch query types rather than adding to them; calling it with no arguments
        /// empties the set.
        /// </summary>
        public void SetBatchQueryTypes(params Type[] types)
        {
            this.batchQueryTypes.Clear();
            this.AppendBatchQueryTypes(types);
        }

        /// <summary>
        /// For each batch query type that derives from AbstractPoint but not from TechnicalPoint,
        /// calls a public member named "Lazy" + type name + "s" on the technical point with the
        /// argument false. It gathers the Entity items of every non-null result. For a type named
        /// Foo, the member is LazyFoos.
        /// </summary>
        private static ICollection<Entity> SelectAutoMerged(object o, IEnumerable<Type> batchQueryTypes)
        {
            var tp = (TechnicalPoint)o;
            var autoMerged = new List<Entity>();
            foreach (var t in batchQueryTypes.Where(bqt => bqt.IsSubclassOf(typeof(AbstractPoint)) && !bqt.IsSubclassOf(typeof(TechnicalPoint))))
            {
                // InvokeMember throws MissingMethodException when the point's type has no member
                // with that name and a matching signature.
                var items = (IEnumerable)tp.GetType().InvokeMember("Lazy" + t.Name + "s", BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, Type.DefaultBinder, tp, new object[] { false });
                if (items == null)
                {
                    continue;
                }

                autoMerged.AddRange(items.OfType<Entity>());
            }

            return autoMerged;
        }

        /// <summary>
        /// Repopulates the point's children in place through IRepopulateChildren and returns the
        /// same object.
        /// </summary>
        private static TechnicalPoint AutoMergeLoader(object o, object f)
        {
            Debug.Assert(o != null, "o != null");

            ((IRepopulateChildren)o).RepopulateChildren();
            return (TechnicalPoint)o;
        }

        /// <summary>
        /// Passes the TransformationSet instances among the given sets to
        /// PopulateTransformationSets; OfType filters out any other ITransformationSet
        /// implementation.
        /// </summary>
        private static void TransformationSetRepopulator(object o, IEnumerable<ITransformationSet> transformationSets)
        {
            ((IRepopulateChildren)o).PopulateTransformationSets(transformationSets.OfType<TransformationSet>());
        }

        /// <summary>
        /// Returns the child entities of kind T held by a SetupEntity; any other object throws
        /// InvalidCastException.
        /// </summary>
        private static IEntityCollection<T> GetChildCollectionCacheRule<T>(object o)
            where T : Entity
        {
            return ((SetupEntity)o).ChildEntities.OfKind<T>();
        }

        /// <summary>
        /// Repopulates the auto-merge lookups, then widens batchQueryTypes by one level. The loop
        /// walks a snapshot, because calling UnionWith on a HashSet while enumerating it would
        /// throw InvalidOperationException. With { DataSource, Line }, the set gains
        /// MeasurementEntity, SetupEntity, TPSInstrumentMeasurement, GNSSBaseline, FeatureEntity,
        /// Result and Surface. Types added in this pass are expanded only on a later call.
        /// </summary>
        private void EnsureCacheRulesLoaded()
        {
            this.AutoMergeLookupCacheRulesPopulate();

            foreach (Type type in this.batchQueryTypes.ToArray())
            {
                IEnumerable<Type> relatedTypes;
                if (!BatchQueries.TryGetValue(type, out relatedTypes))
                {
                    // Related types added by an earlier pass that have no entry of their own, such
                    // as Image or Surface, reach this branch on every later call.
                    Logger.Warn(CultureInfo.InvariantCulture, "Unknown batch query type: {0}", type);
                    continue;
                }

                this.batchQueryTypes.UnionWith(relatedTypes);
            }
        }

        /// <summary>
        /// Returns the first registered database rule for T, viewed as an entity collection. First
        /// throws InvalidOperationException when no such rule has been created yet.
        /// </summary>
        private IEntityCollection<T> GetCollectionCacheRule<T>()
            where T : Entity
        {
            return (IEntityCollection<T>)this.databaseEntitiesCacheRules.OfType<ICollectionCacheRule<T>>().First();
        }

        /// <summary>
        /// Makes a root rule that loads T through the operation unit and registers it both for
        /// clearing and, through rules, for Find.
        /// </summary>
        private CollectionCacheRule<T> CreateCollectionCacheRule<T>()
            where T : Entity
        {
            var newCollectionCacheRule = new CollectionCacheRule<T>(this.operationUnit);
            this.rules.Add(newCollectionCacheRule);
            this.databaseEntitiesCacheRules.Add(newCollectionCacheRule);
            return newCollectionCacheRule;
        }

        /// <summary>
        /// The rule evaluates the source closure itself, not at creation. The closure asks the base
        /// rule for entities of kind T together with the batch query types as they stand at that
        /// moment. For T = TechnicalPoint and batch types { Line }, the kinds passed are
        /// TechnicalPoint, then Line. A null base rule throws ArgumentNullException before anything
        /// is registered.
        /// </summary>
        private CollectionCacheRule<T> CreateCollectionCacheRuleFromBase<T, TBase>(CollectionCacheRuleBase<TBase> baseRule, bool isCreatedAware = false)
            where T : Entity
            where TBase : Entity
        {
            if (baseRule == null)
            {
                throw new ArgumentNullException("baseRule");
            }

            var newCollectionCacheRule = new CollectionCacheRule<T>(this.operationUnit, () => baseRule.OfKind<T>((new[] { typeof(T) }).Concat(this.batchQueryTypes), isCreatedAware));
            this.rules.Add(newCollectionCacheRule);
            this.databaseEntitiesCacheRules.Add(newCollectionCacheRule);
            return newCollectionCacheRule;
        }

        private CollectionCacheRule<T> CreateCollectionCacheRuleFromCollection<T>(IEnumerable<T> rule, Func<T, bool> predicate)
            where T : Entity
        {
            // Where is deferred, so the predicate runs each time the rule enumerates, against the
            // source's current contents.
            var newCollectionCacheRule = new SimpleCollectionCacheRule<T>(this.operationUnit, rule.Where(p => predicate(p)));
            this.rules.Add(newCollectionCacheRule);
            this.databaseEntitiesCacheRules.Add(newCollectionCacheRule);
            return newCollectionCacheRule;
        }

        /// <summary>
        /// Subscribes a trace-level log entry to the rule's CacheMiss event and returns the same
        /// rule, so a rule can be wrapped inline.
        /// </summary>
        private T DecorateWithLogging<T>(T rule)
            where T : ICacheRule
        {
            rule.CacheMiss += (sender, e) => Logger.Trace(CultureInfo.InvariantCulture, "Cache miss in '{0}'.", sender);
            return rule;
        }

        /// <summary>
        /// Rebuilds the auto-merge state on each call. It collects the concrete AbstractPoint
        /// subclasses outside the TechnicalPoint branch that have a parameterless instance
        /// constructor, of any visibility, or a one-parameter constructor that passes the
        /// IDataSource test. It then replaces the deferred auto-merged points and gives both
        /// highest-point lookups one shared first-candidate lookup.
        /// </summary>
        private void AutoMergeLookupCacheRulesPopulate()
        {
            // GetTypes enumerates every type in that assembly, and this happens on every call,
            // including every IsLoaded read.
            this.autoMergeTypes = new HashSet<Type>(from Type type in typeof(AbstractPoint).Assembly.GetTypes()
                                                    where type.IsClass && !type.IsAbstract && type.IsSubclassOf(typeof(AbstractPoint)) && !type.IsSubclassOf(typeof(TechnicalPoint))
                                                    where (from c in type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                                                           let method = c.GetParameters().Select(p => p.ParameterType).ToArray()
                                                           where method.Length == 0 || (method.Length == 1 && method.First().IsClass && !method.First().IsAbstract && (method.First().IsSubclassOf(typeof(IDataSource)) || method.First() == typeof(IDataSource)))
                                                           select method).Any()
                                                    select type);
            // The lambda reads batchQueryTypes when the Value is first requested, so it sees the
            // set as it is at that time.
            this.autoMergedPointsLazy = new Lazy<ICollection<Entity>>(() => SelectAutoMerged(this, this.batchQueryTypes));

            // Removes the previous highest-point lookups before the setters add the new one, so
            // repeated calls do not pile up old rules. The chained assignment calls both setters
            // with the same object, so rules holds it twice; the next call's RemoveAll removes
            // both entries.
            this.rules.RemoveAll(r => r == this.abstractPointToHighestDisplayTechnicalPointLookupCacheRule || r == this.abstractPointToHighestTechnicalPointLookupCacheRule);
            this.AbstractPointToHighestDisplayTechnicalPoint = this.AbstractPointToHighestTechnicalPoint = this.AbstractPointToTechnicalPoints.ToLookup((p, t) => t.FirstOrDefault() ?? t.First());
        }

        /// <summary>
        /// Returns the exact runtime type, never a base type; Clear(items) groups by it. A null
        /// item throws NullReferenceException, which is why Clear filters out nulls first.
        /// </summary>
        private static Type EntityTypeSelector(object item)
        {
            return item.GetType();
        }

        private IEntityCollection<TransformationSet> GetTransformationSetCollectionCacheRule()
        {
            return (IEntityCollection<TransformationSet>)this.TransformationSets;
        }

        /// <summary>
        /// Yields the child technical points of every TPS instrument setup, followed by all of
        /// TechnicalPoints; duplicates are kept.
        /// </summary>
        private IEnumerable<TechnicalPoint> SelectAllTechnicalPoints()
        {
            return ((IEntityCollection<TPSInstrumentSetup>)this.TPSInstrumentSetups).SelectMany(tpsis => tpsis.TechnicalPoints).Concat(((IEntityCollection<TechnicalPoint>)this.TechnicalPoints));
        }

        /// <summary>
        /// Returns the point's AbstractPoint; any object that is not a TechnicalPoint throws
        /// InvalidCastException.
        /// </summary>
        private static IAbstractPoint TechnicalPointToAbstractPoint(object p)
        {
            return ((TechnicalPoint)p).AbstractPoint;
        }

        private IEnumerable<TechnicalPoint> SelectLibraryTechnicalPoints()
        {
            return this.LibraryTechnicalPoints;
        }

        /// <summary>
        /// Same projection as TechnicalPointToAbstractPoint, with the same cast rule.
        /// </summary>
        private static IAbstractPoint ItemToAbstractPoint(object it)
        {
            return ((TechnicalPoint)it).AbstractPoint;
        }

        /// <summary>
        /// Makes the same choice as the AbstractPointToHighestTechnicalPoint selector, with h as
        /// the key point and f as its candidate sequence. An empty sequence makes t.First() throw
        /// InvalidOperationException.
        /// </summary>
        private static TechnicalPoint PickAbstractPointToFeature(object h, object f)
        {
            var p = (TechnicalPoint)h;
            var t = (IEnumerable<TechnicalPoint>)f;
            return ((EntityTypeSelector(p) is TPSInstrumentSetup) ? t.OrderByDescending(tp => tp, new TechnicalPointByRoleComparer()) : t).FirstOrDefault() ?? t.First();
        }

        /// <summary>
        /// Each Select helper below returns a public rule as a plain sequence, building that rule
        /// on first use. Each static helper casts its object argument to the named type, returns
        /// one related object, and throws InvalidCastException for any other type.
        /// </summary>
        private IEnumerable<Panorama> SelectPanoramas()
        {
            return this.Panoramas;
        }

        private static IImage PanoramaToImage(object pano)
        {
            return ((Panorama)pano).Image;
        }

        private IEnumerable<CodeTable> SelectCodeTables()
        {
            return this.CodeTables;
        }

        private static IDataSource CodeTableToDataSource(object c)
        {
            return ((CodeTable)c).DataSource;
        }

        private IEnumerable<FeatureEntity> SelectFeatures()
        {
            return this.Features;
        }

        private static IDataSource FeatureToDataSource(object f)
        {
            return ((FeatureEntity)f).DataSource;
        }

        private IEnumerable<Groupable> SelectGroupables()
        {
            return this.Groupables;
        }

        private static IDataSource GroupableToDataSource(object g)
        {
            return ((Groupable)g).DataSource;
        }

        private IEnumerable<SetupEntity> SelectSetups()
        {
            return this.Setups;
        }

        private static IDataSource SetupEntityToDataSource(object p)
        {
            return ((SetupEntity)p).DataSource;
        }

        private IEnumerable<TechnicalPoint> SelectTechnicalPoints()
        {
            return this.TechnicalPoints;
        }

        private static IDataSource TechnicalPointToDataSource(object p)
        {
            return ((TechnicalPoint)p).DataSource;
        }

        private IEnumerable<Image> SelectImages()
        {
            return this.Images;
        }

        private IEnumerable<TransformationSet> SelectTransformationSets()
        {
            return this.TransformationSets;
        }

        private IEnumerable<Surface> SelectSurfaces()
        {
            return this.Surfaces;
        }

        private IEnumerable<Panorama> SelectPanorama()
        {
            return this.Panoramas;
        }

        private static IScan PanoramaToScan(object pano)
        {
            return ((Panorama)pano).Scan;
        }

        private IEnumerable<ScanGroup> SelectScanGroups()
        {
            return this.ScanGroups;
        }

        private IEnumerable<MeasurementEntity> SelectMeasurementEntityCollectionCacheRule()
        {
            return this.Measurements;
        }

        /// <summary>
        /// Measurement-like entities map to their Setup object, whereas the setup lookups above key
        /// by SetupID.
        /// </summary>
        private static ISetup MeasurementToSetup(object m)
        {
            return ((MeasurementEntity)m).Setup;
        }

        private IEnumerable<TPSMeasurement> SelectTPSMeasurementCollectionCacheRule()
        {
            return this.TPSMeasurements;
        }

        private static ISetup TPSMeasurementToSetup(object m)
        {
            return ((TPSMeasurement)m).Setup;
        }

        private IEnumerable<TPSInstrumentMeasurement> SelectTPSInstrumentMeasurementCollectionCacheRule()
        {
            return this.TPSInstrumentMeasurements;
        }

        private static ISetup TPSInstrumentMeasurementToSetup(object m)
        {
            return ((TPSInstrumentMeasurement)m).Setup;
        }

        private IEnumerable<GNSSBaseline> SelectGNSSBaselineCollectionCacheRule()
        {
            return this.GNSSBaselines;
        }

        private static ISetup GNSSBaselineToSetup(object m)
        {
            return ((GNSSBaseline)m).Setup;
        }

        private IEnumerable<Image> SelectImageCollectionCacheRule()
        {
            return this.Images;
        }

        /// <summary>
        /// Images, scans and panoramas map to OwnerSetup, the same key that SetupToImage,
        /// SetupToScan and SetupToPanorama use.
        /// </summary>
        private static ISetup ImageToSetup(object m)
        {
            return ((Image)m).OwnerSetup;
        }

        private IEnumerable<Scan> SelectScanCollectionCacheRule()
        {
            return this.Scans;
        }

        private static ISetup ScanToSetup(object m)
        {
            return ((Scan)m).OwnerSetup;
        }

        private IEnumerable<Panorama> SelectPanoramaCollectionCacheRule()
        {
            return this.Panoramas;
        }

        private static ISetup PanoramaToSetup(object m)
        {
            return ((Panorama)m).OwnerSetup;
        }

        private IEnumerable<FeatureEntity> SelectFeatureEntityCollectionCacheRule()
        {
            return this.Features;
        }

        private IEnumerable<MeasurementEntity> SelectMeasurementCollectionCacheRule()
        {
            return this.Measurements;
        }

        /// <summary>
        /// Returns the TechnicalPoint object that TechnicalPointToMeasurement reaches through
        /// TechnicalPointID.
        /// </summary>
        private static ITechnicalPoint MeasurementToTechnicalPoint(object m)
        {
            return ((MeasurementEntity)m).TechnicalPoint;
        }

        private IEnumerable<SetupEntity> SelectSetupCollectionCacheRule()
        {
            return this.Setups;
        }

        /// <summary>
        /// The setup-side counterpart, matching the TechnicalPointID used by TechnicalPointToSetup.
        /// </summary>
        private static ITechnicalPoint SetupToTechnicalPoint(object m)
        {
            return ((SetupEntity)m).TechnicalPoint;
        }

        private IEnumerable<TPSInstrumentMeasurement> SelectTpsMeasurementCollectionCacheRule()
        {
            return this.TPSInstrumentMeasurements;
        }

        /// <summary>
        /// Returns the calibration object that TPSCalibrationToTPSInstrumentMeasurement reaches
        /// through CalibrationID.
        /// </summary>
        private static ITPSCalibration TPSInstrumentMeasurementToTPSCalibration(object m)
        {
            return ((TPSInstrumentMeasurement)m).Calibration;
        }

        private IEnumerable<TPSMeasurement> SelectTpsMeasurementCollectionCacheRule1()
        {
            return this.TPSMeasurements;
        }

        /// <summary>
        /// Returns the correction object that TPSCorrectionToTPSMeasurement reaches through
        /// CorrectionID.
        /// </summary>
        private static ITPSCorrection TPSMeasurementToTPSCorrection(object m)
        {
            return ((TPSMeasurement)m).Correction;
        }

        private IEnumerable<TPSInstrumentSetup> SelectTPSInstrumentSetupCollectionCacheRule()
        {
            return this.TPSInstrumentSetups;
        }

        /// <summary>
        /// Returns the InstrumentInfo that Clear(items) also uses to evict the instrument-info
        /// lookup.
        /// </summary>
        private static ITPSInstrumentInfo TPSInstrumentSetupInstrumentToTPSInstrumentInfo(object s)
        {
            return ((TPSInstrumentSetup)s).InstrumentInfo;
        }

        private IEnumerable<TPSTraverseApplication> SelectTPSTraverseApplicationCollectionCacheRule()
        {
            return this.TPSTraverseApplications;
        }

        private IEnumerable<TPSTraverseApplication> SelectTPSTraverseApplicationCollectionCacheRule1()
        {
            return this.TPSTraverseApplications;
        }

        private IEnumerable<TPSMeasurement> SelectTpsMeasurementCollectionCacheRule2()
        {
            return this.TPSMeasurements;
        }

        /// <summary>
        /// Returns the reflector, which may be null; TPSReflectors filters nulls out of the same
        /// projection.
        /// </summary>
        private static ITPSReflector TPSMeasurementToTPSReflector(object m)
        {
            return ((TPSMeasurement)m).Reflector;
        }

        /// <summary>
        /// Returns every TPS instrument setup, unfiltered.
        /// </summary>
        private IEnumerable<TPSInstrumentSetup> GetAngleMeasuredTPSInstrumentSetup()
        {
            return this.TPSInstrumentSetups;
        }

        private IEnumerable<TPSInstrumentSetup> SelectByTPSSetupTargetToTpsInstrumentSetup()
        {
            return this.TPSInstrumentSetups;
        }

        /// <summary>
        /// True only when the reflector is a TPSCylinderTarget; a null reflector gives false. This
        /// is the split the two target-to-setup lookups apply.
        /// </summary>
        private static bool IsCylinderTargetMeasurement(object m)
        {
            return ((TPSMeasurement)m).Reflector is TPSCylinderTarget;
        }
    }
}
