/*
 * Builds the highlight overlay for a selection, answers which layers, entities and shapes belong
 * to given object references, and rebuilds the shape set when entities are reloaded. Selected
 * items are split into object references and loose triangles. References are looked up in
 * entityShapeMap, restyled from the predefined highlighting layer's style, and handed to the
 * graphics view model under highlightLock. The layer and shape query dispatches on the kind of
 * each reference and reports hits through callbacks whose true result means that category is
 * satisfied. Reload clears entityShapeMap, dataSourceReferenceLayers and nonBoundingBoxExtending
 * before refilling them, so later queries and highlights only see shapes from the latest load.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility.Collections;
using static Alrinor.Sprout.Utility.Diagnostics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Handles all <see cref="IShape"/> instances in 3D graphics context
    /// </summary>
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
        /// <summary>
        /// Collects one styled copy per accepted shape of each selected reference, plus one mesh
        /// built from the loose triangles, and hands them all to HighlightShapes in a single call.
        /// Two styles come from the highlighting layer's style: highlightingStyle has transparent
        /// shading so only strokes show, and meshStyle fills surfaces with the stroke colour.
        /// </summary>
        private void HighlightEntities(IEnumerable<IObjectReference> selectedEntityReferences, IEnumerable<IShape> selectedShapes, CancellationToken? cancellationToken)
        {
            // if highlighting layer is hidden then show nothing
            var predefinedLayer = Context.PredefinedLayers.Highlighting;
            if (!predefinedLayer.IsVisible)
            {
                return;
            }

            // Transparent shading leaves only the outline visible, which suits line-like and
            // composite shapes.
            var highlightingStyle = new FeatureStyle(predefinedLayer.Style)
            {
                ShadingColor = Color.Transparent,
            };
            var strokeColor = highlightingStyle.StrokeColor;
            // The stroke colour with alpha 200 becomes the fill of meshStyle, so highlighted
            // surfaces take the layer's stroke colour while what lies behind can still show
            // through.
            strokeColor.A = 200;
            var meshStyle = new FeatureStyle(predefinedLayer.Style)
            {
                ShadingColor = strokeColor,
            };

            List<LayeredStyledShape> shapesToHighlight = new List<LayeredStyledShape>();

            foreach (var entityReference in selectedEntityReferences)
            {
                // References without registered shapes add nothing. Cancellation is still checked
                // for them below.
                if (entityShapeMap.TryGetShapes(entityReference, out IList<LayeredStyledShape> shapes))
                {
                    // Each shape falls to the first matching branch, so the order of these type
                    // tests decides its style. A Solid that is also a CompositeShape, for example,
                    // is treated as composite.
                    foreach (var shape in shapes.Where(s => AcceptShape(s.Layer, s)))
                    {
                        if (shape.Shape is PointCloud)
                        {
                            // Point clouds are added unchanged, keeping their own style and layer.
                            shapesToHighlight.Add(shape);
                        }
                        else if (shape.Shape is CompositeShape)
                        {
                            // The composite is wrapped with highlightingStyle and put on the
                            // highlighting layer. The object reference is carried over only when
                            // the original shape had one.
                            shapesToHighlight.Add(shape.ObjectReference != null
                                ? new LayeredStyledShape(shape.ObjectReference,
                                    new CompositeShape(shape.Shape, highlightingStyle), highlightingStyle, predefinedLayer)
                                : new LayeredStyledShape(new CompositeShape(shape.Shape, highlightingStyle),
                                    highlightingStyle, predefinedLayer));
                        }
                        else if (shape.Shape is Solid || shape.Shape is IMesh mesh && mesh.GetHasNormals())
                        {
                            // Solids and meshes that carry normals are filled with meshStyle. The
                            // `&&` binds tighter than `||`, so a mesh without normals falls
                            // through to the later branches.
                            shapesToHighlight.Add(new LayeredStyledShape(shape, meshStyle, predefinedLayer));
                        }
                        else if (typeof(IEntity).IsAssignableFrom(entityReference.RootType))
                        {
                            // For entity references, only shapes that have no reference of their
                            // own, or whose reference equals the selected one, are highlighted.
                            // Shapes that belong to other objects under the same key are skipped.
                            if (shape.ObjectReference == null || Equals(entityReference, shape.ObjectReference))
                            {
                                shapesToHighlight.Add(new LayeredStyledShape(shape, meshStyle, predefinedLayer));
                            }
                        }
                        else
                        {
                            // The highlight keeps the shape's filled or unfilled look. A
                            // non-transparent shading colour gives meshStyle. A null ShapeStyle
                            // makes the comparison null, not false, so it gets highlightingStyle,
                            // the same as a transparent shading colour.
                            shapesToHighlight.Add(
                                new LayeredStyledShape(shape,
                                    shape.ShapeStyle?.ShadingColor.IsTransparent() == false
                                        ? meshStyle
                                        : highlightingStyle,
                                    predefinedLayer));
                        }
                    }
                }

                // Checked after each reference, so a cancelled highlight stops between references
                // and the view model is never called.
                cancellationToken?.ThrowIfCancellationRequested();
            }

            // All selected triangles are merged into a single mesh. If the selection holds no
            // triangles the mesh has zero faces and nothing is added.
            var tinMesh = new TinMesh(selectedShapes.OfType<Triangle>());
            if (tinMesh.FaceCount > 0)
            {
                // Plane normals are computed before the mesh is added with meshStyle, matching the
                // rule above that filled meshes need normals.
                tinMesh.CalculateNormals(MeshNormalCalculationMethod.Plane);
                shapesToHighlight.Add(new LayeredStyledShape(tinMesh, meshStyle, predefinedLayer));
            }

            HighlightShapes(shapesToHighlight, cancellationToken);
        }

        /// <summary>
        /// Entry point for a list of selected items. The work runs through ExecuteAndLogTime at
        /// Debug level, so its duration shows up in the log.
        /// </summary>
        private void HighlightEntities(IEnumerable<SelectedItem> selectedItems, CancellationToken? cancellationToken)
        {
            ExecuteAndLogTime(() => Highlight(selectedItems, cancellationToken), "highlight", Logger, LogLevel.Debug);

            void Highlight(IEnumerable<SelectedItem> items, CancellationToken? token)
            {
                var entityReferences = new List<IObjectReference>();
                var entityShapes = new List<IShape>();

                // A null item sequence is treated as empty, which highlights nothing and still
                // clears any previous highlight through the view model.
                foreach (var selectedItem in items ?? Enumerable.Empty<SelectedItem>())
                {
                    // An item with an object reference is always highlighted by reference, even if
                    // it also carries a selection extension. Extensions that are not triangles are
                    // ignored.
                    if (selectedItem.ObjectReference != null)
                    {
                        entityReferences.Add(selectedItem.ObjectReference);
                    }
                    else if (selectedItem.SelectionExtension is Alrinor.Sprout.Geometry.Shapes.Triangle)
                    {
                        entityShapes.Add((IShape)selectedItem.SelectionExtension);
                    }

                    token?.ThrowIfCancellationRequested();
                }

                HighlightEntities(entityReferences, entityShapes, token);
            }
        }

        private void HighlightEntitiesAsync(IEnumerable<SelectedItem> selectedItems)
        {
            // Runs the highlight on a task without a cancellation token, so it cannot be
            // cancelled. Exceptions are left to the continuation attached below, because nothing
            // awaits the task.
            var task = Task.Factory.StartNew(() => HighlightEntities(selectedItems, null));
            task.ContinueWithErrorLogging();
        }

        /// <summary>
        /// Replaces the current highlight with the given shapes. An empty collection is still
        /// passed on, and FireShapesHighlighted is raised only when at least one shape is
        /// highlighted.
        /// </summary>
        private void HighlightShapes(IReadOnlyCollection<LayeredStyledShape> shapes, CancellationToken? cancellationToken = null)
        {
            // Before a model is loaded there is nothing to highlight against. The call returns
            // without touching the view model or invalidating.
            if (!modelLoaded)
            {
                return;
            }

            // The lock serialises highlights that may arrive together, for instance from the
            // background task started by HighlightEntitiesAsync, so the view model update and its
            // event are not interleaved.
            lock (highlightLock)
            {
                graphicsViewModel.Highlight(shapes, cancellationToken);

                if (shapes.Count > 0)
                {
                    FireShapesHighlighted();
                }
            }

            // The redraw request is made outside the lock so that waiting highlights are not held
            // up by it.
            Invalidate();
        }

        /// <summary>
        /// Re-raises the point cloud loaded event with the original sender and arguments.
        /// </summary>
        private void OnPointCloudLoaded(object sender, PointCloudLoadedEventArgs arg)
            => PointCloudLoaded.Invoke(sender, arg);

        /// <summary>
        /// Tells whether the given box fits inside the manager's current BoundingBox, with a
        /// tolerance factor of 1.001. Inverted boxes, and any exception while comparing, give
        /// false; the exception is logged as a warning.
        /// </summary>
        private bool IsWithinExistingBounds(AxisAlignedBox boundingBox)
        {
            try
            {
                // Both boxes are modified below, so the current box is read into a local and the
                // parameter copy is changed instead of the stored value.
                var currentBB = BoundingBox;

                // If any dimension lacks a bounding box, do not calculate transformation to avoid arithmetic errors.
                // When the model is compressed, shapes might not have valid bounding box for all dimensions.
                if (currentBB.Max.X < currentBB.Min.X || boundingBox.Max.X < boundingBox.Min.X
                    || currentBB.Max.Y < currentBB.Min.Y || boundingBox.Max.Y < boundingBox.Min.Y
                    || currentBB.Max.Z < currentBB.Min.Z || boundingBox.Max.Z < boundingBox.Min.Z)
                {
                    return false;
                }

                // When the X extent of the given box holds double.MinValue at either end, the X
                // ranges of both boxes are set to 0..0, so that axis cannot decide the containment
                // test. The Y and Z blocks below follow the same rule.
                var currentBBSize = boundingBox.Min.X == double.MinValue || boundingBox.Max.X == double.MinValue;
                var newBBSize = boundingBox.Min.X == double.MinValue || boundingBox.Max.X == double.MinValue;
                if (currentBBSize && newBBSize)
                {
                    currentBB.Min.X = 0;
                    currentBB.Max.X = 0;
                    boundingBox.Min.X = 0;
                    boundingBox.Max.X = 0;
                }

                currentBBSize = boundingBox.Min.Y == double.MinValue || boundingBox.Max.Y == double.MinValue;
                newBBSize = boundingBox.Min.Y == double.MinValue || boundingBox.Max.Y == double.MinValue;
                if (currentBBSize && newBBSize)
                {
                    currentBB.Min.Y = 0;
                    currentBB.Max.Y = 0;
                    boundingBox.Min.Y = 0;
                    boundingBox.Max.Y = 0;
                }

                currentBBSize = boundingBox.Min.Z == double.MinValue || boundingBox.Max.Z == double.MinValue;
                newBBSize = boundingBox.Min.Z == double.MinValue || boundingBox.Max.Z == double.MinValue;
                if (currentBBSize && newBBSize)
                {
                    currentBB.Min.Z = 0;
                    currentBB.Max.Z = 0;
                    boundingBox.Min.Z = 0;
                    boundingBox.Max.Z = 0;
                }

                // Example: a current box of X 0..10 and a given box of X 0..10.005 is likely
                // accepted because of the 1.001 factor, while X 0..11 is not.
                return currentBB.FuzzyContainsOther(ref boundingBox, 1.001);
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "error calculating BB with empty results");
            }
            return false;
        }

        /// <summary>
        /// Fills three fresh sets for the given references, so callers always get non-null sets.
        /// With no document context, or with a null or empty reference list, the sets stay empty.
        /// Null entries in the list are skipped.
        /// </summary>
        private void QueryLayersAndShapes(IEnumerable<IObjectReference> entityReferences, out StringIdSet entities, out StringIdSet layers, out HashSet<LayeredStyledShape> shapes)
        {
            entities = new StringIdSet();
            layers = new StringIdSet();
            shapes = new HashSet<LayeredStyledShape>();
            if (Context.DocumentContext == null)
            {
                return;
            }

            var sources = entityReferences?.ToList();
            if (!(sources?.Count > 0)) { return; }

            var cache = Context.QueryCache;
            foreach (var entityReference in sources.Where(er => er != null))
            {
                QueryLayersAndShapes(Context.LayerProvider, cache, entityReference, entities, layers, shapes);
            }
        }

        private void QueryLayersAndShapes(LayerProvider layerProvider, QueryCache queryCache, IObjectReference entityReference, HashSet<string> entities, HashSet<string> layers, HashSet<LayeredStyledShape> shapes)
        {
            // Adapts the three sets to callbacks: HashSet.Add returns true only for a value not
            // already present, so each category counts as satisfied once a new item has been
            // added.
            QueryLayersAndShapes(layerProvider, queryCache, entityReference, new Func<string, bool>(e => entities.Add(e)), new Func<string, bool>(l => layers.Add(l)), new Func<LayeredStyledShape, bool>(s => shapes.Add(s)));
        }

        /// <summary>
        /// Reports the layers, entities and shapes related to one reference through the callbacks.
        /// A null callback means that category is not wanted and counts as already satisfied. Most
        /// loops stop calling a callback once it has returned true, so with set-backed callbacks
        /// each category gets at least one new item where one exists, not every match.
        /// </summary>
        private void QueryLayersAndShapes(LayerProvider layerProvider, QueryCache queryCache, IObjectReference entityReference, Func<string, bool> entities, Func<string, bool> layers, Func<LayeredStyledShape, bool> shapes)
        {
            // A reference to a layer known to the layer provider reports its id as both layer and
            // entity and stops there. An unknown layer falls through to the later kind checks.
            if (typeof(ILayer).IsAssignableFrom(entityReference.RootType) && layerProvider.TryGetLayer(entityReference.RootId, out var layer))
            {
                layers?.Invoke(entityReference.RootId);
                entities?.Invoke(entityReference.RootId);
                return;
            }
            else if (typeof(IDataSource).IsAssignableFrom(entityReference.RootType))
            {
                // Data sources with recorded layers feed those layer ids to the layer and entity
                // callbacks until each has accepted one. Example: with layers A and B, where the
                // entity set already holds A, entities(A) returns false and entities(B) returns
                // true, so the loop stops after B.
                if (dataSourceReferenceLayers.TryGetValue(entityReference.RootId, out var dataSourceLayers))
                {
                    var layerOk = layers == null;
                    var entityOk = entities == null;
                    var shapeOk = shapes == null;

                    foreach (var layerId in dataSourceLayers)
                    {
                        if (!layerOk)
                        {
                            layerOk = layers(layerId);
                        }

                        if (!entityOk)
                        {
                            entityOk = entities(layerId);
                        }

                        if (layerOk && entityOk)
                        {
                            break;
                        }
                    }

                    if (!entityOk)
                    {
                        // If no layer id was accepted as an entity, the data source's own id is
                        // offered instead.
                        entityOk = entities(entityReference.RootId);
                    }

                    if (entityShapeMap.TryGetDataSourceShapes(entityReference, out HashSet<LayeredStyledShape> dataSourceShapes))
                    {
                        // Only shapes that AcceptShape allows for their layer are offered here.
                        // Each shape may also supply its owning entity's id while the entity
                        // category is still unsatisfied.
                        foreach (var shape in dataSourceShapes.Where(dss => AcceptShape(dss.Layer, dss)))
                        {
                            if (!shapeOk)
                            {
                                shapeOk = shapes(shape);
                            }

                            if (!entityOk && shape.ObjectReference != null)
                            {
                                entityOk = entities(shape.ObjectReference.RootId);
                            }

                            if (shapeOk && entityOk)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without recorded layers, no layer is reported and every data source shape is
                    // offered without the AcceptShape filter. The first accepted shape and the
                    // first accepted owner id end the loop.
                    var entityOk = entities == null;
                    var shapeOk = shapes == null;

                    if (entityShapeMap.TryGetDataSourceShapes(entityReference, out HashSet<LayeredStyledShape> dataSourceShapes))
                    {
                        foreach (var shape in dataSourceShapes)
                        {
                            if (!shapeOk)
                            {
                                shapeOk = shapes(shape);
                            }

                            if (!entityOk && shape.ObjectReference != null)
                            {
                                entityOk = entities(shape.ObjectReference.RootId);
                            }

                            if (shapeOk && entityOk)
                            {
                                break;
                            }
                        }
                    }
                }

                return;
            }
            else if (typeof(SetupEntity).IsAssignableFrom(entityReference.RootType))
            {
                // A setup is expanded into its technical point, measurements with their target
                // technical points, scans and panoramas. If the setup is not found in the cache,
                // the later kind checks still run.
                var setup = queryCache.Setups.Find(entityReference.RootId);
                if (setup != null)
                {
                    var entityOk = entities == null;
                    var shapeOk = shapes == null;

                    // The setup's own id is offered first, so the related entities below are
                    // consulted only if it was already present.
                    if (!entityOk)
                    {
                        entityOk = entities(entityReference.RootId);
                    }

                    // querying setup technical point
                    if (setup.TechnicalPoint is IEntity setupTechnicalPoint)
                    {
                        if (!shapeOk && entityShapeMap.TryGetShapes(setupTechnicalPoint, out var setupTechnicalPointShapes))
                        {
                            foreach (var setupTechnicalPointShape in setupTechnicalPointShapes)
                            {
                                shapeOk = shapes(setupTechnicalPointShape);
                                if (shapeOk)
                                {
                                    break;
                                }
                            }
                        }

                        if (!entityOk)
                        {
                            entityOk = entities(setupTechnicalPoint.Id);
                        }
                    }

                    // querying measurements
                    foreach (var measurement in queryCache.SetupToMeasurement[setup])
                    {
                        if (!shapeOk && entityShapeMap.TryGetShapes(measurement, out var measurementShapes))
                        {
                            foreach (var measurementShape in measurementShapes)
                            {
                                shapeOk = shapes(measurementShape);
                                if (shapeOk)
                                {
                                    break;
                                }
                            }
                        }

                        if (!entityOk)
                        {
                            entityOk = entities(measurement.Id);
                        }

                        // query technical point as well
                        if (measurement.TargetTechnicalPoint() is IEntity targetTechnicalPoint)
                        {
                            if (!shapeOk && entityShapeMap.TryGetShapes(targetTechnicalPoint, out var targetTechnicalPointShapes))
                            {
                                foreach (var targetTechnicalPointShape in targetTechnicalPointShapes)
                                {
                                    shapeOk = shapes(targetTechnicalPointShape);
                                    if (shapeOk)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (!entityOk)
                            {
                                entityOk = entities(targetTechnicalPoint.Id);
                            }
                        }
                    }

                    // querying scans
                    foreach (var scan in queryCache.SetupToScan[setup])
                    {
                        if (!shapeOk && entityShapeMap.TryGetShapes(scan, out var scanShapes))
                        {
                            foreach (var scanShape in scanShapes)
                            {
                                shapeOk = shapes(scanShape);
                                if (shapeOk)
                                {
                                    break;
                                }
                            }
                        }

                        if (!entityOk)
                        {
                            entityOk = entities(scan.Id);
                        }
                    }

                    // querying panoramas
                    foreach (var panorama in queryCache.SetupToPanorama[setup].Select(p => p.Image).OfType<Image>())
                    {
                        if (!shapeOk && entityShapeMap.TryGetShapes(panorama, out var panoramaShapes))
                        {
                            foreach (var panoramaShape in panoramaShapes)
                            {
                                shapeOk = shapes(panoramaShape);
                                if (shapeOk)
                                {
                                    break;
                                }
                            }
                        }

                        if (!entityOk)
                        {
                            entityOk = entities(panorama.Id);
                        }
                    }

                    return;
                }
            }

            // Scan group and image group are tested on LeafType, not RootType, so a reference that
            // points into a group's item is matched here.
            if (typeof(ScanGroup).IsAssignableFrom(entityReference.LeafType))
            {
                var scanGroup = queryCache.ScanGroups.Find(entityReference.RootId);
                if (scanGroup != null)
                {
                    // Every scan in the group reports its id as an entity. The shape loop stops at
                    // the first accepted shape per scan, so each scan can contribute a shape.
                    foreach (var scan in scanGroup.Scans.OfType<Scan>())
                    {
                        var scanReference = ObjectReference.Create(scan);
                        if (shapes != null && entityShapeMap.TryGetShapes(scanReference, out var scanShapes))
                        {
                            foreach (var scanShape in scanShapes)
                            {
                                if (shapes(scanShape))
                                {
                                    break;
                                }
                            }
                        }

                        entities?.Invoke(scanReference.RootId);
                    }
                }

                return;
            }
            else if (typeof(ImageGroup).IsAssignableFrom(entityReference.LeafType))
            {
                var imageGroup = queryCache.ImageGroups.Find(entityReference.RootId);
                // Only an image group leaf that resolves to a stereo pair with an identifiable
                // technical point contributes, through that point's shapes and id. In every case
                // this branch returns.
                if (imageGroup != null && entityReference.TryGetLeaf(imageGroup, out IStereoPair stereoPair) && stereoPair?.TechnicalPoint is Identifyable technicalPoint)
                {
                    var technicalPointReference = ObjectReference.Create(technicalPoint);
                    if (shapes != null && entityShapeMap.TryGetShapes(technicalPointReference, out var technicalPointShapes))
                    {
                        foreach (var technicalPointShape in technicalPointShapes)
                        {
                            if (shapes(technicalPointShape))
                            {
                                break;
                            }
                        }
                    }

                    entities?.Invoke(technicalPointReference.RootId);
                }

                return;
            }
            else if (typeof(TPSTraverseApplication).IsAssignableFrom(entityReference.RootType))
            {
                var tpsTraverse = queryCache.TPSTraverseApplications.Find(entityReference.RootId);
                if (tpsTraverse != null)
                {
                    // Each traverse setup with an instrument setup and technical point is queried
                    // as a setup reference. Unlike the groups above, this branch does not return,
                    // so the checks below also apply to the traverse reference.
                    foreach (var tpsTraverseSetup in tpsTraverse.TraverseSetups.Where(ts => ts.InstrumentSetup?.TechnicalPoint != null))
                    {
                        QueryLayersAndShapes(layerProvider, queryCache, ObjectReference.Create((Identifyable)tpsTraverseSetup.InstrumentSetup), entities, layers, shapes);
                    }
                }
            }

            if (typeof(IImageGroup).IsAssignableFrom(entityReference.RootType))
            {
                var imageGroup = queryCache.ImageGroups.Find(entityReference.RootId);
                if (imageGroup != null)
                {
                    // An image group is expanded into every non-null image of its stations, then
                    // into the sparse and dense point clouds, DSM and orthophoto of its MVS
                    // application when those exist.
                    foreach (var image in imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images))
                    {
                        if (image != null)
                        {
                            QueryLayersAndShapes(layerProvider, queryCache, ObjectReference.Create((Identifyable)image), entities, layers, shapes);
                        }
                    }

                    var mvs = imageGroup.MvsApplication;
                    if (mvs != null)
                    {
                        if (mvs.SparsePointCloud != null)
                        {
                            QueryLayersAndShapes(layerProvider, queryCache, ObjectReference.Create((Identifyable)mvs.SparsePointCloud), entities, layers, shapes);
                        }
                        if (mvs.DensePointCloud != null)
                        {
                            QueryLayersAndShapes(layerProvider, queryCache, ObjectReference.Create((Identifyable)mvs.DensePointCloud), entities, layers, shapes);
                        }
                        if (mvs.DSM != null)
                        {
                            QueryLayersAndShapes(layerProvider, queryCache, ObjectReference.Create((Identifyable)mvs.DSM), entities, layers, shapes);
                        }
                        if (mvs.Orthophoto != null)
                        {
                            QueryLayersAndShapes(layerProvider, queryCache, ObjectReference.Create((Identifyable)mvs.Orthophoto), entities, layers, shapes);
                        }
                    }
                }
            }

            // query shapes
            if (shapes != null && entityShapeMap.TryGetShapes(entityReference, out IList<LayeredStyledShape> list))
            {
                // Shapes registered directly under the reference are offered last, stopping at the
                // first accepted one.
                foreach (LayeredStyledShape item in list)
                {
                    if (shapes(item))
                    {
                        break;
                    }
                }
            }

            // A trivial reference also reports its own root id as an entity, after every other
            // lookup.
            if (entityReference.IsTrivial && entities != null)
            {
                entities(entityReference.RootId);
            }
        }

        /// <summary>
        /// Rebuilds all shapes from the given entities and loads them into the graphics view model
        /// with a draw transformation derived from their combined bounds. Cancellation may stop it
        /// after any entity, before the load, or after the load but before ShapesLoaded is raised.
        /// </summary>
        private void Reload(IEnumerable<IEntity> entities, bool resetCamera, CancellationToken cancellationToken)
        {
            if (entities == null)
            {
                throw new ArgumentNullException(nameof(entities));
            }

            var timer = Stopwatch.StartNew();

            // The lookup maps are cleared before rebuilding so that shapes of removed entities can
            // no longer be found by highlight or query code.
            dataSourceReferenceLayers.Clear();
            entityShapeMap.Clear();
            nonBoundingBoxExtending.Clear();

            // Starts undefined and is widened by AddEntity for each entity that contributes
            // bounds.
            var boundingBox = AxisAlignedBox.UndefinedBox;
            var layers = new List<ILayer>(256);
            var newShapes = new ChunkedCollection<LayeredStyledShape>();

            foreach (var entity in entities)
            {
                // AddEntity fills the layer list, the new shape collection and the bounding box
                // for one entity. The layer list is only used as scratch space for these calls.
                AddEntity(entity, layers, newShapes, ref boundingBox);
                cancellationToken.ThrowIfCancellationRequested();
            }

            //Normalise Bounding Box for no boundingbox shaped entities
            NormalizeBoundingBox(ref boundingBox);

            // The previous transformation is kept so that FireShapesLoaded can pass both old and
            // new to its subscribers.
            var oldDrawTransformation = DrawTransformation;
            var newDrawTransformation = CreateDrawTransformation(boundingBox, out AxisAlignedBox updatedBoundingBox);

            // If the view model was disposed while shapes were being built, the reload ends
            // silently. The maps already hold the new entries, but nothing is loaded and no event
            // is raised.
            if (graphicsViewModel.IsDisposed)
            {
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();
            graphicsViewModel.Load(newShapes, newDrawTransformation, boundingBox, cancellationToken);

            timer.Stop();
            // The message is built lazily, so the count, elapsed time and GC memory figure are
            // only computed when Info logging is enabled.
            Logger.Info(() => $"reload and set {newShapes.Count} shapes took {timer.Elapsed} {Environment.NewLine}now {GC.GetTotalMemory(false)}");

            cancellationToken.ThrowIfCancellationRequested();

            // Passes both the normalised box and the box returned by CreateDrawTransformation,
            // together with the camera reset flag.
            FireShapesLoaded(boundingBox, updatedBoundingBox, resetCamera, oldDrawTransformation, newDrawTransformation);
        }
    }
}
