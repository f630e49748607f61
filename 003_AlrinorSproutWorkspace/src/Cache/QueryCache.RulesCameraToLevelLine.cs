/*
 * Exposes the query cache's rule objects as properties of three kinds: collection rules holding
 * cached objects of one type, lookup rules, and multi lookup rules keyed by one interface type
 * that resolve objects of a concrete type, such as IDataSource to Image. Every rule property with
 * a private setter can be assigned only from within QueryCache, so callers can read a rule but
 * never replace it. FacilityParts, Features and Images instead return backing fields. The
 * remaining members report batch-query state: how many entities are held for batch queries,
 * whether batch queries are ignored, and whether loading counts as finished.
 */
namespace Alrinor.Sprout.Workspace.Cache
{
	using System.Linq;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Cache;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Dom.Infrastructure;
	using Alrinor.Sprout.Dom.Imaging;
	using Alrinor.Sprout.Dom.Cogo;
	using Alrinor.Sprout.Dom.Cogo.Applications;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Dom.Project;
	using Alrinor.Sprout.Dom.Level;
	using Alrinor.Sprout.Dom.Level.Applications;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Cache;
	using Alrinor.Sprout.Dom.Infrastructure.Road;
	using CodeTable = Alrinor.Sprout.Dom.Coding.CodeTable;
	using Alrinor.Sprout.Dom.Bim;

