/*
 * Holds one drawable per point cloud, keyed by the cloud, and decides how the whole set is loaded
 * and drawn. The render point budget picks the drawable type: if it is above zero, new clouds get
 * XnaPointCloud2 and are drawn through a shared XnaPointBatch; otherwise each gets an
 * XnaPointCloud that draws itself through the base class. Freeze and Commit take a catalog from
 * persistenceCatalogFactory and run against it on a background task. Freeze can first set a shared
 * point filter so the total load stays under the filter budget. Each frame, Draw turns the camera
 * frustum and clip planes into model space, sorts the batched clouds into two lists and hands them
 * to the batch. The last clip planes are kept for Intersect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using NLog;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Pcl.Graphics.Contracts;
using Alrinor.Sprout.Persistence.Contracts;

using SharpDX;
using SharpDX.Toolkit.Graphics;
using SharpDX.Direct3D11;
using Direct3D = SharpDX.Direct3D;
using Alrinor.Sprout.Pcl;

namespace Alrinor.Sprout.Pcl.Graphics {
    /// <summary>
    /// XnaPointClouds
    /// </summary>
    /// <version>March 01, 2012 create</version>
    [DefaultMember("Item")]
    public sealed partial class XnaPointClouds : XnaDrawableDictionary<PointCloud, XnaPointCloudBase>, IXnaPointClouds, IXnaLazyBufferedDrawables {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private static bool useDirectX11 = true;
        private static bool scanningLicense;

        private long MinPointBudget;
        private Func<ICatalogOperationUnitProvider> persistenceCatalogFactory;
        private XnaGeometryLayer geometryLayer;
        private Plane3[] clipPlanes;
        private Action invalidate;
        private long renderPointBudget;
        private long filterPointBudget;
        private XnaPointBatch pointBatch;
        private long renderedPointCount;

        /// <summary>
        /// Caps the device level at 10_0 when UseDirectX11 is off. For example, an 11_1 device
        /// reports 10_0 with the flag off and 11_1 with it on, while a 10_1 device reports 10_1
        /// either way.
        /// </summary>
        public static Direct3D.FeatureLevel GetDirect3DFeatureLevel() {
            Direct3D.FeatureLevel featureLevel = XnaGraphicsDeviceService.Instance.FeatureLevel;
            if(featureLevel >= Direct3D.FeatureLevel.Level_11_0) {
                if(UseDirectX11) return featureLevel;
                return Direct3D.FeatureLevel.Level_10_0;
            } else {
                return featureLevel;
            }
        }

        /// <summary>
        /// Synchronized makes the event's add and remove accessors take a lock, so handlers can
        /// subscribe from any thread.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler<StyledShape> Loaded;

        // props
        //------------------------------------------------------------------------------------------------------------------------------
        public override bool IsVisible {
            get {
                lock(SyncRoot)
                    return base.IsVisible;
            }
            set {
                // Becoming visible while initialized and still dirty starts loading at once
                // instead of waiting for another trigger.
                lock(SyncRoot) {
                    base.IsVisible = value;
                    if(value && IsInitialized && IsDirty) {
                        Freeze();
                    }
                }
            }
        }
        //------------------------------------------------------------------------------------------------------------------------------


        public long RenderPointBudget {
            get { return renderPointBudget; }
            // Values below MinPointBudget are raised to it, and a batch that already exists picks
            // up the new budget at once.
            set {
                renderPointBudget = value;
                long min = MinPointBudget;
                if(value < min) {
                    renderPointBudget = min;
                }
                XnaPointBatch batch = this.pointBatch;
                if(batch != null) {
                    batch.PointBudget = renderPointBudget;
                }
            }
        }

        public long FilterPointBudget {
            get { return filterPointBudget; }
            // Clamped the same way as RenderPointBudget; Freeze reads it only while the clouds are
            // dirty.
            set {
                filterPointBudget = value;
                long min = MinPointBudget;
                if(value < min) {
                    filterPointBudget = min;
                }
            }
        }

        public long RenderedPointCount {
            get { return renderedPointCount; }
        }

        /// <summary>
        /// Null styles or null shapes throw, but a shape that is not a PointCloud, or a cloud with
        /// no points or no slices, is ignored silently. A cloud that is already present is also
        /// ignored.
        /// </summary>
        public void Add(StyledShape styledShape) {
            if(styledShape == null) throw new ArgumentNullException("styledShape");
            if(styledShape.Shape == null) throw new ArgumentException("Invalid shape", "styledShape");
            PointCloud pointCloud = styledShape.Shape as PointCloud;
            if(pointCloud != null && pointCloud.PointCount > 0 && pointCloud.SliceCount > 0) {
                lock(SyncRoot) {
                    if(!Contains(pointCloud)) {
                        XnaPointCloudBase xnaDrawable;
                        // The budget at the time of adding decides the drawable type: batched
                        // XnaPointCloud2 above zero, self-drawing XnaPointCloud otherwise.
                        if(renderPointBudget > 0) {
                            xnaDrawable = new XnaPointCloud2(this, styledShape, geometryLayer);
                        } else {
                            xnaDrawable = new XnaPointCloud(this, styledShape, geometryLayer);
                        }
                        AddAndBind(pointCloud, xnaDrawable);
                    }
                }
            }
        }

        public void Add(PointCloud pointCloud, IShapeStyle style) {
            if(pointCloud == null) throw new ArgumentNullException("pointCloud");
            Add(new StyledShape(pointCloud, style));
        }

        public void Add(IContainsPointCloud containsPointCloud, IShapeStyle style) {
            if(containsPointCloud == null) throw new ArgumentNullException("containsPointCloud");
            // If the object is not an IShape, the cast yields a null shape, and Add then throws
            // ArgumentException.
            Add(new StyledShape(containsPointCloud as IShape, style));
        }

        public bool RemoveAndDispose(IContainsPointCloud containsPointCloud) {
            if(containsPointCloud == null) throw new ArgumentNullException("containsPointCloud");

            // Only a container that is itself a PointCloud can be found; anything else returns
            // false.
            PointCloud pointCloud = (object)containsPointCloud as PointCloud;
            if(pointCloud != null) {
                lock(SyncRoot) {
                    if(Contains(pointCloud)) {
                        // The drawable is fetched before Remove so it can still be unbound and
                        // disposed after its entry is gone.
                        XnaPointCloudBase xnaPointCloud = this[pointCloud];
                        this.Remove(pointCloud);
                        this.Unbind(xnaPointCloud);
                        var disposable = xnaPointCloud as IDisposable;
                        if(disposable != null) disposable.Dispose();
                        return true;
                    }
                }
            }
            return false;
        }

        public bool TryGetDrawable(IContainsPointCloud containsPointCloud, out XnaPointCloudBase drawable) {
            if(containsPointCloud == null) throw new ArgumentNullException("containsPointCloud");
            PointCloud pointCloud = (object)containsPointCloud as PointCloud;
            if(pointCloud != null) {
                lock(SyncRoot) {
                    if(Contains(pointCloud)) {
                        drawable = this[pointCloud];
                        return true;
                    }
                }
            }
            drawable = null;
            return false;
        }

        public override sealed void Initialize(GraphicsDevice graphicsDevice) {
            // The batch is only created if the budget is already above zero when the device is
            // initialized, and it is created before the base initializes the drawables.
            this.renderedPointCount = 0;
            long renderPointBudget = this.renderPointBudget;
            if(renderPointBudget > 0) {
                this.pointBatch = new XnaPointBatch(graphicsDevice, renderPointBudget);
            }
            base.Initialize(graphicsDevice);
        }

        public override sealed void Uninitialize(GraphicsDevice graphicsDevice) {
            // The batch is disposed and cleared before the base uninitializes the drawables.
            XnaPointBatch batch = this.pointBatch;
            if(batch != null) {
                batch.Dispose();
                this.pointBatch = null;
            }
            this.renderedPointCount = 0;
            base.Uninitialize(graphicsDevice);
        }

        /// <summary>
        /// Runs on a background task. The count is read under the lock, and a hidden collection
        /// counts as empty.
        /// </summary>
        private void Commit(ICatalogOperationUnitProvider catalog) {
            int count;
            lock(SyncRoot) {
                if(this.IsVisible) count = this.Count;
                else count = 0;
            }
            if(count > 0) {
                ICatalogOperationUnit pointCloudCatalogUnit = null;
                try {
                    KeyValuePair<PointCloud, XnaPointCloudBase>[] drawables;
                    lock(SyncRoot) {
                        // The pairs are copied under the lock so the catalog reads below run
                        // without holding SyncRoot for the whole pass.
                        drawables = this.ToArray();
                    }
                    // One read unit is shared by every drawable and is disposed in finally, even
                    // if a Commit throws.
                    pointCloudCatalogUnit = catalog.BeginRead();
                    foreach(KeyValuePair<PointCloud, XnaPointCloudBase> drawable in drawables) {
                        drawable.Value.Commit(pointCloudCatalogUnit);
                        lock(SyncRoot) {
                            // If clouds were added or removed during the pass, the remaining
                            // snapshot is stale, so the loop stops.
                            if(count != this.Count) break;
                        }
                    }
                } finally {
                    if(pointCloudCatalogUnit != null) pointCloudCatalogUnit.Dispose();
                }
            }
        }

        public void Commit() {
            if(this.IsVisible && this.Count > 0) {
                ICatalogOperationUnitProvider catalog = persistenceCatalogFactory();
                // A null catalog throws on the calling thread, before any task is started.
                if(catalog == null) throw new InvalidOperationException("Invalid persistence catalog");
                // The method group binds to the private Commit overload that takes the catalog,
                // which then runs on its own task.
                TaskFactory<ICatalogOperationUnitProvider>.StartNew(Commit, catalog);
            }
        }

        public void Freeze() {
            if(this.IsVisible && this.Count > 0) {
                ICatalogOperationUnitProvider catalog = persistenceCatalogFactory();
                if(catalog == null) throw new InvalidOperationException("Invalid persistence catalog");
                if(this.IsDirty) {
                    long totalPoints = 0;
                    int totalSlices = 0;
                    long totalMemory = 0;
                    // The totals are only summed when a filter budget is set; otherwise the log
                    // line below reports zeros and "-".
                    if(filterPointBudget > 0) {
                        lock(SyncRoot) {
                            foreach(var item in this) {
                                PointCloud pointCloud = item.Value.PointCloud;
                                totalPoints += pointCloud.PointCount;
                                totalSlices += pointCloud.SliceCount;
                                totalMemory += pointCloud.TotalMemory;
                            }
                            long budget = filterPointBudget;
                            if(totalPoints > budget) {
                                long totalFilteredPoints = 0;
                                // Integer division plus one keeps the result under budget. For
                                // example, 25,000,000 points with a budget of 10,000,000 give 2 +
                                // 1 = 3, so the clouds keep about 8,333,333 points.
                                int pointFilter = (int)(totalPoints / budget) + 1;
                                foreach(var item in this) {
                                    item.Value.PointFilter = pointFilter;
                                    // This estimates the points kept per cloud by integer division
                                    // of that cloud's point count by the shared filter.
                                    totalFilteredPoints += item.Key.PointCount / pointFilter;
                                }
                                if(Logger.IsInfoEnabled) Logger.Info("Filter point budget {0}, total points {1}, filtered points {2}", filterPointBudget, totalPoints, totalFilteredPoints);
                            }
                        }
                    }
                    if(Logger.IsInfoEnabled) Logger.Info("Loading {0} points in {1} slices ({2} bytes, {3} bytes/point)", totalPoints, totalSlices, totalMemory, totalPoints > 0 ? ((double)totalMemory / (double)totalPoints).ToString() : "-");
                }
                // The catalog-taking Freeze overload runs on a background task even when nothing
                // was dirty.
                TaskFactory<ICatalogOperationUnitProvider>.StartNew(Freeze, catalog);
            }
        }

        public override sealed void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
            // The count is reset each frame, so it only holds points drawn by the batch in the
            // current frame.
            renderedPointCount = 0;
            if(renderPointBudget > 0) {
                lock(SyncRoot) {
                    Vector3D[] frustumCorners = renderViewport.Camera.BoundingFrustum.GetCorners();
                    for(int index = 0; index < frustumCorners.Length; ++index) {
                        // The camera corners are in draw space; Reverse maps them back into the
                        // clouds' model space before the culling tests.
                        geometryLayer.DrawTransformation.Reverse(ref frustumCorners[index]);
                    }
                    // The eight corners are regrouped into a near quad (3, 2, 0, 1) and a far quad
                    // (7, 6, 4, 5) in the order Frustum expects.
                    var frustum = new Frustum(new[] { frustumCorners[3], frustumCorners[2], frustumCorners[0], frustumCorners[1] }, new[] { frustumCorners[7], frustumCorners[6], frustumCorners[4], frustumCorners[5] });
                    List<XnaPointCloud2> selectedPointClouds = new List<XnaPointCloud2>(Count);
                    List<XnaPointCloud2> visiblePointClouds = new List<XnaPointCloud2>(Count);
                    ICamera camera = renderViewport.Camera;
                    if(camera.ClipPlanes != null && camera.ClipPlanes.Length > 0) {
                        // The planes are copied before being transformed so the camera's own array
                        // is not changed. The result is stored in a field for Intersect to reuse.
                        clipPlanes = new Geometry.Plane3[camera.ClipPlanes.Length];
                        for(int index = 0; index < camera.ClipPlanes.Length; ++index) {
                            clipPlanes[index] = camera.ClipPlanes[index];
                            geometryLayer.DrawTransformation.Reverse(ref clipPlanes[index]);
                        }
                    } else {
                        clipPlanes = null;
                    }
                    foreach(var item in this) {
                        if(item.Value.IsVisible) {
                            XnaPointCloud2 xnaPointCloud2 = item.Value as XnaPointCloud2;
                            if(xnaPointCloud2 != null) {
                                xnaPointCloud2.Select(frustum, clipPlanes);
                                // A cloud that is not marked IsSelected while highlighting is off
                                // goes into the first list. Everything else, including all clouds
                                // while any highlighting kind is active, goes into the second
                                // list.
                                if(!xnaPointCloud2.IsSelected && camera.PointCloudHighlighting.SelectionKind == SelectionKind.None) {
                                    selectedPointClouds.Add(xnaPointCloud2);
                                } else visiblePointClouds.Add(xnaPointCloud2);
                            } else item.Value.Draw(renderViewport, graphicsDevice);
                        }
                    }
                    renderedPointCount = pointBatch.Draw(renderViewport, graphicsDevice, selectedPointClouds, visiblePointClouds);
                }
            } else base.Draw(renderViewport, graphicsDevice);
        }

        public IEnumerable<IntersectionResult<StyledShape>> Intersect(Ray3 ray, double? tolerance, bool onlyVisible, bool includeScanPoints) {
            // Uses the clip planes saved by the most recent batched Draw, so hits agree with what
            // was last shown.
            return Intersect(ray, clipPlanes, tolerance, onlyVisible, includeScanPoints);
        }

        public IEnumerable<StyledShape> GetContainedShapes(Frustum frustum, bool partiallyContained) {
            List<StyledShape> result = new List<StyledShape>();
            // A null frustum returns an empty list. Each match is a new StyledShape with a null
            // style, not the style it was added with.
            if(frustum != null) {
                foreach(var item in this) {
                    PointCloud pointCloud = item.Value.PointCloud;
                    if(pointCloud != null) {
                        AxisAlignedBox boundingBox = pointCloud.BoundingBox;
                        var containmentKind = frustum.Contains(boundingBox);
                        // Fully contained bounding boxes always match; boxes that only intersect
                        // the frustum match only if partiallyContained is set.
                        if(containmentKind == ContainmentKind.Contains || (partiallyContained && containmentKind == ContainmentKind.Intersects)) {
                            result.Add(new StyledShape(pointCloud, null));
                        }
                    }
                }
            }
            return result;
        }

        public static bool ScanningLicense {
            get { return scanningLicense; }
            set { scanningLicense = value; }
        }

        public static bool UseDirectX11 {
            get { return useDirectX11; }
            set { useDirectX11 = value; }
        }

        internal XnaGeometryLayer GeometryLayer {
            get { return geometryLayer; }
        }

        internal Action Invalidate {
            get { return invalidate; }
        }

        internal void PointCloudLoaded(StyledShape styledShape) {
            // The handler is copied into a local first, so a handler removed between the null
            // check and the call cannot cause a null call.
            EventHandler<StyledShape> handler = this.Loaded;
            if(handler != null) handler(this, styledShape);
        }
    }
}
