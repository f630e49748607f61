/*
 * Provides the bodies for a large set of small predicates, projections and pairings over cached
 * domain objects: alignments, adjustment results, technical points, contour-bearing maps and
 * surfaces, images, GNSS entities and audit log entries. Each instance method matches the
 * signature of one static delegate field, so a method can be wrapped once and passed to LINQ or
 * other collection calls. The static constructor creates the single Instance, and delegates are
 * bound to that object. GetAuditDataSources shows the caching pattern: the field stays null until
 * first use, is then filled, and is reused on later calls.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Extensions;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Workspace.Cache
{
    public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
    {
        [Serializable]
        private sealed partial class Selectors
        {
            /// <summary>
            /// Single shared object built by the static constructor; the delegate created lazily in
            /// GetAuditDataSources binds to it, so the method behind that delegate always runs
            /// against this one instance.
            /// </summary>
            public static readonly QueryCache.Selectors Instance;

            /// <summary>
            /// Static delegate slot with the signature of MatchesRule1; like every static reference
            /// field it is null until something assigns it.
            /// </summary>
            public static Func<ICollectionCacheRule, bool> MatchesRule1Func;

            public static Func<ICollectionCacheRule, bool> MatchesRule2Func;

            /// <summary>
            /// Takes a type-keyed pair so it can be applied directly to the entries of a dictionary
            /// from Type to ChunkedCollection; only the value is used.
            /// </summary>
            public static Func<KeyValuePair<Type, ChunkedCollection<Entity>>, int> CollectionCountFunc;

            public static Func<IMetadataProvider, Type> ItemTypeFunc;

            /// <summary>
            /// Matches CreateCollection, which ignores its Type argument.
            /// </summary>
            public static Func<Type, ChunkedCollection<Entity>> CreateCollectionFunc;

            public static Func<Alignment, bool> MatchesAlignment1Func;

            public static Func<Alignment, bool> MatchesAlignment2Func;

            public static Func<AdjustmentResult, bool> MatchesAdjustmentResultFunc;

            public static Func<AdjustmentResult, bool> IsLoopsResultFunc;

            public static Func<AdjustmentResult, bool> IsPreAnalysisResultFunc;

            public static Func<TechnicalPoint, bool> IsEntityPointIncludedFunc;

            public static Func<TechnicalPoint, bool> IsStakedFunc;

            public static Func<Image, bool> HasCameraPoseFunc;

            public static Func<OperationAuditLogEntry, DateTime> TimestampFunc;

            public static Func<OperationAuditLogEntry, bool> IsNotFlaggedFunc;

            public static Func<TechnicalPoint, IAbstractPoint> ToAbstractPoint1Func;

            public static Func<TechnicalPoint, bool> HasEntityAbstractPoint1Func;

            public static Func<TechnicalPoint, IAbstractPoint> ToAbstractPoint2Func;

            /// <summary>
            /// Has the two-argument accumulator shape that Enumerable.Aggregate accepts, with
            /// SelectHigherRole as its matching body.
            /// </summary>
            public static Func<TechnicalPoint, TechnicalPoint, TechnicalPoint> SelectHigherRoleFunc;

            public static Func<CutFillMap, bool> HasCutFillContoursFunc;

            public static Func<CutFillMap, IEnumerable<IContour>> CutFillContoursFunc;

            /// <summary>
            /// Has the (source, element) to result shape that Enumerable.SelectMany takes as its
            /// result selector; the contour comes second in the arguments but becomes the key of
            /// the pair.
            /// </summary>
            public static Func<CutFillMap, IContour, KeyValuePair<IContour, CutFillMap>> CutFillContourPairFunc;

            public static Func<ComparisonMap, bool> HasComparisonContoursFunc;

            public static Func<ComparisonMap, IEnumerable<IContour>> ComparisonContoursFunc;

            public static Func<ComparisonMap, IContour, KeyValuePair<IContour, ComparisonMap>> ComparisonContourPairFunc;

            public static Func<Surface, bool> HasSurfaceContoursFunc;

            public static Func<Surface, IEnumerable<IContour>> SurfaceContoursFunc;

            public static Func<Surface, IContour, KeyValuePair<IContour, Surface>> SurfaceContourPairFunc;

            public static Func<Surface, KeyValuePair<IUnconstrainedMesh, Surface>> SurfaceMeshPairFunc;

            public static Func<Panorama, IImage> PanoramaImageFunc;

            public static Func<TechnicalPoint, bool> HasEntityAbstractPoint2Func;

            public static Func<TechnicalPoint, IAbstractPoint> ToAbstractPoint3Func;

            public static Func<TechnicalPoint, IAbstractPoint> ToAbstractPoint4Func;

            public static Func<TechnicalPoint, bool> HasPppMeasurementFunc;

            public static Func<TechnicalPoint, IAbstractPoint> ToAbstractPoint5Func;

            public static Func<TechnicalPoint, bool> IsStakedEntityPointFunc;

            public static Func<TechnicalPoint, IAbstractPoint> ToAbstractPoint6Func;

            public static Func<Image, IEnumerable<ICameraCalibration>> CameraCalibrationsFunc;

            public static Func<ApplicationEntity, IDataSource> ApplicationDataSourceFunc;

            public static Func<OperationAuditLogEntry, bool> IsOperationMatchFunc;

            /// <summary>
            /// The only delegate field this file assigns, lazily inside GetAuditDataSources.
            /// </summary>
            public static Func<IDataSource, bool> IsNotContainerFunc;

            public static Func<OperationAuditLogEntry, IEnumerable<IDataSource>> AuditDataSourcesFunc;

            public static Func<CodeTable, IDataSource> CodeTableDataSourceFunc;

            public static Func<FreeCode, IDataSource> FreeCodeDataSourceFunc;

            public static Func<MeasurementEntity, bool> HasTargetFunc;

            public static Func<MeasurementEntity, IDataSource> TargetDataSourceFunc;

            public static Func<FeatureEntity, IDataSource> FeatureDataSourceFunc;

            public static Func<GNSSInterval, IDataSource> IntervalDataSourceFunc;

            public static Func<GNSSTrack, IDataSource> TrackDataSourceFunc;

            public static Func<GNSSMessageGroup, IDataSource> MessageGroupDataSource1Func;

            public static Func<GNSSMessageGroup, bool> HasAlmanacsFunc;

            public static Func<GNSSMessageGroup, IDataSource> MessageGroupDataSource2Func;

            public static Func<Groupable, IDataSource> GroupableDataSourceFunc;

            public static Func<Image, IDataSource> ImageDataSourceFunc;

            public static Func<LevelLineApplication, IDataSource> LevelLineDataSourceFunc;

            public static Func<LevelMeasureApplication, IDataSource> LevelMeasureDataSourceFunc;

            public static Func<SetupEntity, IDataSource> SetupDataSourceFunc;

            public static Func<TechnicalPoint, IDataSource> TechnicalPointDataSourceFunc;

            public static Func<ImageGroup, bool> HasGeoreferencedImageFunc;

            public static Func<ImageGroup, KeyValuePair<IGeoreferencedImage, ImageGroup>> GeoreferencedImagePairFunc;

            public static Func<Panorama, IScan> PanoramaScanFunc;

            public static Func<ImageGroup, bool> HasScansFunc;

            public static Func<ImageGroup, IEnumerable<KeyValuePair<IScan, ImageGroup>>> ScanPairsFunc;

            public static Func<MeasurementEntity, ISetup> MeasurementSetupFunc;

            public static Func<TPSMeasurement, ISetup> TpsMeasurementSetupFunc;

            public static Func<TPSInstrumentMeasurement, ISetup> TpsInstrumentMeasurementSetupFunc;

            public static Func<GNSSBaseline, ISetup> BaselineSetup1Func;

            public static Func<GNSSChain, bool> HasChainSetupFunc;

            public static Func<GNSSChain, ISetup> ChainSetupFunc;

            public static Func<Image, ISetup> ImageSetupFunc;

            public static Func<Scan, ISetup> ScanSetupFunc;

            public static Func<Panorama, bool> HasPanoramaScanPositionFunc;

            public static Func<Panorama, ISetup> PanoramaSetupFunc;

            public static Func<GNSSPlanning, bool> HasPlanningSiteFunc;

            public static Func<GNSSPlanning, ISite> PlanningSiteFunc;

            public static Func<GNSSBaseline, IAbstractPoint> BaselinePoint1Func;

            public static Func<ImageGroup, ISurface> ImageGroupSurfaceFunc;

            public static Func<GNSSBaseline, ISetup> BaselineSetup2Func;

            public static Func<GNSSBaseline, IAbstractPoint> BaselinePoint2Func;

            public static Func<StakeoutApplication, IEnumerable<PointSurveyResult>> PointsToStakeFunc;

            public static Func<MeasurementEntity, ITechnicalPoint> MeasurementTechnicalPointFunc;

            public static Func<TPSReducedMeasurement, ITechnicalPoint> ReducedMeasurementTechnicalPointFunc;

            public static Func<SetupEntity, ITechnicalPoint> SetupTechnicalPointFunc;

            public static Func<TPSInstrumentSetup, ITechnicalPoint> TpsSetupTechnicalPointFunc;

            public static Func<GNSSInstrumentSetupEntity, ITechnicalPoint> GnssSetupTechnicalPointFunc;

            public static Func<ITPSSetupObservation, ITechnicalPoint> ObservationTechnicalPoint1Func;

            public static Func<ITPSSetupObservation, ITechnicalPoint> ObservationTechnicalPoint2Func;

            public static Func<ITPSSetupObservation, ITechnicalPoint> ObservationTechnicalPoint3Func;

            public static Func<TPSInstrumentMeasurement, ITPSCalibration> CalibrationFunc;

            public static Func<TPSMeasurement, ITPSCorrection> CorrectionFunc;

            public static Func<TPSInstrumentSetup, ITPSInstrumentInfo> InstrumentInfoFunc;

            public static Func<TPSMeasurement, ITPSReflector> ReflectorFunc;

            public static Func<TransformationSet, IEllipsoid> EllipsoidFunc;

            public static Func<TransformationSet, IProjection> ProjectionFunc;

            public static Func<TransformationSet, IGeoidModel> GeoidModelFunc;

            public static Func<TransformationSet, ICscsModel> CscsModelFunc;

            public static Func<TransformationSet, ITransformation> Transformation1Func;

            public static Func<TransformationSet, ITransformation> Transformation2Func;

            public static Func<TransformationSet, ITransformation> Transformation3Func;

            public static Func<Image, bool> HasGnssSetupImageFunc;

            public static Func<Image, IGNSSInstrumentSetup> ImageGnssSetupFunc;

            public static Func<TechnicalPoint, bool> HasGnssSetupPointFunc;

            public static Func<GNSSInstrumentSetupEntity, IGNSSInterval> MasterIntervalFunc;

            public static Func<GNSSChain, IGNSSTrack> ChainTrackFunc;

            public static Func<GNSSInterval, IGNSSTrack> IntervalTrackFunc;

            public static Func<GNSSInstrumentSetupEntity, IGNSSTrack> SetupTrackFunc;

            public static Func<MvsTrajectory, bool> HasTrajectoryImagesFunc;

            public static Func<MvsTrajectory, IEnumerable<IImage>> TrajectoryImagesFunc;

            public static Func<MvsTrajectory, IDataSource> TrajectoryDataSourceFunc;

            /// <summary>
            /// The runtime runs this once, before any static member is first touched, so Instance
            /// is already set when GetAuditDataSources binds IsNotContainer to it.
            /// </summary>
            static Selectors()
            {
                Instance = new QueryCache.Selectors();
            }

            /// <summary>
            /// Gives the same answer as MatchesRule2, since both forward to IsRuleEnabled; they are
            /// separate methods for the two separate delegate fields.
            /// </summary>
            internal bool MatchesRule1(ICollectionCacheRule r)
            {
                return IsRuleEnabled(r);
            }

            internal bool MatchesRule2(ICollectionCacheRule r)
            {
                return IsRuleEnabled(r);
            }

            /// <summary>
            /// Reads Count through the ChunkedCollectionBase cast; the key of the pair is not
            /// looked at, so the result is just the number of entities held for that type.
            /// </summary>
            internal int GetCollectionCount(KeyValuePair<Type, ChunkedCollection<Entity>> kv)
            {
                return ((ChunkedCollectionBase<Entity>)kv.Value).Count;
            }

            /// <summary>
            /// Returns the runtime type, not the declared interface, so two providers of different
            /// concrete classes land under different keys; a null item throws
            /// NullReferenceException here.
            /// </summary>
            internal Type GetItemType(IMetadataProvider item)
            {
                return ((object)item).GetType();
            }

            /// <summary>
            /// The argument is ignored, so every type gets a new, empty collection built with the
            /// same constructor argument, 1024.
            /// </summary>
            internal ChunkedCollection<Entity> CreateCollection(Type a)
            {
                return new ChunkedCollection<Entity>(1024);
            }

            internal bool MatchesAlignment1(Alignment a)
            {
                return IsFirstAlignmentKind(a);
            }

            internal bool MatchesAlignment2(Alignment a)
            {
                return IsSecondAlignmentKind(a);
            }

            internal bool MatchesAdjustmentResult(AdjustmentResult r)
            {
                return IsAdjustmentResultMatch(r);
            }

            /// <summary>
            /// The cast to IResult selects the ResultExtensions extension method, which is defined
            /// on the interface.
            /// </summary>
            internal bool IsLoopsResult(AdjustmentResult r)
            {
                return ResultExtensions.IsLoopsResult((IResult)r);
            }

            /// <summary>
            /// Same cast pattern as IsLoopsResult, for the pre-analysis test.
            /// </summary>
            internal bool IsPreAnalysisResult(AdjustmentResult r)
            {
                return ResultExtensions.IsPreAnalysisResult((IResult)r);
            }

            /// <summary>
            /// Two-step test: the abstract point must be an Entity, and the point must not be
            /// excluded. A point whose AbstractPoint is null or not an Entity returns false before
            /// IsPointExcluded is called; an Entity-backed point that is not excluded returns true.
            /// </summary>
            internal bool IsEntityPointIncluded(TechnicalPoint tp)
            {
                if (!((object)tp.AbstractPoint is Entity))
                {
                    return false;
                }

                return !IsPointExcluded(tp);
            }

            /// <summary>
            /// The cast to ITechnicalPoint selects the extension method, which is defined on the
            /// interface.
            /// </summary>
            internal bool IsStaked(TechnicalPoint tp)
            {
                return TechnicalPointExtensions.IsStaked((ITechnicalPoint)tp);
            }

            /// <summary>
            /// The is-pattern is false for null, so an image with no pose reports false instead of
            /// throwing.
            /// </summary>
            internal bool HasCameraPose(Image i)
            {
                return GetCameraPose(i) is ICameraPose;
            }

            internal DateTime GetTimestamp(OperationAuditLogEntry e)
            {
                return GetEntryTimestamp(e);
            }

            /// <summary>
            /// Inverts IsEntryFlagged, so it suits a Where filter that keeps unflagged entries.
            /// </summary>
            internal bool IsNotFlagged(OperationAuditLogEntry e)
            {
                return !IsEntryFlagged(e);
            }

            /// <summary>
            /// ToAbstractPoint1, 2, 4 and 6 all go through GetAbstractPoint, while 3 and 5 read
            /// tp.AbstractPoint directly; each has its own delegate slot.
            /// </summary>
            internal IAbstractPoint ToAbstractPoint1(TechnicalPoint tp)
            {
                return (IAbstractPoint)GetAbstractPoint(tp);
            }

            /// <summary>
            /// Same test as HasEntityAbstractPoint2 and as the first step of IsEntityPointIncluded,
            /// with no exclusion check; null gives false.
            /// </summary>
            internal bool HasEntityAbstractPoint1(TechnicalPoint tp)
            {
                return (object)tp.AbstractPoint is Entity;
            }

            internal IAbstractPoint ToAbstractPoint2(TechnicalPoint tp)
            {
                return (IAbstractPoint)GetAbstractPoint(tp);
            }

            /// <summary>
            /// Keeps a unless its role is strictly lower than b's, so on equal roles the first
            /// argument wins. In a left-to-right fold over points with roles of equal rank, the
            /// earliest point is kept; once a later point has a higher role, it replaces the
            /// current result. Note that a's role is read from the property while b's comes from
            /// GetPointRole.
            /// </summary>
            internal TechnicalPoint SelectHigherRole(TechnicalPoint a, TechnicalPoint b)
            {
                if (!PointRoleExtensions.IsLessThan(a.PointRole, GetPointRole(b)))
                {
                    return a;
                }

                return b;
            }

            /// <summary>
            /// Only a null test: a map whose Contours is an empty, non-null collection still
            /// returns true.
            /// </summary>
            internal bool HasCutFillContours(CutFillMap s)
            {
                return s.Contours != null;
            }

            internal IEnumerable<IContour> GetCutFillContours(CutFillMap s)
            {
                return s.Contours;
            }

            /// <summary>
            /// Argument order is (map, contour), but the pair is keyed by the contour with the
            /// owning map as its value.
            /// </summary>
            internal KeyValuePair<IContour, CutFillMap> PairCutFillContour(CutFillMap s, IContour c)
            {
                return new KeyValuePair<IContour, CutFillMap>(c, s);
            }

            /// <summary>
            /// Same null-only test as HasCutFillContours, applied to comparison maps.
            /// </summary>
            internal bool HasComparisonContours(ComparisonMap s)
            {
                return s.Contours != null;
            }

            internal IEnumerable<IContour> GetComparisonContours(ComparisonMap s)
            {
                return s.Contours;
            }

            /// <summary>
            /// Keyed by contour with the owning comparison map as value, mirroring
            /// PairCutFillContour.
            /// </summary>
            internal KeyValuePair<IContour, ComparisonMap> PairComparisonContour(ComparisonMap s, IContour c)
            {
                return new KeyValuePair<IContour, ComparisonMap>(c, s);
            }

            /// <summary>
            /// Same null-only test, applied to surfaces.
            /// </summary>
            internal bool HasSurfaceContours(Surface s)
            {
                return s.Contours != null;
            }

            internal IEnumerable<IContour> GetSurfaceContours(Surface s)
            {
                return s.Contours;
            }

            /// <summary>
            /// Keyed by contour with the owning surface as value, mirroring the two map pairings
            /// above.
            /// </summary>
            internal KeyValuePair<IContour, Surface> PairSurfaceContour(Surface s, IContour c)
            {
                return new KeyValuePair<IContour, Surface>(c, s);
            }

            /// <summary>
            /// The mesh is not checked, so the key is whatever UnconstrainedMesh returns, null
            /// included.
            /// </summary>
            internal KeyValuePair<IUnconstrainedMesh, Surface> PairSurfaceMesh(Surface s)
            {
                return new KeyValuePair<IUnconstrainedMesh, Surface>(s.UnconstrainedMesh, s);
            }

            /// <summary>
            /// Casts the result of GetPanoramaSource to IImage; the same panorama also feeds
            /// PanoramaScanFunc.
            /// </summary>
            internal IImage ToPanoramaImage(Panorama p)
            {
                return (IImage)GetPanoramaSource(p);
            }

            internal bool HasEntityAbstractPoint2(TechnicalPoint tp)
            {
                return (object)tp.AbstractPoint is Entity;
            }

            internal IAbstractPoint ToAbstractPoint3(TechnicalPoint tp)
            {
                return tp.AbstractPoint;
            }

            internal IAbstractPoint ToAbstractPoint4(TechnicalPoint tp)
            {
                return (IAbstractPoint)GetAbstractPoint(tp);
            }

            /// <summary>
            /// Only GNSS points are considered; for them the result is whether PPP measurement info
            /// is present. A non-GNSS point is false even if that info is set.
            /// </summary>
            internal bool HasPppMeasurement(TechnicalPoint tp)
            {
                if (!IsGnssPoint(tp))
                {
                    return false;
                }

                return (object)tp.GNSSPppMeasurementInfo != null;
            }

            internal IAbstractPoint ToAbstractPoint5(TechnicalPoint tp)
            {
                return tp.AbstractPoint;
            }

            /// <summary>
            /// Unlike IsEntityPointIncluded, this reads the point through GetAbstractPoint rather
            /// than the AbstractPoint property, and then tests staking instead of exclusion.
            /// </summary>
            internal bool IsStakedEntityPoint(TechnicalPoint tp)
            {
                if (!(GetAbstractPoint(tp) is Entity))
                {
                    return false;
                }

                return TechnicalPointExtensions.IsStaked((ITechnicalPoint)tp);
            }

            internal IAbstractPoint ToAbstractPoint6(TechnicalPoint tp)
            {
                return (IAbstractPoint)GetAbstractPoint(tp);
            }

            /// <summary>
            /// Always yields exactly two elements, interior orientation first and source interior
            /// orientation second. The null-conditional reads make an element null when its
            /// orientation is missing, so callers see nulls in the sequence rather than a shorter
            /// one.
            /// </summary>
            internal IEnumerable<ICameraCalibration> GetCameraCalibrations(Image i)
            {
                return new ICameraCalibration[]
                {
                    i.InteriorOrientation?.CameraCalibration,
                    i.SourceInteriorOrientation?.CameraCalibration
                };
            }

            /// <summary>
            /// Reads DataSource through the Groupable base type, the same way GetFreeCodeDataSource
            /// does.
            /// </summary>
            internal IDataSource GetApplicationDataSource(ApplicationEntity g)
            {
                return ((Groupable)g).DataSource;
            }

            /// <summary>
            /// True only when the entry's operation name equals the string that GetString returns
            /// for 44482.
            /// </summary>
            internal bool IsOperationMatch(OperationAuditLogEntry a)
            {
                return StringEquals(GetOperationName(a), GetString(44482));
            }

            /// <summary>
            /// When TryGetDataSources fails, this returns an empty sequence rather than null, so
            /// callers can enumerate the result either way. On success the Where filter is lazy:
            /// container sources are dropped only as the result is enumerated. The filter delegate
            /// is built on the first call and then reused from IsNotContainerFunc.
            /// </summary>
            internal IEnumerable<IDataSource> GetAuditDataSources(OperationAuditLogEntry g)
            {
                IList<IDataSource> dataSources;
                if (!OperationAuditLogEntryExtensions.TryGetDataSources((IOperationAuditLogEntry)g, out dataSources))
                {
                    return Enumerable.Empty<IDataSource>();
                }

                return Enumerable.Where<IDataSource>((IEnumerable<IDataSource>)dataSources,
                    IsNotContainerFunc ?? (IsNotContainerFunc = new Func<IDataSource, bool>(Instance.IsNotContainer)));
            }

            /// <summary>
            /// Negates IsContainer, so the Where above keeps only sources that are not containers.
            /// </summary>
            internal bool IsNotContainer(IDataSource ds)
            {
                return !IsContainer(ds);
            }

            /// <summary>
            /// Code tables, features, tracks, message groups, groupables and images all take their
            /// data source from GetDataSource and cast the result to IDataSource.
            /// </summary>
            internal IDataSource GetCodeTableDataSource(CodeTable g)
            {
                return (IDataSource)GetDataSource(g);
            }

            /// <summary>
            /// Same Groupable read as GetApplicationDataSource.
            /// </summary>
            internal IDataSource GetFreeCodeDataSource(FreeCode g)
            {
                return ((Groupable)g).DataSource;
            }

            /// <summary>
            /// Reference comparison on the target after the object cast, so no overloaded equality
            /// operator is involved.
            /// </summary>
            internal bool HasTarget(MeasurementEntity m)
            {
                return (object)m.Target != null;
            }

            /// <summary>
            /// Goes from target to metadata provider to data source in three steps with no null
            /// check of its own; HasTarget is the separate test for a missing target.
            /// </summary>
            internal IDataSource GetTargetDataSource(MeasurementEntity m)
            {
                return (IDataSource)GetDataSourceOf(ToMetadataProvider(GetTarget(m)));
            }

            internal IDataSource GetFeatureDataSource(FeatureEntity g)
            {
                return (IDataSource)GetDataSource(g);
            }

            /// <summary>
            /// An interval whose track lookup gives null yields a null data source; otherwise the
            /// source comes from the track through the MetadataProviderExtensions.DataSource
            /// extension.
            /// </summary>
            internal IDataSource GetIntervalDataSource(GNSSInterval g)
            {
                object track = GetTrack(g);
                if (track == null)
                {
                    return null;
                }

                return MetadataProviderExtensions.DataSource((IMetadataProvider)track);
            }

            internal IDataSource GetTrackDataSource(GNSSTrack g)
            {
                return (IDataSource)GetDataSource(g);
            }

            /// <summary>
            /// Returns the same value as GetMessageGroupDataSource2; each fills its own delegate
            /// slot.
            /// </summary>
            internal IDataSource GetMessageGroupDataSource1(GNSSMessageGroup g)
            {
                return (IDataSource)GetDataSource(g);
            }

            /// <summary>
            /// The cast to IGNSSMessageGroup selects the extension method defined on the interface.
            /// </summary>
            internal bool HasAlmanacs(GNSSMessageGroup g)
            {
                return GNSSMessageGroupExtensions.HasAlmanacs((IGNSSMessageGroup)g);
            }

            internal IDataSource GetMessageGroupDataSource2(GNSSMessageGroup g)
            {
                return (IDataSource)GetDataSource(g);
            }

            /// <summary>
            /// Works on any Groupable; the cast of GetDataSource's result to IDataSource is the
            /// same as in the neighbouring data-source getters.
            /// </summary>
            internal IDataSource GetGroupableDataSource(Groupable g)
            {
                return (IDataSource)GetDataSource(g);
            }

            /// <summary>
            /// Images use the same GetDataSource route as the other entity kinds, not the Groupable
            /// property read.
            /// </summary>
            internal IDataSource GetImageDataSource(Image i)
            {
                return (IDataSource)GetDataSource(i);
            }
        }
    }
}