	/// <summary>
	/// Cache of queried objects
	/// </summary>
	public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
	{
		/// <summary>
		/// Like the other lookup properties, this is keyed by an interface (ICameraCalibration) but
		/// yields concrete objects (Image), so any implementation of the interface can be used as a
		/// key.
		/// </summary>
		public IMultiLookupCacheRule<ICameraCalibration, Image> CameraCalibrationToImage { get; private set; }
		public ICollectionCacheRule<CameraFlightTemplate> CameraFlightTemplates { get; private set; }
		/// <summary>
		/// A separate Image collection from Images, which returns the images field rather than an
		/// auto-property.
		/// </summary>
		public ICollectionCacheRule<Image> CameraPoseImages { get; private set; }
		public ICollectionCacheRule<CodeLookupTable> CodeLookupTables { get; private set; }
		public ICollectionCacheRule<CodeTable> CodeTables { get; private set; }
		public ICollectionCacheRule<CogoApplication> CogoApplications { get; private set; }
		public IMultiLookupCacheRule<ICogoResult, CogoApplication> CogoResultToCogoApplication { get; private set; }
		public ICollectionCacheRule<ComparisonMap> ComparisonMaps { get; private set; }
		/// <summary>
		/// ContourToComparisonMap, ContourToCutFillMap and ContourToSurface share the IContour key
		/// type but resolve to different owner types, so the rule must be chosen by the owner type
		/// wanted.
		/// </summary>
		public ILookupCacheRule<IContour, ComparisonMap> ContourToComparisonMap { get; private set; }
		public ILookupCacheRule<IContour, CutFillMap> ContourToCutFillMap { get; private set; }
		public ILookupCacheRule<IContour, Surface> ContourToSurface { get; private set; }
		public IMultiLookupCacheRule<ICrossSectionComponentTemplate, Road> CrossSectionComponentTemplateToRoad { get; private set; }
		public ICollectionCacheRule<CrossSectionTemplate> CrossSectionTemplates { get; private set; }
		public ICollectionCacheRule<CscsModel> CscsModels { get; private set; }
		public IMultiLookupCacheRule<ICscsModel, TransformationSet> CscsModelToTransformationSets { get; private set; }
		public ICollectionCacheRule<CutFillMap> CutFillMaps { get; private set; }
		public ICollectionCacheRule<DataSource> DataSources { get; private set; }
		public IMultiLookupCacheRule<IDataSource, ApplicationEntity> DataSourceToApplications { get; private set; }
		public IMultiLookupCacheRule<IDataSource, CodeTable> DataSourceToCodeTables { get; private set; }
		public IMultiLookupCacheRule<IDataSource, FeatureEntity> DataSourceToFeatures { get; private set; }
		public IMultiLookupCacheRule<IDataSource, FreeCode> DataSourceToFreeCodes { get; private set; }
		/// <summary>
		/// DataSourceToGNSSAlmanacMessageGroups and DataSourceToGNSSMessageGroups have identical
		/// key and value types but are separate properties, so they are told apart only by name.
		/// </summary>
		public IMultiLookupCacheRule<IDataSource, GNSSMessageGroup> DataSourceToGNSSAlmanacMessageGroups { get; private set; }
		public IMultiLookupCacheRule<IDataSource, GNSSInterval> DataSourceToGNSSIntervals { get; private set; }
		public IMultiLookupCacheRule<IDataSource, GNSSMessageGroup> DataSourceToGNSSMessageGroups { get; private set; }
		public IMultiLookupCacheRule<IDataSource, GNSSTrack> DataSourceToGNSSTracks { get; private set; }
		public IMultiLookupCacheRule<IDataSource, Groupable> DataSourceToGroupables { get; private set; }
		public IMultiLookupCacheRule<IDataSource, Image> DataSourceToImages { get; private set; }
		public IMultiLookupCacheRule<IDataSource, OperationAuditLogEntry> DataSourceToImportResultAuditLogEntry { get; private set; }
		public IMultiLookupCacheRule<IDataSource, LevelLineApplication> DataSourceToLevelLineApplications { get; private set; }
		public IMultiLookupCacheRule<IDataSource, LevelMeasureApplication> DataSourceToLevelMeasureApplications { get; private set; }
		public IMultiLookupCacheRule<IDataSource, MeasurementEntity> DataSourceToMeasurementsByTarget { get; private set; }
		public IMultiLookupCacheRule<IDataSource, MvsTrajectory> DataSourceToMvsTrajectories { get; private set; }
		public IMultiLookupCacheRule<IDataSource, SetupEntity> DataSourceToSetups { get; private set; }
		public IMultiLookupCacheRule<IDataSource, TechnicalPoint> DataSourceToTechnicalPoints { get; private set; }
		public IMultiLookupCacheRule<ITransformation, TransformationSet> DatumTransformationToTransformationSets { get; private set; }
		public ICollectionCacheRule<Ellipsoid> Ellipsoids { get; private set; }
		public IMultiLookupCacheRule<IEllipsoid, TransformationSet> EllipsoidToTransformationSets { get; private set; }
		/// <summary>
		/// Sums the Count of every value in the entities map; for example, two entries holding 3
		/// and 5 entities give 8.
		/// </summary>
		public int EntityBatchQueryCount
		{
			get
			{
				// Returning 0 when entities is null or its lazy value has not been created keeps
				// this getter from reading Value, so reading the count never forces the map into
				// existence.
				if (this.entities == null || !this.entities.IsValueCreated)
				{
					return 0;
				}

				// Summing goes through Select and Sum over every pair, so the cost grows with the
				// number of entries in the map.
				return this.entities.Value.Select(pair => pair.Value.Count).Sum();
			}
		}

		public IMultiLookupCacheRule<IEntity, Image> EntityToImage { get; private set; }
		public IMultiLookupCacheRule<IEntity, TransformationSet> EntityToTransfomationSets { get; private set; }
		/// <summary>
		/// Returns the facilityParts field as it stands when read, so the result depends on when
		/// that field is assigned.
		/// </summary>
		public ICollectionCacheRule<FacilityPart> FacilityParts => this.facilityParts;
		public ICollectionCacheRule<FeatureEntity> Features => this.features;
		public ICollectionCacheRule<FreeCode> FreeCodes { get; private set; }
		public ICollectionCacheRule<GenericSettings> GenericSettings { get; private set; }
		public ICollectionCacheRule<GeoidModel> GeoidModels { get; private set; }
		public IMultiLookupCacheRule<IGeoidModel, TransformationSet> GeoidModelToTransformationSets { get; private set; }
		public ICollectionCacheRule<GeoreferencedImage> GeoreferencedImages { get; private set; }
		public ICollectionCacheRule<GNSSAntenna> GNSSAntennas { get; private set; }
		public ICollectionCacheRule<GNSSBaseline> GNSSBaselines { get; private set; }
		public ICollectionCacheRule<GNSSChain> GNSSChains { get; private set; }
		public ICollectionCacheRule<GNSSInstrumentSetupEntity> GNSSInstrumentSetups { get; private set; }
		public IMultiLookupCacheRule<IGNSSInstrumentSetup, Image> GNSSInstrumentSetupToCameraPoseImages { get; private set; }
		public IMultiLookupCacheRule<IGNSSInstrumentSetup, TechnicalPoint> GNSSInstrumentSetupToGNSSPppTechnicalPoints { get; private set; }
		public ICollectionCacheRule<GNSSInterval> GNSSIntervals { get; private set; }
		public IMultiLookupCacheRule<IGNSSInterval, GNSSChain> GNSSIntervalToGNSSChains { get; private set; }
		public IMultiLookupCacheRule<IGNSSInterval, GNSSInstrumentSetupEntity> GNSSIntervalToGNSSInstrumentSetups { get; private set; }
		public ICollectionCacheRule<GNSSMessageGroup> GNSSMessageGroups { get; private set; }
		public ICollectionCacheRule<GNSSPlanning> GNSSPlannings { get; private set; }
		public ICollectionCacheRule<GNSSProcessingResult> GNSSProcessingResults { get; private set; }
		public ICollectionCacheRule<GNSSReferenceStation> GNSSReferenceStations { get; private set; }
		public ICollectionCacheRule<GNSSTrack> GNSSTracks { get; private set; }
		public IMultiLookupCacheRule<IGNSSTrack, GNSSChain> GNSSTrackToGNSSChains { get; private set; }
		public IMultiLookupCacheRule<IGNSSTrack, GNSSInstrumentSetupEntity> GNSSTrackToGNSSInstrumentSetups { get; private set; }
		public IMultiLookupCacheRule<IGNSSTrack, GNSSInterval> GNSSTrackToGNSSIntervals { get; private set; }
		public ICollectionCacheRule<Groupable> Groupables { get; private set; }
		public ICollectionCacheRule<IfcModel> IfcModels { get; private set; }

		/// <summary>
		/// Both accessors only read or write the ignoreBatchQuery field, with no check and no other
		/// effect.
		/// </summary>
		public bool IgnoreBatchQuery
		{
			get
			{
				return ignoreBatchQuery;
			}

			set
			{
				ignoreBatchQuery = value;
			}
		}

		public ICollectionCacheRule<ImageGroup> ImageGroups { get; private set; }
		public IMultiLookupCacheRule<IImageGroup, MvsTrajectory> ImageGroupToMvsTrajectories { get; private set; }
		/// <summary>
		/// Unlike CameraPoseImages, this returns the images field directly rather than an
		/// auto-property.
		/// </summary>
		public ICollectionCacheRule<Image> Images => this.images;
		public IMultiLookupCacheRule<IImage, ImageGroup> ImageToImageGroup { get; private set; }
		public IMultiLookupCacheRule<IImage, MvsTrajectory> ImageToMvsTrajectories { get; private set; }

		/// <summary>
		/// Among the rules keyed by IImage, this is the only single lookup rule; ImageToImageGroup
		/// and ImageToMvsTrajectories are multi lookup rules.
		/// </summary>
		public ILookupCacheRule<IImage, Panorama> ImageToPanorama { get; private set; }

		public ICollectionCacheRule<InventoryDefinition> InventoryDefinitions { get; private set; }

		public bool IsLoaded
		{
			get
			{
				// When batchQueryTypes is empty there is nothing to batch-load, so the cache
				// counts as loaded whatever isLoaded holds; with, say, two batch query types, the
				// isLoaded field alone decides.
				if (this.batchQueryTypes.Count == 0)
				{
					return true;
				}

				// Reached only when at least one batch query type exists.
				return isLoaded;
			}
		}

		public ICollectionCacheRule<JobResult> JobResults { get; private set; }

		public ICollectionCacheRule<Layer> Layers { get; private set; }

		/// <summary>
		/// Holds LevelLineApplication objects as a collection, while
		/// DataSourceToLevelLineApplications resolves the same type from an IDataSource key.
		/// </summary>
		public ICollectionCacheRule<LevelLineApplication> LevelLineApplications { get; private set; }
	}
}
