using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Graphics;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Pcl.Graphics.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Class GraphicalLayer.
    /// Handle drawable collections and visibility of the collection.
    /// 
    /// The geometry is organized in two spaces, 2D and 3D respectively which are split into
    /// two separate containers each, for interaction, performance, and logic reasons.
    /// In addition, exclusive drawable collection are created when the geometry is asynchronously
    /// processed as there is no one to one relationship between the drawable and the shape,
    /// as well as a special container for shapes with point clouds.
    /// </summary>
    internal sealed class GraphicalLayer
    {
        #region Fields

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The children.
        /// Layers which should be drawn above.
        /// </summary>
        private readonly List<GraphicalLayer> children = new List<GraphicalLayer>();

        /// <summary>
        /// The exclusive drawables
        /// Exclusive created drawable maps ot their source styled shape  
        /// </summary>
        private readonly Dictionary<StyledShape, ISet<IXnaDrawable>> exclusiveDrawables;

        /// <summary>
        /// The layer2 d.
        /// </summary>
        private readonly XnaGeometryLayer layer2D;

        /// <summary>
        /// The layer3 d.
        /// </summary>
        private readonly XnaGeometryLayer layer3D;

        /// <summary>
        /// The lazy point-cloud drawable, which is attached to <see cref="layer3D"/>.
        /// </summary>
        private readonly XnaLazyBufferedDrawables<IXnaLazyBufferedDrawables> lazyPointCloudDrawable;

        /// <summary>
        /// The octree2 d:
        /// Contains shapes which are rendered in an orthagonal camera projection
        /// </summary>
        private readonly StyledShapeOctree octree2D;

        /// <summary>
        /// The octree3 d.
        /// Contains shapes which are rendered in as projection or perspective camera
        /// </summary>
        private readonly StyledShapeOctree octree3D;

        /// <summary>
        /// The owner
        /// </summary>
        private readonly GraphicsViewModel owner;

        /// <summary>
        /// The synchronize root.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// The is layer visible
        /// </summary>
        private bool isLayerVisible = true;

        /// <summary>
        /// The is visible
        /// </summary>
        private bool isVisible = true;

        /// <summary>
        /// The is visible2 d.
        /// </summary>
        private bool isVisible2D = true;

        /// <summary>
        /// The draw style.
        /// </summary>
        private IFeatureStyle style;

        /// <summary>
        /// Occurs if new point clouds are loaded.
        /// </summary>
        private EventHandler<PointCloudLoadedEventArgs> pointCloudLoaded;

        /// <summary>
        /// The bounding box.
        /// </summary>
        private readonly AxisAlignedBox boundingBox;

        /// <summary>
        /// The identifier.
        /// </summary>
        private readonly string id;

        /// <summary>
        /// The is locked
        /// </summary>
        private bool isLocked;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicalLayer" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="boundingBox">The model bounds.</param>
        /// <exception cref="System.ArgumentNullException">owner</exception>
        /// <exception cref="System.ArgumentException">Catalog unavailable;owner</exception>
        /// <exception cref="System.ArgumentException">owner</exception>
        internal GraphicalLayer(GraphicsViewModel owner, string id, AxisAlignedBox boundingBox)
        {
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }

            if (owner.DrawTransformation == null)
            {
                throw new ArgumentException("Draw transformation unavailable", nameof(owner));
            }

            if (owner.DocumentContext == null)
            {
                throw new ArgumentException("Catalog unavailable", nameof(owner));
            }

            //We take a snapshot of the owner on initialization to avoid dependency to
            //another object because chained binding requires the AppContext.Document to be
            //initialized, which it is not while we initialize a new layer, i.e. to create
            //octrees, we need to know the dimension of the bounding cube, and that however
            //is initialized after the layer object is constructed.
            this.owner = owner;

            this.id = id;

            //use the snap shot now
            var parameters = XnaGeometrySettings.Default;

            this.boundingBox = boundingBox;

            // Both octrees span the bounding cube of the layer box, and shapes outside it depend
            // on the octree's own handling. Item limit and depth come from the default geometry
            // settings.
            octree2D = new StyledShapeOctree(boundingBox.BoundingCube(),
                new OctreeParameter<StyledShape>(parameters.OctreeMaxItems, parameters.OctreeMaxDeep));

            octree3D = new StyledShapeOctree(boundingBox.BoundingCube(),
                new OctreeParameter<StyledShape>(parameters.OctreeMaxItems, parameters.OctreeMaxDeep));

            // Each render layer receives a per-viewport predicate. The 2D predicate also records
            // the camera state in `isVisible2D`.
            layer3D = owner.Model.CreateAndBindLayer(IsVisible3D);
            layer2D = owner.Model.CreateAndBindLayer(IsVisible2D);

            // The point cloud store is created only on first access to `Value`. The wrapper is
            // attached to the 3D layer right away, so it takes part in drawing once the store
            // exists.
            lazyPointCloudDrawable = new XnaLazyBufferedDrawables<IXnaLazyBufferedDrawables>(CreateLazyPointCloud);
            layer3D.AddDrawable(lazyPointCloudDrawable);

            // Exclusive drawables are looked up with the styled-shape comparer, so removal and
            // update work with whatever wrapper instance the caller passes.
            exclusiveDrawables = new Dictionary<StyledShape, ISet<IXnaDrawable>>(StyledShapeComparer.Instance);
        }

        /// <summary>
        /// Occurs if new point clouds are loaded completely.
        /// </summary>
        public event EventHandler<PointCloudLoadedEventArgs> PointCloudLoaded
        {
            add
            {
                EventHandler<PointCloudLoadedEventArgs> original;
                EventHandler<PointCloudLoadedEventArgs> objA;

                original = this.pointCloudLoaded;
                do
                {
                    objA = original;
                    // Lock-free add. Delegates are immutable, so `objA + value` builds a new
                    // instance. The compare-exchange publishes it only if the field still holds
                    // `objA`; otherwise the loop retries with the value another thread stored.
                    original = Interlocked.CompareExchange(ref this.pointCloudLoaded, objA + value, objA);
                } while (!ReferenceEquals(original, objA));
            }
            remove
            {
                EventHandler<PointCloudLoadedEventArgs> original;
                EventHandler<PointCloudLoadedEventArgs> objA;

                original = this.pointCloudLoaded;
                do
                {
                    objA = original;
                    // Same retry loop as in `add`. Removing a handler that was never added yields
                    // the same delegate, so the exchange succeeds without changing anything.
                    original = Interlocked.CompareExchange(ref this.pointCloudLoaded, objA - value, objA);
                } while (!ReferenceEquals(original, objA));
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the bounding box only in the 2D (depth) -space. In space of model.
        /// </summary>
        public AxisAlignedBox BoundingBox => this.boundingBox;

        /// <summary>
        /// Sets a value indicating whether [check for colored items].
        /// </summary>
        /// <value><see langword="true" /> if [check for colored items]; otherwise, <see langword="false" />.</value>
        public Boolean CheckForColoredItems
        {
            set => ForEachXnaLayer(l =>
            {
                l.CheckForColoredItems = value;
            });
        }

        /// <summary>
        /// Sets a value indicating whether [draw on top].
        /// </summary>
        /// <value><see langword="true" /> if [draw on top]; otherwise, <see langword="false" />.</value>
        public Boolean DrawOnTop
        {
            set => ForEachXnaLayer(l =>
            {
                l.DrawOnTop = value;
            });
        }

        /// <summary>
        /// Gets or sets the draw order.
        /// </summary>
        /// <value>The draw order.</value>
        public Int32 DrawOrder
        {
            set => ForEachXnaLayer(l =>
            {
                l.DrawOrder = value;
            });
        }
        /// <summary>
        /// Gets the id.
        /// </summary>
        public String Id => this.id;

        public Boolean IsLayerVisible
        {
            get => this.isLayerVisible;
            set
            {
                // The effective visibility is `isLayerVisible && isVisible`. It is compared before
                // and after, so `UpdateVisibility` runs only when the combined value actually
                // flips, not on every set.
                var wasVisible = IsVisible;
                this.isLayerVisible = value;
                if (wasVisible != IsVisible)
                {
                    this.UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is locked.
        /// </summary>
        /// <value><see langword="true" /> if this instance is locked; otherwise, <see langword="false" />.</value>
        public Boolean IsLocked
        {
            get => this.isLocked;
            set => this.isLocked = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [draw solids].
        /// </summary>
        /// <value><see langword="true" /> if [draw solids]; otherwise, <see langword="false" />.</value>
        public Boolean? IsSolidEnabled
        {
            set =>
                this.ForEachXnaLayer(l =>
                {
                    l.IsSolidEnabled = value;
                });
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><see langword="true" /> if this instance is visible; otherwise, <see langword="false" />.</value>
        public Boolean IsVisible
        {
            get => (this.isLayerVisible && this.isVisible);
            set
            {
                // Same pattern as `IsLayerVisible`. Setting `isVisible` to true while the layer
                // flag is false changes nothing visible, so no update is pushed.
                var wasVisible = IsVisible;
                this.isVisible = value;
                if (wasVisible != IsVisible)
                {
                    this.UpdateVisibility();
                }
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [draw wireframes].
        /// </summary>
        /// <value><see langword="true" /> if [draw wireframes]; otherwise, <see langword="false" />.</value>
        public Boolean? IsWireframeEnabled { set => this.ForEachXnaLayer(l => { l.IsWireframeEnabled = value; }); }

        /// <summary>
        /// Gets or sets the draw style.
        /// </summary>
        /// <value>The draw style.</value>
        public IFeatureStyle Style
        {
            get => style;
            set
            {
                // The style is copied into a new `FeatureStyle`, so later changes to the passed
                // object do not affect this layer. A value that is not an `IShapeStyle` throws
                // `InvalidCastException`.
                style = value != null ? new FeatureStyle((IShapeStyle) value) : null;
            }
        }

        /// <summary>
        /// Gets the point clouds
        /// </summary>
        /// <value>The point clouds.</value>
        private IXnaPointClouds PointClouds => (IXnaPointClouds) lazyPointCloudDrawable.Value;

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Adds the shape. 
        /// If shape contains a point cloud, it is moved to the special casing point cloud store.
        /// Otherwise, the geometry of the shape is processed and added to the appropriate octree.
        /// </summary>
        /// <param name="styledShape">The styled shape.</param>
        /// <exception cref="System.ArgumentNullException">styledShape</exception>
        public void AddShape(LayeredStyledShape styledShape)
        {
            // Shape must exist, otherwise bail out
            if (styledShape == null)
            {
                throw new ArgumentNullException(nameof(styledShape));
            }

            var shape = styledShape.Shape;

            // The point-cloud test comes first because such shapes never enter an octree. A null
            // shape fails this test and is caught by the null check below.
            if (shape is IContainsPointCloud)
            {
                // Point clouds are not part of an octree. So for performance reasons they go into a special point cloud store
                PointClouds.Add(styledShape);
                return;
            }

            if (shape == null)
            {
                return;
            }

            var shapeDimension = shape.GetDimension();

            // The shape needs to be part of one over the two octrees, discriminated by the dimension enum
            lock (syncRoot)
            {
                // Shapes whose dimension is neither 2D, 3D nor mixed are added nowhere and their
                // `DrawableKind` is left unchanged.
                if (shapeDimension == DimensionKind.XY)
                {
                    // The drawable kind returned by the render layer is stored on the shape.
                    // `UpdateShapeVisibility` later uses it to decide whether exclusive drawables
                    // cover the whole shape. The octree insert is deferred and asynchronous.
                    styledShape.DrawableKind = layer2D.AddShape(styledShape, model => octree2D.DeferredAddAsync(model, false, false),
                        (ss, drawable) => exclusiveDrawables.Add(ss, s => new IdentitySet<IXnaDrawable>(), drawable));
                }
                else if (shapeDimension == DimensionKind.Mixed || shapeDimension == DimensionKind.XYZ)
                {
                    styledShape.DrawableKind = layer3D.AddShape(styledShape, model => octree3D.DeferredAddAsync(model, false, false),
                        (ss, drawable) => exclusiveDrawables.Add(ss, s => new IdentitySet<IXnaDrawable>(), drawable));
                }
            }
        }

        /// <summary>
        /// Clears this instance and any associated bound resources.
        /// Important:
        /// Caution! Unbound, manually bound or explicitly referenced XnaLayers are not disposed when continuing to use the current XnaGraphicsModel, which may lead to memory leaks!
        /// </summary>
        /// <remarks>As this class is a view model, it will later be disposed by the view.</remarks>
        public void ClearAndDispose()
        {
            lock (syncRoot)
            {
                // The render layers are disposed first, then the trees and maps are emptied. All
                // of this happens under the lock, so queries never see half-cleared state. The
                // point cloud store is not touched here.
                ForEachXnaLayer(l =>
                {
                    l.ClearAndDispose();
                });

                this.octree3D.Clear();

                this.octree2D.Clear();

                exclusiveDrawables.Clear();

                // Perform the same actions on all children
                this.children.ForEach(c => { c.ClearAndDispose(); });

                this.children.Clear();
            }
        }

        /// <summary>
        /// Clears and disposes modified drawables.
        /// Check the layers for modified drawables, then process the children.
        /// </summary>
        /// <param name="modifiedShapesFlag">The modified shapes flag.</param>
        /// <param name="geometryLayerKind">Kind of the geometry layer.</param>
        public void ClearAndDisposeModifiedDrawables(XnaGeometryLayer.DrawableKind modifiedShapesFlag, GeometryLayerKind geometryLayerKind)
        {
            // `None` returns early, so children are not visited either.
            if (geometryLayerKind == GeometryLayerKind.None)
            {
                return;
            }

            // Ensure 2D geometry is cleared before the 3D layer
            if ((geometryLayerKind & GeometryLayerKind.Layer2D) > 0)
            {
                layer2D.ClearAndDisposeModifiedDrawables(modifiedShapesFlag);
            }

            // Clear the 3D geometry
            if ((geometryLayerKind & GeometryLayerKind.Layer3D) > 0)
            {
                layer3D.ClearAndDisposeModifiedDrawables(modifiedShapesFlag);
            }

            // Perform the operation on all children
            this.children.ForEach(c => { c.ClearAndDisposeModifiedDrawables(modifiedShapesFlag, geometryLayerKind); });
        }

        /// <summary>
        /// Creates the and bind layer.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="boundingBox">The model bounds.</param>
        /// <returns>GraphicalLayer.</returns>
        public GraphicalLayer CreateAndBindLayer(String id, AxisAlignedBox boundingBox)
        {
            // The child shares this layer's owner and is drawn above it. It is cleaned up through
            // this layer's `ClearAndDispose`.
            var graphicalLayer = new GraphicalLayer(owner, id, boundingBox);

            children.Add(graphicalLayer);
            return graphicalLayer;
        }

        /// <summary>
        /// Freezes the 3D drawing for rendering.
        /// </summary>
        public void Freeze()
        {
            try
            {
                // Freeze layers so we can render them
                Parallel.Invoke(
                    () => { this.ForEachXnaLayer(l => { l.Freeze(); }); },
                    () => { Parallel.ForEach(this.children, c => { c.Freeze(); }); });
            }
            catch (AggregateException ae)
            {
                // log each inner exception
                foreach (var e in ae.Flatten().InnerExceptions)
                {
                    Logger.Error(e, $"Unhandled Exception");
                }
            }
        }

        /// <summary>
        /// Gets all shapes inside the given frustum
        /// </summary>
        /// <param name="frustum">The frustum.</param>
        /// <param name="selectionOptions">The selection options.</param>
        /// <returns>Tuple&lt;IEnumerable&lt;StyledShape&gt;, System.Collections.Generic.List&lt;IntersectionResult&lt;StyledShape&gt;&gt;&gt;</returns>
        /// <exception cref="System.ArgumentNullException">selectionOptions</exception>
        public IEnumerable<StyledShape> GetContainedShapes(Frustum frustum, SelectionOptions selectionOptions,
            out List<IntersectionResult<StyledShape>> intersections)
        {
            if (selectionOptions == null)
            {
                throw new ArgumentNullException(nameof(selectionOptions));
            }

            if (frustum == null)
            {
                throw new ArgumentNullException(nameof(frustum));
            }

            intersections = new List<IntersectionResult<StyledShape>>();

            // A hidden or locked layer ends the search here, so its children are not searched
            // either, whatever their own state. `intersections` is still a fresh empty list.
            if ((selectionOptions.OnlyVisible && !IsVisible) || (selectionOptions.OnlyUnlocked && IsLocked))
            {
                return Enumerable.Empty<StyledShape>();
            }

            // Uniqueness is by reference identity of the underlying shape, not of the
            // `StyledShape` wrapper. Two wrappers of the same shape count once, even across this
            // layer and its children.
            var selectedShapes = new HashSet<StyledShape>(new GenericComparer<StyledShape>((a, b) => a.Shape == b.Shape, x => RuntimeHelpers.GetHashCode(x.Shape)));

            lock (syncRoot)
            {
                // Get shapes from the 3D tree, asking for those to be inverted if the selection mode is invereted
                List<IntersectionResult<StyledShape>> results1 = selectionOptions.InvertSelection
                    ? new List<IntersectionResult<StyledShape>>()
                    : intersections;

                IEnumerable<StyledShape> shapesInTree = this.QueryShapes(this.octree3D, frustum, selectionOptions,
                     results1);

                if (selectionOptions.InvertSelection)
                {
                    // If inverting the selection, we need to add all the shapes in the tree...
                    selectedShapes.AddRange(this.GetAllShapes(this.octree3D, selectionOptions));

                    // and remove those that were set to selected moments ago. The result is the shapes outside the frustum
                    selectedShapes.RemoveRange(shapesInTree);

                    // If the search found any other intersections besides filer shapes, we must manually remove the intersection with the one from the filter
                    if (results1.Count > 0)
                    {
                        // This set is keyed by primitive reference, so the lookup below asks "was
                        // this exact primitive hit by the frustum query".
                        var s = new HashSet<IntersectionResult<StyledShape>>(results1,
                            new GenericComparer<IntersectionResult<StyledShape>>((a, b) => ReferenceEquals(a.Primitve, b.Primitve), x => RuntimeHelpers.GetHashCode(x.Primitve)));

                        // Every primitive of the tree is kept only if its shape is not already in
                        // the inverted result and the primitive itself was not inside the frustum.
                        // For example, 3 primitives of one shape with 1 inside the frustum give 2
                        // intersections.
                        intersections.AddRange(GetAllPrimitives(this.octree3D, selectionOptions)
                            .Where(ir => !selectedShapes.Contains(ir.Item) && !s.Contains(ir)));
                    }
                }
                else
                {
                    selectedShapes.AddRange(shapesInTree);
                }

                // Do the same with the 2D results
                if (!selectionOptions.OnlyVisible || isVisible2D)
                {
                    List<IntersectionResult<StyledShape>> results = selectionOptions.InvertSelection
                        ? new List<IntersectionResult<StyledShape>>()
                        : intersections;

                    shapesInTree = this.QueryShapes(this.octree2D, frustum, selectionOptions, results);

                    if (selectionOptions.InvertSelection)
                    {
                        selectedShapes.AddRange(this.GetAllShapes(this.octree2D, selectionOptions));
                        selectedShapes.RemoveRange(shapesInTree);

                        if (results.Count > 0)
                        {
                            var s = new HashSet<IntersectionResult<StyledShape>>(results,
                                new GenericComparer<IntersectionResult<StyledShape>>((a, b) => ReferenceEquals(a.Primitve, b.Primitve), x => RuntimeHelpers.GetHashCode(x.Primitve)));

                            intersections.AddRange(GetAllPrimitives(this.octree2D, selectionOptions).Where(ir => !selectedShapes.Contains(ir.Item) && !s.Contains(ir)));
                        }
                    }
                    else
                    {
                        selectedShapes.AddRange(shapesInTree);
                    }
                }
            }

            // Point clouds are not in the octrees, so `GetAllShapes` cannot enumerate them. They
            // are therefore skipped when inverting. `TryGetPointClouds` is false until the point
            // cloud store has been created.
            if ((selectionOptions.IncludeScans || selectionOptions.IncludeScanPoints) &&
                !selectionOptions.InvertSelection && TryGetPointClouds(out var pointClouds))
            {
                selectedShapes.AddRange(
                    pointClouds.GetContainedShapes(frustum, selectionOptions.PartiallyContained));
            }

            // The cancellation predicate is checked once before the children and again after each
            // child. Children searched after it returns true are skipped, so the result can be a
            // partial set.
            if (selectionOptions.SearchCancellationPredicate == null || !selectionOptions.SearchCancellationPredicate(selectedShapes))
            {
                foreach (var graphicalLayer in this.children)
                {
                    selectedShapes.AddRange(graphicalLayer.GetContainedShapes(frustum, selectionOptions,
                        out List<IntersectionResult<StyledShape>> childIntersections));
                    intersections.AddRange(childIntersections);

                    if (selectionOptions.SearchCancellationPredicate != null && selectionOptions.SearchCancellationPredicate(selectedShapes))
                    {
                        break;
                    }
                }
            }

            // Intersections only carry shapes that were not selected as a whole. Any result whose
            // shape ended up in `selectedShapes` (here or in a child) is dropped. The list is
            // rebuilt, so the out reference changes.
            intersections = intersections.Where(ir => !selectedShapes.Contains(ir.Item)).ToList();
            return selectedShapes;
        }

        /// <summary>
        /// Gets the shapes.
        /// </summary>
        /// <returns>IEnumerable&lt;StyledShape&gt;.</returns>
        public IEnumerable<StyledShape> GetShapes()
        {
            lock (syncRoot)
            {
                var shapesInLayer = new HashSet<StyledShape>();

                shapesInLayer.AddRange(this.octree2D);
                shapesInLayer.AddRange(octree3D);
                shapesInLayer.AddRange(this.children.SelectMany(cl => cl.GetShapes()));

                return shapesInLayer;
            }
        }

        /// <summary>
        /// Intersects the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="selectionOptions">The options to determine if we perform a ray intersection with specific criteria.</param>
        /// <returns>Tuple&lt;IEnumerable&lt;IntersectionResult&lt;StyledShape&gt;&gt;, IEnumerable&lt;IntersectionResult&lt;StyledShape&gt;&gt;&gt;.</returns>
        /// <exception cref="System.ArgumentNullException">selectionOptions</exception>
        public (IEnumerable<IntersectionResult<StyledShape>> primitives, IEnumerable<IntersectionResult<StyledShape>> faces)
            Intersect(Ray3 ray, SelectionOptions selectionOptions)
        {
            if (selectionOptions == null)
            {
                throw new ArgumentNullException(nameof(selectionOptions));
            }

            if ((selectionOptions.OnlyVisible && !IsVisible) ||
                (selectionOptions.OnlyUnlocked && IsLocked))
            {
                return (Enumerable.Empty<IntersectionResult<StyledShape>>(), Enumerable.Empty<IntersectionResult<StyledShape>>());
            }

            // Hashtable should have unique results but we make sure before we return anything.
            var intersectedCurves = new ConcurrentDictionary<IShape, IntersectionResult<StyledShape>>(IdentityComparer<IShape>.Instance);
            var intersectedFaces = new ConcurrentDictionary<IShape, IntersectionResult<StyledShape>>(IdentityComparer<IShape>.Instance);

            // Faces of solids, meshes and image tiles are filtered by their own options. Faces of
            // any other shape type are always kept.
            bool ShouldIntersectFaces(IntersectionResult<StyledShape> ir)
            {
                switch (ir.Item.Shape)
                {
                    case ISolid _:
                        return selectionOptions.IncludeSolidFaces;
                    case TinMesh _:
                        return selectionOptions.IncludeMeshFaces;
                    case ImageTile _:
                        return selectionOptions.IncludeImageTileFaces;
                    default:
                        return true;
                }
            }

            void IntersectPrimitive(IntersectionResult<StyledShape> ir)
            {
                if (selectionOptions.OnlyVisible && !IsShapeVisible(ir.Item))
                {
                    return;
                }

                if (ir.Primitve is IFace)
                {
                    if (ShouldIntersectFaces(ir))
                    {
                        // Per shape, the face hit nearest along the ray wins (smallest
                        // `DistanceOnRay`). On equal distance the newer result replaces the
                        // existing one.
                        intersectedFaces.AddOrUpdate(ir.Item.Shape, k => ir, (k, existing) => existing.DistanceOnRay < ir.DistanceOnRay
                            ? existing
                            : ir);
                    }
                }
                else
                {
                    // For curves and vertices, the hit closest to the ray wins (smallest
                    // `DistanceToRay`), and on a tie the newer one replaces it.
                    intersectedCurves.AddOrUpdate(ir.Item.Shape, k => ir, (k, existing) => existing.DistanceToRay < ir.DistanceToRay
                        ? existing
                        : ir);
                }
            }

            void Intersect2Primitve(IntersectionResult<StyledShape> ir)
            {
                if (selectionOptions.OnlyVisible && !IsShapeVisible(ir.Item))
                {
                    return;
                }

                if (ir.Primitve is IFace)
                {
                    if (ShouldIntersectFaces(ir))
                    {
                        intersectedFaces.AddOrUpdate(ir.Item.Shape, k => ir, (k, existing) => existing.DistanceOnRay < ir.DistanceOnRay
                            ? existing
                            : ir);
                    }
                }
                else
                {
                    intersectedCurves.AddOrUpdate(ir.Item.Shape, k => ir, (k, existing) => existing.DistanceToRay < ir.DistanceToRay
                        ? existing
                        : ir);
                }
            }

            // A layer without an id, or with no predicate set, is always searched itself. Children
            // are searched regardless of this predicate and apply it to their own ids.
            if (selectionOptions.GraphicalLayerPredicate == null || Id == null || selectionOptions.GraphicalLayerPredicate(Id))
            {
                // Finally we are going to walk the layer hierarchy of GraphicalLayers
                // We intersect on this layer and then we ask our children layers to intersect and
                // we merge the results of the children layers to this along the way.
                lock (syncRoot)
                {
                    // The octrees are read under `syncRoot` so that `AddShape`, `RemoveShape` and
                    // `UpdateShape` cannot change them mid-query.
                    this.octree3D.IntersectParallel(ray, selectionOptions.OnlyVertices, selectionOptions.Tolerance,
                        IntersectPrimitive);

                    // Do the same process for dimensional geometry
                    if (!selectionOptions.OnlyVisible || isVisible2D)
                    {
                        this.octree2D.IntersectParallel(ray, selectionOptions.OnlyVertices, selectionOptions.Tolerance,
                            Intersect2Primitve);
                    }
                }

                // Do the same for scans
                if (selectionOptions.IncludeScans || selectionOptions.IncludeScanPoints)
                {
                    if (TryGetPointClouds(out var pointClouds))
                    {
                        // Intersect the ray with the point clouds; consider only the first found intersections
                        foreach (var group in pointClouds.Intersect(ray, selectionOptions.Tolerance, selectionOptions.OnlyVisible, selectionOptions.IncludeScanPoints).
                            GroupBy(i => i.Item.Shape))
                        {
                            // A point cloud can yield many hit points. Only the point closest to
                            // the ray represents the cloud.
                            var ir = group.OrderBy(ir3 => ir3.DistanceToRay).First();
                            intersectedCurves.AddOrUpdate(ir.Item.Shape, k => ir,
                                (k, existing) => existing.DistanceToRay < ir.DistanceToRay ? existing : ir);
                        }
                    }
                }
            }

            if (selectionOptions.SearchCancellationPredicate == null || !selectionOptions.SearchCancellationPredicate(intersectedCurves.Values.Concat(intersectedFaces.Values)))
            {
                foreach (var graphicalLayer in this.children)
                {
                    var intersect = graphicalLayer.Intersect(ray, selectionOptions);

                    foreach (var ir in intersect.Item1)
                    {
                        // Child results are merged with the same rules as local ones: the curve
                        // closest to the ray and the face nearest along it.
                        intersectedCurves.AddOrUpdate(ir.Item.Shape, k => ir,
                            (k, existing) => existing.DistanceToRay < ir.DistanceToRay ? existing : ir);
                    }

                    foreach (var ir in intersect.Item2)
                    {
                        intersectedFaces.AddOrUpdate(ir.Item.Shape, k => ir,
                            (k, existing) => existing.DistanceOnRay < ir.DistanceOnRay ? existing : ir);
                    }

                    if (selectionOptions.SearchCancellationPredicate != null && selectionOptions.SearchCancellationPredicate(intersectedCurves.Values.Concat(intersectedFaces.Values)))
                    {
                        break;
                    }
                }
            }

            // The values are live views of the dictionaries. Each shape appears at most once per
            // list, but a shape can appear in both the curves and the faces list.
            return (intersectedCurves.Values, intersectedFaces.Values);
        }

        /// <summary>
        /// Removes the shape and returns the kind of geometry layer the shape was removed from.
        /// </summary>
        /// <param name="styledShape">The shape which should be removed.</param>
        /// <returns>The kind of geometry layer the shape was removed from.</returns>
        public GeometryLayerKind RemoveShape(StyledShape styledShape)
        {
            var affectedLayers = GeometryLayerKind.None;

            if (styledShape == null)
            {
                throw new ArgumentNullException(nameof(styledShape));
            }

            var shape = styledShape.Shape;
            // Point-cloud shapes are removed only from the point cloud store. If the store was
            // never created there is nothing to remove and no flag is set.
            var pointCloud = shape as IContainsPointCloud;

            if (pointCloud != null)
            {
                if (TryGetPointClouds(out var pointClouds) && pointClouds.RemoveAndDispose(pointCloud))
                {
                    affectedLayers = affectedLayers | GeometryLayerKind.PointClouds;
                }
            }
            else
            {
                lock (syncRoot)
                {
                    // Both trees are tried, because the caller may not know which dimension the
                    // shape was added with. A removal from either one sets its flag.
                    if (octree2D.Remove(shape))
                    {
                        affectedLayers = affectedLayers | GeometryLayerKind.Layer2D;
                    }

                    if (octree3D.Remove(shape))
                    {
                        affectedLayers = affectedLayers | GeometryLayerKind.Layer3D;
                    }
                }

                // If there is an explicit drawable reference, remove it
                if (exclusiveDrawables.TryGetValue(styledShape, out var drawables))
                {
                    // The entry is removed from the map before its drawables are disposed, so a
                    // later lookup does not find disposed drawables.
                    exclusiveDrawables.Remove(styledShape);

                    // Remove and dispose all drawables associated to the styled shape
                    if ((affectedLayers & GeometryLayerKind.Layer3D) > 0)
                    {
                        drawables.ForEach(d => { ((XnaDrawables) layer3D).RemoveAndDispose(d); });
                    }
                    else if ((affectedLayers & GeometryLayerKind.Layer2D) > 0)
                    {
                        drawables.ForEach(d => { ((XnaDrawables) layer2D).RemoveAndDispose(d); });
                    }

                    affectedLayers = affectedLayers | GeometryLayerKind.ExclusiveDrawables;
                }
            }

            // Removal recurses into all children and their flags are ORed in, so the result tells
            // the caller every layer kind that was touched anywhere below.
            children.ForEach(cl => { affectedLayers |= cl.RemoveShape(styledShape); });

            return affectedLayers;
        }

        /// <summary>
        /// Updates a given points cloud
        /// </summary>
        /// <param name="styledShape"></param>
        /// <param name="isSelected"></param>
        public void UpdatePointCloudSelection(StyledShape styledShape, bool isSelected)
        {
            // Shapes without a point cloud are ignored, and so is a store that has not been
            // created yet.
            if (!(styledShape.Shape is IContainsPointCloud ss))
            {
                return;
            }

            if (TryGetPointClouds(out var pointClouds) && pointClouds.TryGetDrawable(ss, out var pointCloud))
            {
                pointCloud.IsSelected = isSelected;
            }
        }

        /// <summary>
        /// Updates the structures holding the geometry by firstly removing the shape and then adding it.
        /// </summary>
        /// <param name="styledShape">The styled shape.</param>
        public void UpdateShape(LayeredStyledShape styledShape)
        {
            if (styledShape == null)
            {
                throw new ArgumentNullException(nameof(styledShape));
            }

            // Both flags default to visible, so a shape that had no drawable before is re-added
            // visible.
            var wasVisible = true;
            var wasExclusiveVisible = true;

            var shape = styledShape.Shape;
            var model = shape as IContainsPointCloud;

            if (model != null)
            {
                if (TryGetPointClouds(out var pointClouds))
                {
                    if (pointClouds.TryGetDrawable(model, out var drawable))
                    {
                        // The visibility is read before disposal, because `RemoveAndDispose`
                        // discards the drawable and its state.
                        wasVisible = ((XnaBufferedDrawableBase) drawable).IsVisible;
                    }

                    // Remove first otherwise is it equivalent to adding a new instance on the first pass
                    pointClouds.RemoveAndDispose(model);
                }
            }
            else
            {
                GeometryLayerKind affectedLayers = GeometryLayerKind.None;

                lock (syncRoot)
                {
                    if (octree2D.Remove(shape))
                    {
                        affectedLayers |= GeometryLayerKind.Layer2D;
                    }

                    if (octree3D.Remove(shape))
                    {
                        affectedLayers |= GeometryLayerKind.Layer3D;
                    }
                }

                // If there is an explicit drawable reference, remove it
                if (exclusiveDrawables.TryGetValue(styledShape, out var drawables))
                {
                    // One visible exclusive drawable is enough to treat the shape as having been
                    // visible.
                    wasExclusiveVisible = drawables.Any(d => d.IsVisible);
                    exclusiveDrawables.Remove(styledShape);

                    // Remove and dispose all drawables associated to the styled shape
                    if ((affectedLayers & GeometryLayerKind.Layer3D) > 0)
                    {
                        drawables.ForEach(d => { ((XnaDrawables) layer3D).RemoveAndDispose(d); });
                    }
                    else if ((affectedLayers & GeometryLayerKind.Layer2D) > 0)
                    {
                        drawables.ForEach(d => { ((XnaDrawables) layer2D).RemoveAndDispose(d); });
                    }
                }
            }

            // The shape is re-added through the normal path, so it may land in a different octree
            // if its dimension changed.
            AddShape(styledShape);

            // Restore the hidden state in case the shape was not visible before
            if (model != null)
            {
                // The restore only runs if the store exists after re-adding.
                if (!wasVisible && TryGetPointClouds(out var newPointClouds) && newPointClouds.TryGetDrawable(model, out var newDrawable))
                {
                    ((IXnaDrawable) newDrawable).IsVisible = false;
                }

                return;
            }

            // Exclusive drawables are created when the shape is added, so the lookup finds the new
            // set. Hidden state is restored for all of them at once.
            if (!wasExclusiveVisible && exclusiveDrawables.TryGetValue(styledShape, out var newDrawables))
            {
                newDrawables.ForEach(d => { d.IsVisible = false; });
            }
        }

        /// <summary>
        /// Updates the visibility of the given shapes.
        /// </summary>
        /// <param name="shapesToShow">The shapes to show.</param>
        /// <param name="shapesToHide">The shapes to hide.</param>
        public void UpdateShapeVisibility(DistinctList<LayeredStyledShape> shapesToShow,
            DistinctList<LayeredStyledShape> shapesToHide)
        {
            if (shapesToShow != null)
            {
                // The loop runs over a copy because entries fully handled here are removed from
                // the caller's list.
                foreach (var styledShape in shapesToShow.ToList())
                {
                    if (TryGetExclusiveDrawables(styledShape, out var drawables))
                    {
                        drawables.ForEach(d => { d.IsVisible = true; });

                        // If the shape has no drawable kind besides solid and wireframe, its
                        // exclusive drawables cover it completely. It is then taken off the list,
                        // and whatever remains is for the caller to handle elsewhere. For a point
                        // cloud, `DrawableKind` decides the same way.
                        if ((styledShape.DrawableKind & ~XnaGeometryLayer.DrawableKind.SolidDrawable &
                              ~XnaGeometryLayer.DrawableKind.WireframeDrawable) == 0)
                        {
                            shapesToShow.Remove(styledShape);
                        }
                    }
                }
            }

            if (shapesToHide != null)
            {
                foreach (var styledShape in shapesToHide.ToList())
                {
                    if (TryGetExclusiveDrawables(styledShape, out var drawables))
                    {
                        drawables.ForEach(d => { d.IsVisible = false; });

                        if ((styledShape.DrawableKind & ~XnaGeometryLayer.DrawableKind.SolidDrawable &
                              ~XnaGeometryLayer.DrawableKind.WireframeDrawable) == 0)
                        {
                            shapesToHide.Remove(styledShape);
                        }
                    }
                }
            }
        }

        #endregion Public Methods

        #region Methods

        /// <summary>
        /// Gets the visibility state of the provided styled shape
        /// </summary>
        /// <param name="styledShape">The styled shape</param>
        /// <returns>The visibility state as <see cref="EntityVisibilityState"/></returns>
        internal EntityVisibilityState GetVisibilityState(StyledShape styledShape)
        {
            return this.IsShapeVisible(styledShape) ? EntityVisibilityState.Visible : EntityVisibilityState.Hidden;
        }

        /// <summary>
        /// Applies the (XNA) action for all (XNA) drawing layers.
        /// <remarks>Due to the distinction between a 3D and a 2D layer it is now necessary to perform operations on each layer individually.</remarks>
        /// </summary>
        /// <param name="action">The (XNA) action.</param>
        private void ForEachXnaLayer(Action<XnaGeometryLayer> action)
        {
            action(this.layer2D);
            action(this.layer3D);
        }

        /// <summary>
        /// Gets all primitives from the connected octree.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="selectionOptions">The selection options.</param>
        /// <returns>IEnumerable&lt;IntersectionResult&lt;StyledShape&gt;&gt;.</returns>
        private IEnumerable<IntersectionResult<StyledShape>> GetAllPrimitives(StyledShapeOctree tree, SelectionOptions selectionOptions)
        {
            // Visibility is filtered before the caller's shape predicate, so the predicate never
            // sees hidden shapes in visible-only mode.
            var allPrimitives = selectionOptions.OnlyVisible ? tree.GetAllPrimitives().Where(ir => IsShapeVisible(ir.Item)) : tree.GetAllPrimitives();

            return selectionOptions.StyledShapePredicate == null ? allPrimitives : allPrimitives.Where(p => selectionOptions.StyledShapePredicate(p.Item));
        }

        /// <summary>
        /// Gets all shapes from the specified octree.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="selectionOptions">The selection options.</param>
        /// <returns>Enumerates a set of shapes.</returns>
        private IEnumerable<StyledShape> GetAllShapes(StyledShapeOctree tree, SelectionOptions selectionOptions)
        {
            IEnumerable<StyledShape> allShapes = selectionOptions.OnlyVisible ? tree.Where(IsShapeVisible) : tree;

            return selectionOptions.StyledShapePredicate == null ? allShapes : allShapes.Where(selectionOptions.StyledShapePredicate);
        }

        /// <summary>
        /// Determines whether [is shape visible] [the specified styled shape].
        /// </summary>
        /// <param name="styledShape">The styled shape.</param>
        /// <returns><see langword="true" /> if [is shape visible] [the specified styled shape]; otherwise, <see langword="false" />.</returns>
        private bool IsShapeVisible(StyledShape styledShape)
        {
            // A shape with exclusive drawables counts as visible if any one of them is visible. A
            // shape that is merely present in an octree counts as visible whatever the layer
            // state.
            if (TryGetExclusiveDrawables(styledShape, out var drawables))
            {
                return drawables.Any(d => d.IsVisible);
            }

            if (this.octree2D.Contains(styledShape))
            {
                return true;
            }

            if (this.octree3D.Contains(styledShape))
            {
                return true;
            }

            // Children are searched recursively, so the cost grows with the depth of the layer
            // tree.
            return this.children.Any(layer => layer.IsShapeVisible(styledShape));
        }

        /// <summary>
        /// Determines whether this instance [is visible2 d] the specified render viewport.
        /// </summary>
        /// <param name="renderViewport">The render viewport.</param>
        /// <returns><see langword="true" /> if this instance [is visible2 d] the specified render viewport; otherwise, <see langword="false" />.</returns>
        private Boolean IsVisible2D(IXnaRenderViewport renderViewport)
        {
            // This has a side effect. Every evaluation by the render layer stores the camera's 2D
            // flag in `isVisible2D`. Selection and ray queries read that stored value, so it
            // reflects the last viewport that evaluated this layer.
            return this.isVisible2D = renderViewport.Camera.IsVisible2D;
        }

        /// <summary>
        /// Determines whether this instance [is visible3 d] the specified render viewport.
        /// </summary>
        /// <param name="renderViewport">The render viewport.</param>
        /// <returns><see langword="true" /> if this instance [is visible3 d] the specified render viewport; otherwise, <see langword="false" />.</returns>
        private Boolean IsVisible3D(IXnaRenderViewport renderViewport)
        {
            // The 3D layer is bound with a predicate that is always true, so its visibility
            // depends only on `IsVisible` via `UpdateVisibility`.
            return true; // Currently not limited to any certain view
        }

        /// <summary>
        /// Returns all shapes that are contained within the given frustum.
        /// </summary>
        /// <param name="tree">The tree.</param>
        /// <param name="frustum">The frustum.</param>
        /// <param name="selectionOptions">The selection options.</param>
        /// <param name="intersections">The list to receive intersection results if partial containment option is set.</param>
        /// <returns>IEnumerable&lt;StyledShape&gt;.</returns>
        private IEnumerable<StyledShape> QueryShapes(StyledShapeOctree tree, Frustum frustum, SelectionOptions selectionOptions, List<IntersectionResult<StyledShape>> intersections)
        {
            // With partial containment or inversion, any intersection counts. Inversion then
            // subtracts these from all shapes, so touching shapes are excluded from the inverted
            // set.
            if (selectionOptions.PartiallyContained || selectionOptions.InvertSelection)
            {
                // Asking for partial containment or a negation is the same as just asking for any kind of intersection.
                IEnumerable<StyledShape> primIntersects = (selectionOptions.OnlyVisible
                    ? tree.Intersect(frustum, selectionOptions.DefaultZ).Where(r => IsShapeVisible(r.Item))
                    : tree.Intersect(frustum, selectionOptions.DefaultZ)).Select(r =>
                {
                    // This side effect runs lazily, only when the result is enumerated. The
                    // callers' `AddRange` or `RemoveRange` triggers it, and each further
                    // enumeration would add the hits again.
                    intersections.Add(r);
                    return r.Item;
                });

                return selectionOptions.StyledShapePredicate != null
                    ? primIntersects.Where(selectionOptions.StyledShapePredicate)
                    : primIntersects;
            }
            else
            {
                IEnumerable<StyledShape> contained = selectionOptions.OnlyVisible
                    ? tree.Contains(frustum, selectionOptions.DefaultZ, IsShapeVisible, out var r)
                    : tree.Contains(frustum, selectionOptions.DefaultZ, out r);

                // The out list `r` from the containment query is filtered by visibility
                // separately, because the visibility predicate passed to `Contains` filters the
                // returned shapes.
                intersections.AddRange(selectionOptions.OnlyVisible ? r.Where(s => this.IsShapeVisible(s.Item)) : r);

                return selectionOptions.StyledShapePredicate != null
                    ? contained.Where(selectionOptions.StyledShapePredicate)
                    : contained;
            }
        }

        /// <summary>
        /// Tries the get exclusive drawables.
        /// </summary>
        /// <param name="styledShape">The styled shape.</param>
        /// <param name="drawables">The exclusive drawables.</param>
        /// <returns><see langword="true" /> if successful, <see langword="false" /> otherwise.</returns>
        private bool TryGetExclusiveDrawables(StyledShape styledShape, out ISet<IXnaDrawable> drawables)
        {
            if (exclusiveDrawables.TryGetValue(styledShape, out drawables))
            {
                return true;
            }

            // When no exclusive set exists, a point-cloud shape's single drawable is wrapped in a
            // one-element set, so callers treat both cases alike.
            var model = styledShape.Shape as IContainsPointCloud;

            if (model == null)
            {
                return false;
            }

            if (!TryGetPointClouds(out var pointClouds))
            {
                return false;
            }

            if (!pointClouds.TryGetDrawable(model, out var drawable))
            {
                return false;
            }

            drawables = new IdentitySet<IXnaDrawable> {drawable};
            return true;
        }
        /// <summary>
        /// Tries to get point clouds and returns them as out argument. 
        /// 
        /// Pre:layer drawables must be initialized and active first
        /// </summary>
        /// <param name="pointClouds">The point clouds.</param>
        /// <returns><see langword="true" /> if access to point clouds successful, <see langword="false" /> otherwise.</returns>
        private bool TryGetPointClouds(out IXnaPointClouds pointClouds)
        {
            // `IsValueCreated` is checked first so that a plain query never creates the point
            // cloud store as a side effect. Reading `PointClouds` would force creation.
            pointClouds = lazyPointCloudDrawable.IsValueCreated ? PointClouds : null;

            return lazyPointCloudDrawable.IsValueCreated;
        }

        /// <summary>
        /// Updates the visibility.
        /// </summary>
        private void UpdateVisibility()
        {
            var newIsVisible = IsVisible;

            this.ForEachXnaLayer(
                l =>
                    {
                       l.IsVisible= newIsVisible;
                    });

            // Check if our point clouds are in any state
            if (!this.TryGetPointClouds(out var pointClouds))
            {
                return;
            }

            // The point cloud store is updated only if it already exists. A store created later
            // picks up the visibility in `CreateLazyPointCloud`.
            pointClouds.IsVisible = newIsVisible;
        }

        /// <summary>
        /// Creates the lazy point cloud.
        /// </summary>
        /// <returns>IXnaLazyBufferedDrawables.</returns>
        private IXnaLazyBufferedDrawables CreateLazyPointCloud()
        {
            // The catalog is resolved through a delegate on each use rather than captured now. The
            // document context may change after the store is created.
            var pointClouds = new XnaPointClouds(this.layer3D, () => (ICatalogOperationUnitProvider) this.owner.DocumentContext.Invoke().Catalog, () => this.owner.Invalidate());

            // The store starts with the layer's current combined visibility. Later changes arrive
            // through `UpdateVisibility`.
            pointClouds.IsVisible = this.IsVisible;

            // The store's load event is re-raised with this layer as sender, through the field
            // updated by the lock-free accessors.
            pointClouds.Loaded += (s, styleShape) =>
            {
                this.pointCloudLoaded?.Invoke(this, new PointCloudLoadedEventArgs(styleShape));
            };

            return pointClouds;
        }

        #endregion Methods
    }
}
