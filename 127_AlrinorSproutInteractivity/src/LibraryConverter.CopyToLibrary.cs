/*
 * Checks whether shapes from a source drawing can be copied into the library, and copies them
 * either as technical points or as converted features. The copy methods read the project's CAD
 * conversion settings and a maximum error derived from the distance unit settings. They seed a
 * name provider with the existing point ids, convert each shape, assign code and layer, and submit
 * every create operation as one single-or-composite operation through the catalog history. Sources
 * whose data format is listed in ImmutableCodeAndLayerDataSources keep their source layer (and,
 * for points, their code) instead of getting a new one.
 */
namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime;
    using System.Collections.Concurrent;


    public abstract partial class LibraryConverter
    {
        /// <summary>
        /// Data formats whose code and layer assignment is carried over from the source. Every
        /// lookup first checks that the format string is non-empty, so Contains is never called
        /// with a null format.
        /// </summary>
        private static readonly HashSet<string> ImmutableCodeAndLayerDataSources;

        /// <summary>
        /// The order of the checks matters. IFC objects and technical points are decided before the
        /// IFeature test, because they need not be features. A figure qualifies only if its shape
        /// has line segments. For lines, areas, surfaces and block references, a curve shape must
        /// pass CanCopyCurve. A polygon needs every outer boundary to pass, so a polygon with no
        /// outer boundaries counts as copyable. Any other shape of those kinds is accepted.
        /// </summary>
        public static bool CanCopyFeature(Alrinor.Sprout.Geometry.Contracts.IContainsShape containsShape)
        {
            if (containsShape is Alrinor.Sprout.Dom.Bim.IfcObject)
                return GetShape(containsShape) != null;

            if (containsShape is Alrinor.Sprout.Dom.TechnicalPoint technicalPoint)
                return GetAbstractPoint(technicalPoint) is Alrinor.Sprout.Dom.VirtualAbstractPoint;

            var featureEntity = containsShape as Alrinor.Sprout.Dom.Features.IFeature;
            if (featureEntity == null || GetFeatureShape(featureEntity) == null || IsFeatureExcluded(featureEntity))
                return false;

            if (containsShape is Alrinor.Sprout.Dom.Features.IFigure)
                return GetShape(containsShape) is Alrinor.Sprout.Geometry.Contracts.IContainsLineSegments;

            if (!(containsShape is Alrinor.Sprout.Dom.Features.ILine) && !(containsShape is Alrinor.Sprout.Dom.Features.IArea) && !(containsShape is Alrinor.Sprout.Dom.Features.ISurface) && !(containsShape is Alrinor.Sprout.Dom.Features.IBlockReference))
                return false;

            var curve = containsShape.Shape as Alrinor.Sprout.Geometry.Contracts.ICurve;
            if (curve != null)
                return CanCopyCurve(curve);

            var polygon = GetShape(containsShape) as Alrinor.Sprout.Geometry.Shapes.Polygon;
            if (polygon != null)
                return polygon.OuterBoundaries.All(CanCopyCurve);

            return true;
        }

        /// <summary>
        /// True only for a non-excluded feature whose shape yields at least one vertex. Shapes that
        /// do not contain vertices are checked through their construction vertices instead.
        /// </summary>
        public static bool CanCopyFeaturePoints(Alrinor.Sprout.Dom.Features.IFeature feature)
        {
            if (IsFeatureExcluded(feature) || GetFeatureShape(feature) == null)
                return false;

            if (GetFeatureShape(feature) is Alrinor.Sprout.Geometry.Contracts.IContainsVertices vertexContainer)
                return vertexContainer.GetVertices().Any();

            return ((Alrinor.Sprout.Geometry.Contracts.IShape)GetFeatureShape(feature)).GetConstructionVertices().Any();
        }

        public static void CopyFeaturePointsToLibrary(Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext, IEnumerable<Alrinor.Sprout.Geometry.Contracts.IContainsShape> containsShapes, Action<Alrinor.Sprout.Dom.ITechnicalPoint[]> onOperationFinished = null)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            // The list is built only when a callback is given. Without one, points stays null and
            // nothing is collected.
            var points = onOperationFinished != null ? new List<Alrinor.Sprout.Dom.TechnicalPoint>() : null;

            var conversionSettings = ((Alrinor.Sprout.Workspace.Project.ProjectPerspective)documentContext.Perspective).CADConversionSettings.Current;
            var maximumError = ComputeMaximumError(documentContext.UnitSettings.Current.DistanceUnitPrecision, documentContext.UnitSettings.Current.DistanceUnit);
            var pointNameTemplate = conversionSettings.PointNameTemplate;

            // Ids of all current abstract points, handed to the name provider together with the
            // template and naming scheme used for new point names.
            var existingPointNames = documentContext.QueryCache.AbstractPoints.Select(point => point.PointId).ToHashSet();

            var operations = new List<Alrinor.Sprout.Operations.Operation>();

            var nameProvider = new NameProvider(existingPointNames, pointNameTemplate, conversionSettings.PointNamingScheme);
            // Shared by every item in the batch, so all the layer setters below work from one
            // name-to-layer dictionary for the whole call.
            var layersByName = new Dictionary<string, Alrinor.Sprout.Dom.Features.Layer>();
            foreach (var containsShape in containsShapes)
            {
                // Starts true and is cleared only for sources whose data format is immutable. In
                // that case the code and layer come from the source rather than being newly set.
                var shouldSetNewLayer = true;
                Alrinor.Sprout.Geometry.Contracts.IShape shape;
                string codeId = null;
                IDictionary<string, object> attributes = null;
                var layerEntity = CreateFeature(containsShape)?.Layer;
                if (containsShape is Alrinor.Sprout.Dom.Features.IBlockReference blockReference)
                {
                    var block = blockReference.Block;
                    // A block reference without a block is skipped, and no points or operations
                    // are produced for it.
                    if (block == null)
                        continue;

                    var transform = blockReference.BlockTransform;
                    // The translation is reduced by the block origin, and the result becomes the
                    // single point of a one-point strip.
                    transform.Translation -= block.Origin;

                    shape = new Alrinor.Sprout.Geometry.Shapes.LineSegmentStrip(Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ)
                    {
                        new Alrinor.Sprout.Geometry.Shapes.Point3(transform.Translation, Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ)
                    };
                }
                else if (containsShape is Alrinor.Sprout.Dom.ITechnicalPoint oldPoint)
                {
                    shape = new Alrinor.Sprout.Geometry.Shapes.LineSegmentStrip(Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ)
                    {
                        new Alrinor.Sprout.Geometry.Shapes.Point3(oldPoint)
                    };

                    // Only points backed by an abstract point can inherit that point's layer and
                    // the code id and attributes of its first code instance. Otherwise the layer
                    // from CreateFeature stays in use.
                    if (oldPoint.AbstractPoint is Alrinor.Sprout.Dom.IAbstractPoint existingPoint)
                    {
                        if (!string.IsNullOrEmpty(oldPoint.DataSource?.DataFormat) && ImmutableCodeAndLayerDataSources.Contains(oldPoint.DataSource.DataFormat))
                        {
                            shouldSetNewLayer = false;

                            layerEntity = existingPoint.Layer;
                            var codeInstance = existingPoint.CodeInstances?.FirstOrDefault();
                            if (codeInstance != null)
                            {
                                codeId = codeInstance.CodeId;
                                attributes = codeInstance.Attributes;
                            }
                        }
                    }
                }
                else
                {
                    shape = containsShape.Shape;
                    // Other shapes are converted as they are. An immutable format only switches to
                    // the source-based setter and keeps the layer taken from CreateFeature, with
                    // no code or attributes.
                    if (!string.IsNullOrEmpty((containsShape as Alrinor.Sprout.Dom.Features.IFeature)?.DataSource?.DataFormat) && ImmutableCodeAndLayerDataSources.Contains((containsShape as Alrinor.Sprout.Dom.Features.IFeature).DataSource.DataFormat))
                    {
                        shouldSetNewLayer = false;
                    }
                }

                var replaceExistingPoints = ShouldReplacePoints(containsShape);
                // A fresh visitor is built per item, so NewTechnicalPoints holds only the points
                // created for this shape. The shared name provider still sees every name already
                // used in the batch.
                var visitor = new PointConvertingVisitor(nameProvider, conversionSettings, replaceExistingPoints, GetCoordinateReferenceSystem(conversionSettings, containsShape), maximumError);
                visitor.Visit(shape);
                if (shouldSetNewLayer)
                    SetCodeAndLayer(documentContext, visitor.NewTechnicalPoints, layerEntity, layersByName);
                else
                    SetCodeAndLayerFromSource(documentContext, visitor.NewTechnicalPoints, layerEntity, layersByName, codeId, attributes);
                operations.AddRange(visitor.NewTechnicalPoints.Select(Alrinor.Sprout.Operations.Operation.Factory.NewCreateOperation));
                points?.AddRange(visitor.NewTechnicalPoints);
            }

            // The operations from all items are recorded as one operation. The callback receives
            // the collected points, or null when no callback list was made.
            documentContext.Catalog.History.Do(Alrinor.Sprout.Operations.Operation.Factory.NewSingleOrCompositeOperation(operations), operation => onOperationFinished?.Invoke(points?.ToArray()), Alrinor.Sprout.Operations.Contracts.OperationNotificationOptions.Always);
        }

        public static void CopyFeaturesToLibrary(Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext, IEnumerable<Alrinor.Sprout.Geometry.Contracts.IContainsShape> originalFeatures)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            // A new empty layer dictionary is used for this batch. The completion callback does
            // nothing.
            var newFeatures = CreateLibraryFeatures(documentContext, originalFeatures, out var newTechnicalPoints, new Dictionary<string, Alrinor.Sprout.Dom.Features.Layer>());
            CreateEntities(documentContext, newFeatures, newTechnicalPoints, _ => { });
        }

        public static Alrinor.Sprout.Dom.Features.FeatureEntity CopyFeatureToLibrary(Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext, Alrinor.Sprout.Geometry.Contracts.IContainsShape containsShape, Action<ICollection<Alrinor.Sprout.Dom.Features.IFeature>> succeeded)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");

            // The converted feature gets a fresh id of its own type; its points are passed to the
            // layer setters and to the create step below.
            var originalFeature = CreateFeature(containsShape);
            var conversionSettings = ((Alrinor.Sprout.Workspace.Project.ProjectPerspective)documentContext.Perspective).CADConversionSettings.Current;
            var maximumError = ComputeMaximumError(documentContext.UnitSettings.Current.DistanceUnitPrecision, documentContext.UnitSettings.Current.DistanceUnit);
            var nameProvider = new NameProvider(documentContext.QueryCache.AbstractPoints.Select(point => point.PointId).ToHashSet(), conversionSettings.PointNameTemplate, conversionSettings.PointNamingScheme);

            var newFeature = ConvertFeature(conversionSettings, nameProvider, originalFeature, containsShape, maximumError, out var newPointGeometry);
            newFeature.FeatureId = GenerateConvertedFeatureId(documentContext, newFeature.GetType());

            // Layer and code assignment runs only when the source carries a layer. Otherwise the
            // feature and its points are created without it.
            if (containsShape is Alrinor.Sprout.Dom.Features.IContainsLayer containsLayer)
            {
                var layersByName = new Dictionary<string, Alrinor.Sprout.Dom.Features.Layer>();
                // For immutable formats, both the feature and its point geometry take their layer
                // from the source. For other formats, SetCodeAndLayer assigns code and layer anew.
                // In both cases the points use the source's layer.
                if (!string.IsNullOrEmpty(originalFeature.DataSource?.DataFormat) && ImmutableCodeAndLayerDataSources.Contains(originalFeature.DataSource.DataFormat))
                {
                    SetLayerFromSource(documentContext, containsLayer, newFeature, layersByName);
                    SetLayerFromSource(documentContext, newPointGeometry, containsLayer.Layer, layersByName);
                }
                else
                {
                    SetCodeAndLayer(documentContext, containsLayer, newFeature, layersByName);
                    SetCodeAndLayer(documentContext, newPointGeometry, containsLayer.Layer, layersByName);
                }
            }

            CreateEntities(documentContext, new[] { newFeature }, newPointGeometry, succeeded);

            // The feature is returned right after CreateEntities hands the operation to the
            // history. Completion is reported through succeeded.
            return newFeature;
        }

        public static void Initialize()
        {
            // Pairs with Uninitialize, which unregisters the same commands.
            RegisterCommands();
        }

        public static void Uninitialize()
        {
            UnregisterCommands();
        }

        public static void CreateEntities(Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext, ICollection<Alrinor.Sprout.Dom.Features.IFeature> newFeatures, IEnumerable<Alrinor.Sprout.Dom.TechnicalPoint> newTechnicalPoints, Action<ICollection<Alrinor.Sprout.Dom.Features.IFeature>> succeeded)
        {
            // Only FeatureEntity instances become create operations, and they are placed before
            // the technical points. Features of other types still reach succeeded, because the
            // callback receives the full newFeatures collection.
            var operations = newFeatures.OfType<Alrinor.Sprout.Dom.Features.FeatureEntity>().Select(Alrinor.Sprout.Operations.Operation.Factory.NewCreateOperation)
                .Concat(newTechnicalPoints.Select(Alrinor.Sprout.Operations.Operation.Factory.NewCreateOperation));

            var operation = Alrinor.Sprout.Operations.Operation.Factory.NewSingleOrCompositeOperation(operations);

            documentContext.Catalog.History.Do(operation, _ => succeeded(newFeatures), Alrinor.Sprout.Operations.Contracts.OperationNotificationOptions.Always);
        }

        internal static double ComputeMaximumError(int precision, Alrinor.Sprout.Math.Units.LinearUnit units)
        {
            double maximumError;
            // A precision from 0 to 5 gives 10 to the power of minus precision; for example,
            // precision 3 gives 0.001. Any value outside that range, such as 7 or -1, falls back
            // to 1e-6.
            if (precision < 0 || precision > 5)
                maximumError = 1e-6;
            else
                maximumError = Math.Pow(10.0, -precision);

            // The value is taken as meters. For any other unit it is passed through
            // Distance.ToValue with that unit, and meters are left unchanged.
            if (units != Alrinor.Sprout.Math.Units.LinearUnit.Meter)
                maximumError = Alrinor.Sprout.Math.Units.Distance.ToValue(maximumError, units);

            return maximumError;
        }
    }
}
