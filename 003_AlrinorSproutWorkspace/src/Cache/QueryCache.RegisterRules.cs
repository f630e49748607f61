/*
 * Fills the query cache with all of its rules in one pass. First come flat collection rules, one
 * per entity type; then typed and filtered subsets that read those collection fields; then lookup
 * rules that map a key object to the entity or entities that refer to it. Each lookup receives a
 * provider delegate, mostly a From<T>().ProvideForAll() lambda; MultiLookupCacheRule only stores
 * its provider and calls it inside CreateLookup. Order matters where a registration reads a field
 * assigned earlier in the method, as the subsets do with the base collections and
 * GNSSIntervalToGNSSChains does with GNSSTrackToGNSSIntervals.
 */
namespace Alrinor.Sprout.Workspace.Cache
{
	using System.Collections.Generic;
	using System.Linq;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Adjustment;
	using Alrinor.Sprout.Dom.Analysis;
	using Alrinor.Sprout.Dom.Bim;
	using Alrinor.Sprout.Dom.Cache;
	using Alrinor.Sprout.Dom.Cogo.Applications;
	using Alrinor.Sprout.Dom.Coding;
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
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Workspace.Cache.Rules;

	public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
	{
		/// <summary>
		/// Registers every collection and lookup rule of the cache. Order matters: the base
		/// collections come first because the derived collections further down take those fields as
		/// their source. Moving a derived registration above its source would hand it an unassigned
		/// field.
		/// </summary>
		private void RegisterRules()
		{
			// measurements is read again below as the source of tpsMeasurements and GNSSBaselines.
			measurements = this.RegisterCollectionCacheRule<MeasurementEntity>();
			// facilityParts is the source of the Roads subset further down.
			facilityParts = this.RegisterCollectionCacheRule<FacilityPart>();
			// features is the source of areas, lines, surfaces, alignments, Scans and Sites, and
			// through areas, lines and surfaces also of the library subsets.
			features = this.RegisterCollectionCacheRule<FeatureEntity>();
			// technicalPoints is the source of the StakedTechnicalPoints filter further down.
			technicalPoints = this.RegisterCollectionCacheRule<TechnicalPoint>();
			// setups is the source of GNSSInstrumentSetups and TPSInstrumentSetups.
			setups = this.RegisterCollectionCacheRule<SetupEntity>();
			// results is the source of GNSSProcessingResults, JobResults and MvsProcessingResults.
			results = this.RegisterCollectionCacheRule<Result>();
			AbstractPoints = RegisterCollectionCacheRule<AbstractPoint>();
			ArchiveAuditLogEntries = this.RegisterCollectionCacheRule<ArchiveAuditLogEntry>();
			operationAuditLogEntries = this.RegisterCollectionCacheRule<OperationAuditLogEntry>();
			// applications is the source of the stakeout, TPS traverse, COGO, level line and level
			// measure subsets.
			applications = this.RegisterCollectionCacheRule<ApplicationEntity>();
			AsciiExportTemplates = this.RegisterCollectionCacheRule<AsciiExportTemplate>();
			AsciiImportTemplates = this.RegisterCollectionCacheRule<AsciiImportTemplate>();
			Blocks = RegisterCollectionCacheRule<Block>();
			BlockReferences = RegisterCollectionCacheRule<BlockReferenceEntity>();
			CameraFlightTemplates = RegisterCollectionCacheRule<CameraFlightTemplate>();
			// Custom rule fed from provided CodeLookupTable objects.
			CodeLookupTables = this.RegisterRule(new CodeLookupTableCacheRule(this, this.Provide<CodeLookupTable>));
			CodeTables = RegisterCollectionCacheRule<CodeTable>();
			CscsModels = RegisterCollectionCacheRule<CscsModel>();
			CutFillMaps = RegisterCollectionCacheRule<CutFillMap>();
			ComparisonMaps = RegisterCollectionCacheRule<ComparisonMap>();
			CrossSectionTemplates = RegisterCollectionCacheRule<CrossSectionTemplate>();
			DataSources = RegisterCollectionCacheRule<DataSource>();
			Ellipsoids = RegisterCollectionCacheRule<Ellipsoid>();
			FreeCodes = RegisterCollectionCacheRule<FreeCode>();
			GenericSettings = RegisterCollectionCacheRule<GenericSettings>();
			GeoidModels = RegisterCollectionCacheRule<GeoidModel>();
			GeoreferencedImages = RegisterCollectionCacheRule<GeoreferencedImage>();
			GNSSAntennas = RegisterCollectionCacheRule<GNSSAntenna>();
			GNSSChains = RegisterCollectionCacheRule<GNSSChain>();
			GNSSIntervals = RegisterCollectionCacheRule<GNSSInterval>();
			GNSSMessageGroups = RegisterCollectionCacheRule<GNSSMessageGroup>();
			GNSSPlannings = RegisterCollectionCacheRule<GNSSPlanning>();
			GNSSReferenceStations = RegisterCollectionCacheRule<GNSSReferenceStation>();
			GNSSTracks = RegisterCollectionCacheRule<GNSSTrack>();
			Groupables = RegisterCollectionCacheRule<Groupable>();
			IfcModels = RegisterCollectionCacheRule<IfcModel>();
			images = this.RegisterCollectionCacheRule<Image>();
			ImageGroups = this.RegisterCollectionCacheRule<ImageGroup>();
			InventoryDefinitions = RegisterCollectionCacheRule<InventoryDefinition>();
			Layers = this.RegisterCollectionCacheRule<Layer>();
			LineStyles = RegisterCollectionCacheRule<LineStyle>();
			LibraryLineStyles = new LibraryLineStyleCacheRule(this);
			Panoramas = RegisterCollectionCacheRule<Panorama>();
			Projections = RegisterCollectionCacheRule<Projection>();
			// Builds the collection rule explicitly from Provide<ProjectReference> rather than
			// through RegisterCollectionCacheRule. Both this lambda and the method group on the
			// next line only wrap the call, so Provide runs when the rule asks for items, not
			// here.
			ProjectReferences = this.RegisterRule(new CollectionCacheRule<ProjectReference>(this, () => this.Provide<ProjectReference>()));
			ScanGroups = this.RegisterRule(new CollectionCacheRule<ScanGroup>(this, this.Provide<ScanGroup>));
			TPSReflectors = RegisterCollectionCacheRule<TPSReflector>();
			TransformationSets = RegisterCollectionCacheRule<TransformationSet>();
			Transformations = RegisterCollectionCacheRule<Transformation>();
			MvsTrajectorys = RegisterCollectionCacheRule<MvsTrajectory>();
			// The last flat collection; everything after this line reads a field assigned above or
			// queries through From<T>.
			TimeSeriesPointResults = RegisterCollectionCacheRule<TimeSeriesPointResult>();

			// Typed subsets of the features collection, which must already be registered above.
			// The boolean passed for each subset differs between types and should be kept as it is
			// when adding a new one.
			areas = this.RegisterCollectionCacheRule<Area, FeatureEntity>(features, false);
			lines = this.RegisterCollectionCacheRule<Line, FeatureEntity>(features, false);
			surfaces = this.RegisterCollectionCacheRule<Surface, FeatureEntity>(features, true);
			alignments = this.RegisterCollectionCacheRule<Alignment, FeatureEntity>(features, true);
			// tpsMeasurements is itself a subset and becomes the source of
			// TPSInstrumentMeasurements, giving the chain measurements, tpsMeasurements,
			// TPSInstrumentMeasurements; the three lines must keep that order.
			tpsMeasurements = this.RegisterCollectionCacheRule<TPSMeasurement, MeasurementEntity>(measurements, false);
			GNSSBaselines = this.RegisterCollectionCacheRule<GNSSBaseline, MeasurementEntity>(measurements, false);
			GNSSInstrumentSetups = this.RegisterCollectionCacheRule<GNSSInstrumentSetupEntity, SetupEntity>(setups, false);
			GNSSProcessingResults = RegisterCollectionCacheRule<GNSSProcessingResult, Result>(results, false);
			// Library subsets keep only the items that pass IsLibraryObject. The technical point
			// subset reads the property directly instead of using the extension method.
			LibraryAreas = RegisterCollectionCacheRule(areas, FeatureExtensions.IsLibraryObject);
			LibraryLines = RegisterCollectionCacheRule(lines, FeatureExtensions.IsLibraryObject);
			LibrarySurfaces = RegisterCollectionCacheRule(surfaces, FeatureExtensions.IsLibraryObject);
			// Filters alignments, assigned above, with IsStringLine instead of passing a type and
			// a boolean.
			StringLines = RegisterCollectionCacheRule(alignments, AlignmentExtensions.IsStringLine);
			Roads = this.RegisterCollectionCacheRule<Road, FacilityPart>(facilityParts, false);
			// Scans and Sites read only features, like the subsets at the top of this block.
			Scans = this.RegisterCollectionCacheRule<Scan, FeatureEntity>(features, true);
			Sites = this.RegisterCollectionCacheRule<Site, FeatureEntity>(features, false);
			// Keeps only technical points for which IsStaked() returns true;
			// AbstractPointToStakedTechnicalPoints below applies the same test.
			StakedTechnicalPoints = RegisterCollectionCacheRule(technicalPoints, technicalPoint => technicalPoint.IsStaked());
			// Reads tpsMeasurements, so this line has to stay below the one that assigns it.
			TPSInstrumentMeasurements = RegisterCollectionCacheRule<TPSInstrumentMeasurement, TPSMeasurement>(tpsMeasurements, false);
			TPSInstrumentSetups = this.RegisterCollectionCacheRule<TPSInstrumentSetup, SetupEntity>(setups, false);
			// Built from all surfaces, which are registered as a feature subset above.
			TargetSurfaceOctrees = this.RegisterRule(new TargetSurfaceToOctreeCacheRule(this, () => From<Surface>().ProvideForAll()));
			// JobResults and MvsProcessingResults read results just like GNSSProcessingResults.
			JobResults = RegisterCollectionCacheRule<JobResult, Result>(results, false);
			MvsProcessingResults = RegisterCollectionCacheRule<MvsProcessingResult, Result>(results, false);

			// Held in a local so the related types can be added before the rule is published
			// through the property. PointSurveyResult is added as a related type of the stakeout
			// applications collection.
			var stakeoutApplications = RegisterCollectionCacheRule<StakeoutApplication, ApplicationEntity>(applications, false);
			stakeoutApplications.AddRelatedTypes(new[] { typeof(PointSurveyResult) });
			StakeoutApplications = stakeoutApplications;
			// The remaining four application subsets need no related types, so they are assigned
			// straight from the registration call.
			TPSTraverseApplications = RegisterCollectionCacheRule<TPSTraverseApplication, ApplicationEntity>(applications, false);
			CogoApplications = RegisterCollectionCacheRule<CogoApplication, ApplicationEntity>(applications, false);
			LevelLineApplications = RegisterCollectionCacheRule<LevelLineApplication, ApplicationEntity>(applications, false);
			LevelMeasureApplications = RegisterCollectionCacheRule<LevelMeasureApplication, ApplicationEntity>(applications, false);

			// The provider yields technical points and the lambda picks each one's AbstractPoint
			// as key, with GetTechnicalPointOrder passed as the last argument; the contour rules
			// below instead yield ready key-value pairs and pass null in the selector position.
			AbstractPointToHighestDisplayTechnicalPoint = this.RegisterRule(new LookupCacheRule<IAbstractPoint, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideForAll(), technicalPoint => technicalPoint.AbstractPoint, GetTechnicalPointOrder));
			AbstractPointToHighestTechnicalPoint = this.RegisterRule(new LookupCacheRule<IAbstractPoint, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideForAll(), technicalPoint => technicalPoint.AbstractPoint, GetTechnicalPointOrder));
			// Each cut-fill map contributes one key-value pair per contour. Contours are compared
			// with IdentifyableComparer rather than default equality, so a contour instance that
			// is a different object but the same item finds its map.
			ContourToCutFillMap = this.RegisterRule(new LookupCacheRule<IContour, CutFillMap>(this, () => From<CutFillMap>().ProvideForAll().SelectMany(cutFillMap => cutFillMap.Contours.Select(contour => new KeyValuePair<IContour, CutFillMap>(contour, cutFillMap))), null, IdentifyableComparer<IContour>.Instance));
			// Same pattern as the cut-fill map rule above: one pair per contour of each comparison
			// map, matched with IdentifyableComparer.
			ContourToComparisonMap = this.RegisterRule(new LookupCacheRule<IContour, ComparisonMap>(this, () => From<ComparisonMap>().ProvideForAll().SelectMany(comparisonMap => comparisonMap.Contours.Select(contour => new KeyValuePair<IContour, ComparisonMap>(contour, comparisonMap))), null, IdentifyableComparer<IContour>.Instance));
			// Surfaces are flattened to one pair per contour here, and to one pair per
			// unconstrained mesh on the next line. Both use identity comparers on the key type.
			ContourToSurface = this.RegisterRule(new LookupCacheRule<IContour, Surface>(this, () => From<Surface>().ProvideForAll().SelectMany(surface => surface.Contours.Select(contour => new KeyValuePair<IContour, Surface>(contour, surface))), null, IdentifyableComparer<IContour>.Instance));
			// Wrapping UnconstrainedMesh in a one-element array lets SelectMany yield zero or one
			// pair, and the null check drops surfaces without a mesh; a surface whose mesh is null
			// is simply absent from this lookup.
			MeshToSurface = this.RegisterRule(new LookupCacheRule<IUnconstrainedMesh, Surface>(this, () => From<Surface>().ProvideForAll().SelectMany(surface => new[] { surface.UnconstrainedMesh }.Where(mesh => mesh != null).Select(mesh => new KeyValuePair<IUnconstrainedMesh, Surface>(mesh, surface))), null, IdentifyableComparer<IUnconstrainedMesh>.Instance));
			// No comparer is passed here, unlike the contour and mesh lookups just above.
			ImageToPanorama = this.RegisterRule(new LookupCacheRule<IImage, Panorama>(this, () => From<Panorama>().ProvideForAll(), panorama => panorama.Image));
			// Unlike the other rules, this one is fed from all Entity content of the database
			// rather than from a typed From query.
			AbstractPointToEntities = this.RegisterRule(new AbstractPointToEntitiesCacheRule(this, Database.GetContent<Entity>));
			// The generic and the road staked-point rules read the same stakeout applications and
			// differ only in their rule class.
			AbstractPointToGenericStakedTechnicalPoints = this.RegisterRule(new AbstractPointToGenericStakedTechnicalPointsCacheRule(this, () => From<StakeoutApplication>().ProvideForAll()));
			AbstractPointToRoadStakedTechnicalPoints = this.RegisterRule(new AbstractPointToRoadStakedTechnicalPointsCacheRule(this, () => From<StakeoutApplication>().ProvideForAll()));
			// No comparer is passed, so MultiLookupCacheRule uses EntityIdComparer and files a
			// technical point only when its AbstractPoint is non-null and an Entity.
			AbstractPointToTechnicalPoints = this.RegisterRule(new MultiLookupCacheRule<IAbstractPoint, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideForAll(), technicalPoint => technicalPoint.AbstractPoint));
			// The Where filters on this line and the next are complementary, so each point
			// returned by ProvideAll lands in exactly one of the staked and library lookups.
			AbstractPointToStakedTechnicalPoints = this.RegisterRule(new MultiLookupCacheRule<IAbstractPoint, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideAll().Where(technicalPoint => technicalPoint.IsStaked()), technicalPoint => technicalPoint.AbstractPoint));
			AbstractPointToLibraryTechnicalPoints = this.RegisterRule(new MultiLookupCacheRule<IAbstractPoint, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideAll().Where(technicalPoint => !technicalPoint.IsStaked()), technicalPoint => technicalPoint.AbstractPoint));
			AbstractPointToLevelLineApplication = this.RegisterRule(new AbstractPointToLevelLineApplicationCacheRule(this, () => From<LevelLineApplication>().ProvideForAll()));
			AlignmentToFacilityPart = this.RegisterRule(new AlignmentToFacilityPartCacheRule(this, () => From<FacilityPart>().ProvideForAll()));
			AlignmentToRoadElement = this.RegisterRule(new AlignmentToRoadElementCacheRule(this, () => From<Road>().ProvideForAll()));
			AreaToSurface = this.RegisterRule(new AreaToSurfaceCacheRule(this, () => From<Surface>().ProvideForAll()));
			CogoResultToCogoApplication = this.RegisterRule(new CogoResultToCogoApplicationCacheRule(this, () => From<CogoApplication>().ProvideForAll()));
			CrossSectionComponentTemplateToRoad = this.RegisterRule(new CrossSectionComponentTemplateToRoadCacheRule(this, () => From<Road>().ProvideForAll()));
			// Each DataSourceTo rule files an entity under its DataSource; an entity whose
			// DataSource is null appears in none of them.
			DataSourceToApplications = this.RegisterRule(new MultiLookupCacheRule<IDataSource, ApplicationEntity>(this, () => From<ApplicationEntity>().ProvideForAll(), application => application.DataSource));
			DataSourceToCodeTables = this.RegisterRule(new MultiLookupCacheRule<IDataSource, CodeTable>(this, () => From<CodeTable>().ProvideForAll(), codeTable => codeTable.DataSource));
			DataSourceToFreeCodes = this.RegisterRule(new MultiLookupCacheRule<IDataSource, FreeCode>(this, () => From<FreeCode>().ProvideForAll(), freeCode => freeCode.DataSource));
			DataSourceToMeasurementsByTarget = this.RegisterRule(new MultiLookupCacheRule<IDataSource, MeasurementEntity>(this, () => From<MeasurementEntity>().ProvideForAll(), measurement => measurement.DataSource));
			DataSourceToFeatures = this.RegisterRule(new MultiLookupCacheRule<IDataSource, FeatureEntity>(this, () => From<FeatureEntity>().ProvideForAll(), feature => feature.DataSource));
			// Intervals expose their data source through a DataSource() method call, not a
			// property.
			DataSourceToGNSSIntervals = this.RegisterRule(new MultiLookupCacheRule<IDataSource, GNSSInterval>(this, () => From<GNSSInterval>().ProvideForAll(), interval => interval.DataSource()));
			DataSourceToGNSSTracks = this.RegisterRule(new MultiLookupCacheRule<IDataSource, GNSSTrack>(this, () => From<GNSSTrack>().ProvideForAll(), track => track.DataSource));
			DataSourceToGNSSMessageGroups = this.RegisterRule(new MultiLookupCacheRule<IDataSource, GNSSMessageGroup>(this, () => From<GNSSMessageGroup>().ProvideForAll(), messageGroup => messageGroup.DataSource));
			DataSourceToGroupables = this.RegisterRule(new MultiLookupCacheRule<IDataSource, Groupable>(this, () => From<Groupable>().ProvideForAll(), groupable => groupable.DataSource));
			DataSourceToImages = this.RegisterRule(new MultiLookupCacheRule<IDataSource, Image>(this, () => From<Image>().ProvideForAll(), image => image.DataSource));
			DataSourceToLevelLineApplications = this.RegisterRule(new MultiLookupCacheRule<IDataSource, LevelLineApplication>(this, () => From<LevelLineApplication>().ProvideForAll(), levelLineApplication => levelLineApplication.DataSource));
			DataSourceToLevelMeasureApplications = this.RegisterRule(new MultiLookupCacheRule<IDataSource, LevelMeasureApplication>(this, () => From<LevelMeasureApplication>().ProvideForAll(), levelMeasureApplication => levelMeasureApplication.DataSource));
			DataSourceToSetups = this.RegisterRule(new MultiLookupCacheRule<IDataSource, SetupEntity>(this, () => From<SetupEntity>().ProvideForAll(), setup => setup.DataSource));
			DataSourceToTechnicalPoints = this.RegisterRule(new MultiLookupCacheRule<IDataSource, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideForAll(), technicalPoint => technicalPoint.DataSource));
			EntityToImage = this.RegisterRule(new EntityToImageCacheRule(this, () => From<Image>().ProvideForAll()));
			EntityToTransfomationSets = this.RegisterRule(new EntityToTransfomationSetCacheRule(this, () => From<TransformationSet>().ProvideForAll()));
			LineToSurface = this.RegisterRule(new LineToSurfaceCacheRule(this, () => From<Surface>().ProvideForAll()));
			// OfType passes on only the measurements that implement ICompositeMeasurement; all
			// others are never seen by this rule.
			MeasurementToCompositeMeasurement = this.RegisterRule(new MeasurementToCompositeMeasurementCacheRule(this, () => From<MeasurementEntity>().ProvideForAll().OfType<ICompositeMeasurement>()));
			ScanToScanGroup = this.RegisterRule(new ScanToScanGroupCacheRule(this, () => From<ScanGroup>().ProvideForAll()));
			// These Setup lookups key each measurement by its Source, narrowing the value type
			// line by line to TPS measurements, TPS instrument measurements and GNSS baselines.
			SetupToMeasurement = this.RegisterRule(new MultiLookupCacheRule<ISetup, MeasurementEntity>(this, () => From<MeasurementEntity>().ProvideForAll(), measurement => measurement.Source));
			SetupToTPSMeasurement = this.RegisterRule(new MultiLookupCacheRule<ISetup, TPSMeasurement>(this, () => From<TPSMeasurement>().ProvideForAll(), measurement => measurement.Source));
			SetupToTPSInstrumentMeasurement = this.RegisterRule(new MultiLookupCacheRule<ISetup, TPSInstrumentMeasurement>(this, () => From<TPSInstrumentMeasurement>().ProvideForAll(), tpsInstrumentMeasurement => tpsInstrumentMeasurement.Source));
			SetupToGNSSBaseline = this.RegisterRule(new MultiLookupCacheRule<ISetup, GNSSBaseline>(this, () => From<GNSSBaseline>().ProvideForAll(), gnssBaseline => gnssBaseline.Source));
			// GNSS chains are keyed by their Reference setup, not by a Source.
			SetupToGNSSChain = this.RegisterRule(new MultiLookupCacheRule<ISetup, GNSSChain>(this, () => From<GNSSChain>().ProvideForAll(), gnssChain => gnssChain.Reference));
			// Images are keyed by InstrumentSetup and scans on the next line by Setup.
			SetupToImage = this.RegisterRule(new MultiLookupCacheRule<ISetup, Image>(this, () => From<Image>().ProvideForAll(), image => image.InstrumentSetup));
			SetupToScan = this.RegisterRule(new MultiLookupCacheRule<ISetup, Scan>(this, () => From<Scan>().ProvideForAll(), scan => scan.Setup));
			SiteToGNSSPlanning = this.RegisterRule(new MultiLookupCacheRule<ISite, GNSSPlanning>(this, () => From<GNSSPlanning>().ProvideForAll(), gnssPlanning => gnssPlanning.Site));
			// Keys a baseline by the abstract point of its source. The target-side lookup further
			// down keys by the target's abstract point instead, so one baseline can appear under
			// two different points.
			SourceAbstractPointToGNSSBaseline = this.RegisterRule(new MultiLookupCacheRule<IAbstractPoint, GNSSBaseline>(this, () => From<GNSSBaseline>().ProvideForAll(), gnssBaseline => gnssBaseline.SourceAbstractPoint()));
			// The string-line rules read the same FacilityPart and Road sources as the alignment
			// rules registered earlier.
			StringLineToFacilityPart = this.RegisterRule(new StringLineToFacilityPartCacheRule(this, () => From<FacilityPart>().ProvideForAll()));
			StringLineToRoadElement = this.RegisterRule(new StringLineToRoadElementCacheRule(this, () => From<Road>().ProvideForAll()));
			// This rule also receives the catalog besides the cut-fill map source.
			SurfaceToCutFillMap = this.RegisterRule(new SurfaceToCutFillMapCacheRule(this, catalog, () => From<CutFillMap>().ProvideForAll()));
			// Keys a baseline by the setup of its target, not by its own setup as
			// SetupToGNSSBaseline does.
			TargetSetupToGNSSBaseline = this.RegisterRule(new MultiLookupCacheRule<ISetup, GNSSBaseline>(this, () => From<GNSSBaseline>().ProvideForAll(), gnssBaseline => gnssBaseline.Target));
			TargetAbstractPointToGNSSBaseline = this.RegisterRule(new MultiLookupCacheRule<IAbstractPoint, GNSSBaseline>(this, () => From<GNSSBaseline>().ProvideForAll(), gnssLSB => gnssLSB.TargetAbstractPoint()));
			// A dedicated rule class over all features, not a MultiLookupCacheRule with a
			// selector.
			TechnicalPointToFeature = this.RegisterRule(new TechnicalPointToFeatureCacheRule(this, () => From<FeatureEntity>().ProvideForAll()));
			// The same rule type is registered three times and differs only in the two boolean
			// arguments. The arguments are true/true here, true/false on the next line and
			// false/true after that.
			TechnicalPointToImageGroup = this.RegisterRule(new TechnicalPointToImageGroupCacheRule(this, () => From<ImageGroup>().ProvideForAll(), true, true));
			TechnicalPointToStereoPairApplicationImageGroup = this.RegisterRule(new TechnicalPointToImageGroupCacheRule(this, () => From<ImageGroup>().ProvideForAll(), true, false));
			TechnicalPointToMvsApplicationImageGroup = this.RegisterRule(new TechnicalPointToImageGroupCacheRule(this, () => From<ImageGroup>().ProvideForAll(), false, true));
			// Each application type that refers to technical points has its own rule class, fed
			// only from that application type.
			TechnicalPointToLevelMeasureApplication = this.RegisterRule(new TechnicalPointToLevelMeasureApplicationCacheRule(this, () => From<LevelMeasureApplication>().ProvideForAll()));
			TechnicalPointToLevelLineApplication = this.RegisterRule(new TechnicalPointToLevelLineApplicationCacheRule(this, () => From<LevelLineApplication>().ProvideForAll()));
			TechnicalPointToStakeoutApplication = this.RegisterRule(new TechnicalPointToStakeoutApplicationCacheRule(this, () => From<StakeoutApplication>().ProvideForAll()));
			AuxiliaryPointToCogoApplication = this.RegisterRule(new AuxiliaryPointToCogoApplicationCacheRule(this, () => From<CogoApplication>().ProvideForAll()));
			TechnicalPointToCogoApplication = this.RegisterRule(new TechnicalPointToCogoApplicationCacheRule(this, () => From<CogoApplication>().ProvideForAll()));
			// A multi lookup, so one technical point can reach many measurements; the next line
			// uses a single-value LookupCacheRule for reduced measurements.
			TechnicalPointToMeasurement = this.RegisterRule(new MultiLookupCacheRule<ITechnicalPoint, MeasurementEntity>(this, () => From<MeasurementEntity>().ProvideForAll(), measurement => measurement.SourceTechnicalPoint()));
			TechnicalPointToTPSReducedMeasurement = this.RegisterRule(new LookupCacheRule<ITechnicalPoint, TPSReducedMeasurement>(this, () => From<TPSReducedMeasurement>().ProvideForAll(), measurement => measurement.SourceTechnicalPoint()));
			// The setup point is cast to ITechnicalPoint so it can serve as the key. The two lines
			// that follow do the same for TPS and GNSS instrument setups.
			TechnicalPointToSetup = this.RegisterRule(new MultiLookupCacheRule<ITechnicalPoint, SetupEntity>(this, () => From<SetupEntity>().ProvideForAll(), setupEntity => ((ITechnicalPoint)setupEntity.SetupTechnicalPoint())));
			TechnicalPointToTPSInstrumentSetup = this.RegisterRule(new MultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup>(this, () => From<TPSInstrumentSetup>().ProvideForAll(), tpsInstrumentSetup => ((ITechnicalPoint)tpsInstrumentSetup.SetupTechnicalPoint)));
			TechnicalPointToGNSSInstrumentSetup = this.RegisterRule(new MultiLookupCacheRule<ITechnicalPoint, GNSSInstrumentSetupEntity>(this, () => From<GNSSInstrumentSetupEntity>().ProvideForAll(), gnssInstrumentSetup => ((ITechnicalPoint)gnssInstrumentSetup.SetupTechnicalPoint)));
			// Keyed by the foresight point of each observation. The two rules after it key by the
			// source point.
			TargetTechnicalPointToSetupObservation = this.RegisterRule(new TechnicalPointToSetupObservationCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll(), observation => observation.TargetTechnicalPoint()));
			TargetSourceTechnicalPointToSetupObservation = this.RegisterRule(new TechnicalPointToSetupObservationCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll(), observation => observation.TargetSourceTechnicalPoint()));
			ScaleSourceTechnicalPointToSetupObservation = this.RegisterRule(new TechnicalPointToSetupObservationCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll(), observation => observation.ScaleSourceTechnicalPoint()));
			// Keyed by each instrument measurement's Calibration; the next two lines key by
			// Correction and InstrumentInfo the same way.
			TPSCalibrationToTPSInstrumentMeasurement = this.RegisterRule(new MultiLookupCacheRule<ITPSCalibration, TPSInstrumentMeasurement>(this, () => From<TPSInstrumentMeasurement>().ProvideForAll(), measurement => measurement.Calibration));
			TPSCorrectionToTPSMeasurement = this.RegisterRule(new MultiLookupCacheRule<ITPSCorrection, TPSMeasurement>(this, () => From<TPSMeasurement>().ProvideForAll(), measurement => measurement.Correction));
			TPSInstrumentInfoToTPSInstrumentSetup = this.RegisterRule(new MultiLookupCacheRule<ITPSInstrumentInfo, TPSInstrumentSetup>(this, () => From<TPSInstrumentSetup>().ProvideForAll(), tpsInstrumentSetup => tpsInstrumentSetup.InstrumentInfo));
			// Both traverse rules read all TPSTraverseApplication objects and differ only in the
			// key they index.
			TPSInstrumentSetupToTPSTraverseApplication = this.RegisterRule(new TPSInstrumentSetupToTPSTraverseApplicationCacheRule(this, () => From<TPSTraverseApplication>().ProvideForAll()));
			TPSMeasurementToTPSTraverseApplication = this.RegisterRule(new TPSMeasurementToTPSTraverseApplicationCacheRule(this, () => From<TPSTraverseApplication>().ProvideForAll()));
			// Fed from two sources: the TPS instrument setups and the traverse applications.
			TPSReducedMeasurementToApplication = this.RegisterRule(new TPSReducedMeasurementToApplicationCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll(), () => From<TPSTraverseApplication>().ProvideForAll()));
			// Reflector() is a method call on each measurement, like SourceTechnicalPoint() and
			// DataSource() elsewhere in this method.
			TPSReflectorToTPSMeasurement = this.RegisterRule(new MultiLookupCacheRule<ITPSReflector, TPSMeasurement>(this, () => From<TPSMeasurement>().ProvideForAll(), measurement => measurement.Reflector()));
			// Three dedicated rule classes over the same TPS instrument setups, one per kind of
			// target: sets of angles, measured foresights and setup targets.
			TPSSetsOfAnglesTargetToTPSInstrumentSetup = this.RegisterRule(new TPSSetsOfAnglesTargetToTPSInstrumentSetupCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll()));
			TPSMeasureForesightTargetToTPSInstrumentSetup = this.RegisterRule(new TPSMeasureForesightTargetToTPSInstrumentSetupCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll()));
			TPSSetupTargetToTPSInstrumentSetup = this.RegisterRule(new TPSSetupTargetToTPSInstrumentSetupCacheRule(this, () => From<TPSInstrumentSetup>().ProvideForAll()));
			// Keyed by each transformation set's Ellipsoid, with the default comparer, so only
			// entity keys are filed.
			EllipsoidToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<IEllipsoid, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.Ellipsoid));
			// Projections, CscsModels and the three transformation lists each yield several keys
			// per set. One transformation set is therefore found under every item it references.
			ProjectionToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<IProjection, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.Projection));
			GeoidModelToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<IGeoidModel, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.GeoidModel));
			CscsModelToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<ICscsModel, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.CscsModel));
			// These three rules share the key type ITransformation but each reads a different
			// property, so a transformation used as datum in one set and as local in another is
			// found in two different lookups.
			DatumTransformationToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<ITransformation, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.DatumTransformation));
			LocalTransformationToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<ITransformation, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.LocalTransformation));
			ProjectedTransformationToTransformationSets = this.RegisterRule(new MultiLookupCacheRule<ITransformation, TransformationSet>(this, () => From<TransformationSet>().ProvideForAll(), transformationSet => transformationSet.ProjectedTransformation));
			// A dedicated rule over all transformation sets, separate from the datum, local and
			// projected lookups above.
			TransformationToTransformationSets = this.RegisterRule(new TransformationToTransformationSetCacheRule(this, () => From<TransformationSet>().ProvideForAll()));
			// Image groups feed two rules: one keyed by image, the next by setup.
			ImageToImageGroup = this.RegisterRule(new ImageToImageGroupCacheRule(this, () => From<ImageGroup>().ProvideForAll()));
			SetupToImageGroup = this.RegisterRule(new SetupToImageGroupCacheRule(this, () => From<ImageGroup>().ProvideForAll()));
			GNSSInstrumentSetupToGNSSPppTechnicalPoints = this.RegisterRule(new MultiLookupCacheRule<IGNSSInstrumentSetup, TechnicalPoint>(this, () => From<TechnicalPoint>().ProvideForAll(), technicalPoint => (IGNSSInstrumentSetup)null));
			// Keyed by each GNSS instrument setup's Interval.
			GNSSIntervalToGNSSInstrumentSetups = this.RegisterRule(new MultiLookupCacheRule<IGNSSInterval, GNSSInstrumentSetupEntity>(this, () => From<GNSSInstrumentSetupEntity>().ProvideForAll(), gnssIS => gnssIS.Interval));
			GNSSTrackToGNSSChains = this.RegisterRule(new MultiLookupCacheRule<IGNSSTrack, GNSSChain>(this, () => From<GNSSChain>().ProvideForAll(), gnssChain => gnssChain.Track));
			// The field assigned here is passed as an input to the final registration of this
			// method.
			GNSSTrackToGNSSIntervals = this.RegisterRule(new MultiLookupCacheRule<IGNSSTrack, GNSSInterval>(this, () => From<GNSSInterval>().ProvideForAll(), gnssInterval => gnssInterval.Track));
			// The lambda's return type picks the constructor: when Images is a sequence of IImage,
			// the multi-key form is used and each trajectory is filed under every image it lists.
			ImageToMvsTrajectories = this.RegisterRule(new MultiLookupCacheRule<IImage, MvsTrajectory>(this, () => From<MvsTrajectory>().ProvideForAll(), m => m.Images));
			ImageGroupToMvsTrajectories = this.RegisterRule(new ImageGroupToMvsTrajectoriesCacheRule(this, () => From<MvsTrajectory>().ProvideForAll()));
			// Keys trajectories by DataSource, alongside the other DataSourceTo rules registered
			// above.
			DataSourceToMvsTrajectories = this.RegisterRule(new MultiLookupCacheRule<IDataSource, MvsTrajectory>(this, () => From<MvsTrajectory>().ProvideForAll(), mvsTrajectory => mvsTrajectory.DataSource));
			// This rule takes the GNSSTrackToGNSSIntervals rule as an input, so it must stay below
			// the line that assigns that field.
			GNSSIntervalToGNSSChains = this.RegisterRule(new GNSSIntervalToGNSSChainCacheRule(this, GNSSTrackToGNSSIntervals, () => From<GNSSChain>().ProvideForAll()));
		}
	}
}
