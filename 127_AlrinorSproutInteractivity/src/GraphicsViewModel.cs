/*
 * Maintains the rendered scene for a set of viewports: a tree of GraphicalLayer objects under one
 * root, fed with styled shapes and drawn through a single shared XnaGeometryLayer. Load rebuilds
 * everything: it resets the model, creates fixed container layers plus one child per provider
 * layer (AddLayers), routes each shape to its layer (AddShapes) and freezes the model. Later
 * changes go through the layer and shape update methods, which group shapes by target layer, fall
 * back to the model layer for unknown ids, and then invalidate every viewport. Hit-testing maps a
 * ray through the draw transformation and intersects the root layer. Until Load has run, the layer
 * maps are empty, so shape updates do nothing and hit-tests return empty results.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
using ToolkitPointCloud = Alrinor.Sprout.Pcl.Shapes.PointCloud;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Owns the layer tree, the highlight state and the viewport list; every registered viewport
    /// renders the same model instance.
    /// </summary>
    public sealed class GraphicsViewModel : IDisposable
    {
        /// <summary>
        /// Passed to Diagnostics.ExecuteAndLogTime so the Load and update phases log how long they
        /// took.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Layer id to graphical layer. Each overlay layer id maps to the one shared overlays
        /// container, so an entry's key may differ from that layer's own Id; code that disposes or
        /// unhooks a layer compares the two first.
        /// </summary>
        private readonly StringIdDictionary<GraphicalLayer> graphicalLayers;
        /// <summary>
        /// Invoked on every use rather than once, so each call sees whatever provider the factory
        /// currently returns.
        /// </summary>
        private readonly Func<LayerProvider> layerProvider;
        /// <summary>
        /// Cache of resolved line styles by name, filled lazily by ToShapeStyle and emptied by Load
        /// and Clear. A name with no library match is cached as null and stays unresolved until the
        /// next clear.
        /// </summary>
        private readonly ConcurrentDictionary<string, LineStyle> lineStyles;
        /// <summary>
        /// Clones of predefined layers that carry an overlay style, used as the last known state
        /// when AnyLayerModified compares incoming layers, and as the set of ids that
        /// GetLayerIsVisible(string) treats as visible.
        /// </summary>
        private readonly StringIdDictionary<IPredefinedLayer> overlays;
        /// <summary>
        /// Factory for the predefined layers; UpdateShapeVisibility uses its Highlighting layer to
        /// re-wrap highlighted shapes.
        /// </summary>
        private readonly Func<PredefinedLayers> predefinedLayers;
        private readonly List<IXnaRenderViewport> viewports;

        /// <summary>
        /// Fields down to temporaryResultLayer, except higlightedShapes, are set by AddLayers from
        /// graphicalLayers (or, for rootLayer, created there); each provider-defined one stays null
        /// when the provider has no layer with that id, and the methods using it then do nothing.
        /// </summary>
        private GraphicalLayer backgroundImageLayer;
        private GraphicalLayer georeferencedImageLayer;
        private GraphicalLayer gridLinesLayer;
        private GraphicalLayer highlightingLayer;
        /// <summary>
        /// Shapes passed to the last Highlight call; used to undo that highlight and to mirror
        /// visibility changes onto the highlighting layer.
        /// </summary>
        private DistinctList<LayeredStyledShape> higlightedShapes = new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
        private GraphicalLayer rootLayer;
        private GraphicalLayer temporaryResultLayer;
        private readonly Func<IDocumentContext> documentContext;
        private bool isDisposed;
        /// <summary>
        /// Created once and only emptied by Load and Clear, never replaced, so the Model reference
        /// held by each viewport stays current.
        /// </summary>
        private readonly XnaGeometryLayer model = XnaGeometryLayer.CreateLayer();

        /// <summary>
        /// Only stores the factories and creates empty collections; no layers exist until Load
        /// runs.
        /// </summary>
        public GraphicsViewModel(Func<LayerProvider> layerProvider, Func<PredefinedLayers> predefinedLayers, Func<IDocumentContext> documentContext)
        {
            graphicalLayers = new StringIdDictionary<GraphicalLayer>();
            lineStyles = new ConcurrentDictionary<string, LineStyle>();
            overlays = new StringIdDictionary<IPredefinedLayer>();
            viewports = new List<IXnaRenderViewport>();

            this.layerProvider = layerProvider;
            this.predefinedLayers = predefinedLayers;
            this.documentContext = documentContext;
        }

        /// <summary>
        /// Raised for every PointCloudLoaded of a layer registered through AddLayer, with that
        /// layer as sender.
        /// </summary>
        public event EventHandler<PointCloudLoadedEventArgs> PointCloudLoaded;

        public Func<IDocumentContext> DocumentContext => documentContext;

        /// <summary>
        /// Set by Load; used to map rays into the intersection space and to map hit points back
        /// out.
        /// </summary>
        public XnaDrawTransformation DrawTransformation
        {
            get { return Model.DrawTransformation; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
            private set
            {
                isDisposed = value;
            }
        }

        internal XnaGeometryLayer Model => model;

        /// <summary>
        /// Hands the shared model to the viewport and registers it so Invalidate redraws it.
        /// </summary>
        public void AddViewport(IXnaRenderViewport viewport)
        {
            ThrowIfDisposed();

            if (viewport is null)
                throw new ArgumentNullException(@"viewport");

            viewport.Model = this.Model;
            viewports.Add(viewport);
        }

        /// <summary>
        /// Gets a value indicating whether or not changes were applied to any layers.
        /// </summary>
        public bool AnyLayerModified(IEnumerable<ILayer> layers, bool checkVisibility, bool checkLocking, bool checkStyle)
        {
            // Compares each incoming layer with the state this view model last applied and stops
            // at the first difference. Overlay layers are checked against their stored clones, all
            // others against the live graphical layer; ids that are not known are skipped, and a
            // null incoming Style never counts as a style change.
            if (layers != null)
                foreach (var layer in layers)
                {
                    var predefinedLayer = layer as IPredefinedLayer;
                    if (predefinedLayer?.OverlayStyle != null)
                    {
                        IPredefinedLayer otherLayer;
                        if (!overlays.TryGetValue(layer.Id(), out otherLayer))
                            continue;

                        if (checkVisibility && layer.IsVisible != otherLayer.IsVisible)
                            return true;
                        if (checkLocking && layer.IsLocked != otherLayer.IsLocked)
                            return true;
                        if (checkStyle && !predefinedLayer.OverlayStyle.Equals(otherLayer.OverlayStyle))
                            return true;
                        // An overlay id's graphical layer is the shared overlays container, so its
                        // visibility, lock and style say nothing about this layer; the comparison
                        // ends with the clone.
                        continue;
                    }

                    GraphicalLayer graphicalLayer;
                    if (!graphicalLayers.TryGetValue(layer.Id(), out graphicalLayer))
                        continue;

                    if (checkVisibility && layer.IsVisible != graphicalLayer.IsLayerVisible)
                        return true;
                    if (checkLocking && layer.IsLocked != graphicalLayer.IsLocked)
                        return true;
                    if (checkStyle && (layer.Style != null && !FeatureStyleMetadata.AreEqual(graphicalLayer.Style, layer.Style)))
                        return true;
                }

            return false;
        }

        /// <summary>
        /// Empties the model, the line style cache and every graphical layer, then drops all layer
        /// entries; rootLayer, the overlay clones and the cached layer fields are left as they are.
        /// </summary>
        public void Clear()
        {
            ThrowIfDisposed();

            Model.ClearAndDispose();
            lineStyles.Clear();

            Invalidate();

            // The loop walks a copied list of the values rather than the dictionary itself.
            foreach (var layer in graphicalLayers.Values.ToList())
                layer.ClearAndDispose();
            graphicalLayers.Clear();
        }

        /// <summary>
        /// Only clears the background image child layer; no viewport invalidation happens here.
        /// </summary>
        public void ClearBackgroundImages()
        {
            backgroundImageLayer?.ClearAndDispose();
        }

        public void ClearGridLines()
        {
            if (gridLinesLayer is null)
                return;
            gridLinesLayer.ClearAndDispose();
        }

        /// <summary>
        /// Safe to call more than once; only the model is disposed, and afterwards every member
        /// that calls ThrowIfDisposed throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed)
                return;

            Model.Dispose();

            IsDisposed = true;
        }

        /// <summary>
        /// Returns the shapes, which are hit by the given <see cref="Frustum"/>.
        /// </summary>
        public IEnumerable<StyledShape> GetContainedShapes(Frustum frustum, SelectionOptions selectionOptions, out List<IntersectionResult<StyledShape>> intersections)
        {
            ThrowIfDisposed();

            // Before Load there is no root layer, so an empty result is returned and the out list
            // is still assigned.
            if (rootLayer is null)
            {
                intersections = new List<IntersectionResult<StyledShape>>();
                return Enumerable.Empty<StyledShape>();
            }
            return rootLayer.GetContainedShapes(frustum, selectionOptions, out intersections);
        }

        /// <summary>
        /// Gets the 3D coordinates of the intersection point with maximal depth calculated from the
        /// specified viewport coordinates.
        /// </summary>
        /// <param name="ray">The camera's eye position ray.</param>
        /// <returns>The 3D coordinates.</returns>
        public Vector3D? GetLookAtPoint(Ray3 ray, double tolerance)
        {
            // Intersects with a mixed, distance-sorted result set and picks the first hit with a
            // positive distance, i.e. the nearest one in front of the ray origin. Because the
            // private Intersect takes the ray by ref, it is already mapped by
            // DrawTransformation.Reverse when the point is built. Example: position (0,0,10),
            // direction (0,0,-1), distance 2.5 gives (0,0,7.5) before Apply maps it back.
            ThrowIfDisposed();

            var intersections = Intersect(
                ref ray,
                new SelectionOptions
                {
                    Tolerance = tolerance,
                    OnlyVisible = true,
                    OnlyUnlocked = false,
                    IncludeScanPoints = true,
                    IncludeSolidFaces = true,
                    AllowMixedVerticesAndShapes = true,
                });

            if (!intersections.Any())
                return null;

            // Hits at or behind the origin have a distance of zero or less and are passed over.
            var closestIntersectionInFrontOfTheCameraEye = intersections
                .FirstOrDefault(i => i.DistanceOnRay > 0);

            if (closestIntersectionInFrontOfTheCameraEye == null)
                return null;

            var distanceOffset = ray.Direction * closestIntersectionInFrontOfTheCameraEye.DistanceOnRay;

            // add offset to camera eye position in order to get result position
            var lookAtPoint = ray.Position + distanceOffset;
            DrawTransformation.Apply(ref lookAtPoint); // rollback drawing scale

            return lookAtPoint;
        }

        /// <summary>
        /// Unknown layer ids yield an empty sequence instead of throwing; no disposal check is
        /// made.
        /// </summary>
        public IEnumerable<StyledShape> GetShapes(string layerId)
        {
            return graphicalLayers.TryGetValue(layerId, out var layer)
                ? layer.GetShapes()
                : Enumerable.Empty<StyledShape>();
        }

        /// <summary>
        /// Returns the shapes the root layer reports, which includes every child layer bound to it.
        /// </summary>
        public IEnumerable<StyledShape> GetVisibleShapes()
        {
            ThrowIfDisposed();
            return rootLayer.GetShapes();
        }

        /// <summary>
        /// The ray is taken by value here, so the reversal done by the private overload never
        /// changes the caller's ray.
        /// </summary>
        public IEnumerable<IntersectionResult<StyledShape>> Intersect(Ray3 ray, SelectionOptions selectionOptions)
        {
            ThrowIfDisposed();
            return rootLayer is null ? Enumerable.Empty<IntersectionResult<StyledShape>>() : Intersect(ref ray, selectionOptions);
        }

        /// <summary>
        /// Only marks each viewport's render target for redraw; nothing is rendered here.
        /// </summary>
        public void Invalidate()
        {
            ThrowIfDisposed();

            viewports.ForEach(v => v.RenderTarget.Invalidate());
        }

        /// <summary>
        /// Three outcomes: the layer's own state for a shape on a visible known layer, HiddenLayer
        /// when that layer is hidden, and Hidden when the shape's layer id is unknown.
        /// </summary>
        public EntityVisibilityState IsShapeVisible(LayeredStyledShape shape)
        {
            if (graphicalLayers.TryGetValue(shape.LayerId, out var layer))
                return
                    layer.IsVisible
                        ? layer.GetVisibilityState(shape)
                        : EntityVisibilityState.HiddenLayer;
            return EntityVisibilityState.Hidden;
        }

        /// <summary>
        /// Rebuilds the whole scene in a fixed order: clear caches and model, set transformation
        /// and style provider, build layers, add shapes, freeze. Cancellation is checked between
        /// phases and per shape, so a cancelled load leaves a partly filled, unfrozen model and
        /// does not invalidate the viewports.
        /// </summary>
        public void Load(IEnumerable<LayeredStyledShape> styledShapes, XnaDrawTransformation drawTransformation, AxisAlignedBox boundingBox, CancellationToken? cancellationToken)
        {
            ThrowIfDisposed();

            if (styledShapes is null)
                throw new ArgumentNullException(@"styledShapes");
            if (drawTransformation is null)
                throw new ArgumentNullException(@"drawTransformation");

            lineStyles.Clear();
            Model.ClearAndDispose();
            Model.DrawTransformation = drawTransformation;
            // Every shape style goes through ToShapeStyle, which also resolves named line styles
            // from the document's library.
            Model.ShapeStyleProvider = ToShapeStyle;
            cancellationToken?.ThrowIfCancellationRequested();
            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => AddLayers(boundingBox), "Adding graphical layers", Logger);
            cancellationToken?.ThrowIfCancellationRequested();
            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => AddShapes(styledShapes, cancellationToken), "Adding shapes", Logger);
            cancellationToken?.ThrowIfCancellationRequested();
            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() => Model.Freeze(), "Freezing model", Logger);

            Invalidate();
        }

        /// <summary>
        /// Detaches the shared model from the viewport before dropping it from the invalidation
        /// list.
        /// </summary>
        public void RemoveViewport(IXnaRenderViewport viewport)
        {
            ThrowIfDisposed();

            if (viewport is null)
                throw new ArgumentNullException(@"viewport");

            viewport.Model = null;
            viewports.Remove(viewport);
        }

        /// <summary>
        /// Hiding runs first, so an id in both lists ends up visible; for example "A" in both lists
        /// is hidden, then shown.
        /// </summary>
        public void UpdateLayerVisibility(IEnumerable<string> layersToShow, IEnumerable<string> layersToHide)
        {
            UpdateLayerVisibility(layersToHide, false);
            UpdateLayerVisibility(layersToShow, true);
            Invalidate();
        }

        /// <summary>
        /// True only for the scans, point cloud selection and raster-based models layer ids.
        /// </summary>
        internal static bool GetLayerIgnoreHighlighting(string layerId)
        {
            return layerId == Well_known_layer_names.Scans_Layer
                || layerId == Well_known_layer_names.Pointcloud_Selection_Layer
                || layerId == Well_known_layer_names.RasterBased_Models_Layer;
        }

        /// <summary>
        /// Asks the layer provider, not the graphical layers, so the answer follows the document's
        /// layer definition; unknown ids give false.
        /// </summary>
        internal bool HasShapeLayerApplicableAttribute(LayeredStyledShape shape, ApplicableLayerAttributes applicableLayerAttributes)
        {
            if (layerProvider.Invoke().TryGetLayer(shape.LayerId, out var layer))
                return layer.IsApplicable(applicableLayerAttributes);
            return false;
        }

        /// <summary>
        /// Silently does nothing when there is no highlighting layer or model layer. Point clouds
        /// are highlighted through their own layer's selection (model layer as fallback), while
        /// every other shape is added to the highlighting layer. The previous highlight is undone
        /// first; note that viewports are not invalidated here.
        /// </summary>
        internal void Highlight(IEnumerable<LayeredStyledShape> shapes, CancellationToken? cancellationToken)
        {
            ThrowIfDisposed();

            if (highlightingLayer is null || !graphicalLayers.TryGetValue(Well_known_layer_names.Model_Layer, out var pointCloudHighlightingLayer))
                return;

            // Non-point-cloud shapes of the old highlight are collected here and removed from the
            // highlighting layer in the single UpdateShapes call at the end.
            var shapesToRemove = new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
            if (higlightedShapes != null)
                foreach (var shape in higlightedShapes)
                {
                    if (shape.Shape is ToolkitPointCloud)
                    {
                        if (!graphicalLayers.TryGetValue(shape.LayerId, out var graphicalLayer))
                            graphicalLayer = pointCloudHighlightingLayer;
                        graphicalLayer.UpdatePointCloudSelection(shape, false);
                    }
                    else
                        shapesToRemove.Add(shape);

                    cancellationToken?.ThrowIfCancellationRequested();
                }

            // The old set is replaced before the new shapes are processed, so a cancellation after
            // this point leaves only the shapes handled so far recorded.
            higlightedShapes = new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
            var otherShapes = new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
            foreach (var shape in shapes)
            {
                higlightedShapes.Add(shape);

                if (shape.Shape is ToolkitPointCloud)
                {
                    if (!graphicalLayers.TryGetValue(shape.LayerId, out var graphicalLayer))
                        graphicalLayer = pointCloudHighlightingLayer;
                    graphicalLayer.UpdatePointCloudSelection(shape, true);
                }
                else
                    otherShapes.Add(shape);

                cancellationToken?.ThrowIfCancellationRequested();
            }
            // The highlighting layer is only rebuilt when something is to be added or removed;
            // pure point cloud highlights need no shape update.
            if (otherShapes.Count > 0 || shapesToRemove.Count > 0)
                UpdateShapes(highlightingLayer, otherShapes, null, shapesToRemove, cancellationToken);
        }

        /// <summary>
        /// Shapes whose layer id is unknown count as unlocked.
        /// </summary>
        internal bool IsShapeOnLockedLayer(LayeredStyledShape shape)
        {
            return graphicalLayers.TryGetValue(shape.LayerId, out var graphicalLayer) ? graphicalLayer.IsLocked : false;
        }

        /// <summary>
        /// Pushes a temporary change into the graphical layer of the given layer; an unknown layer
        /// id makes this a no-op.
        /// </summary>
        internal void ShowTemporary(IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> removedShapes, ILayer layer)
        {
            if (!graphicalLayers.TryGetValue(layer.Id(), out var graphicalLayer))
                return;
            if (graphicalLayer != null)
            {
                UpdateShapes(graphicalLayer, new DistinctList<LayeredStyledShape>(newShapes, StyledShapeComparer.Instance), null, new DistinctList<LayeredStyledShape>(removedShapes, StyledShapeComparer.Instance), null);
                Invalidate();
            }
        }

        /// <summary>
        /// Applies the change to the Temporary layer and redraws; nothing happens when the provider
        /// had no such layer at Load.
        /// </summary>
        internal void ShowTemporary(IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> removedShapes)
        {
            ThrowIfDisposed();

            if (temporaryResultLayer != null)
            {
                UpdateShapes(temporaryResultLayer, new DistinctList<LayeredStyledShape>(newShapes, StyledShapeComparer.Instance), null, new DistinctList<LayeredStyledShape>(removedShapes, StyledShapeComparer.Instance), null);
                Invalidate();
            }
        }

        /// <summary>
        /// Same pattern as ShowTemporary, targeting the background image child layer.
        /// </summary>
        internal void UpdateBackgroundImages(IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> removedShapes)
        {
            ThrowIfDisposed();
            if (backgroundImageLayer != null)
            {
                UpdateShapes(backgroundImageLayer, new DistinctList<LayeredStyledShape>(newShapes, StyledShapeComparer.Instance), null, new DistinctList<LayeredStyledShape>(removedShapes, StyledShapeComparer.Instance), null);
                Invalidate();
            }
        }

        /// <summary>
        /// Unlike the other update methods, this one does not invalidate the viewports.
        /// </summary>
        internal void UpdateGridLines(IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> removedShapes)
        {
            ThrowIfDisposed();
            if (gridLinesLayer != null)
                UpdateShapes(gridLinesLayer, new DistinctList<LayeredStyledShape>(newShapes, StyledShapeComparer.Instance), null, new DistinctList<LayeredStyledShape>(removedShapes, StyledShapeComparer.Instance), null);
        }

        /// <summary>
        /// Applies layer changes in a fixed order: modified layers get their attributes refreshed,
        /// new layers get graphical children, removed layers are disposed and unmapped, and
        /// viewports are then redrawn once. Cancellation is checked per layer, so an interrupted
        /// call leaves earlier phases applied.
        /// </summary>
        internal void UpdateLayers(IEnumerable<ILayer> newLayers, IEnumerable<ILayer> modifiedLayers, IEnumerable<ILayer> removedLayers, CancellationToken? cancellationToken)
        {
            if (modifiedLayers != null)
                foreach (var layer in modifiedLayers)
                {
                    if (graphicalLayers.TryGetValue(layer.Id(), out var graphicalLayer))
                    {
                        // The same helpers AddLayer uses, so forced visibility, forced locking and
                        // reserved draw orders still win over the layer's own values.
                        graphicalLayer.IsLayerVisible = GetLayerIsVisible(layer);
                        graphicalLayer.IsLocked = IsLayerLocked(layer);
                        graphicalLayer.DrawOrder = DrawOrder(layer);
                        graphicalLayer.Style = layer.Style;

                        var predefinedLayer = layer as IPredefinedLayer;
                        if (predefinedLayer?.OverlayStyle != null)
                            overlays.AddOrUpdate(layer.Id(), predefinedLayer.Clone());
                    }
                    cancellationToken?.ThrowIfCancellationRequested();
                }

            // Virtual layers are skipped; the rest are sorted by draw order and grouped by kind,
            // and GroupBy keeps that order within each group, so children are created in ascending
            // draw order under the container matching their kind.
            if (newLayers != null)
                foreach (var layerGroup in newLayers.Where(l => !l.IsVirtual()).OrderBy(DrawOrder).GroupBy(GetLayerKind))
                {
                    GraphicalLayer parentGraphicalLayer;
                    switch (layerGroup.Key)
                    {
                        case LayerKind.BackgroundImage:
                            parentGraphicalLayer = graphicalLayers[Well_known_layer_names.BackgroundImages_Layer];
                            break;
                        case LayerKind.GeoreferencedImage:
                            parentGraphicalLayer = graphicalLayers[Well_known_layer_names.GeoreferencedImages_Layer];
                            break;
                        case LayerKind.GridLines:
                            parentGraphicalLayer = graphicalLayers[Well_known_layer_names.GridLines_Layer];
                            break;
                        default:
                            parentGraphicalLayer = graphicalLayers[Well_known_layer_names.Model_Layer];
                            break;
                    }

                    // Overlay layers are skipped here and get no graphicalLayers entry, unlike in
                    // AddLayers where they map to the shared overlays container.
                    foreach (var layer in layerGroup.WhereNot(LayerExtensions.IsOverlayLayer))
                    {
                        var layerId = layer.Id();
                        // New children take their parent's bounding box rather than the box passed
                        // to Load.
                        var graphicalLayer = parentGraphicalLayer.CreateAndBindLayer(layerId, parentGraphicalLayer.BoundingBox);
                        AddLayer(layerId, graphicalLayer, layer);
                        cancellationToken?.ThrowIfCancellationRequested();
                    }
                }

            if (removedLayers != null)
                foreach (var layer in removedLayers.Where(l => !l.IsVirtual()))
                {
                    if (graphicalLayers.TryGetValue(layer.Id(), out var graphicalLayer))
                    {
                        // A layer of its own is disposed before being unhooked; a layer id mapped to
                        // the shared overlays layer only drops its entries from both maps.
                        if (string.Equals(graphicalLayer.Id, layer.Id()))
                        {
                            graphicalLayer.ClearAndDispose();
                            graphicalLayer.PointCloudLoaded -= OnPointCloudLoaded;
                        }
                        graphicalLayers.Remove(layer.Id());
                        overlays.Remove(layer.Id());
                    }
                    cancellationToken?.ThrowIfCancellationRequested();
                }

            Invalidate();
        }

        /// <summary>
        /// Groups each list by target layer (unknown ids go to the model layer), applies the
        /// groups, then redraws.
        /// </summary>
        internal void UpdateShapes(IEnumerable<LayeredStyledShape> newShapes, IEnumerable<LayeredStyledShape> modifiedShapes, IEnumerable<LayeredStyledShape> removedShapes, CancellationToken? cancellationToken = null)
        {
            ThrowIfDisposed();

            UpdateShapeGroups(ToDictionary(newShapes), ToDictionary(modifiedShapes), ToDictionary(removedShapes), cancellationToken);
            Invalidate();
        }

        /// <summary>
        /// Visibility is applied per layer first, then mirrored onto the highlighting layer: each
        /// highlighted non-point-cloud shape whose Shape instance matches a shown or hidden shape
        /// is re-wrapped on the Highlighting layer. Finally the show groups are applied as
        /// additions and the hide groups as removals through UpdateShapeGroups, so showing re-adds
        /// drawables and hiding removes them.
        /// </summary>
        internal void UpdateShapeVisibility(IEnumerable<LayeredStyledShape> shapesToShow, IEnumerable<LayeredStyledShape> shapesToHide, CancellationToken? cancellationToken = null)
        {
            var shapesByLayerToShow = ToDictionary(shapesToShow);
            var shapesByLayerToHide = ToDictionary(shapesToHide);

            var layers = new StringIdSet();
            layers.AddRange(shapesByLayerToShow.Keys);
            layers.AddRange(shapesByLayerToHide.Keys);

            // Without a model layer there is no fallback for unknown ids, so the whole call
            // returns before touching anything, including the viewports.
            if (!graphicalLayers.TryGetValue(Well_known_layer_names.Model_Layer, out var modelGraphicalLayer))
                return;

            foreach (var layerId in layers)
            {
                if (!graphicalLayers.TryGetValue(layerId, out var graphicalLayer))
                    graphicalLayer = modelGraphicalLayer;
                shapesByLayerToShow.TryGetValue(layerId, out var showShapes);
                shapesByLayerToHide.TryGetValue(layerId, out var hideShapes);
                graphicalLayer.UpdateShapeVisibility(showShapes, hideShapes);
                cancellationToken?.ThrowIfCancellationRequested();
            }

            if (highlightingLayer != null)
            {
                var highlightedShapesToShow = new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
                // Matching uses reference equality on Shape, not the StyledShapeComparer used
                // elsewhere.
                higlightedShapes.Where(hs => !(hs.Shape is IContainsPointCloud) && shapesToShow != null && shapesToShow.Any(ss => hs.Shape == ss.Shape)).ForEach(hs => highlightedShapesToShow.Add(new LayeredStyledShape(hs, predefinedLayers.Invoke().Highlighting)));
                var highlightedShapesToHide = new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
                higlightedShapes.Where(hs => !(hs.Shape is IContainsPointCloud) && shapesToHide.Any(ss => hs.Shape == ss.Shape)).ForEach(hs => highlightedShapesToHide.Add(new LayeredStyledShape(hs, predefinedLayers.Invoke().Highlighting)));
                highlightingLayer.UpdateShapeVisibility(highlightedShapesToShow, highlightedShapesToHide);

                // The highlight copies join the groupings under the highlighting layer's id so
                // UpdateShapeGroups rebuilds that layer too.
                if (highlightedShapesToShow.Any())
                    shapesByLayerToShow.Add(highlightingLayer.Id, highlightedShapesToShow);
                if (highlightedShapesToHide.Any())
                    shapesByLayerToHide.Add(highlightingLayer.Id, highlightedShapesToHide);
            }

            UpdateShapeGroups(shapesByLayerToShow, new StringIdDictionary<DistinctList<LayeredStyledShape>>(), shapesByLayerToHide, cancellationToken);

            Invalidate();
        }

        /// <summary>
        /// Every layer except the highlighting layer checks for colored items. The object parameter
        /// is cast to string, so a non-string id throws.
        /// </summary>
        private static bool GetLayerCheckForColoredItems(object layerId)
        {
            return (string)layerId != Well_known_layer_names.Highlighting_Layer;
        }

        /// <summary>
        /// Only the model, temporary and highlighting layers and the three image/grid child layer
        /// ids draw on top.
        /// </summary>
        private static bool GetLayerDrawOnTop(object layerId)
        {
            return (string)layerId == Well_known_layer_names.Model_Layer
                   || (string)layerId == Well_known_layer_names.Temporary_Layer_Name
                   || (string)layerId == Well_known_layer_names.GridLines
                   || (string)layerId == Well_known_layer_names.BackgroundImages
                   || (string)layerId == Well_known_layer_names.GeoreferencedImages
                   || (string)layerId == Well_known_layer_names.Highlighting_Layer;
        }

        /// <summary>
        /// Reserved draw orders for known ids: containers sit just below int.MaxValue with the
        /// temporary layer highest, the model layer and the grid/image child ids get small negative
        /// values, and 0 means "no reserved order". Example: Highlighting_Layer gives int.MaxValue
        /// - 1, a user layer gives 0.
        /// </summary>
        private static int GetLayerDrawOrder(object layerId)
        {
            var id = (string)layerId;
            if (id == Well_known_layer_names.Temporary_Layer_Name)
                return int.MaxValue;
            if (id == Well_known_layer_names.Highlighting_Layer)
                return int.MaxValue - 1;
            if (id == Well_known_layer_names.Overlays_Layer)
                return int.MaxValue - 2;
            if (id == Well_known_layer_names.BackgroundImages_Layer)
                return int.MaxValue - 3;
            if (id == Well_known_layer_names.GeoreferencedImages_Layer)
                return int.MaxValue - 4;
            if (id == Well_known_layer_names.GridLines_Layer)
                return int.MaxValue - 5;
            if (id == Well_known_layer_names.Model_Layer)
                return -1;
            if (id == Well_known_layer_names.GridLines)
                return -2;
            if (id == Well_known_layer_names.GeoreferencedImages)
                return -3;
            if (id == Well_known_layer_names.BackgroundImages)
                return -4;
            return 0;
        }

        /// <summary>
        /// A non-zero reserved order overrides the layer's own value. Example: a user layer with
        /// DrawOrder 5 gets 5, while Model_Layer gets -1 whatever its DrawOrder says.
        /// </summary>
        private static int DrawOrder(ILayer layer)
        {
            var drawOrder = GetLayerDrawOrder(layer.Id());
            return drawOrder != 0 ? drawOrder : layer.DrawOrder;
        }

        /// <summary>
        /// Null leaves solid rendering unspecified for every layer.
        /// </summary>
        private static bool? GetLayerIsSolidEnabled(object layerId)
        {
            return null;
        }

        /// <summary>
        /// Only the highlighting layer forces wireframe on; all others leave it null.
        /// </summary>
        private static bool? GetLayerIsWireframeEnabled(object layerId)
        {
            return (string)layerId == Well_known_layer_names.Highlighting_Layer ? true : (bool?)null;
        }

        private static LayerKind GetLayerKind(ILayer layer)
        {
            return layer.LayerKind;
        }

        /// <summary>
        /// Temporary, highlighting and the grid/image child layers are always locked, whatever the
        /// provider says.
        /// </summary>
        private static bool GetLayerLocked(object layerId)
        {
            return (string)layerId == Well_known_layer_names.Temporary_Layer_Name
                   || (string)layerId == Well_known_layer_names.BackgroundImages
                   || (string)layerId == Well_known_layer_names.GeoreferencedImages
                   || (string)layerId == Well_known_layer_names.Highlighting_Layer
                   || (string)layerId == Well_known_layer_names.GridLines;
        }

        /// <summary>
        /// Forced locks take precedence; otherwise the layer's own flag applies.
        /// </summary>
        private static bool IsLayerLocked(ILayer layer)
        {
            return GetLayerLocked(layer.Id()) ? true : layer.IsLocked;
        }

        /// <summary>
        /// Applies the per-id presets and the layer's own style, lock, visibility and draw order,
        /// then registers it. Overlay layers also get a fresh clone stored for AnyLayerModified.
        /// </summary>
        private void AddLayer(string layerId, GraphicalLayer graphicalLayer, ILayer layer)
        {
            graphicalLayer.CheckForColoredItems = GetLayerCheckForColoredItems(layer.Id());
            graphicalLayer.IsWireframeEnabled = GetLayerIsWireframeEnabled(layer.Id());
            graphicalLayer.IsSolidEnabled = GetLayerIsSolidEnabled(layer.Id());
            graphicalLayer.DrawOnTop = GetLayerDrawOnTop(layer.Id());
            graphicalLayer.IsLocked = IsLayerLocked(layer);
            graphicalLayer.Style = layer.Style;
            var visible = GetLayerIsVisible(layer);
            AddLayer(layerId, graphicalLayer, DrawOrder(layer), visible);

            var predefinedLayer = layer as IPredefinedLayer;
            if (predefinedLayer?.OverlayStyle != null)
            {
                overlays.AddOrUpdate(layer.Id(), predefinedLayer.Clone());
            }
        }

        /// <summary>
        /// Used for the fixed containers, whose draw order comes only from their id.
        /// </summary>
        private void AddLayer(string layerId, GraphicalLayer graphicalLayer, bool isVisible)
        {
            AddLayer(layerId, graphicalLayer, GetLayerDrawOrder(layerId), isVisible);
        }

        /// <summary>
        /// Registers the layer and subscribes to its point cloud event; the unsubscribe happens in
        /// UpdateLayers when the layer is removed.
        /// </summary>
        private void AddLayer(string layerId, GraphicalLayer graphicalLayer, int drawOrder, bool isVisible)
        {
            graphicalLayer.DrawOrder = drawOrder;
            graphicalLayer.IsLayerVisible = isVisible;
            graphicalLayer.PointCloudLoaded += OnPointCloudLoaded;

            graphicalLayers.Add(layerId, graphicalLayer);
        }

        /// <summary>
        /// Rebuilds the tree from scratch under a new root: model and overlays containers are
        /// always visible, while the grid, georeferenced and background image containers follow the
        /// provider's visibility for their ids. Each non-group provider layer then becomes a child
        /// of the container for its kind, except overlay layers, which all share the overlays
        /// container.
        /// </summary>
        private void AddLayers(AxisAlignedBox boundingBox)
        {
            graphicalLayers.Clear();
            overlays.Clear();

            rootLayer = new GraphicalLayer(this, null, boundingBox);

            var modelLayer = rootLayer.CreateAndBindLayer(Well_known_layer_names.Model_Layer, boundingBox);
            AddLayer(Well_known_layer_names.Model_Layer, modelLayer, true);

            var overlaysLayer = rootLayer.CreateAndBindLayer(Well_known_layer_names.Overlays_Layer, boundingBox);
            AddLayer(Well_known_layer_names.Overlays_Layer, overlaysLayer, true);

            var gridLinesParentLayer = rootLayer.CreateAndBindLayer(Well_known_layer_names.GridLines_Layer, boundingBox);
            AddLayer(Well_known_layer_names.GridLines_Layer, gridLinesParentLayer, layerProvider.Invoke().IsLayerVisible(Well_known_layer_names.GridLines_Layer));

            var georeferencedImagesParentLayer = rootLayer.CreateAndBindLayer(Well_known_layer_names.GeoreferencedImages_Layer, boundingBox);
            AddLayer(Well_known_layer_names.GeoreferencedImages_Layer, georeferencedImagesParentLayer, layerProvider.Invoke().IsLayerVisible(Well_known_layer_names.GeoreferencedImages_Layer));

            var backgroundImagesParentLayer = rootLayer.CreateAndBindLayer(Well_known_layer_names.BackgroundImages_Layer, boundingBox);
            AddLayer(Well_known_layer_names.BackgroundImages_Layer, backgroundImagesParentLayer, layerProvider.Invoke().IsLayerVisible(Well_known_layer_names.BackgroundImages_Layer));

            // Group layers are skipped here, while UpdateLayers filters virtual layers instead.
            foreach (var layerGroup in layerProvider.Invoke().Layers.Where(l => !l.IsGroup()).OrderBy(DrawOrder).GroupBy(GetLayerKind))
            {
                GraphicalLayer parentGraphicalLayer;
                switch (layerGroup.Key)
                {
                    case LayerKind.BackgroundImage:
                        parentGraphicalLayer = backgroundImagesParentLayer;
                        break;
                    case LayerKind.GeoreferencedImage:
                        parentGraphicalLayer = georeferencedImagesParentLayer;
                        break;
                    case LayerKind.GridLines:
                        parentGraphicalLayer = gridLinesParentLayer;
                        break;
                    default:
                        parentGraphicalLayer = modelLayer;
                        break;
                }

                foreach (var layer in layerGroup)
                {
                    var layerId = layer.Id();

                    if (layer is IPredefinedLayer predefinedLayer && predefinedLayer.OverlayStyle != null)
                    {
                        // No child is created, so the overlay id points at the shared container
                        // and no PointCloudLoaded subscription is added for it.
                        graphicalLayers.Add(layerId, overlaysLayer);
                        this.overlays.Add(layerId, predefinedLayer.Clone());
                        continue;
                    }

                    var graphicalLayer = parentGraphicalLayer.CreateAndBindLayer(layerId, boundingBox);
                    AddLayer(layerId, graphicalLayer, layer);
                }
            }

            // Cache the provider-defined layers that the dedicated methods update; each stays null
            // when the provider has no layer with that id.
            graphicalLayers.TryGetValue(Well_known_layer_names.Highlighting_Layer, out highlightingLayer);
            graphicalLayers.TryGetValue(Well_known_layer_names.GeoreferencedImages, out georeferencedImageLayer);
            graphicalLayers.TryGetValue(Well_known_layer_names.BackgroundImages, out backgroundImageLayer);
            graphicalLayers.TryGetValue(Well_known_layer_names.Temporary_Layer_Name, out temporaryResultLayer);
            graphicalLayers.TryGetValue(Well_known_layer_names.GridLines, out gridLinesLayer);

            // Created directly rather than through CreateAndBindLayer or AddLayer, so it gets no
            // draw order, visibility setting or event subscription.
            graphicalLayers.Add(Well_known_layer_names.Scan_Transformation, new GraphicalLayer(this, Well_known_layer_names.Scan_Transformation, boundingBox));
        }

        /// <summary>
        /// Adds shapes to their layers, reusing the previous layer while consecutive shapes share a
        /// layer id to avoid a lookup per shape. Unknown ids go to the model layer; without a model
        /// layer nothing is added.
        /// </summary>
        private void AddShapes(IEnumerable<LayeredStyledShape> styledShapes, CancellationToken? cancellationToken)
        {
            if (!graphicalLayers.TryGetValue(Well_known_layer_names.Model_Layer, out var fallbackLayer))
                return;

            var currentLayer = fallbackLayer;

            foreach (var styledShape in styledShapes)
            {
                var layerId = styledShape.LayerId;

                // A failed TryGetValue overwrites currentLayer with null, hence the reassignment.
                // Example: shapes on L1, L1, X (unknown): L1 is looked up once, the second shape
                // reuses it, X falls back to the model layer.
                if (!string.Equals(layerId, currentLayer.Id) && !graphicalLayers.TryGetValue(layerId, out currentLayer))
                    currentLayer = fallbackLayer;

                currentLayer.AddShape(styledShape);
                cancellationToken?.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// True for the highlighting layer and for any id stored as an overlay, false otherwise.
        /// </summary>
        private bool GetLayerIsVisible(string layerId)
        {
            return layerId != Well_known_layer_names.Highlighting_Layer ? overlays.ContainsKey(layerId) : true;
        }

        /// <summary>
        /// Highlighting and overlay layers are forced visible; all others follow the layer's own
        /// flag.
        /// </summary>
        private bool GetLayerIsVisible(ILayer layer)
        {
            return GetLayerIsVisible(layer.Id()) || layer.IsVisible;
        }

        /// <summary>
        /// Maps the caller's ray (by ref) through DrawTransformation.Reverse and intersects the
        /// root. In mixed mode both result sets are merged by distance. Otherwise the nearest
        /// second-set hit is used only if it is an enabled face type, or a point cloud when the
        /// first set is empty. It is returned alone when at least 1% of its distance closer than
        /// the nearest first-set hit: scan at 100 and shape at 102 gives -2 &lt; -1, scan only;
        /// shape at 100.5 gives -0.5, so the scan is appended unsorted.
        /// </summary>
        private IEnumerable<IntersectionResult<StyledShape>> Intersect(ref Ray3 ray, SelectionOptions selectionOptions)
        {
            ThrowIfDisposed();

            if (rootLayer is null)
                return Enumerable.Empty<IntersectionResult<StyledShape>>();

            DrawTransformation.Reverse(ref ray);
            var intersections = rootLayer.Intersect(ray, selectionOptions);
            if (selectionOptions.AllowMixedVerticesAndShapes)
                return intersections.Item1.Concat(intersections.Item2).OrderBy(ir => ir.DistanceOnRay).ToList();
            var ssIntersections = intersections.Item1.OrderBy(ir => ir.DistanceOnRay).ToList();
            var scansIntersection = intersections.Item2.OrderBy(ir => ir.DistanceOnRay).FirstOrDefault();
            // Return the closer intersection.
            if (scansIntersection != null && (selectionOptions.IncludeMeshFaces && scansIntersection.Item.Shape is TinMesh
                || selectionOptions.IncludeSolidFaces && scansIntersection.Item.Shape is ISolid
                || selectionOptions.IncludeImageTileFaces && scansIntersection.Item.Shape is ImageTile
                || ssIntersections.Count == 0 && (scansIntersection.Item.Shape as CompositeShape)?.CompositeShapeKind == CompositeShapeKind.PointCloud))
                if (ssIntersections.Count == 0 || scansIntersection.DistanceOnRay - ssIntersections[0].DistanceOnRay < -0.01 * scansIntersection.DistanceOnRay)
                    return new[] { scansIntersection };
                else
                    ssIntersections.Add(scansIntersection);
            return ssIntersections;
        }

        /// <summary>
        /// Forwards the layer's event unchanged, keeping the layer as sender.
        /// </summary>
        private void OnPointCloudLoaded(object sender, PointCloudLoadedEventArgs arg)
        {
            PointCloudLoaded?.Invoke(sender, arg);
        }

        private void ThrowIfDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().FullName);
        }

        /// <summary>
        /// Groups shapes by the Id of the graphical layer they resolve to, not by their own
        /// LayerId, so overlay shapes land under the shared container and unknown ids under the
        /// model layer. Null shapes are dropped. Before Load, or without a model layer, the result
        /// is empty and callers update nothing.
        /// </summary>
        private IDictionary<string, DistinctList<LayeredStyledShape>> ToDictionary(IEnumerable<LayeredStyledShape> styledShapes)
        {
            var grouping = new StringIdDictionary<DistinctList<LayeredStyledShape>>();

            if (styledShapes != null)
                if (graphicalLayers.Count > 0)
                {
                    if (!graphicalLayers.TryGetValue(Well_known_layer_names.Model_Layer, out var fallbackLayer))
                        return grouping;
                    foreach (var styledShape in styledShapes.Where(styledShape => styledShape != null))
                    {
                        if (!graphicalLayers.TryGetValue(styledShape.LayerId, out var graphicalLayer))
                            graphicalLayer = fallbackLayer;

                        grouping.GetOrAdd(graphicalLayer.Id, a => new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance)).Add(styledShape);
                    }
                }
            return grouping;
        }

        /// <summary>
        /// Converts the style, and for feature styles with a line style name looks up the
        /// document's library line style by exact name once per name. An empty or missing
        /// definition leaves the stroke pattern from the plain conversion.
        /// </summary>
        private XnaShapeStyle ToShapeStyle(IShapeStyle shapeStyle)
        {
            var xnaShapeStyle = shapeStyle.ToShapeStyle();
            var featureStyle = shapeStyle as IFeatureStyle;
            if (featureStyle != null)
            {
                // Try to resolve line style
                if (!string.IsNullOrEmpty(featureStyle.LineStyleName))
                {
                    var lineStyle = lineStyles.GetOrAdd(featureStyle.LineStyleName,
                        k =>
                            DocumentContext()
                                .QueryCache.LibraryLineStyles.FirstOrDefault(ls => string.Equals(ls.Name, featureStyle.LineStyleName)));
                    if (!string.IsNullOrEmpty(lineStyle?.Definition))
                        xnaShapeStyle.StrokePatternDefinition = lineStyle.Definition;
                }
            }
            return xnaShapeStyle;
        }

        /// <summary>
        /// Sets IsVisible on each known layer; unknown ids are ignored and nothing is redrawn here.
        /// </summary>
        private void UpdateLayerVisibility(IEnumerable<string> layers, bool isVisible)
        {
            if (layers is null)
                return;

            foreach (var layerId in layers)
            {
                if (graphicalLayers.TryGetValue(layerId, out var layer))
                {
                    layer.IsVisible = isVisible;
                }
            }
        }

        /// <summary>
        /// Takes the union of layer ids from all three groupings, resolves each to its graphical
        /// layer (model layer as fallback) and applies that layer's added, modified and removed
        /// shapes together; missing groups are passed as null.
        /// </summary>
        private void UpdateShapeGroups(IDictionary<string, DistinctList<LayeredStyledShape>> newShapesGrouping, IDictionary<string, DistinctList<LayeredStyledShape>> modifiedShapesGrouping, IDictionary<string, DistinctList<LayeredStyledShape>> removedShapesGrouping, CancellationToken? cancellationToken)
        {
            var layers = new StringIdSet();
            layers.AddRange(newShapesGrouping.Keys);
            layers.AddRange(modifiedShapesGrouping.Keys);
            layers.AddRange(removedShapesGrouping.Keys);

            Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(() =>
                {
                    if (!graphicalLayers.TryGetValue(Well_known_layer_names.Model_Layer, out var modelGraphicalLayer))
                        return;
                    foreach (var layerId in layers)
                    {
                        if (!graphicalLayers.TryGetValue(layerId, out var graphicalLayer))
                            graphicalLayer = modelGraphicalLayer;
                        newShapesGrouping.TryGetValue(layerId, out var addedShapes);
                        modifiedShapesGrouping.TryGetValue(layerId, out var modifiedShapes);
                        removedShapesGrouping.TryGetValue(layerId, out var removedShapes);
                        UpdateShapes(graphicalLayer, addedShapes, modifiedShapes, removedShapes, cancellationToken);
                        cancellationToken?.ThrowIfCancellationRequested();
                    }
                }, "Updating shapes", Logger);
        }

        /// <summary>
        /// Computes which drawable kinds the change touches, then either rebuilds the drawables of
        /// those kinds or just appends new shapes, and finally freezes the layer. Point cloud
        /// containers bypass this and are removed or updated directly. When newShapes is given,
        /// that list itself is extended with modified shapes lacking drawables and trimmed of
        /// shapes rebuilt below.
        /// </summary>
        private void UpdateShapes(GraphicalLayer graphicalLayer, DistinctList<LayeredStyledShape> newShapes, DistinctList<LayeredStyledShape> modifiedShapes, DistinctList<LayeredStyledShape> removedShapes, CancellationToken? cancellationToken)
        {
            var addedShapes = newShapes ?? new DistinctList<LayeredStyledShape>(StyledShapeComparer.Instance);
            // Shapes with no drawable kind yet ask the model which kind they will produce, so the
            // flag covers new shapes too.
            var modifiedShapesFlag = addedShapes.Aggregate(XnaGeometryLayer.DrawableKind.None, (current, styledShape) => current | (styledShape.DrawableKind != XnaGeometryLayer.DrawableKind.None ? styledShape.DrawableKind : Model.GetModifiedFlagForShape(styledShape)));

            if (removedShapes != null)
                foreach (var shape in removedShapes)
                {
                    modifiedShapesFlag |= shape.DrawableKind;
                    if (shape.Shape is IContainsPointCloud)
                        graphicalLayer.RemoveShape(shape);
                    cancellationToken?.ThrowIfCancellationRequested();
                }

            if (modifiedShapes != null)
                foreach (var shape in modifiedShapes)
                {
                    modifiedShapesFlag |= shape.DrawableKind;
                    if (shape.Shape is IContainsPointCloud)
                        graphicalLayer.UpdateShape(shape);
                    else if (shape.DrawableKind == XnaGeometryLayer.DrawableKind.None)
                    {
                        addedShapes.Add(shape);
                        modifiedShapesFlag |= Model.GetModifiedFlagForShape(shape);
                    }
                    cancellationToken?.ThrowIfCancellationRequested();
                }

            // Any affected kind triggers a rebuild, except when the only kind is SnappingTarget
            // and there are no modified or removed shapes. Example: adding only snapping targets
            // appends them below without rebuilding.
            var needRebuild = modifiedShapesFlag != XnaGeometryLayer.DrawableKind.None
                              && !(modifiedShapesFlag == XnaGeometryLayer.DrawableKind.SnappingTarget && (modifiedShapes?.Count > 0) != true && (removedShapes?.Count > 0) != true);
            if (needRebuild)
            {
                // Existing shapes sharing an affected kind are collected because their drawables
                // are cleared below and must be re-created.
                var allShapeInLayer = new HashSet<LayeredStyledShape>(graphicalLayer.GetShapes().OfType<LayeredStyledShape>().Where(s => (modifiedShapesFlag & s.DrawableKind) != XnaGeometryLayer.DrawableKind.None), StyledShapeComparer.Instance);
                var removedFlags = GeometryLayerKind.None;

                if (removedShapes != null)
                    foreach (var removedShape in removedShapes)
                    {
                        removedFlags |= graphicalLayer.RemoveShape(removedShape);
                        allShapeInLayer.Remove(removedShape);
                        cancellationToken?.ThrowIfCancellationRequested();
                    }

                {
                    // Modified shapes are re-created first, then the untouched shapes of the
                    // affected kinds; each is taken out of addedShapes so it is not added a second
                    // time below.
                    IEnumerable<LayeredStyledShape> shapesToUpdate;
                    if (modifiedShapes != null)
                    {
                        allShapeInLayer.RemoveRange(modifiedShapes);
                        shapesToUpdate = modifiedShapes.Concat(allShapeInLayer);
                    }
                    else
                        shapesToUpdate = allShapeInLayer;
                    // Clears the drawables for the affected kinds, passing the geometry flags
                    // gathered from the removals.
                    graphicalLayer.ClearAndDisposeModifiedDrawables(modifiedShapesFlag, removedFlags);
                    foreach (var shape in shapesToUpdate)
                    {
                        graphicalLayer.UpdateShape(shape);
                        addedShapes.Remove(shape);
                        cancellationToken?.ThrowIfCancellationRequested();
                    }
                }
            }
            foreach (var shape in addedShapes)
            {
                graphicalLayer.AddShape(shape);
                cancellationToken?.ThrowIfCancellationRequested();
            }

            // Freezes the layer after every update, whether or not a rebuild happened.
            graphicalLayer.Freeze();
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method in builds without the DEBUG
        /// symbol.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void HighlightHittestedElement(IEnumerable<IntersectionResult<StyledShape>> intersections)
        {
            var shapes = new List<LayeredStyledShape>();
            // The nearest hit's primitive is drawn in red, every further hit in cyan, all five
            // units thick on a "hittest-results" layer.
            var hs = new LayeredStyledShape(intersections.First().Primitve.Clone() as IShape,
                new FeatureStyle
                {
                    ShadingColor = Color.Red,
                    StrokeColor = Color.Red,
                    StrokePattern = 0,
                    StrokeThickness = 5,
                }, new PredefinedLayer("hittest-results"));
            shapes.Add(hs);

            foreach (var intersection in intersections.Skip(1))
            {
                hs = new LayeredStyledShape(intersection.Primitve.Clone() as IShape,
                    new FeatureStyle
                    {
                        ShadingColor = Color.Cyan,
                        StrokeColor = Color.Cyan,
                        StrokePattern = 0,
                        StrokeThickness = 5,
                    }, new PredefinedLayer("hittest-results"));
                shapes.Add(hs);
            }

            // Goes through Highlight, so this replaces whatever is currently highlighted.
            Highlight(shapes, null);
        }
    }
}
