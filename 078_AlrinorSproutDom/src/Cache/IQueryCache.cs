/*
 * Declares the contract for a query cache over the project's domain model: one interface whose
 * read-only properties each hand out a cache rule, plus a single writable flag. The rules come in
 * three generic shapes. ICollectionCacheRule<T> covers one element type, while
 * ILookupCacheRule<TKey, TValue> and IMultiLookupCacheRule<TKey, TValue> relate a key to a value.
 * The key is mostly an interface such as ITechnicalPoint, and the value mostly a concrete entity
 * such as SetupEntity. Callers pick a rule by property and then query it through the rule's own
 * members, so the interface imposes no order of calls. Many properties share an identical type and
 * differ only by name, so the compiler cannot catch a caller that reads the wrong one.
 */
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Coding;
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
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Triangle = Alrinor.Sprout.Geometry.Shapes.Triangle;

namespace Alrinor.Sprout.Dom.Cache
{
    /// <summary>
    /// An implementer must supply every getter below. Because no rule property has a setter, code
    /// holding only this interface can read the rule objects but never replace them.
    /// </summary>
    public interface IQueryCache
    {
        /// <summary>
        /// The element type is the concrete AbstractPoint, while the AbstractPointTo lookups below
        /// key on the IAbstractPoint interface. Any value whose type implements that interface
        /// therefore type-checks as a key.
        /// </summary>
        ICollectionCacheRule<AbstractPoint> AbstractPoints { get; }
        IMultiLookupCacheRule<IAbstractPoint, Entity> AbstractPointToEntities { get; }
        /// <summary>
        /// This is one of six rules typed IMultiLookupCacheRule&lt;IAbstractPoint,
        /// TechnicalPoint&gt;, together with the Library, GNSSPpp, RoadStaked, Staked and plain
        /// TechnicalPoints variants. A change to one of them leaves the other five untouched, and a
        /// mix-up between them still compiles.
        /// </summary>
        IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToGenericStakedTechnicalPoints { get; }
        /// <summary>
        /// This rule and AbstractPointToHighestTechnicalPoint below have exactly the same
        /// single-lookup type. They are told apart only by name, so a swapped call still compiles.
        /// </summary>
        ILookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToHighestDisplayTechnicalPoint { get; }
        ILookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToHighestTechnicalPoint { get; }
        IMultiLookupCacheRule<IAbstractPoint, LevelLineApplication> AbstractPointToLevelLineApplication { get; }
        IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToLibraryTechnicalPoints { get; }
        IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToGNSSPppTechnicalPoints { get; }
        IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToRoadStakedTechnicalPoints { get; }
        IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToStakedTechnicalPoints { get; }
        IMultiLookupCacheRule<IAbstractPoint, TechnicalPoint> AbstractPointToTechnicalPoints { get; }
        /// <summary>
        /// AdjustmentResults, LoopsResults and PreAnalysisResults all expose
        /// ICollectionCacheRule&lt;AdjustmentResult&gt;. The element type alone does not say which
        /// collection an AdjustmentResult came from.
        /// </summary>
        ICollectionCacheRule<AdjustmentResult> AdjustmentResults { get; }
        /// <summary>
        /// Alignments and StringLines share the element type Alignment. Likewise,
        /// AlignmentToFacilityPart matches StringLineToFacilityPart, and AlignmentToRoadElement
        /// matches StringLineToRoadElement, signature for signature.
        /// </summary>
        ICollectionCacheRule<Alignment> Alignments { get; }
        IMultiLookupCacheRule<IAlignment, FacilityPart> AlignmentToFacilityPart { get; }
        /// <summary>
        /// Each value is a Pair&lt;Road, IRoadElement&gt; holding a Road alongside an IRoadElement,
        /// not the element alone. StringLineToRoadElement has the identical type.
        /// </summary>
        IMultiLookupCacheRule<IAlignment, Pair<Road, IRoadElement>> AlignmentToRoadElement { get; }
        ICollectionCacheRule<ApplicationEntity> Applications { get; }
        ICollectionCacheRule<ArchiveAuditLogEntry> ArchiveAuditLogEntries { get; }
        ICollectionCacheRule<Area> Areas { get; }
        IMultiLookupCacheRule<IArea, Surface> AreaToSurface { get; }
        ICollectionCacheRule<AsciiExportTemplate> AsciiExportTemplates { get; }
        ICollectionCacheRule<AsciiImportTemplate> AsciiImportTemplates { get; }
        /// <summary>
        /// This rule has the same IMultiLookupCacheRule&lt;ITechnicalPoint, CogoApplication&gt;
        /// type as TechnicalPointToCogoApplication. Only the property name separates the two.
        /// </summary>
        IMultiLookupCacheRule<ITechnicalPoint, CogoApplication> AuxiliaryPointToCogoApplication { get; }
        ICollectionCacheRule<BlockReferenceEntity> BlockReferences { get; }
        ICollectionCacheRule<Block> Blocks { get; }
        IMultiLookupCacheRule<ICameraCalibration, Image> CameraCalibrationToImage { get; }
        ICollectionCacheRule<CameraFlightTemplate> CameraFlightTemplates { get; }
        /// <summary>
        /// CameraPoseImages and Images both expose ICollectionCacheRule&lt;Image&gt;.
        /// GNSSInstrumentSetupToCameraPoseImages also yields plain Image values.
        /// </summary>
        ICollectionCacheRule<Image> CameraPoseImages { get; }
        ICollectionCacheRule<CodeLookupTable> CodeLookupTables { get; }
        ICollectionCacheRule<CodeTable> CodeTables { get; }
        ICollectionCacheRule<CogoApplication> CogoApplications { get; }
        IMultiLookupCacheRule<ICogoResult, CogoApplication> CogoResultToCogoApplication { get; }
        /// <summary>
        /// There are three single-value lookups keyed on IContour, one each to CutFillMap,
        /// ComparisonMap and Surface. Because their value types differ, a call against the wrong
        /// one fails to compile.
        /// </summary>
        ILookupCacheRule<IContour, CutFillMap> ContourToCutFillMap { get; }
        ILookupCacheRule<IContour, ComparisonMap> ContourToComparisonMap { get; }
        ILookupCacheRule<IContour, Surface> ContourToSurface { get; }
        IMultiLookupCacheRule<ICrossSectionComponentTemplate, Road> CrossSectionComponentTemplateToRoad { get; }
        ICollectionCacheRule<CrossSectionTemplate> CrossSectionTemplates { get; }
        ICollectionCacheRule<CscsModel> CscsModels { get; }
        IMultiLookupCacheRule<ICscsModel, TransformationSet> CscsModelToTransformationSets { get; }
        ICollectionCacheRule<CutFillMap> CutFillMaps { get; }
        ICollectionCacheRule<ComparisonMap> ComparisonMaps { get; }
        ICollectionCacheRule<DataSource> DataSources { get; }
        IMultiLookupCacheRule<IDataSource, ApplicationEntity> DataSourceToApplications { get; }
        IMultiLookupCacheRule<IDataSource, CodeTable> DataSourceToCodeTables { get; }
        IMultiLookupCacheRule<IDataSource, FeatureEntity> DataSourceToFeatures { get; }
        IMultiLookupCacheRule<IDataSource, FreeCode> DataSourceToFreeCodes { get; }
        /// <summary>
        /// This rule and DataSourceToGNSSMessageGroups share the type
        /// IMultiLookupCacheRule&lt;IDataSource, GNSSMessageGroup&gt;.
        /// </summary>
        IMultiLookupCacheRule<IDataSource, GNSSMessageGroup> DataSourceToGNSSAlmanacMessageGroups { get; }
        IMultiLookupCacheRule<IDataSource, GNSSInterval> DataSourceToGNSSIntervals { get; }
        IMultiLookupCacheRule<IDataSource, GNSSMessageGroup> DataSourceToGNSSMessageGroups { get; }
        IMultiLookupCacheRule<IDataSource, GNSSTrack> DataSourceToGNSSTracks { get; }
        IMultiLookupCacheRule<IDataSource, Groupable> DataSourceToGroupables { get; }
        IMultiLookupCacheRule<IDataSource, Image> DataSourceToImages { get; }
        IMultiLookupCacheRule<IDataSource, OperationAuditLogEntry> DataSourceToImportResultAuditLogEntry { get; }
        IMultiLookupCacheRule<IDataSource, LevelLineApplication> DataSourceToLevelLineApplications { get; }
        IMultiLookupCacheRule<IDataSource, LevelMeasureApplication> DataSourceToLevelMeasureApplications { get; }
        IMultiLookupCacheRule<IDataSource, MeasurementEntity> DataSourceToMeasurementsByTarget { get; }
        IMultiLookupCacheRule<IDataSource, MvsTrajectory> DataSourceToMvsTrajectories { get; }
        IMultiLookupCacheRule<IDataSource, SetupEntity> DataSourceToSetups { get; }
        IMultiLookupCacheRule<IDataSource, TechnicalPoint> DataSourceToTechnicalPoints { get; }
        /// <summary>
        /// Four rules share IMultiLookupCacheRule&lt;ITransformation, TransformationSet&gt;: the
        /// Datum, Local and Projected variants and TransformationToTransformationSets. Each takes
        /// any ITransformation as a key.
        /// </summary>
        IMultiLookupCacheRule<ITransformation, TransformationSet> DatumTransformationToTransformationSets { get; }
        ICollectionCacheRule<Ellipsoid> Ellipsoids { get; }
        IMultiLookupCacheRule<IEllipsoid, TransformationSet> EllipsoidToTransformationSets { get; }
        IMultiLookupCacheRule<IEntity, Image> EntityToImage { get; }
        IMultiLookupCacheRule<IEntity, TransformationSet> EntityToTransfomationSets { get; }
        ICollectionCacheRule<FacilityPart> FacilityParts { get; }
        ICollectionCacheRule<FeatureEntity> Features { get; }
        ICollectionCacheRule<FreeCode> FreeCodes { get; }
        /// <summary>
        /// The property carries the same name as its element type GenericSettings, which C#
        /// permits. Inside an implementing class, the bare name can denote either the property or
        /// the type depending on context.
        /// </summary>
        ICollectionCacheRule<GenericSettings> GenericSettings { get; }
        ICollectionCacheRule<GeoidModel> GeoidModels { get; }
        IMultiLookupCacheRule<IGeoidModel, TransformationSet> GeoidModelToTransformationSets { get; }
        ICollectionCacheRule<GeoreferencedImage> GeoreferencedImages { get; }
        ICollectionCacheRule<GNSSAntenna> GNSSAntennas { get; }
        ICollectionCacheRule<GNSSBaseline> GNSSBaselines { get; }
        ICollectionCacheRule<GNSSChain> GNSSChains { get; }
        ICollectionCacheRule<GNSSInstrumentSetupEntity> GNSSInstrumentSetups { get; }
        IMultiLookupCacheRule<IGNSSInstrumentSetup, Image> GNSSInstrumentSetupToCameraPoseImages { get; }
        IMultiLookupCacheRule<IGNSSInstrumentSetup, TechnicalPoint> GNSSInstrumentSetupToGNSSPppTechnicalPoints { get; }
        ICollectionCacheRule<GNSSInterval> GNSSIntervals { get; }
        IMultiLookupCacheRule<IGNSSInterval, GNSSChain> GNSSIntervalToGNSSChains { get; }
        IMultiLookupCacheRule<IGNSSInterval, GNSSInstrumentSetupEntity> GNSSIntervalToGNSSInstrumentSetups { get; }
        ICollectionCacheRule<GNSSMessageGroup> GNSSMessageGroups { get; }
        ICollectionCacheRule<GNSSPlanning> GNSSPlannings { get; }
        ICollectionCacheRule<GNSSProcessingResult> GNSSProcessingResults { get; }
        ICollectionCacheRule<GNSSReferenceStation> GNSSReferenceStations { get; }
        ICollectionCacheRule<GNSSTrack> GNSSTracks { get; }
        IMultiLookupCacheRule<IGNSSTrack, GNSSChain> GNSSTrackToGNSSChains { get; }
        IMultiLookupCacheRule<IGNSSTrack, GNSSInstrumentSetupEntity> GNSSTrackToGNSSInstrumentSetups { get; }
        IMultiLookupCacheRule<IGNSSTrack, GNSSInterval> GNSSTrackToGNSSIntervals { get; }
        ICollectionCacheRule<Groupable> Groupables { get; }
        ICollectionCacheRule<IfcModel> IfcModels { get; }
        /// <summary>
        /// This is the only writable member and the only one that is not a cache rule. The
        /// interface fixes just that it can be read and set at any time. What it changes is left to
        /// the implementation.
        /// </summary>
        bool IgnoreBatchQuery { get; set; }
        ICollectionCacheRule<ImageGroup> ImageGroups { get; }
        IMultiLookupCacheRule<IImageGroup, MvsTrajectory> ImageGroupToMvsTrajectories { get; }
        ICollectionCacheRule<Image> Images { get; }
        IMultiLookupCacheRule<IImage, ImageGroup> ImageToImageGroup { get; }
        IMultiLookupCacheRule<IImage, MvsTrajectory> ImageToMvsTrajectories { get; }
        ILookupCacheRule<IImage, Panorama> ImageToPanorama { get; }
        ICollectionCacheRule<InventoryDefinition> InventoryDefinitions { get; }
        ICollectionCacheRule<JobResult> JobResults { get; }
        ICollectionCacheRule<Layer> Layers { get; }
        ICollectionCacheRule<LevelLineApplication> LevelLineApplications { get; }
        ICollectionCacheRule<LevelMeasureApplication> LevelMeasureApplications { get; }
        /// <summary>
        /// Each Library collection shares its element type with a non-library collection: Areas,
        /// Lines, LineStyles, Surfaces and TechnicalPoints. StakedTechnicalPoints is a third
        /// ICollectionCacheRule&lt;TechnicalPoint&gt;.
        /// </summary>
        ICollectionCacheRule<Area> LibraryAreas { get; }
        ICollectionCacheRule<Line> LibraryLines { get; }
        ICollectionCacheRule<LineStyle> LibraryLineStyles { get; }
        ICollectionCacheRule<Surface> LibrarySurfaces { get; }
        ICollectionCacheRule<TechnicalPoint> LibraryTechnicalPoints { get; }
        ICollectionCacheRule<Line> Lines { get; }
        ICollectionCacheRule<LineStyle> LineStyles { get; }
        IMultiLookupCacheRule<ILine, Surface> LineToSurface { get; }
        IMultiLookupCacheRule<ITransformation, TransformationSet> LocalTransformationToTransformationSets { get; }
        ICollectionCacheRule<AdjustmentResult> LoopsResults { get; }
        ICollectionCacheRule<MeasurementEntity> Measurements { get; }
        /// <summary>
        /// The value type is the interface ICompositeMeasurement, not a concrete entity. Callers
        /// get back whatever implementation the rule stores.
        /// </summary>
        IMultiLookupCacheRule<IMeasurement, ICompositeMeasurement> MeasurementToCompositeMeasurement { get; }
        ILookupCacheRule<IUnconstrainedMesh, Surface> MeshToSurface { get; }
        ICollectionCacheRule<MvsProcessingResult> MvsProcessingResults { get; }
        ICollectionCacheRule<MvsTrajectory> MvsTrajectorys { get; }
        ICollectionCacheRule<OperationAuditLogEntry> OperationAuditLogEntries { get; }
        /// <summary>
        /// OperationAuditLogEntries and OperationAuditLogHistory have the same type
        /// ICollectionCacheRule&lt;OperationAuditLogEntry&gt;.
        /// DataSourceToImportResultAuditLogEntry also yields that entry type.
        /// </summary>
        ICollectionCacheRule<OperationAuditLogEntry> OperationAuditLogHistory { get; }
        ILookupCacheRule<IGeoreferencedImage, ImageGroup> OrthophotoToImageGroup { get; }
        ICollectionCacheRule<Panorama> Panoramas { get; }
        ICollectionCacheRule<AdjustmentResult> PreAnalysisResults { get; }
        IMultiLookupCacheRule<ITransformation, TransformationSet> ProjectedTransformationToTransformationSets { get; }
        ICollectionCacheRule<Projection> Projections { get; }
        IMultiLookupCacheRule<IProjection, TransformationSet> ProjectionToTransformationSets { get; }
        ICollectionCacheRule<ProjectReference> ProjectReferences { get; }
        ICollectionCacheRule<Result> Results { get; }
        ICollectionCacheRule<Road> Roads { get; }
        /// <summary>
        /// Three rules share IMultiLookupCacheRule&lt;ITechnicalPoint, TPSSetupObservation&gt;:
        /// ScaleSource, TargetSource and Target. Only the name decides which relation a caller
        /// gets.
        /// </summary>
        IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> ScaleSourceTechnicalPointToSetupObservation { get; }
        ICollectionCacheRule<ScanGroup> ScanGroups { get; }
        ICollectionCacheRule<Scan> Scans { get; }
        ILookupCacheRule<IScan, ImageGroup> ScanToImageGroup { get; }
        IMultiLookupCacheRule<IScan, Panorama> ScanToPanorama { get; }
        IMultiLookupCacheRule<IScan, ScanGroup> ScanToScanGroup { get; }
        ICollectionCacheRule<SetupEntity> Setups { get; }
        /// <summary>
        /// SetupToGNSSBaseline and TargetSetupToGNSSBaseline are both keyed on ISetup.
        /// SourceAbstractPointToGNSSBaseline and TargetAbstractPointToGNSSBaseline form a matching
        /// pair keyed on IAbstractPoint.
        /// </summary>
        IMultiLookupCacheRule<ISetup, GNSSBaseline> SetupToGNSSBaseline { get; }
        IMultiLookupCacheRule<ISetup, GNSSChain> SetupToGNSSChain { get; }
        IMultiLookupCacheRule<ISetup, Image> SetupToImage { get; }
        IMultiLookupCacheRule<ISetup, ImageGroup> SetupToImageGroup { get; }
        IMultiLookupCacheRule<ISetup, MeasurementEntity> SetupToMeasurement { get; }
        IMultiLookupCacheRule<ISetup, Panorama> SetupToPanorama { get; }
        IMultiLookupCacheRule<ISetup, Scan> SetupToScan { get; }
        IMultiLookupCacheRule<ISetup, TPSInstrumentMeasurement> SetupToTPSInstrumentMeasurement { get; }
        IMultiLookupCacheRule<ISetup, TPSMeasurement> SetupToTPSMeasurement { get; }
        ICollectionCacheRule<Site> Sites { get; }
        IMultiLookupCacheRule<ISite, GNSSPlanning> SiteToGNSSPlanning { get; }
        IMultiLookupCacheRule<IAbstractPoint, GNSSBaseline> SourceAbstractPointToGNSSBaseline { get; }
        ICollectionCacheRule<TechnicalPoint> StakedTechnicalPoints { get; }
        ICollectionCacheRule<StakeoutApplication> StakeoutApplications { get; }
        ICollectionCacheRule<Alignment> StringLines { get; }
        IMultiLookupCacheRule<IAlignment, FacilityPart> StringLineToFacilityPart { get; }
        IMultiLookupCacheRule<IAlignment, Pair<Road, IRoadElement>> StringLineToRoadElement { get; }
        ICollectionCacheRule<Surface> Surfaces { get; }
        IMultiLookupCacheRule<ISurface, CutFillMap> SurfaceToCutFillMap { get; }
        ILookupCacheRule<ISurface, ImageGroup> SurfaceToImageGroup { get; }
        IMultiLookupCacheRule<IAbstractPoint, GNSSBaseline> TargetAbstractPointToGNSSBaseline { get; }
        IMultiLookupCacheRule<ISetup, GNSSBaseline> TargetSetupToGNSSBaseline { get; }
        IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> TargetSourceTechnicalPointToSetupObservation { get; }
        /// <summary>
        /// Triangle here resolves through the using alias at the top of the file to
        /// Alrinor.Sprout.Geometry.Shapes.Triangle. This is the only rule whose value is a spatial
        /// index rather than a domain entity.
        /// </summary>
        ILookupCacheRule<ISurface, Octree<Triangle>> TargetSurfaceOctrees { get; }
        IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> TargetTechnicalPointToSetupObservation { get; }
        ICollectionCacheRule<TechnicalPoint> TechnicalPoints { get; }
        IMultiLookupCacheRule<ITechnicalPoint, CogoApplication> TechnicalPointToCogoApplication { get; }
        IMultiLookupCacheRule<ITechnicalPoint, FeatureEntity> TechnicalPointToFeature { get; }
        IMultiLookupCacheRule<ITechnicalPoint, GNSSInstrumentSetupEntity> TechnicalPointToGNSSInstrumentSetup { get; }
        /// <summary>
        /// This is one of three multi-lookups typed IMultiLookupCacheRule&lt;ITechnicalPoint,
        /// ImageGroup&gt;, with the MvsApplication and StereoPairApplication variants. They are
        /// interchangeable at the type level.
        /// </summary>
        IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> TechnicalPointToImageGroup { get; }
        IMultiLookupCacheRule<ITechnicalPoint, LevelLineApplication> TechnicalPointToLevelLineApplication { get; }
        IMultiLookupCacheRule<ITechnicalPoint, LevelMeasureApplication> TechnicalPointToLevelMeasureApplication { get; }
        IMultiLookupCacheRule<ITechnicalPoint, MeasurementEntity> TechnicalPointToMeasurement { get; }
        IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> TechnicalPointToMvsApplicationImageGroup { get; }
        IMultiLookupCacheRule<ITechnicalPoint, PointSurveyResult> TechnicalPointToPointSurveyResult { get; }
        IMultiLookupCacheRule<ITechnicalPoint, SetupEntity> TechnicalPointToSetup { get; }
        IMultiLookupCacheRule<ITechnicalPoint, StakeoutApplication> TechnicalPointToStakeoutApplication { get; }
        IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> TechnicalPointToStereoPairApplicationImageGroup { get; }
        /// <summary>
        /// This is one of four rules typed IMultiLookupCacheRule&lt;ITechnicalPoint,
        /// TPSInstrumentSetup&gt;, with the MeasureForesightTarget, SetsOfAnglesTarget and
        /// SetupTarget variants. The type does not record which role the key point plays.
        /// </summary>
        IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TechnicalPointToTPSInstrumentSetup { get; }
        /// <summary>
        /// Among the TechnicalPointTo rules, this is the only one declared as ILookupCacheRule
        /// rather than IMultiLookupCacheRule.
        /// </summary>
        ILookupCacheRule<ITechnicalPoint, TPSReducedMeasurement> TechnicalPointToTPSReducedMeasurement { get; }
        ICollectionCacheRule<TimeSeriesPointResult> TimeSeriesPointResults { get; }
        IMultiLookupCacheRule<ITPSCalibration, TPSInstrumentMeasurement> TPSCalibrationToTPSInstrumentMeasurement { get; }
        IMultiLookupCacheRule<ITPSCorrection, TPSMeasurement> TPSCorrectionToTPSMeasurement { get; }
        IMultiLookupCacheRule<ITPSInstrumentInfo, TPSInstrumentSetup> TPSInstrumentInfoToTPSInstrumentSetup { get; }
        ICollectionCacheRule<TPSInstrumentMeasurement> TPSInstrumentMeasurements { get; }
        ICollectionCacheRule<TPSInstrumentSetup> TPSInstrumentSetups { get; }
        IMultiLookupCacheRule<ITPSInstrumentSetup, TPSTraverseApplication> TPSInstrumentSetupToTPSTraverseApplication { get; }
        IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSMeasureForesightTargetToTPSInstrumentSetup { get; }
        ICollectionCacheRule<TPSMeasurement> TPSMeasurements { get; }
        IMultiLookupCacheRule<ITPSMeasurement, TPSTraverseApplication> TPSMeasurementToTPSTraverseApplication { get; }
        /// <summary>
        /// Like MeasurementToCompositeMeasurement, this rule yields an interface, IApplication, as
        /// its value type.
        /// </summary>
        IMultiLookupCacheRule<ITPSReducedMeasurement, IApplication> TPSReducedMeasurementToApplication { get; }
        ICollectionCacheRule<TPSReflector> TPSReflectors { get; }
        IMultiLookupCacheRule<ITPSReflector, TPSMeasurement> TPSReflectorToTPSMeasurement { get; }
        IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSSetsOfAnglesTargetToTPSInstrumentSetup { get; }
        IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TPSSetupTargetToTPSInstrumentSetup { get; }
        ICollectionCacheRule<TPSTraverseApplication> TPSTraverseApplications { get; }
        ICollectionCacheRule<Transformation> Transformations { get; }
        ICollectionCacheRule<TransformationSet> TransformationSets { get; }
        IMultiLookupCacheRule<ITransformation, TransformationSet> TransformationToTransformationSets { get; }
    }
}
