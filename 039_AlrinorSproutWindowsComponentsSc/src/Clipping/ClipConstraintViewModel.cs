namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    ///   The view model of <see cref="ClipConstraintAdapter" />.
    /// </summary>
    public abstract class ClipConstraintViewModel : PropertyChangedBase, IHaveDisplayName
    {
        /// <summary>
        ///   The clip geometry.
        /// </summary>
        private ClipConstraintAdapter clipConstraintAdapter;

        /// <summary>
        ///   The anchor shapes.
        /// </summary>
        private ICollection<Anchor> anchors;

        /// <summary>
        ///   The display name.
        /// </summary>
        private string displayName;

        /// <summary>
        ///   The display shapes.
        /// </summary>
        private ICollection<LayeredStyledShape> displayShapes;

        /// <summary>
        ///    Indicates whether [clip is Created].
        /// </summary>
        private bool isCreated;

        /// <summary>
        ///  The last intersection Position.
        /// </summary>
        private Vector3D lastIntersectionPosition;

        /// <summary>
        ///  The owner.
        /// </summary>
        private readonly ClipPointCloudWindowViewModel owner;

        /// <summary>
        /// The pick position.
        /// </summary>
        private Vector3D pickPosition;

        /// <summary>
        /// Begins the update.
        /// </summary>
        /// <param name="pickedAnchor">The picked anchor.</param>
        public abstract void BeginUpdate(Anchor pickedAnchor);

        /// <summary>
        /// Computes the shapes.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="shapeManager">The shape manager.</param>
        public abstract void ComputeShapes(ICamera camera, ShapeManager shapeManager);

        /// <summary>
        /// Ends the update.
        /// </summary>
        public abstract void EndUpdate();

        /// <summary>
        /// Picks the next point.
        /// </summary>
        /// <param name="intersectedPoint">The intersected point.</param>
        /// <param name="worldPos">The world position.</param>
        /// <param name="worldRay">The world ray.</param>
        public abstract void PickNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay);

        /// <summary>
        /// Previews the next point.
        /// </summary>
        /// <param name="intersectedPoint">The intersected point.</param>
        /// <param name="worldPos">The world position.</param>
        /// <param name="worldRay">The world ray.</param>
        public abstract void PreviewNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay);

        /// <summary>
        /// Updates the Anchor by the new anchor.
        /// </summary>
        /// <param name="oldRay">The old ray.</param>
        /// <param name="newRay">The new ray.</param>
        public abstract void Update(Ray3 oldRay, Ray3 newRay);

        /// <summary>
        /// Creates the clip.
        /// </summary>
        /// <returns>The <see cref="ClipConstraintAdapter" /> to be created.</returns>
        protected abstract ClipConstraintAdapter CreateClip();

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipConstraintViewModel"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        protected ClipConstraintViewModel(ClipPointCloudWindowViewModel owner)
        {
            // NaN marks that no intersection has happened yet. UpdatePickPosition relies on this
            // to choose its fallback.
            this.lastIntersectionPosition = Vector3D.NaN;
            this.owner = owner;
        }

        /// <summary>
        ///   Gets or sets the anchor shapes.
        /// </summary>
        /// <value>
        ///   The anchor shapes.
        /// </value>
        public ICollection<Anchor> Anchors
        {
            get
            {
                return this.anchors;
            }

            protected set
            {
                this.anchors = value;
            }
        }

        /// <summary>
        ///   Gets the clip.
        /// </summary>
        /// <value>
        ///   The clip.
        /// </value>
        public ClipConstraintAdapter ClipConstraintAdapter
        {
            get
            {
                // No adapter is handed out before the clip is created. Once created, it is built
                // lazily on first access and cached.
                if (!this.IsCreated)
                {
                    return null;
                }

                if (this.clipConstraintAdapter is null)
                {
                    this.clipConstraintAdapter = this.CreateClip();
                }

                return this.clipConstraintAdapter;
            }
        }

        /// <summary>
        ///   Gets or sets the display name.
        /// </summary>
        /// <value>
        ///   The display name.
        /// </value>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        ///   Gets or sets the display shapes.
        /// </summary>
        /// <value>
        ///   The display shapes.
        /// </value>
        public ICollection<LayeredStyledShape> DisplayShapes
        {
            get
            {
                return this.displayShapes;
            }

            protected set
            {
                this.displayShapes = value;
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the clip is created.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the clip is created; otherwise, <c>false</c>.
        /// </value>
        public bool IsCreated
        {
            get
            {
                return this.isCreated;
            }

            protected set
            {
                this.isCreated = value;
            }
        }

        /// <summary>
        ///   Gets the clip manager.
        /// </summary>
        /// <value>
        ///   The clip manager.
        /// </value>
        protected ClipPlaneManager ClipPlaneManager => this.Owner.ClipPlaneManager;

        /// <summary>
        ///   Gets or sets the last intersection position.
        /// </summary>
        /// <value>
        ///   The last intersection position.
        /// </value>
        protected Vector3D LastIntersectionPosition
        {
            get
            {
                return this.lastIntersectionPosition;
            }

            set
            {
                this.lastIntersectionPosition = value;
            }
        }

        /// <summary>
        ///   Gets the owner.
        /// </summary>
        /// <value>
        ///   The owner.
        /// </value>
        protected ClipPointCloudWindowViewModel Owner => this.owner;

        /// <summary>
        ///   Gets or sets the pick position.
        /// </summary>
        /// <value>
        ///   The pick Position.
        /// </value>
        protected Vector3D PickPosition
        {
            get
            {
                return this.pickPosition;
            }

            set
            {
                this.pickPosition = value;
            }
        }

        /// <summary>
        /// Gets the drag anchor shapes.
        /// </summary>
        /// <param name="anchor">The anchor.</param>
        /// <param name="camera">The camera.</param>
        /// <param name="shapeManager">The shape manager.</param>
        /// <returns>The shapes.</returns>
        public static List<LayeredStyledShape> GetDragAnchorShapes(Anchor anchor, ICamera camera, ShapeManager shapeManager)
        {
            var layer = GetAnchorLayer(shapeManager);
            var shapes = new List<LayeredStyledShape>();
            var box = ClipBox.CreateFromCenterAndLengths(anchor.Position, anchor.Normal, anchor.Size, anchor.Size, anchor.Size);
            // A null style makes the box use the anchor layer's own style. This keeps drag handles
            // visually distinct from the magenta rotation handles.
            shapes.AddRange(box.GetDisplayShapes(layer, false, true, null));

            return shapes;
        }

        /// <summary>
        /// Gets the rotation anchor shapes.
        /// </summary>
        /// <param name="anchor">The anchor.</param>
        /// <param name="camera">The camera.</param>
        /// <param name="shapeManager">The shape manager.</param>
        /// <returns>The shapes.</returns>
        public static List<LayeredStyledShape> GetRotationAnchorShapes(Anchor anchor, ICamera camera, ShapeManager shapeManager)
        {
            var layer = GetAnchorLayer(shapeManager);
            // The style is cloned so that the magenta colour applies only to rotation handles and
            // not to the shared anchor layer style.
            var style = layer.Style.Clone();
            style.ShadingColor = Media.Color.Magenta;
            style.StrokeColor = Media.Color.Magenta;
            var shapes = new List<LayeredStyledShape>();
            var box = ClipBox.CreateFromCenterAndLengths(anchor.Position, anchor.Normal, anchor.Size, anchor.Size, anchor.Size);
            shapes.AddRange(box.GetDisplayShapes(layer, false, true, style));

            return shapes;
        }

        /// <summary>
        /// Gets the intersected anchor.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="anchor">The anchor.</param>
        /// <returns>The nullable double.</returns>
        public double? GetIntersectedAnchor(Ray3 ray, out Anchor anchor)
        {
            anchor = null;
            // Anchors are null before the clip exists and after InvalidateClip. Both cases report
            // no hit and leave the out anchor null.
            if (!this.IsCreated || this.Anchors is null)
            {
                return null;
            }

            var intersectionDistMin = double.MaxValue;
            foreach (var a in this.Anchors)
            {
                // The pick sphere's radius equals the anchor's Size, while the drawn box's sides
                // are Size long. If Size is 2, the box corner lies about 1.73 from the centre,
                // inside the radius of 2. So every visible part of the handle is pickable.
                var sphere = new Sphere3(a.Position, a.Size);
                var intersectionDistOpt = ray.Intersects(sphere);
                if (intersectionDistOpt is null)
                {
                    continue;
                }

                // Hit anchors are compared first by priority, then by distance. A hit with a
                // higher priority than the current choice replaces it even if it is farther away.
                // A hit with equal priority replaces it only if it is nearer. While no anchor is
                // chosen yet, both priority comparisons against null are false, so the first hit
                // is always taken.
                if (!(intersectionDistOpt.Value < intersectionDistMin) && !(a.Priority > anchor?.Priority))
                {
                    continue;
                }

                // A lower-priority hit never displaces the current choice, even when it is nearer.
                // Such a hit reaches this point only because it passed the distance test above.
                if (!(a.Priority < anchor?.Priority))
                {
                    anchor = a;
                    intersectionDistMin = intersectionDistOpt.Value;
                }
            }

            if (anchor != null)
            {
                // This is the distance to the chosen anchor, not necessarily the nearest hit. For
                // example, a priority-1 anchor at distance 8 beats a priority-0 anchor at distance
                // 3, and 8 is returned.
                return intersectionDistMin;
            }

            return null;
        }

        /// <summary>
        /// Invalidates the clip.
        /// </summary>
        public void InvalidateClip()
        {
            // Clearing the cache makes the next ClipConstraintAdapter access call CreateClip
            // again. Anchors and shapes are dropped with it so hit-testing and display cannot use
            // the stale clip. IsCreated is left as it is.
            this.clipConstraintAdapter = null;
            this.Anchors = null;
            this.DisplayShapes = null;
        }

        /// <summary>
        /// Gets the layer.
        /// </summary>
        /// <param name="shapeManager">The shape manager.</param>
        /// <returns>The layer.</returns>
        internal static ILayer GetLayer(ShapeManager shapeManager)
        {
            if (shapeManager is null)
            {
                return null;
            }

            var shaderManagerContext = shapeManager.Context;
            if (shaderManagerContext is null)
            {
                return null;
            }

            // Each missing link in the chain from manager to context to layers yields null, so
            // callers can skip drawing instead of throwing.
            var predefinedLayers = (PredefinedLayers)shaderManagerContext.PredefinedLayers;
            if (predefinedLayers is null)
            {
                return null;
            }

            return predefinedLayers.Clippings;
        }

        /// <summary>
        /// Gets the anchor layer.
        /// </summary>
        /// <param name="shapeManager">The shape manager.</param>
        /// <returns>
        /// The layer.
        /// </returns>
        protected static ILayer GetAnchorLayer(ShapeManager shapeManager)
        {
            // Unlike GetLayer, this method expects shapeManager and its Context to be non-null.
            // Only a missing PredefinedLayers yields a null layer.
            var predefinedLayers = shapeManager.Context.PredefinedLayers;
            if (predefinedLayers is null)
            {
                return null;
            }

            var layer = predefinedLayers.ClippingAnchors;
            return layer;
        }

        /// <summary>
        /// Gets the line display shapes.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="camera">The camera.</param>
        /// <param name="shapeManager">The layer.</param>
        /// <returns>The layered styled shapes.</returns>
        protected static IEnumerable<LayeredStyledShape> GetLineDisplayShapes(LineSegment line, ICamera camera, ShapeManager shapeManager)
        {
            var layer = GetLayer(shapeManager);
            if (layer is null)
            {
                // Without a clipping layer the sequence is empty rather than null.
                yield break;
            }

            yield return new LayeredStyledShape(line, (IShapeStyle)layer.Style, layer);
        }

        /// <summary>
        /// Clears the pick position.
        /// </summary>
        protected void ClearPickPosition()
        {
            // Both positions are reset to NaN so the next pick cannot inherit the previous clip's
            // height.
            this.LastIntersectionPosition = Vector3D.NaN;
            this.PickPosition = Vector3D.NaN;
        }

        /// <summary>
        /// Gets the plane display shapes.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="shapeManager">The shape manager.</param>
        /// <param name="displayPlane">The display plane.</param>
        /// <returns>The shapes.</returns>
        protected ICollection<LayeredStyledShape> GetPlaneDisplayShapes(ICamera camera, ShapeManager shapeManager, DisplayPlane displayPlane)
        {
            return this.GetPlaneDisplayShapesAndAnchors(camera, shapeManager, false, displayPlane).displayShapes;
        }

        /// <summary>
        /// Gets the plane display shapes and anchors.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="shapeManager">The shape manager.</param>
        /// <param name="createAnchorShapes">if set to <c>true</c> [create anchor shapes].</param>
        /// <param name="displayPlane">The display plane.</param>
        /// <returns>The shapes.</returns>
        protected (ICollection<LayeredStyledShape> displayShapes, ICollection<Anchor> anchors) GetPlaneDisplayShapesAndAnchors(
            ICamera camera,
            ShapeManager shapeManager,
            bool createAnchorShapes,
            DisplayPlane displayPlane)
        {
            var displayShapes = new List<LayeredStyledShape>();
            var anchors = new List<Anchor>();
            var layer = GetLayer(shapeManager);
            if (layer is null)
            {
                // Both collections are null here, not empty. Callers, including
                // GetPlaneDisplayShapes, must handle null.
                return (null, null);
            }

            // The plane gets a style derived from the layer style through
            // ClipBox.UpdateShadingColorTransparency, used in place of the layer style itself.
            var style = ClipBox.UpdateShadingColorTransparency(layer.Style);
            IShape shape = displayPlane.CreateShape();

            displayShapes.Add(new LayeredStyledShape(shape, (IShapeStyle)style, layer));
            // Exactly one anchor is produced per plane, so Last() below is that anchor.
            anchors.Add(displayPlane.CreateAnchor());
            if (createAnchorShapes)
            {
                // The drag handle is drawn on the anchor layer, separate from the plane's clipping
                // layer.
                displayShapes.AddRange(GetDragAnchorShapes(anchors.Last(), camera, shapeManager));
            }

            return (displayShapes, anchors);
        }

        /// <summary>
        /// Updates the anchor position.
        /// </summary>
        /// <param name="intersectedPoint">The intersected point.</param>
        /// <param name="worldPos">The world pos.</param>
        /// <param name="worldRay">The world ray.</param>
        protected virtual void UpdatePickPosition(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
        {
            if (intersectedPoint != null)
            {
                // Only a real hit updates the remembered height. Fallback positions never change
                // it, so a long drag off the cloud keeps the original Z.
                this.LastIntersectionPosition = intersectedPoint.Value;
                this.PickPosition = intersectedPoint.Value;
                return;
            }

            var lastIntersectedPoint = this.LastIntersectionPosition;
            // NaN means no point has been hit since construction or since ClearPickPosition. With
            // no height to hold, the raw world position is used.
            if (lastIntersectedPoint.IsPartialNaN)
            {
                this.PickPosition = worldPos;
                return;
            }

            // With no current hit, the ray is intersected with the horizontal plane at the height
            // of the last real hit. This keeps dragging at a constant Z. If the last hit was at Z
            // = 2.5, the plane is z = 2.5, built with offset -2.5.
            var plane = new Plane3(Vector3D.UnitZ, -this.LastIntersectionPosition.Z);
            var distanceOpt = worldRay.Intersects(plane);
            if (distanceOpt != null)
            {
                this.PickPosition = worldRay.Position + distanceOpt.Value * worldRay.Direction;
                return;
            }

            // The ray is parallel to that plane, or the plane lies behind the ray, so no point on
            // it can be used.
            this.PickPosition = worldPos;
        }

        /// <summary>
        ///   Anchor
        /// </summary>
        public class Anchor
        {
            /// <summary>
            ///  The normal.
            /// </summary>
            private Vector3D normal;

            /// <summary>
            ///   The position.
            /// </summary>
            private Vector3D position;

            /// <summary>
            /// The priority.
            /// </summary>
            private int priority;

            /// <summary>
            /// The size.
            /// </summary>
            private double size;

            /// <summary>
            /// Gets or sets the nornmal.
            /// </summary>
            /// <value>
            ///   The normal.
            /// </value>
            public Vector3D Normal
            {
                get
                {
                    return this.normal;
                }

                set
                {
                    this.normal = value;
                }
            }

            /// <summary>
            ///   Gets or sets the position.
            /// </summary>
            /// <value>
            ///   The position.
            /// </value>
            public Vector3D Position
            {
                get
                {
                    return this.position;
                }

                set
                {
                    this.position = value;
                }
            }

            /// <summary>
            /// Gets or sets the priority.
            /// </summary>
            /// <value>
            /// The priority.
            /// </value>
            public int Priority
            {
                get
                {
                    return this.priority;
                }

                set
                {
                    this.priority = value;
                }
            }

            /// <summary>
            ///   Gets or sets the size.
            /// </summary>
            /// <value>
            ///   The size.
            /// </value>
            public double Size
            {
                get
                {
                    return this.size;
                }

                set
                {
                    this.size = value;
                }
            }
        }
    }
}
