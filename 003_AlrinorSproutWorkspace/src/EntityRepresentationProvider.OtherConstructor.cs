/*
 * Sets up a new representation provider. It keeps the given query cache, starts two empty
 * thread-safe dictionaries keyed by strings, and registers one factory delegate for each supported
 * value type. The factories are first written as an ordered list of type and factory pairs. That
 * list is then turned into a dictionary keyed by the exact Type, and each entry keeps its list
 * position next to its factory. Every delegate is bound to this instance, so each provider gets
 * its own factory table.
 */
namespace Alrinor.Sprout.Workspace
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Services.Policy;
    using Alrinor.Sprout.Geomatics.AlgorithmModels.Extensions;
    using Alrinor.Sprout.Geomatics.AlgorithmModels.PlanarAdjustment;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.GeoTiff.KeyManagement.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.GeoTiff.KeyManagement.CoordinateTransformations;
    using Alrinor.Sprout.Geomatics.GeoTiff.KeyManagement.HorizontalCrs;
    using Alrinor.Sprout.Geomatics.GeoTiff.KeyManagement.VerticalCrs;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Media3d.Picking;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Workspace.Components.Annotation;
    using Alrinor.Sprout.Workspace.Components.Base;
    using Alrinor.Sprout.Workspace.Components.Group;
    using Alrinor.Sprout.Workspace.Conformation.Optimization;
    using Alrinor.Sprout.Workspace.Conformation.Optimization.Constraints;
    using Alrinor.Sprout.Workspace.Conformation.Optimization.Parameters;
    using Alrinor.Sprout.Workspace.Conformation.Optimization.Parameters.Calibration;
    using Alrinor.Sprout.Workspace.Conformation.Optimization.ParameterUtilities;
    using Alrinor.Sprout.Workspace.Conformation.Optimization.Solvers;
    using Alrinor.Sprout.Workspace.Editing.Operations;
    using Alrinor.Sprout.Workspace.Geometry.AlgorithmModels.PlanarRegistration;
    using Alrinor.Sprout.Workspace.Geometry.Pipeline.Operations;
    using Alrinor.Sprout.Workspace.Representations.Primitives;
    using Alrinor.Sprout.Workspace.Sensors.EventLogging;
    using Alrinor.Sprout.Workspace.Sensors.Media;
    using Alrinor.Sprout.Workspace.Sensors.Media.RecurringObservation;
    using Alrinor.Sprout.Workspace.Session;
    using NLog;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The default implementation of the entity representation provider.
    /// This implementation handles the delayed and parallel creation of entity representations.
    /// All entity representations are cached using the provided query cache.
    /// </summary>
    public sealed partial class EntityRepresentationProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRepresentationProvider"/> class.
        /// </summary>
        /// <param name="queryCache">The underlying cache.</param>
        public EntityRepresentationProvider(IQueryCache queryCache)
        {
            // Only the reference to the caller's cache is kept, so this provider and the caller
            // share the same cache object. The assignment comes before the factory table is built,
            // but the table holds delegates and does not call them here, so no factory runs during
            // construction.
            this.queryCache = queryCache;
            // Starts empty. Each string key maps to a SyncedHashSet of strings. Both the outer
            // dictionary and the sets are concurrent types, so the map and its sets can be read
            // and changed from several threads without an outside lock, which matters because
            // representations may be created in parallel.
            this.entityDependencies = new ConcurrentDictionary<string, SyncedHashSet<string>>();
            // Holds the created cache items keyed by string and starts empty. A
            // ConcurrentDictionary lets parallel creation paths add and read entries at the same
            // time. This dictionary and the one above are separate, so keeping the two consistent
            // with each other is left to the code that fills them.
            this.entityRepresentationCache = new ConcurrentDictionary<string, EntityRepresentationCacheItem>();

            //
            // Setup the entity representation factories responsible for the creation of entity representations.
            // Since inheritance is not considered for this kind of mapping, the create factories are prioritized
            // judging on how close the target type is from the input type (we typically look for IComponent values,
            // not for a fiber, geometry, or sensor value).
            //
            var factories = new List<KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>>()
            {
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Camera), this.CreateCameraRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(BoundaryMask), this.CreateBoundaryMaskRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(FiberMask), this.CreateFiberMaskRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(AlignmentSourceMask), this.CreateAlignmentSourceMaskRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(PointCloud), this.CreatePointCloudRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(MeasurementSet), this.CreateMeasurementSetRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(ProxyShadingGroup), this.CreateProxyShadingGroupRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Image), this.CreateImageRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(ImageProcessingSequence), this.CreateImageProcessingSequenceRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(ImageCollection), this.CreateImageCollectionRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(ImageProcessingSequenceCollection), this.CreateImageSequenceCollectionRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Color), this.CreateColorRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Editable<Color>), this.CreateEditableColorRepresentation), 
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GeoTagType), this.CreateGeoTagTypeRepresentation), 
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Layer), this.CreateLayerRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(CompositeLayer), this.CreateCompositeLayerRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(EditableFiberAttributesSnapshot), this.CreateEditableFiberAttributesSnapshotRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Failed<string, bool>), this.CreateFailedBooleanRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Failed<string, Color>), this.CreateFailedColorRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Failed<string, int>), this.CreateFailedIntegerRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Failed<string, Editable<Color>>), this.CreateFailedEditableColorRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Failed<string, string>), this.CreateFailedStringRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(FibersByComponentVisitor.GenericNoFibersFound), this.CreateGenericNoFibersFoundRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GCPSettings), this.CreateGCPSettingsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GCPAlignmentOptions), this.CreateGCPAlignmentOptionsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GCPManagementData), this.CreateGCPManagementDataRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(CoordinateTransformation), this.CreateCoordinateTransformationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GGeoTiffVerticalCrsForEllipsoidHeight), this.CreateGGeoTiffVerticalCrsForEllipsoidHeightRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(HelmertTransformation), this.CreateHelmertTransformationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GeoTiffMapParameters), this.CreateGeoTiffMapParametersRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GeoTiffCrs), this.CreateGeoTiffCrsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GeoTiffCrsWithGeogeoid), this.CreateGeoTiffCrsWithGeogeoidRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GGeoTiffGeogCrs), this.CreateGGeoTiffGeogCrsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GGeoTiffProjectedCrs), this.CreateGGeoTiffProjectedCrsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Eop00Parameters), this.CreateEop00ParametersRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(LocalHorizontalCs), this.CreateLocalHorizontalCsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(NormalEstimationSettings), this.CreateNormalEstimationSettingsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(EstimatedPointCloudSource), this.CreateEstimatedPointCloudSourceRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(NtripPointCloudSource), this.CreateNtripPointCloudSourceRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(WaveformPointCloudSource), this.CreateWaveformPointCloudSourceRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(uint), this.CreateUInt32Representation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(PointInfo), this.CreatePointInfoRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(short), this.CreateInt16Representation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(SGScene), this.CreateSGSceneRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(StepAndRepeatSettings), this.CreateStepAndRepeatSettingsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(SigmaSettings), this.CreateSigmaSettingsRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Spoint), this.CreateSpointRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Observation), this.CreateObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(AngleObservation), this.CreateAngleObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(AzimuthObservation), this.CreateAzimuthObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(DistanceObservation), this.CreateDistanceObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GnssBaselineObservation), this.CreateGnssBaselineObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GpsBaseLineObservation), this.CreateGpsBaseLineObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(HeightDifferenceObservation), this.CreateHeightDifferenceObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(DirectHeightObservation), this.CreateDirectHeightObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(PositionObservation), this.CreatePositionObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GPS_PositionObservation), this.CreateGPS_PositionObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(TriangulationObservation), this.CreateTriangulationObservationRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GCP), this.CreateGCPRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(RegisteredGCP), this.CreateRegisteredGCPRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(ObservedGCP), this.CreateObservedGCPRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Subset), this.CreateSubsetRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(FiberSubset), this.CreateFiberSubsetRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GenericSubset), this.CreateGenericSubsetRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(TargetGroup), this.CreateTargetGroupRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Target), this.CreateTargetRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(Nat17BinaryCollection), this.CreateNat17BinaryCollectionRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(TransformationHelmertStrategyAlbers), this.CreateTransformationHelmertStrategyAlbersRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(AlbersPlanarCsMapProjection), this.CreateAlbersPlanarCsMapProjectionRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(AlbersProjectedCsMapParameters), this.CreateAlbersProjectedCsMapParametersRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(LambertConformalConicPlanarCsMapProjection), this.CreateLambertConformalConicPlanarCsMapProjectionRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(LambertConformalConicProjectedCsMapParameters), this.CreateLambertConformalConicProjectedCsMapParametersRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(TransverseMercatorProjectedCsMapParameters), this.CreateTransverseMercatorProjectedCsMapParametersRepresentation),
                new KeyValuePair<Type, Func<IMetadataProvider, EntityRepresentationCacheItem>>(typeof(GeodeticCoordinateTransformationStrategy), this.CreateGeodeticCoordinateTransformationStrategyRepresentation)
            };

            // The indexed overload of Select passes each pair's position in the list as i. Camera
            // becomes (0, CreateCameraRepresentation), BoundaryMask becomes (1, ...), and
            // PointCloud becomes (4, ...). A ConcurrentDictionary does not keep insertion order,
            // so this stored index is the only record of list order once the local list goes out
            // of scope. Keys match exact types only: Observation and AngleObservation have
            // separate entries, and Failed<string, bool> and Failed<string, int> are different
            // closed types. The constructor throws ArgumentException if the same Type appears
            // twice in the list, so any new entry must use a type that is not already listed.
            this.representationFactories = new ConcurrentDictionary<Type, Tuple<int, Func<IMetadataProvider, EntityRepresentationCacheItem>>>(factories.Select((factory, i) => new KeyValuePair<Type, Tuple<int, Func<IMetadataProvider, EntityRepresentationCacheItem>>>(factory.Key, Tuple.Create(i, factory.Value))));
        }
    }
}
