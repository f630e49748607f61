namespace Alrinor.Sprout.Workspace.Cache
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using NLog;

    /// <summary>
    /// Provides a mechanism for performing queries on an entity store, with
    /// support for caching and batch queries.
    /// </summary>
    public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
    {
        /// <summary>
        /// A set of types which only allow queries with batching support.
        /// </summary>
        private readonly HashSet<Type> batchQueryTypes = new HashSet<Type>();

        /// <summary>
        /// The catalog.
        /// </summary>
        private readonly IPersistenceCatalog catalog;

        /// <summary>
        /// A map of collection cache rules indexed by item type.
        /// </summary>
        private readonly Dictionary<Type, ICollectionCacheRule> collectionCacheRules = new Dictionary<Type, ICollectionCacheRule>();

        /// <summary>
        /// A map of the initial collection cache rules indexed by item type (used to
        /// restore the cache to its original state).
        /// </summary>
        private readonly Dictionary<Type, ICollectionCacheRule> initialCollectionCacheRules;

        /// <summary>
        /// The operation unit.
        /// </summary>
        private readonly ICatalogOperationUnit operationUnit;

        /// <summary>
        /// The object provision entry-point.
        /// </summary>
        private readonly Func<Type, IEnumerable<Entity>, IEnumerable<Entity>> provide;

        /// <summary>
        /// The set of rules defined for this cache.
        /// </summary>
        private readonly List<ICacheRule> rules = new List<ICacheRule>();

        /// <summary>
        /// Prevents multiple threads from accessing the cache at the same time.
        /// </summary>
        private readonly object sync = new object();

        /// <summary>
        /// The _alignments.
        /// </summary>
        private CollectionCacheRule<Alignment> alignments;

        /// <summary>
        /// The _applications.
        /// </summary>
        private CollectionCacheRule<ApplicationEntity> applications;

        /// <summary>
        /// The _areas.
        /// </summary>
        private CollectionCacheRule<Area> areas;

        /// <summary>
        /// A set of types which only allow queries with batching support,
        /// and that an attempt to access has been made.
        /// </summary>
        private HashSet<Type> batchQueriedTypes = new HashSet<Type>();

        /// <summary>
        /// The _entities.
        /// </summary>
        private Lazy<IDictionary<Type, ChunkedCollection<Entity>>> entities;

        /// <summary>
        /// The _facility parts.
        /// </summary>
        private CollectionCacheRule<FacilityPart> facilityParts;

        /// <summary>
        /// The _features.
        /// </summary>
        private CollectionCacheRule<FeatureEntity> features;

        /// <summary>
        /// The _images.
        /// </summary>
        private CollectionCacheRule<Image> images;

        /// <summary>
        /// The _is loaded.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// The _lines.
        /// </summary>
        private CollectionCacheRule<Line> lines;

        /// <summary>
        /// The _measurements.
        /// </summary>
        private CollectionCacheRule<MeasurementEntity> measurements;

        /// <summary>
        /// The _operation audit log entries.
        /// </summary>
        private CollectionCacheRule<OperationAuditLogEntry> operationAuditLogEntries;

        /// <summary>
        /// The _results.
        /// </summary>
        private CollectionCacheRule<Result> results;

        /// <summary>
        /// The _setups.
        /// </summary>
        private CollectionCacheRule<SetupEntity> setups;

        /// <summary>
        /// The _surfaces.
        /// </summary>
        private CollectionCacheRule<Surface> surfaces;

        /// <summary>
        /// The _technical points.
        /// </summary>
        private CollectionCacheRule<TechnicalPoint> technicalPoints;

        /// <summary>
        /// The _tps measurements.
        /// </summary>
        private CollectionCacheRule<TPSMeasurement> tpsMeasurements;

        /// <summary>
        /// The event handler.
        /// </summary>
        private EventHandler changedHandler;

        /// <summary>
        /// The abstract point cache rule.
        /// </summary>
        private ICollectionCacheRule<AbstractPoint> abstractPointCacheRule;

        /// <summary>
        /// The abstract point to entity lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, Entity> abstractPointToEntityLookup;

        /// <summary>
        /// The abstract point to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> abstractPointToTechnicalPointLookup;

        /// <summary>
        /// The abstract point to technical point single lookup.
        /// </summary>
        private ILookupCacheRule<IAbstractPoint, TechnicalPoint> abstractPointToTechnicalPointSingleLookup;

        /// <summary>
        /// The second abstract point to technical point single lookup.
        /// </summary>
        private ILookupCacheRule<IAbstractPoint, TechnicalPoint> secondAbstractPointToTechnicalPointSingleLookup;

        /// <summary>
        /// The abstract point to level line application lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, LevelLineApplication> abstractPointToLevelLineApplicationLookup;

        /// <summary>
        /// The second abstract point to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> secondAbstractPointToTechnicalPointLookup;

        /// <summary>
        /// The third abstract point to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> thirdAbstractPointToTechnicalPointLookup;

        /// <summary>
        /// The fourth abstract point to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> fourthAbstractPointToTechnicalPointLookup;

        /// <summary>
        /// The fifth abstract point to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> fifthAbstractPointToTechnicalPointLookup;

        /// <summary>
        /// The sixth abstract point to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> sixthAbstractPointToTechnicalPointLookup;

        /// <summary>
        /// The adjustment result cache rule.
        /// </summary>
        private ICollectionCacheRule<AdjustmentResult> adjustmentResultCacheRule;

        /// <summary>
        /// The alignment cache rule.
        /// </summary>
        private ICollectionCacheRule<Alignment> alignmentCacheRule;

        /// <summary>
        /// The alignment to facility part lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAlignment, FacilityPart> alignmentToFacilityPartLookup;

        /// <summary>
        /// The alignment to road element lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAlignment, Pair<Road, IRoadElement>> alignmentToRoadElementLookup;

        /// <summary>
        /// The _audit log cache rule.
        /// </summary>
        private ICollectionCacheRule<ArchiveAuditLogEntry> auditLogCacheRule;

        /// <summary>
        /// The area to surface lookup.
        /// </summary>
        private IMultiLookupCacheRule<IArea, Surface> areaToSurfaceLookup;

        /// <summary>
        /// The _ascii export template cache rule.
        /// </summary>
        private ICollectionCacheRule<AsciiExportTemplate> asciiExportTemplateCacheRule;

        /// <summary>
        /// The _ascii import template cache rule.
        /// </summary>
        private ICollectionCacheRule<AsciiImportTemplate> asciiImportTemplateCacheRule;

        /// <summary>
        /// The point to cogo application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, CogoApplication> pointToCogoApplicationLookup;

        /// <summary>
        /// The block reference entity cache rule.
        /// </summary>
        private ICollectionCacheRule<BlockReferenceEntity> blockReferenceCacheRule;

        /// <summary>
        /// The block cache rule.
        /// </summary>
        private ICollectionCacheRule<Block> blockCacheRule;

        /// <summary>
        /// The _camera calibration to image lookup.
        /// </summary>
        private IMultiLookupCacheRule<ICameraCalibration, Image> cameraCalibrationToImageLookup;

        /// <summary>
        /// The _camera flight template cache rule.
        /// </summary>
        private ICollectionCacheRule<CameraFlightTemplate> cameraFlightTemplateCacheRule;

        /// <summary>
        /// The _image cache rule.
        /// </summary>
        private ICollectionCacheRule<Image> imageCacheRule;

        /// <summary>
        /// The code lookup table cache rule.
        /// </summary>
        private ICollectionCacheRule<CodeLookupTable> codeLookupTableCacheRule;

        /// <summary>
        /// The _code table cache rule.
        /// </summary>
        private ICollectionCacheRule<CodeTable> codeTableCacheRule;

        /// <summary>
        /// The _cogo application cache rule.
        /// </summary>
        private ICollectionCacheRule<CogoApplication> cogoApplicationCacheRule;

        /// <summary>
        /// The _cogo result to application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ICogoResult, CogoApplication> cogoResultToApplicationLookup;

        /// <summary>
        /// The _comparison map cache rule.
        /// </summary>
        private ICollectionCacheRule<ComparisonMap> comparisonMapCacheRule;

        /// <summary>
        /// The _contour to comparison map lookup.
        /// </summary>
        private ILookupCacheRule<IContour, ComparisonMap> contourToComparisonMapLookup;

        /// <summary>
        /// The contour to cut fill map lookup.
        /// </summary>
        private ILookupCacheRule<IContour, CutFillMap> contourToCutFillMapLookup;

        /// <summary>
        /// The _contour to surface lookup.
        /// </summary>
        private ILookupCacheRule<IContour, Surface> contourToSurfaceLookup;

        /// <summary>
        /// The _cross section component template to road lookup.
        /// </summary>
        private IMultiLookupCacheRule<ICrossSectionComponentTemplate, Road> crossSectionComponentTemplateToRoadLookup;

        /// <summary>
        /// The _cross section template cache rule.
        /// </summary>
        private ICollectionCacheRule<CrossSectionTemplate> crossSectionTemplateCacheRule;

        /// <summary>
        /// The _csc s model cache rule.
        /// </summary>
        private ICollectionCacheRule<CscsModel> cscsModelCacheRule;

        /// <summary>
        /// The CSCS model to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<ICscsModel, TransformationSet> cscsModelToTransformationSetLookup;

        /// <summary>
        /// The _cut fill map cache rule.
        /// </summary>
        private ICollectionCacheRule<CutFillMap> cutFillMapCacheRule;

        /// <summary>
        /// The _data source cache rule.
        /// </summary>
        private ICollectionCacheRule<DataSource> dataSourceCacheRule;

        /// <summary>
        /// The data source application lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, ApplicationEntity> dataSourceToApplicationLookup;

        /// <summary>
        /// The data source code table lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, CodeTable> dataSourceToCodeTableLookup;

        /// <summary>
        /// The data source feature lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, FeatureEntity> dataSourceToFeatureLookup;

        /// <summary>
        /// The data source free code lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, FreeCode> dataSourceToFreeCodeLookup;

        /// <summary>
        /// The data source GNSS message group lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, GNSSMessageGroup> dataSourceToGnssMessageGroupLookup;

        /// <summary>
        /// The data source GNSS interval lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, GNSSInterval> dataSourceToGnssIntervalLookup;

        /// <summary>
        /// The second data source GNSS message group lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, GNSSMessageGroup> secondDataSourceToGnssMessageGroupLookup;

        /// <summary>
        /// The data source GNSS track lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, GNSSTrack> dataSourceToGnssTrackLookup;

        /// <summary>
        /// The data source group lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, Groupable> dataSourceToGroupableLookup;

        /// <summary>
        /// The data source image lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, Image> dataSourceToImageLookup;

        /// <summary>
        /// The data source operation audit log lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, OperationAuditLogEntry> dataSourceToOperationAuditLogEntryLookup;

        /// <summary>
        /// The data source level line application lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, LevelLineApplication> dataSourceToLevelLineApplicationLookup;

        /// <summary>
        /// The data source level measure application lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, LevelMeasureApplication> dataSourceToLevelMeasureApplicationLookup;

        /// <summary>
        /// The data source measurement lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, MeasurementEntity> dataSourceToMeasurementLookup;

        /// <summary>
        /// The _data source MVS trajectory lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, MvsTrajectory> dataSourceToMvsTrajectoryLookup;

        /// <summary>
        /// The data source setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, SetupEntity> dataSourceToSetupLookup;

        /// <summary>
        /// The _data source technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IDataSource, TechnicalPoint> dataSourceToTechnicalPointLookup;

        /// <summary>
        /// The _data source transformation lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITransformation, TransformationSet> dataSourceTransformationLookup;

        /// <summary>
        /// The _ellipsoid cache rule.
        /// </summary>
        private ICollectionCacheRule<Ellipsoid> ellipsoidCacheRule;

        /// <summary>
        /// The ellipsoid to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<IEllipsoid, TransformationSet> ellipsoidToTransformationSetLookup;

        /// <summary>
        /// The entity to image lookup.
        /// </summary>
        private IMultiLookupCacheRule<IEntity, Image> entityToImageLookup;

        /// <summary>
        /// The entity to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<IEntity, TransformationSet> entityToTransformationSetLookup;

        /// <summary>
        /// The _free code cache rule.
        /// </summary>
        private ICollectionCacheRule<FreeCode> freeCodeCacheRule;

        /// <summary>
        /// The _generic setting cache rule.
        /// </summary>
        private ICollectionCacheRule<GenericSettings> genericSettingsCacheRule;

        /// <summary>
        /// The _geoid model cache rule.
        /// </summary>
        private ICollectionCacheRule<GeoidModel> geoidModelCacheRule;

        /// <summary>
        /// The geoid model to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGeoidModel, TransformationSet> geoidModelToTransformationSetLookup;

        /// <summary>
        /// The _georeferenced image cache rule.
        /// </summary>
        private ICollectionCacheRule<GeoreferencedImage> georeferencedImageCacheRule;

        /// <summary>
        /// The _GNSS antenna cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSAntenna> gnssAntennaCacheRule;

        /// <summary>
        /// The _GNSS baseline cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSBaseline> gnssBaselineCacheRule;

        /// <summary>
        /// The _GNSS chain cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSChain> gnssChainCacheRule;

        /// <summary>
        /// The _GNSS instrument setup cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSInstrumentSetupEntity> gnssInstrumentSetupCacheRule;

        /// <summary>
        /// The instrument setup to image lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSInstrumentSetup, Image> gnssInstrumentSetupToImageLookup;

        /// <summary>
        /// The instrument setup to technical point lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSInstrumentSetup, TechnicalPoint> gnssInstrumentSetupToTechnicalPointLookup;

        /// <summary>
        /// The _GNSS interval cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSInterval> gnssIntervalCacheRule;

        /// <summary>
        /// The GNSS interval to chain lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSInterval, GNSSChain> gnssIntervalToChainLookup;

        /// <summary>
        /// The GNSS interval to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSInterval, GNSSInstrumentSetupEntity> gnssIntervalToInstrumentSetupLookup;

        /// <summary>
        /// The _GNSS message group cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSMessageGroup> gnssMessageGroupCacheRule;

        /// <summary>
        /// The _GNSS planning cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSPlanning> gnssPlanningCacheRule;

        /// <summary>
        /// The _GNSS processing result cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSProcessingResult> gnssProcessingResultCacheRule;

        /// <summary>
        /// The _GNSS reference station cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSReferenceStation> gnssReferenceStationCacheRule;

        /// <summary>
        /// The _GNSS track cache rule.
        /// </summary>
        private ICollectionCacheRule<GNSSTrack> gnssTrackCacheRule;

        /// <summary>
        /// The GNSS track to chain lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSTrack, GNSSChain> gnssTrackToChainLookup;

        /// <summary>
        /// The GNSS track to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSTrack, GNSSInstrumentSetupEntity> gnssTrackToInstrumentSetupLookup;

        /// <summary>
        /// The GNSS track to interval lookup.
        /// </summary>
        private IMultiLookupCacheRule<IGNSSTrack, GNSSInterval> gnssTrackToIntervalLookup;

        /// <summary>
        /// The _groupable cache rule.
        /// </summary>
        private ICollectionCacheRule<Groupable> groupableCacheRule;

        /// <summary>
        /// The _ifc model cache rule.
        /// </summary>
        private ICollectionCacheRule<IfcModel> ifcModelCacheRule;

        /// <summary>
        /// A value indicating whether the potential field modifications should be ignored.
        /// </summary>
        private bool ignoreFieldModifications;

        /// <summary>
        /// The _image group cache rule.
        /// </summary>
        private ICollectionCacheRule<ImageGroup> imageGroupCacheRule;

        /// <summary>
        /// The image group to MVS trajectory.
        /// </summary>
        private IMultiLookupCacheRule<IImageGroup, MvsTrajectory> imageGroupToMvsTrajectoryLookup;

        /// <summary>
        /// The image to image group lookup.
        /// </summary>
        private IMultiLookupCacheRule<IImage, ImageGroup> imageToImageGroupLookup;

        /// <summary>
        /// The image to MVS trajectory lookup.
        /// </summary>
        private IMultiLookupCacheRule<IImage, MvsTrajectory> imageToMvsTrajectoryLookup;

        /// <summary>
        /// The image to panorama lookup.
        /// </summary>
        private ILookupCacheRule<IImage, Panorama> imageToPanoramaLookup;

        /// <summary>
        /// The _inventory definition cache rule.
        /// </summary>
        private ICollectionCacheRule<InventoryDefinition> inventoryDefinitionCacheRule;

        /// <summary>
        /// The _job result cache rule.
        /// </summary>
        private ICollectionCacheRule<JobResult> jobResultCacheRule;

        /// <summary>
        /// The _layer cache rule.
        /// </summary>
        private ICollectionCacheRule<Layer> layerCacheRule;

        /// <summary>
        /// The _level line application cache rule.
        /// </summary>
        private ICollectionCacheRule<LevelLineApplication> levelLineApplicationCacheRule;

        /// <summary>
        /// The _level measure application cache rule.
        /// </summary>
        private ICollectionCacheRule<LevelMeasureApplication> levelMeasureApplicationCacheRule;

        /// <summary>
        /// The area cache rule.
        /// </summary>
        private ICollectionCacheRule<Area> areaCacheRule;

        /// <summary>
        /// The line cache rule.
        /// </summary>
        private ICollectionCacheRule<Line> lineCacheRule;

        /// <summary>
        /// The first line style cache rule.
        /// </summary>
        private ICollectionCacheRule<LineStyle> firstLineStyleCacheRule;

        /// <summary>
        /// The surface cache rule.
        /// </summary>
        private ICollectionCacheRule<Surface> surfaceCacheRule;

        /// <summary>
        /// The non-indexed point rule.
        /// </summary>
        private ICollectionCacheRule<TechnicalPoint> nonIndexedPointCacheRule;

        /// <summary>
        /// The line style cache rule.
        /// </summary>
        private ICollectionCacheRule<LineStyle> lineStyleCacheRule;

        /// <summary>
        /// The line to surface lookup.
        /// </summary>
        private IMultiLookupCacheRule<ILine, Surface> lineToSurfaceLookup;

        /// <summary>
        /// The second transformation to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITransformation, TransformationSet> secondTransformationToTransformationSetLookup;

        /// <summary>
        /// The second adjustment result cache rule.
        /// </summary>
        private ICollectionCacheRule<AdjustmentResult> secondAdjustmentResultCacheRule;

        /// <summary>
        /// The measurement to composite measurement rule.
        /// </summary>
        private IMultiLookupCacheRule<IMeasurement, ICompositeMeasurement> measurementToCompositeMeasurementLookup;

        /// <summary>
        /// The mesh to surface lookup.
        /// </summary>
        private ILookupCacheRule<IUnconstrainedMesh, Surface> meshToSurfaceLookup;

        /// <summary>
        /// The _MVS processing result cache rule.
        /// </summary>
        private ICollectionCacheRule<MvsProcessingResult> mvsProcessingResultCacheRule;

        /// <summary>
        /// The _MVS trajectory cache rule.
        /// </summary>
        private ICollectionCacheRule<MvsTrajectory> mvsTrajectoryCacheRule;

        /// <summary>
        /// The _operation audit log cache rule.
        /// </summary>
        private ICollectionCacheRule<OperationAuditLogEntry> operationAuditLogCacheRule;

        /// <summary>
        /// The georeferenced image to image group lookup.
        /// </summary>
        private ILookupCacheRule<IGeoreferencedImage, ImageGroup> georeferencedImageToImageGroupLookup;

        /// <summary>
        /// The _panorama cache rule.
        /// </summary>
        private ICollectionCacheRule<Panorama> panoramaCacheRule;

        /// <summary>
        /// The third adjustment result cache rule.
        /// </summary>
        private ICollectionCacheRule<AdjustmentResult> thirdAdjustmentResultCacheRule;

        /// <summary>
        /// The third transformation to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITransformation, TransformationSet> thirdTransformationToTransformationSetLookup;

        /// <summary>
        /// The _projection cache rule.
        /// </summary>
        private ICollectionCacheRule<Projection> projectionCacheRule;

        /// <summary>
        /// The _projection to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<IProjection, TransformationSet> projectionToTransformationSetLookup;

        /// <summary>
        /// The _project reference cache rule.
        /// </summary>
        private ICollectionCacheRule<ProjectReference> projectReferenceCacheRule;

        /// <summary>
        /// The road cache rule.
        /// </summary>
        private ICollectionCacheRule<Road> roadCacheRule;

        /// <summary>
        /// The point to setup observation lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> pointToSetupObservationLookup;

        /// <summary>
        /// The _scan group cache rule.
        /// </summary>
        private ICollectionCacheRule<ScanGroup> scanGroupCacheRule;

        /// <summary>
        /// The _scan cache rule.
        /// </summary>
        private ICollectionCacheRule<Scan> scanCacheRule;

        /// <summary>
        /// The scan to image group lookup.
        /// </summary>
        private ILookupCacheRule<IScan, ImageGroup> scanToImageGroupLookup;

        /// <summary>
        /// The scan to panorama lookup.
        /// </summary>
        private IMultiLookupCacheRule<IScan, Panorama> scanToPanoramaLookup;

        /// <summary>
        /// The scan to scan group lookup.
        /// </summary>
        private IMultiLookupCacheRule<IScan, ScanGroup> scanToScanGroupLookup;

        /// <summary>
        /// The _setup to baseline lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, GNSSBaseline> setupToBaselineLookup;

        /// <summary>
        /// The _setup to chain lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, GNSSChain> setupToChainLookup;

        /// <summary>
        /// The setup to image lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, Image> setupToImageLookup;

        /// <summary>
        /// The _setup to image group lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, ImageGroup> setupToImageGroupLookup;

        /// <summary>
        /// The setup to measurement entity lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, MeasurementEntity> setupToMeasurementLookup;

        /// <summary>
        /// The _setup to panorama lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, Panorama> setupToPanoramaLookup;

        /// <summary>
        /// The _setup to scan lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, Scan> setupToScanLookup;

        /// <summary>
        /// The setup to instrument measurement lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, TPSInstrumentMeasurement> setupToInstrumentMeasurementLookup;

        /// <summary>
        /// The setup to TPS measurement lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, TPSMeasurement> setupToTpsMeasurementLookup;

        /// <summary>
        /// The _site cache rule.
        /// </summary>
        private ICollectionCacheRule<Site> siteCacheRule;

        /// <summary>
        /// The site to GNSS planning lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISite, GNSSPlanning> siteToPlanningLookup;

        /// <summary>
        /// The point to baseline lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, GNSSBaseline> pointToBaselineLookup;

        /// <summary>
        /// The _point_ cache rule.
        /// </summary>
        private ICollectionCacheRule<TechnicalPoint> pointCacheRule;

        /// <summary>
        /// The stakeout application cache rule.
        /// </summary>
        private ICollectionCacheRule<StakeoutApplication> stakeoutApplicationCacheRule;

        /// <summary>
        /// The stakeout alignment cache rule.
        /// </summary>
        private ICollectionCacheRule<Alignment> stakeoutAlignmentCacheRule;

        /// <summary>
        /// The stakeout alignment to facility part lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAlignment, FacilityPart> stakeoutAlignmentToFacilityPartLookup;

        /// <summary>
        /// The stakeout alignment to road element lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAlignment, Pair<Road, IRoadElement>> stakeoutAlignmentToRoadElementLookup;

        /// <summary>
        /// The surface to cut fill map lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISurface, CutFillMap> surfaceToCutFillMapLookup;

        /// <summary>
        /// The surface to image group lookup.
        /// </summary>
        private ILookupCacheRule<ISurface, ImageGroup> surfaceToImageGroupLookup;

        /// <summary>
        /// The second point to baseline lookup.
        /// </summary>
        private IMultiLookupCacheRule<IAbstractPoint, GNSSBaseline> secondPointToBaselineLookup;

        /// <summary>
        /// The second setup to baseline lookup.
        /// </summary>
        private IMultiLookupCacheRule<ISetup, GNSSBaseline> secondSetupToBaselineLookup;

        /// <summary>
        /// The second point to setup observation lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> secondPointToSetupObservationLookup;

        /// <summary>
        /// The surface to octree lookup.
        /// </summary>
        private ILookupCacheRule<ISurface, Octree<Triangle>> surfaceToOctreeLookup;

        /// <summary>
        /// The third point to setup observation lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> thirdPointToSetupObservationLookup;

        /// <summary>
        /// The technical point to cogo application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, CogoApplication> technicalPointToCogoApplicationLookup;

        /// <summary>
        /// The technical point to feature lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, FeatureEntity> technicalPointToFeatureLookup;

        /// <summary>
        /// The technical point to GNSS setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, GNSSInstrumentSetupEntity> technicalPointToGnssSetupLookup;

        /// <summary>
        /// The technical point to image group lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> technicalPointToImageGroupLookup;

        /// <summary>
        /// The technical point to level line application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, LevelLineApplication> technicalPointToLevelLineApplicationLookup;

        /// <summary>
        /// The technical point to level measure application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, LevelMeasureApplication> technicalPointToLevelMeasureApplicationLookup;

        /// <summary>
        /// The technical point to measurement entity lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, MeasurementEntity> technicalPointToMeasurementLookup;

        /// <summary>
        /// The second technical point to image group lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> secondTechnicalPointToImageGroupLookup;

        /// <summary>
        /// The technical point to point survey result lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, PointSurveyResult> technicalPointToPointSurveyResultLookup;

        /// <summary>
        /// The technical point to setup entity lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, SetupEntity> technicalPointToSetupLookup;

        /// <summary>
        /// The technical point to stakeout application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, StakeoutApplication> technicalPointToStakeoutApplicationLookup;

        /// <summary>
        /// The third technical point to image group lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> thirdTechnicalPointToImageGroupLookup;

        /// <summary>
        /// The technical point to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> technicalPointToInstrumentSetupLookup;

        /// <summary>
        /// The technical point to reduced measurement lookup.
        /// </summary>
        private ILookupCacheRule<ITechnicalPoint, TPSReducedMeasurement> technicalPointToReducedMeasurementLookup;

        /// <summary>
        /// The _time series result cache rule.
        /// </summary>
        private ICollectionCacheRule<TimeSeriesPointResult> timeSeriesResultCacheRule;

        /// <summary>
        /// The calibration to TPS instrument measurement lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITPSCalibration, TPSInstrumentMeasurement> calibrationToInstrumentMeasurementLookup;

        /// <summary>
        /// The correction to TPS measurement lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITPSCorrection, TPSMeasurement> correctionToTpsMeasurementLookup;

        /// <summary>
        /// The instrument info to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITPSInstrumentInfo, TPSInstrumentSetup> instrumentInfoToInstrumentSetupLookup;

        /// <summary>
        /// The _TPS instrument measurement  cache rule.
        /// </summary>
        private ICollectionCacheRule<TPSInstrumentMeasurement> tpsInstrumentMeasurementCacheRule;

        /// <summary>
        /// The _TPS instrument setup cache rule.
        /// </summary>
        private ICollectionCacheRule<TPSInstrumentSetup> tpsInstrumentSetupCacheRule;

        /// <summary>
        /// The _TPS instrument setup to traverse application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITPSInstrumentSetup, TPSTraverseApplication> tpsInstrumentSetupToTraverseApplicationLookup;

        /// <summary>
        /// The second technical point to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> secondTechnicalPointToInstrumentSetupLookup;

        /// <summary>
        /// The TPS measurement to traverse application lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> tpsMeasurementToTraverseApplicationLookup;

        /// <summary>
        /// The reduced measurement to application look-up.
        /// </summary>
        private IMultiLookupCacheRule<ITPSReducedMeasurement, IApplication> reducedMeasurementToApplicationLookup;

        /// <summary>
        /// The _reflector cache rule.
        /// </summary>
        private ICollectionCacheRule<TPSReflector> reflectorCacheRule;

        /// <summary>
        /// The reflector to measurement lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> reflectorToMeasurementLookup;

        /// <summary>
        /// The third technical point to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> thirdTechnicalPointToInstrumentSetupLookup;

        /// <summary>
        /// The fourth technical point to instrument setup lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> fourthTechnicalPointToInstrumentSetupLookup;

        /// <summary>
        /// The _TPS traverse application cache rule.
        /// </summary>
        private ICollectionCacheRule<TPSTraverseApplication> tpsTraverseApplicationCacheRule;

        /// <summary>
        /// The _transformation cache rule.
        /// </summary>
        private ICollectionCacheRule<Transformation> transformationCacheRule;

        /// <summary>
        /// The _transformation set cache rule.
        /// </summary>
        private ICollectionCacheRule<TransformationSet> transformationSetCacheRule;

        /// <summary>
        /// The transformation to transformation set lookup.
        /// </summary>
        private IMultiLookupCacheRule<ITransformation, TransformationSet> transformationToTransformationSetLookup;

        /// <summary>
        /// The instance.
        /// </summary>
        internal static QueryCache instance;
    }
}
