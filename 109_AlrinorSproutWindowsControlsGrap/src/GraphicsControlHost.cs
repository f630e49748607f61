/*
 * Hosts a 3D graphics view by joining a shape manager, a trackball-driven camera and a render
 * viewport, and turns view requests such as centering, zooming, resetting and saving an image into
 * camera calls. Shape bounding boxes come from the shape manager and pass through its draw
 * transformation before the camera uses them. The host handles the manager's load and refresh
 * events so that camera bounds and placement follow reloaded or re-transformed content. Derived
 * classes supply the background, event source and disposal, and must set Trackball, Viewport and
 * ShapeManager before the public methods run, since those methods dereference them.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Linq;
    using System.Runtime.Versioning;

    using Caliburn.Micro;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Graphics.Xna;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Graphics.Xna.Geometry;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Workspace;

    using SharpDX;

    public abstract class GraphicsControlHost : Interactivity.IGraphicsControlHost
    {
        #region Fields

        private ShapeManager shapeManager;

        private Trackball trackball;

        private XnaRenderViewport viewport;

        #endregion

        #region Public Properties

        public abstract System.Windows.Media.Brush Background { get; }

        /// <summary>
        /// Reads come from the trackball. The setter gives the same camera to both the trackball
        /// and the viewport, so navigation and rendering act on one object.
        /// </summary>
        public ICamera Camera { get => Trackball.Camera;
            set
            {
                Trackball.Camera = value; 
                Viewport.Camera = value;
            }
        }

        public abstract System.Windows.FrameworkElement EventSource { get; }

        public ShapeManager ShapeManager
        {
            get
            {
                return this.shapeManager;
            }
            protected set
            {
                // The old manager's handlers are detached before the swap, so a replaced manager
                // no longer drives this host's camera. Assigning null only detaches.
                if (this.shapeManager != null)
                {
                    this.shapeManager.ShapesRefreshed -= this.OnShapesRefreshed;
                    this.shapeManager.ShapesLoaded -= this.OnShapesLoaded;
                }

                this.shapeManager = value;

                if (this.shapeManager != null)
                {
                    this.shapeManager.ShapesLoaded += this.OnShapesLoaded;
                    this.shapeManager.ShapesRefreshed += this.OnShapesRefreshed;
                }
            }
        }

        protected Trackball Trackball { get => this.trackball; set => this.trackball = value; }

        protected XnaRenderViewport Viewport { get => this.viewport; set => this.viewport = value; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Grows an undefined box by every shape of the reference and takes its center. The center
        /// is moved into drawing coordinates, because the camera works there and not in model
        /// coordinates.
        /// </summary>
        public void CenterTo(IObjectReference reference)
        {
            Vector3D lookAt = Vector3D.Zero;

            var bb = AxisAlignedBox.UndefinedBox;

            foreach (var shape in this.ShapeManager.GetShapes(reference))
                shape.ExtendBoundingBox(ref bb);
            
            lookAt = bb.Center;
            this.ShapeManager.DrawTransformation.Apply(ref lookAt);

            this.Camera.ShiftTo(lookAt); // change viewport to given location
        }

        public abstract void Dispose();

        public void RefreshCursor()
        {
            this.Trackball.RefreshCursor();
        }

        public void Reload(bool resetCamera)
        {
            // A reload is routed through the shape manager's model-changed path, and the camera
            // reset wish travels in the event arguments.
            this.ShapeManager.UpdateModelChanged(new ModelChangedEventArgs { Reload = true, ResetCamera = resetCamera });
        }

        public void ResetCamera()
        {
            this.Trackball.Camera.ZoomAll(0.97f);
        }

        public virtual void SaveAs(System.Windows.Media.Imaging.BitmapEncoder encoder, System.IO.Stream target)
        {
            // Rendering-target access is marshalled to the UI thread, so callers on other threads
            // can request a snapshot.
            Execute.OnUIThread(() => this.Viewport.RenderTarget.SaveAs(encoder, target));
        }

        public void SetPredefinedPerspective(PredefinedDirection direction)
        {
            this.Trackball.SetPredefinedPerspective(direction);
        }

        public void ZoomTo(IObjectReference reference)
        {
            ZoomTo(reference, false);
        }

        public void ZoomTo(IObjectReference reference, bool considerVisibleShapesOnly)
        {
            // The shape set is either only the visible shapes of the reference or all of its
            // shapes.
            var shapes = considerVisibleShapesOnly ? this.ShapeManager.GetVisibleShapes(reference) : this.ShapeManager.GetShapes(reference);

            var bb = AxisAlignedBox.UndefinedBox;
            var includeArcsAndPoints = false;

            foreach (var shape in shapes)
            {
                shape.ExtendBoundingBox(ref bb);

                // Arcs and points are flagged because the box keeps a Z extent only when they are
                // present.
                if (shape.GetDimension() == DimensionKind.Arc || shape.GetDimension() == DimensionKind.Point)
                {
                    includeArcsAndPoints = true;
                }
            }

            this.ShapeManager.DrawTransformation.Apply(ref bb);

            // The camera's bounding-box diagonal, extentl, is the scale used for padding.
            var cameraSize = this.Trackball.Camera.BoundingBox.Maximum - this.Trackball.Camera.BoundingBox.Minimum;
            var extentl = cameraSize.Length();

            var transformedBB = bb.AsBoundingBox();
            var size = transformedBB.Maximum - transformedBB.Minimum;

            // The box diagonal is compared against extentl / 1e-6, a million times the camera
            // diagonal. When the test holds, the box grows by extentl * 1e-5 per side. For
            // example, a camera diagonal of 100 gives 0.001, so a box from a single point still
            // has nonzero width.
            if (size.Length() < extentl / 1e-6f)
            {
                var epsilonV = extentl * 1e-5f;

                transformedBB.Minimum.X -= epsilonV;
                transformedBB.Minimum.Y -= epsilonV;

                transformedBB.Maximum.X += epsilonV;
                transformedBB.Maximum.Y += epsilonV;

                if (includeArcsAndPoints)
                {
                    transformedBB.Minimum.Z -= epsilonV;
                    transformedBB.Maximum.Z += epsilonV;
                }
            }

            // Without arcs or points the box is flattened to Z = 0, so the zoom fits only its XY
            // footprint.
            if (!includeArcsAndPoints)
            {
                transformedBB.Maximum.Z = 0;
                transformedBB.Minimum.Z = 0;
            }

            this.Camera.ZoomExtents(transformedBB, 0.97f);
        }

        /// <summary>
        /// The visible-only path fits the transformed box of visible shapes. The other path leaves
        /// the fit to the camera's own ZoomAll. Both use the 0.97 factor.
        /// </summary>
        public void ZoomAll(bool considerVisibleShapesOnly)
        {
            if (considerVisibleShapesOnly)
            {
                var bb = this.ShapeManager.GetVisibleShapesBoundingBox();
                this.ShapeManager.DrawTransformation.Apply(ref bb);
                this.Camera.ZoomExtents(bb.AsBoundingBox(), 0.97f);
            }
            else
            {
                this.Camera.ZoomAll(0.97f);
            }
        }

        #endregion

        #region Private Methods

        private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            var camera = (ICamera)this.Trackball.Camera;
            // The camera bounds are replaced on every load, before any reset or re-placement.
            camera.BoundingBox = e.ViewBoundingBox.AsBoundingBox();

            if (e.ResetCamera)
            {
                camera.Reset();
                camera.ZoomAll(0.97f);
            }
            else if (e.OldDrawTransformation != null && !e.OldDrawTransformation.Equals(e.NewDrawTransformation))
            {
                var oldLookAt = new Vector3D(camera.LookAt.X, camera.LookAt.Y, camera.LookAt.Z);
                ((XnaDrawTransformation)e.OldDrawTransformation).Reverse(ref oldLookAt);
                var oldPos = new Vector3D(camera.Position.X, camera.Position.Y, camera.Position.Z);
                ((XnaDrawTransformation)e.OldDrawTransformation).Reverse(ref oldPos);

                var newLookAt = Vector3D.Zero;
                var newPos = Vector3D.Zero;
                oldLookAt.ToVector3(e.NewDrawTransformation, ref newLookAt);
                oldPos.ToVector3(e.NewDrawTransformation, ref newPos);
                camera.LookAt = newLookAt;
                camera.Position = newPos;
            }

            var highlighting = this.ShapeManager.PredefinedLayers.Highlighting.Style.StrokeColor;
            // Stroke color bytes are scaled to 0..1, so R = 255 becomes 1.0. Alpha is fixed at
            // 0.3.
            camera.PointCloudHighlighting.Color = new Vector4(highlighting.R / 255f, highlighting.G / 255f, highlighting.B / 255f, 0.3f);
        }

        private void OnShapesRefreshed(object sender, ShapesRefreshedEventArgs e)
        {
            // A refresh that only changes visibility keeps the camera as it is.
            if (e.Kind == ShapesRefreshedKind.Visibility)
            {
                return;
            }

            var camera = (ICamera)this.Trackball.Camera;
            var resetCamera = true;
            var lookAt = new Vector3D(camera.LookAt.X, camera.LookAt.Y, camera.LookAt.Z);
            // The look-at point is taken back into model space so its Z can serve as DefaultZ in
            // the search.
            this.ShapeManager.DrawTransformation.Reverse(ref lookAt);

            var frustumPoints = camera.BoundingFrustum.GetCorners();
            for (var i = 0; i < frustumPoints.Length; i++)
            {
                // All eight frustum corners are moved into model space to match the space the
                // entity search works in.
                this.ShapeManager.ReverseDrawTransformation(ref frustumPoints[i]);
            }

            // The first four and the last four corners, each in reversed order, form the frustum's
            // two faces.
            var f = new Frustum(frustumPoints.Take(4).Reverse().ToArray(), frustumPoints.Skip(4).Reverse().ToArray());
            this.ShapeManager.GetContainedEntities(
                f,
                new SelectionOptions {
                    OnlyVisible = true,
                    OnlyUnlocked = false,
                    IncludeScans = true,
                    IncludeSolidFaces = true,
                    IncludeMeshFaces = true,
                    PartiallyContained = true,
                    DefaultZ = lookAt.Z,
                    SearchCancellationPredicate = shapes =>
                    {
                        // The first non-empty batch clears the flag. Returning true from then on
                        // stops the search early.
                        if (resetCamera && shapes.Any())
                        {
                            resetCamera = false;
                        }

                        return !resetCamera;
                    }
                });

            // The camera is reset and zoomed to all content only if no visible entity touches the
            // current view.
            if (resetCamera)
            {
                camera.Reset();
                camera.ZoomAll(0.97f);
            }
        }

        #endregion
    }
}
