/*
 * Declares, for the sealed partial QueryCache class, the cache rules that callers reach through
 * IQueryCache. There are three kinds: collection rules that each hold one entity type, and lookup
 * and multi-lookup rules keyed by an interface type such as ISetup or ITechnicalPoint that return
 * concrete classes. Most rules are auto-properties with private setters. Only QueryCache's own
 * members can assign them, and they read as null until that happens. Seven rules are get-only
 * properties that return a field of the class, so callers see whatever that field currently holds.
 * None of the rules is built, filled or queried here.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Cogo.Applications;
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
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Workspace.Cache
{
	public sealed partial class QueryCache : IQueryCache, IObjectReferenceResolver
	{
		/// <inheritdoc />
		public ICollectionCacheRule<LevelMeasureApplication> LevelMeasureApplications
		{
			// The setter is private, so only members of QueryCache can replace this rule. There is
			// no initializer, so a read made before any assignment returns null.
			get;
			private set;
		}

		/// <inheritdoc />
		public ICollectionCacheRule<Area> LibraryAreas { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Line> LibraryLines { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<LineStyle> LibraryLineStyles { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Surface> LibrarySurfaces { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<TechnicalPoint> LibraryTechnicalPoints { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Line> Lines
		{
			// Without a setter, the rule can't be swapped through this property. Each read returns
			// the lines field as it is at that moment, so a later reassignment of the field inside
			// the class reaches every caller. LibraryLines has the same type,
			// ICollectionCacheRule<Line>, so the compiler will not flag one being passed where the
			// other is meant.
			get
			{
				return lines;
			}
		}

		/// <inheritdoc />
		public ICollectionCacheRule<LineStyle> LineStyles
		{
			// LibraryLineStyles shares the type ICollectionCacheRule<LineStyle>, so choosing
			// between the two depends only on which property is named.
			get;
			private set;
		}

		/// <inheritdoc />
		public IMultiLookupCacheRule<ILine, Surface> LineToSurface
		{
			// The key type is the ILine interface rather than the Line class, so any ILine
			// implementation fits the key type. Results come back typed as the concrete Surface.
			get;
			private set;
		}

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITransformation, TransformationSet> LocalTransformationToTransformationSets { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<AdjustmentResult> LoopsResults
		{
			// PreAnalysisResults uses the same type, ICollectionCacheRule<AdjustmentResult>. A
			// swap between these two rules compiles without complaint.
			get;
			private set;
		}

		/// <inheritdoc />
		public ICollectionCacheRule<MeasurementEntity> Measurements
		{
			// This returns the measurements field directly and cannot be assigned from outside.
			// SetupToMeasurement and TechnicalPointToMeasurement also yield MeasurementEntity, the
			// element type of this collection.
			get
			{
				return measurements;
			}
		}

		/// <inheritdoc />
		public IMultiLookupCacheRule<IMeasurement, ICompositeMeasurement> MeasurementToCompositeMeasurement { get; private set; }

		/// <inheritdoc />
		public ILookupCacheRule<IUnconstrainedMesh, Surface> MeshToSurface { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<MvsProcessingResult> MvsProcessingResults { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<MvsTrajectory> MvsTrajectorys { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<OperationAuditLogEntry> OperationAuditLogEntries
		{
			// This returns the operationAuditLogEntries field. OperationAuditLogHistory holds the
			// same element type but is set through its private setter, so the two rules are
			// assigned in different ways within the class.
			get
			{
				return operationAuditLogEntries;
			}
		}

		/// <inheritdoc />
		public ICollectionCacheRule<OperationAuditLogEntry> OperationAuditLogHistory
		{
			// This has the same type as OperationAuditLogEntries. Keeping them apart depends on
			// using the right property name, not on the compiler.
			get;
			private set;
		}

		/// <inheritdoc />
		public ILookupCacheRule<IGeoreferencedImage, ImageGroup> OrthophotoToImageGroup { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Panorama> Panoramas { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<AdjustmentResult> PreAnalysisResults { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITransformation, TransformationSet> ProjectedTransformationToTransformationSets { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Projection> Projections { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IProjection, TransformationSet> ProjectionToTransformationSets { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<ProjectReference> ProjectReferences { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Result> Results
		{
			// This returns the results field. Its element type, Result, differs from the
			// AdjustmentResult held by LoopsResults and PreAnalysisResults, so these rules cannot
			// be mixed up.
			get
			{
				return results;
			}
		}

		/// <inheritdoc />
		public ICollectionCacheRule<Road> Roads { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> ScaleSourceTechnicalPointToSetupObservation { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<ScanGroup> ScanGroups { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Scan> Scans { get; private set; }

		/// <inheritdoc />
		public ILookupCacheRule<IScan, ImageGroup> ScanToImageGroup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IScan, Panorama> ScanToPanorama { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IScan, ScanGroup> ScanToScanGroup { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<SetupEntity> Setups
		{
			// This returns the setups field. Many of the multi-lookup rules below take ISetup as
			// their key, and the values this collection holds are typed as the concrete
			// SetupEntity.
			get
			{
				return setups;
			}
		}

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, GNSSBaseline> SetupToGNSSBaseline { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, GNSSChain> SetupToGNSSChain { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, Image> SetupToImage { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, ImageGroup> SetupToImageGroup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, MeasurementEntity> SetupToMeasurement { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, Panorama> SetupToPanorama { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, Scan> SetupToScan { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, TPSInstrumentMeasurement> SetupToTPSInstrumentMeasurement { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, TPSMeasurement> SetupToTPSMeasurement { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Site> Sites { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISite, GNSSPlanning> SiteToGNSSPlanning { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IAbstractPoint, GNSSBaseline> SourceAbstractPointToGNSSBaseline { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<TechnicalPoint> StakedTechnicalPoints { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<StakeoutApplication> StakeoutApplications { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Alignment> StringLines { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IAlignment, FacilityPart> StringLineToFacilityPart { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IAlignment, Pair<Road, IRoadElement>> StringLineToRoadElement { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<Surface> Surfaces
		{
			// This returns the surfaces field. LibrarySurfaces shares the type
			// ICollectionCacheRule<Surface>, and MeshToSurface and LineToSurface also return
			// Surface values.
			get
			{
				return surfaces;
			}
		}

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISurface, CutFillMap> SurfaceToCutFillMap { get; private set; }

		/// <inheritdoc />
		public ILookupCacheRule<ISurface, ImageGroup> SurfaceToImageGroup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<IAbstractPoint, GNSSBaseline> TargetAbstractPointToGNSSBaseline { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ISetup, GNSSBaseline> TargetSetupToGNSSBaseline { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> TargetSourceTechnicalPointToSetupObservation { get; private set; }

		/// <inheritdoc />
		public ILookupCacheRule<ISurface, Octree<Triangle>> TargetSurfaceOctrees { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, TPSSetupObservation> TargetTechnicalPointToSetupObservation { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<TechnicalPoint> TechnicalPoints
		{
			// This returns the technicalPoints field. LibraryTechnicalPoints and
			// StakedTechnicalPoints are also ICollectionCacheRule<TechnicalPoint>, so three rules
			// share one type here. Likewise, ScaleSourceTechnicalPointToSetupObservation,
			// TargetSourceTechnicalPointToSetupObservation and
			// TargetTechnicalPointToSetupObservation all map ITechnicalPoint to
			// TPSSetupObservation, and only their names tell them apart.
			get
			{
				return technicalPoints;
			}
		}

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, CogoApplication> TechnicalPointToCogoApplication { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, FeatureEntity> TechnicalPointToFeature { get; private set; }
		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, GNSSInstrumentSetupEntity> TechnicalPointToGNSSInstrumentSetup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> TechnicalPointToImageGroup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, LevelLineApplication> TechnicalPointToLevelLineApplication { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, LevelMeasureApplication> TechnicalPointToLevelMeasureApplication { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, MeasurementEntity> TechnicalPointToMeasurement { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> TechnicalPointToMvsApplicationImageGroup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, PointSurveyResult> TechnicalPointToPointSurveyResult { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, SetupEntity> TechnicalPointToSetup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, StakeoutApplication> TechnicalPointToStakeoutApplication { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, ImageGroup> TechnicalPointToStereoPairApplicationImageGroup { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITechnicalPoint, TPSInstrumentSetup> TechnicalPointToTPSInstrumentSetup { get; private set; }

		/// <inheritdoc />
		public ILookupCacheRule<ITechnicalPoint, TPSReducedMeasurement> TechnicalPointToTPSReducedMeasurement { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<TimeSeriesPointResult> TimeSeriesPointResults { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITPSCalibration, TPSInstrumentMeasurement> TPSCalibrationToTPSInstrumentMeasurement { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITPSCorrection, TPSMeasurement> TPSCorrectionToTPSMeasurement { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITPSInstrumentInfo, TPSInstrumentSetup> TPSInstrumentInfoToTPSInstrumentSetup { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<TPSInstrumentMeasurement> TPSInstrumentMeasurements { get; private set; }

		/// <inheritdoc />
		public ICollectionCacheRule<TPSInstrumentSetup> TPSInstrumentSetups { get; private set; }

		/// <inheritdoc />
		public IMultiLookupCacheRule<ITPSInstrumentSetup, TPSTraverseApplication> TPSInstrumentSetupToTPSTraverseApplication { get; private set; }
	}
}
