namespace Alrinor.Sprout.Data.Mdb
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using global::Converters;
    using global::NativeLayouts;
    using global::Alrinor.Exchange.Services.ServiceInterface;
    using global::Alrinor.Sprout.Dom;
    using global::Alrinor.Sprout.Dom.Data;
    using global::Alrinor.Sprout.Dom.Geodesy;
    using global::Alrinor.Sprout.Dom.Gnss;
    using global::Alrinor.Sprout.Dom.Persistence;
    using global::Alrinor.Sprout.Extensions;
    using global::Alrinor.Sprout.Math.Units;
    using global::Alrinor.Sprout.Model;
    using global::Alrinor.Sprout.Persistence.Contracts;
    using global::Alrinor.Sprout.Utility;
    using global::Alrinor.Sprout.Utility.Collections;
    using global::Alrinor.Sprout.Workspace;
    using NLog;

    /// <summary>
    /// Read GNSS data from Infinity data-exchange files (*.mdb).
    /// </summary>
    public sealed partial class MdbImport : MdbFileBase
    {
        /// <summary>
        /// The instance of <see cref="NLog.LogManager"/> to log messages.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Data context (data region or MDB file) that provides the catalog.
        /// </summary>
        private readonly DataContext dataContext;

        /// <summary>
        /// Data context for GNSS MDB import.
        /// </summary>
        private GNSSDataImportContext gnssDataImportContext;

        /// <summary>
        /// MDB import options
        /// </summary>
        private MdbImportOptions mdbImportOptions;

        /// <summary>
        /// Data Source
        /// </summary>
        private DataSource dataSource;

        /// <summary>
        /// Normal time zone offset in seconds.
        /// </summary>
        private double timeZoneNormal;

        /// <summary>
        /// Instrument information such as local time zone and rover ID.
        /// </summary>
        private GNSSInstrumentInfo gnssInstrumentInfo;

        private IdentitySet<GNSSInstrumentSetupEntity> instrumentSetups;

        /// <summary>
        /// Intervals.
        /// </summary>
        private IdentitySet<GNSSInterval> intervals;

        /// <summary>
        /// Baselines.
        /// </summary>
        private IdentitySet<GNSSBaseline> baselines;

        /// <summary>
        /// Potential reference instrument setups for filling position at start as approximate position, if available with mtSTART_TIME. [antennaId][timestamp] = [instrument setup, matching timestamp]
        /// </summary>
        private Dictionary<ulong, Dictionary<double, Pair<GNSSInstrumentSetupEntity, GPSTime>>> potentialReferenceGNSSInstrumentSetupEntities;

        /// <summary>
        /// Instrument setups indexed by occupation.
        /// </summary>
        private SetupEntityList instrumentSetupEntityComparer;

        /// <summary>
        /// Points, waypoints and station constraints, main lookup, PointId as key. Accessible via dataContext.Catalog.AbstractPoints property.
        /// </summary>
        private Dictionary<string, AbstractPoint> pointIdToAbstractPoints;

        /// <summary>
        /// New TPS-like Technical Points. These need to be resolved from initial list (one per point position identical).
        /// </summary>
        private Dictionary<string, TechnicalPoint> pointIdToOriginalTechnicalPoints;

        /// <summary>
        /// Resolved TechnicalPoints after avoiding duplicated POSITIONKIND.CARTESIAN and POSITIONECSACTUAL.CARTESIAN positions with identical coordinates
        /// </summary>
        private Dictionary<TechnicalPoint, TechnicalPoint> mapTechnicalPoints;

        /// <summary>
        /// Resolved TechnicalPoints after avoiding duplicated POSITIONKIND.ELLIPSOIDAL positions (separate from POSITIONKIND.CARTESIAN) with identical coordinates
        /// </summary>
        private Dictionary<TechnicalPoint, TechnicalPoint> mapNonWGSPositions;

        /// <summary>
        /// DataId (i.e. dataId == HashcodeService.GenerateHashcode(string id) for some string) maps to TechnicalPoint object instance
        /// </summary>
        private Dictionary<uint, TechnicalPoint> antennaphaseCenterDataIdLookup;

        /// <summary>
        /// DataId (i.e. dataId == HashcodeService.GenerateHashcode(string id) for some string) maps to TechnicalPoint object instance
        /// </summary>
        private Dictionary<uint, TechnicalPoint> geoidGridDataIdLookup;

        /// <summary>
        /// Position table there Position pertains to Technical Point
        /// </summary>
        private IdentityDictionary<ITechnicalPoint, Position> pointPositionLookup;

        /// <summary>
        /// List of antennae involved in MMNAV packets
        /// </summary>
        private List<GNSSAntenna> antennae;

        /// <summary>
        /// Groupable antenna lookup
        /// </summary>
        private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> antennaLookup;

        /// <summary>
        /// ImportLookup combining new and old antennas (e.g. GNSS and TPS)
        /// </summary>
        private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> importAntennaLookup;

        /// <summary>
        /// Diagnostic filter
        /// </summary>
        private Dictionary<int, GNSSEventDescriptor> filter;

        /// <summary>
        /// PointId to Position Reference Kind
        /// </summary>
        private IdentityDictionary<TechnicalPoint, PositionReferenceKind> positionReferenceLookup;

        /// <summary>
        /// GNSSInstrumentSetupEntity by point for supporting TPS-like base position update in MMGIS-only datasets.
        /// </summary>
        private Dictionary<string, IdentitySet<GNSSInstrumentSetupEntity>> gnssInstrumentSetupEntityByPoint;

        /// <summary>
        /// Interval by track
        /// </summary>
        private EntityDictionary<IGNSSTrack, IdentitySet<IGNSSInterval>> intervalByTrack;

        /// <summary>
        /// Pointer to MMGIS record
        /// </summary>
        private unsafe NativeDataHandle* mmgisRecord;

        /// <summary>
        /// Pointer to MMGIS instrument record
        /// </summary>
        private unsafe NativeDataHandle.NativeIndexHandle* mmgisInstrumentRecord;

        /// <summary>
        /// Pointer to the native store handle
        /// </summary>
        private unsafe NativeStoreHandle* mmNavSvObservation;

        /// <summary>
        /// Pointer to the native record handle
        /// </summary>
        private unsafe NativeRecordHandle* mmNavHeader;

        /// <summary>
        /// Imported record set
        /// </summary>
        private readonly ImportRecordSet importRecordSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="MdbImport" /> class.
        /// </summary>
        /// <param name="context">Data context for GNSS MDB import.</param>
        internal MdbImport(GNSSDataImportContext context)
            : this(
                context.DataContext,
                context.DataSource,
                context.TimeZone,
                context.AbstractPoints,
                context.TechnicalPoints,
                context.ImmutableTechnicalPoints,
                context.GNSSAntennae,
                new SetupEntityList(context.PotentialReferenceGNSSInstrumentSetupEntities))
        {
            // The flag is set only after the body runs; if anything throws before that, the
            // finally block disposes the instance built by the chained constructor, so a
            // half-built importer does not keep native resources.
            var initialized = false;

            try
            {
                this.gnssDataImportContext = context;

                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets Data Source
        /// </summary>
        internal IDataSource DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        /// <summary>
        /// Registers the setups of tracks that hold a single setup, and all setups without a track.
        /// </summary>
        /// <param name="setups">Instrument setups.</param>
        /// <param name="setupEntities">Target setup list.</param>
        internal static void ImportSetups(IEnumerable<GNSSInstrumentSetupEntity> setups, SetupEntityList setupEntities)
        {
            // The first pass counts setups per track so the second pass can skip every track that
            // holds more than one setup.
            var setupCountByTrack = new EntityDictionary<IGNSSTrack, int>();

            foreach (var setup in setups)
            {
                if (setup.Interval != null && setup.Interval.Track != null)
                {
                    var track = setup.Interval.Track;
                    if (setupCountByTrack.ContainsKey(track))
                    {
                        setupCountByTrack[track]++;
                    }
                    else
                    {
                        setupCountByTrack.Add(track, 1);
                    }
                }
            }

            // The sequence is enumerated twice, so it must yield the same setups both times.
            foreach (var setup in setups)
            {
                // Setups of tracks with two or more setups are not registered here; setups without
                // an interval or track always pass.
                if (setup.Interval != null && setup.Interval.Track != null && setupCountByTrack[setup.Interval.Track] != 1)
                {
                    continue;
                }

                ImportSetup(setup, setupEntities);
            }
        }

        /// <summary>
        /// Registers a setup with a WGS84 positioned technical point, replacing setups whose raw data was deleted.
        /// </summary>
        /// <param name="setup">Instrument setup.</param>
        /// <param name="setupEntities">Target setup list.</param>
        internal static void ImportSetup(GNSSInstrumentSetupEntity setup, SetupEntityList setupEntities)
        {
            var technicalPoint = setup.TechnicalPoint;

            // Only kinematic and static occupations take part in the duplicate lookup; other kinds
            // are ignored.
            if (setup.OccupationKind == OccupationKind.Kinematic || setup.OccupationKind == OccupationKind.Static)
            {
                // The key needs a WGS84 position, set times on both the point and the setup, and a
                // point ID; a setup missing any of these is not registered.
                if (technicalPoint != null
                    && technicalPoint.Position != null
                    && technicalPoint.Position.IsWGS84()
                    && technicalPoint.DateTime > DateTime.MinValue
                    && setup.DateTime > DateTime.MinValue
                    && !string.IsNullOrEmpty(technicalPoint.PointId()))
                {
                    // A NaN passed to TrueVerticalAntennaHeight is the fallback when no height can
                    // be derived, so the key still holds when the height is unknown.
                    var key = new SetupReference(technicalPoint, setup.DateTime, setup.TrueVerticalAntennaHeight(double.NaN));
                    GNSSInstrumentSetupEntity existing = null;

                    if (setupEntities.FindClosestSetup(key, ref existing))
                    {
                        // Each closest match whose raw data was deleted is removed and the search
                        // repeats, so the new setup replaces every such stale match; a match with
                        // raw data stops the loop and stays next to the new entry.
                        while (existing.TechnicalPoint.IsRawDataDeleted())
                        {
                            setupEntities.RemoveEntity(existing);
                            if (!setupEntities.FindClosestSetup(key, ref existing))
                            {
                                break;
                            }
                        }
                    }

                    // The setup is added whether or not a match remained, so two live setups with
                    // the same key can both be present.
                    setupEntities.AddEntry(key, setup);
                }
            }
        }

        /// <summary>
        /// Imports the given native block into the catalog.
        /// </summary>
        /// <param name="block">Native data block.</param>
        /// <returns>Import results.</returns>
        internal unsafe IEnumerable<ImportResult> Import(NativeBlock24J* block)
        {
            // The importer holds native handles, so a disposed instance must not read a block.
            this.ThrowIfDisposed();

            // The unit is disposed when ImportRecords returns; if ImportRecords yields lazily, the
            // results would be enumerated after the unit is closed.
            using (var unit = this.OpenCatalogOperationUnit(this.dataContext.Catalog))
            {
                return this.ImportRecords(block, unit);
            }
        }

        /// <summary>
        /// Releases native resources.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Base disposal runs even if releasing this class's resources throws.
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // During finalization only the base cleanup runs; managed members may already be
                // finalized.
                base.Dispose(false);
            }
        }

        private static void AddValid<I, T>(ICollection<I> collection, T value)
            where T : DomainObject, I
        {
            // A null value is skipped quietly, while an invalid one throws before the collection
            // changes.
            if (value != null)
            {
                if (!value.IsValid)
                {
                    throw new ArgumentException("Invalid domain object", nameof(value));
                }

                collection.Add(value);
            }
        }

        private static void AddGroupable<TKey, T, TValue>(IDictionary<TKey, T> dictionary, TKey key, IDataSource dataSource, TValue value)
            where TValue : Groupable, T
        {
            if (value != null)
            {
                // Groupable is not a DomainObject, so the value is cast to reach IsValid; a value
                // that is not a DomainObject throws InvalidCastException.
                if (!((DomainObject)(object)value).IsValid)
                {
                    throw new ArgumentException("Invalid domain object", nameof(value));
                }

                if (dataSource == null)
                {
                    throw new ArgumentNullException(nameof(dataSource));
                }

                // The data source is set before the value is added, so every entry in the
                // dictionary carries it.
                value.DataSource = dataSource;
                dictionary.AddChecked<TKey, T, TValue>(key, value);
            }
        }

        private ICatalogOperationUnit OpenCatalogOperationUnit(IPersistenceCatalog catalog)
        {
            if (catalog == null)
            {
                throw new ArgumentNullException(nameof(catalog));
            }

            var unit = catalog.BeginReadWrite();
            // The existing catalog entities are loaded first so that imported points, antennas and
            // setups can be matched against what the project already holds.
            var entities = unit.Get<Entity>(new[]
            {
                typeof(AbstractPoint),
                typeof(GNSSAntenna),
                typeof(GNSSTrack),
                typeof(GNSSInterval),
                typeof(GNSSInstrumentSetupEntity),
            });

            foreach (var point in entities.OfType<AbstractPoint>())
            {
                // TryAdd keeps the first point per ID, so a duplicate catalog ID does not throw.
                this.pointIdToAbstractPoints.TryAdd(point.PointId, point);
            }

            this.antennaLookup = GNSSAntenna.CreateAntennaLookup(entities.OfType<IGNSSAntenna>());
            // Catalog setups are registered before new records arrive so that reference setups
            // read from the file are checked against them for duplicates.
            ImportSetups(entities.OfType<GNSSInstrumentSetupEntity>(), this.instrumentSetupEntityComparer);

            if (this.mdbImportOptions.MergeIntervals)
            {
                // Catalog setups and intervals are grouped by track only when merging is on; the
                // Store methods add new records to the same groups.
                this.CollectMergeCandidates(entities);
            }

            return unit;
        }

        private void ApplyDefaultErrors(DataContext context)
        {
            var qualityProvider = context.QualityProvider;

            foreach (var baseline in this.baselines)
            {
                qualityProvider.ApplyDefaultErrors((IGNSSBaseline)baseline);
            }

            foreach (var setup in this.instrumentSetups)
            {
                qualityProvider.ApplyDefaultErrors((IGNSSInstrumentSetup)setup, true);
            }
        }

        private void AddIntervalToTrack(GNSSInterval interval)
        {
            // Only kinematic intervals on a track are grouped; static ones and intervals without a
            // track are never merge candidates.
            if (interval != null && interval.OccupationKind == OccupationKind.Kinematic && interval.Track != null)
            {
                IdentitySet<IGNSSInterval> trackIntervals;
                if (!this.intervalByTrack.TryGetValue(interval.Track, out trackIntervals))
                {
                    trackIntervals = new IdentitySet<IGNSSInterval>();
                    this.intervalByTrack.Add(interval.Track, trackIntervals);
                }

                // The set is keyed by identity, so adding the same interval twice keeps one entry.
                trackIntervals.Add(interval);
            }
        }

        private void AddSetupForMerge(GNSSInstrumentSetupEntity setup)
        {
            // Only kinematic setups whose interval has a track are merge candidates.
            if (setup != null && setup.OccupationKind == OccupationKind.Kinematic && setup.Interval != null && setup.Interval.Track != null)
            {
                string pointId = setup.PointId();
                // A setup with no point ID is still used for its interval's track grouping but is
                // not indexed by point.
                if (!string.IsNullOrEmpty(pointId))
                {
                    IdentitySet<GNSSInstrumentSetupEntity> pointSetups;
                    if (!this.gnssInstrumentSetupEntityByPoint.TryGetValue(pointId, out pointSetups))
                    {
                        pointSetups = new IdentitySet<GNSSInstrumentSetupEntity>();
                        this.gnssInstrumentSetupEntityByPoint.Add(pointId, pointSetups);
                    }

                    pointSetups.Add(setup);
                }

                var interval = setup.Interval;
                if (interval.OccupationKind == OccupationKind.Kinematic && interval.Track != null)
                {
                    IdentitySet<IGNSSInterval> trackIntervals;
                    if (!this.intervalByTrack.TryGetValue(interval.Track, out trackIntervals))
                    {
                        trackIntervals = new IdentitySet<IGNSSInterval>();
                        this.intervalByTrack.Add(interval.Track, trackIntervals);
                    }

                    trackIntervals.Add(interval);
                }
            }
        }

        private void CollectMergeCandidates(IEnumerable<Entity> entities)
        {
            foreach (var setup in entities.OfType<GNSSInstrumentSetupEntity>())
            {
                this.AddSetupForMerge(setup);
            }

            foreach (var interval in entities.OfType<IGNSSInterval>())
            {
                // The cast assumes every catalog interval is a GNSSInterval; any other
                // implementation throws here.
                this.AddIntervalToTrack((GNSSInterval)interval);
            }
        }

        private unsafe void InitializeDataSource()
        {
            this.dataSource = this.ReadDataSource(this.FullPath, this.mmgisRecord, this.mmgisInstrumentRecord);
        }

        private AbstractPoint GetOrCreatePoint(string pointId)
        {
            if (string.IsNullOrEmpty(pointId))
            {
                return null;
            }

            AbstractPoint point;
            if (!this.pointIdToAbstractPoints.TryGetValue(pointId, out point))
            {
                point = new AbstractPoint(pointId);
                this.pointIdToAbstractPoints.Add(pointId, point);
            }

            return point;
        }

        private unsafe AbstractPoint FindOrCreatePoint(NativeCharPointer* pointId)
        {
            // An empty native string means no point, so no lookup is made and no point is created.
            if (*(char*)pointId == '\0')
            {
                return null;
            }

            AbstractPoint point;
            if (!this.pointIdToAbstractPoints.TryGetValue(new string((char*)pointId), out point))
            {
                point = NativePointFactory.CreatePoint(pointId);
                // The factory may return null, and then nothing is cached; the next call with the
                // same ID tries the factory again.
                if (point != null)
                {
                    // The point is cached under its own PointId, which may differ from the native
                    // string used for the lookup, so that string can miss again on a later call;
                    // such a call then returns the point already cached under that PointId.
                    AbstractPoint existing;
                    if (this.pointIdToAbstractPoints.TryGetValue(point.PointId, out existing))
                    {
                        point = existing;
                    }
                    else
                    {
                        this.pointIdToAbstractPoints.Add(point.PointId, point);
                    }
                }
            }

            return point;
        }

        private unsafe GNSSMessageGroup CreateMessageGroup()
        {
            return this.ReadMessageGroup(this.mmgisRecord, this.dataSource);
        }

        private bool PutIfNotFiltered(ICatalogOperationUnit unit, Entity entity, bool replace)
        {
            // Filter returns true for items to drop, so only items it does not filter are stored.
            if (!this.mdbImportOptions.Filter(entity))
            {
                unit.Put<Entity>(entity, replace);
                return true;
            }

            return false;
        }

        private void StoreAntennae(ICatalogOperationUnit unit)
        {
            foreach (var antenna in this.antennae)
            {
                if (!this.mdbImportOptions.Filter(antenna))
                {
                    // Antennas are stored with replace set, so a catalog antenna with the same
                    // identity is overwritten.
                    unit.Put<Entity>(antenna, true);
                }
            }

            // The pending lists are cleared after storing, including filtered items, so each block
            // starts empty.
            this.antennae.Clear();
        }

        private void StoreBaselines(ICatalogOperationUnit unit)
        {
            bool mergeIntervals = this.mdbImportOptions.MergeIntervals;

            foreach (var baseline in this.baselines)
            {
                if (!this.mdbImportOptions.Filter(baseline))
                {
                    unit.Put<Entity>(baseline, true);
                    if (mergeIntervals)
                    {
                        // The baseline's target setup is queued for merging; a target that is not
                        // a GNSSInstrumentSetupEntity becomes null and is skipped.
                        this.AddSetupForMerge(baseline.TargetGNSSInstrumentSetup() as GNSSInstrumentSetupEntity);
                    }
                }
            }

            this.baselines.Clear();
        }

        private void StoreInstrumentSetups(ICatalogOperationUnit unit)
        {
            bool mergeIntervals = this.mdbImportOptions.MergeIntervals;

            foreach (var setup in this.instrumentSetups)
            {
                if (!this.mdbImportOptions.Filter(setup))
                {
                    unit.Put<Entity>(setup, true);

                    var technicalPoint = setup.TechnicalPoint;
                    if (technicalPoint != null && technicalPoint.GNSSPppMeasurementInfo != null)
                    {
                        // The setup Id is linked into the PPP info before the point is stored, so
                        // the stored point refers to the stored setup.
                        technicalPoint.GNSSPppMeasurementInfo.GNSSInstrumentSetup = setup.Id;
                        // The technical point goes through the filter on its own, so a stored
                        // setup can keep a point that was not stored.
                        if (!this.mdbImportOptions.Filter((IMetadataProvider)technicalPoint))
                        {
                            unit.Put<Entity>((Entity)technicalPoint, true);
                        }
                    }

                    if (mergeIntervals)
                    {
                        this.AddSetupForMerge(setup);
                    }
                }
            }

            // Filtered setups are dropped here too, and they never reach the merge groups.
            this.instrumentSetups.Clear();
        }

        private void StoreIntervals(ICatalogOperationUnit unit)
        {
            bool mergeIntervals = this.mdbImportOptions.MergeIntervals;

            foreach (var interval in this.intervals)
            {
                if (!this.mdbImportOptions.Filter(interval))
                {
                    unit.Put<Entity>(interval, true);
                    if (mergeIntervals)
                    {
                        this.AddIntervalToTrack(interval);
                    }
                }
            }

            this.intervals.Clear();
        }

        private unsafe void StoreMessageGroup(ICatalogOperationUnit unit)
        {
            // A null message group means the record holds none, and nothing is stored.
            var messageGroup = this.ReadMessageGroup(this.mmgisRecord, this.dataSource);
            if (messageGroup != null)
            {
                unit.Put<GNSSMessageGroup>(messageGroup, true);
            }
        }

        private bool IsFiltered(IMetadataProvider item)
        {
            return this.mdbImportOptions.Filter(item);
        }

        /// <summary>
        /// Compares technical points by point ID and WGS84 position.
        /// </summary>
        private sealed class PositionComparer<T> : IEqualityComparer<T>
            where T : ITechnicalPoint
        {
            /// <summary>Determines whether the specified objects are equal.</summary>
            /// <returns>true if the specified objects are equal; otherwise, false.</returns>
            /// <param name="tp1">First object.</param><param name="tp2">Second object.</param>
            public bool Equals(T tp1, T tp2)
            {
                // Shortcuts:
                if (ReferenceEquals(tp1, tp2))
                {
                    // The same instance is equal even when it has no point ID or no WGS84
                    // position, which the checks below would otherwise reject.
                    return true;
                }

                // same point ID and both positions in WGS84
                if (string.Equals(tp1.PointId(), tp2.PointId())
                    && tp1.Position != null && tp1.Position.IsWGS84()
                    && tp2.Position != null && tp2.Position.IsWGS84())
                {
                    IPosition pos1 = tp1.Position;

                    // transform from WGS84 to Cartesian
                    if (pos1.IsEllipsoidal())
                    {
                        // The position is copied before conversion so that the technical point's
                        // own ellipsoidal position is left unchanged.
                        pos1 = new Position(pos1);
                        pos1.ConvertWGS84EllipsoidalToCartesian();
                    }

                    IPosition pos2 = tp2.Position;

                    // transform from WGS84 to Cartesian
                    if (pos2.IsEllipsoidal())
                    {
                        // The position is copied before conversion so that the technical point's
                        // own ellipsoidal position is left unchanged.
                        pos2 = new Position(pos2);
                        pos2.ConvertWGS84EllipsoidalToCartesian();
                    }

                    // Both positions are Cartesian here, so X, Y and Z are metric coordinates and
                    // the difference is a distance in meters.
                    double dX, dY, dZ;
                    dX = pos1.X - pos2.X;
                    dY = pos1.Y - pos2.Y;
                    dZ = pos1.Z - pos2.Z;

                    // closer than 1 mm
                    double distanceMeter = Math.Sqrt((dY * dY) + (dX * dX) + (dZ * dZ));
                    // Two WGS84 positions of the same point ID count as one when they lie under 1
                    // mm apart; for example, offsets of 0.0006 m in X and 0.0006 m in Y give about
                    // 0.00085 m, so they match.
                    if (distanceMeter < 0.001)
                    {
                        return true;
                    }
                }

                // A point without a WGS84 position never equals another instance, even one with
                // the same point ID.
                return false;
            }

            /// <summary>Returns a hash code for the specified object.</summary>
            /// <returns>A hash code for the specified object.</returns>
            /// <param name="tp">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
            public int GetHashCode(T tp)
            {
                // The hash uses only the point ID because Equals never matches points with
                // different IDs; points that share an ID but lie apart share a bucket and are told
                // apart by Equals.
                string pid = tp.PointId();

                // A null point ID hashes like an empty one, so such points share one bucket.
                return pid != null ? pid.GetHashCode() : string.Empty.GetHashCode();
            }
        }
    }
}
