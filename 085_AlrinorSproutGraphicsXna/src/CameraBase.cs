using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;

using SharpDX;

using XnaBoundingFrustum = Alrinor.Sprout.Graphics.Xna.Contracts.BoundingFrustum;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Base class for cameras.
    /// </summary>
    [SuppressMessage ("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Derived from XPlatform code base")]
    public abstract partial class CameraBase : ICamera, ICloneable
    {
        /// <summary>
        /// The default selection tolerance in pixels.
        /// </summary>
        protected const float SelectionToleranceInPixels = 5.0f;

        private BoundingBox boundingBox;

        private CameraMode cameraMode;

        private float farPlaneDistance;

        private Vector4 lightIntensities;

        private float lightIntensity;

        private Vector3D lookAt;

        private Lazy<CameraMath> math;

        private double nearPlaneDistance;

        private Lazy<float> pixelScale;

        private Vector3D position;

        private Vector3D rotation;

        private Vector3D scale;

        private Vector3D upDirection;

        private Viewport viewport;

        private Vector3D yawPitchRoll;

        private EventHandler<EventArgs> cameraChanged;

        private EventHandler<EventArgs> postCameraChanged;

        private Plane3[] clipPlanes;

        private bool lookAroundEnabled;

        private bool orbitMode;

        private PointCloudHighlighting pointCloudHighlighting;

        private float pointSize;

        private float boundingBoxDiameter;

        /// <inheritdoc/>
        public event EventHandler<EventArgs> CameraChanged
        {
            add
            {
                // The handler list is swapped with compare-and-exchange in a retry loop, so
                // concurrent subscribers do not lose each other's changes.
                EventHandler<EventArgs> previous, current = this.cameraChanged;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>) Delegate.Combine (previous, value);
                    // If another thread replaced the delegate in the meantime, the loop retries
                    // with the newer value.
                    current = Interlocked.CompareExchange (ref this.cameraChanged, updated, previous);
                }
                while (current != previous);
            }

            remove
            {
                EventHandler<EventArgs> previous, current = this.cameraChanged;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>) Delegate.Remove (previous, value);
                    current = Interlocked.CompareExchange (ref this.cameraChanged, updated, previous);
                }
                while (current != previous);
            }
        }

        /// <inheritdoc/>
        public event EventHandler<EventArgs> PostCameraChanged
        {
            add
            {
                EventHandler<EventArgs> previous, current = this.postCameraChanged;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>) Delegate.Combine (previous, value);
                    current = Interlocked.CompareExchange (ref this.postCameraChanged, updated, previous);
                }
                while (current != previous);
            }

            remove
            {
                EventHandler<EventArgs> previous, current = this.postCameraChanged;
                do
                {
                    previous = current;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>) Delegate.Remove (previous, value);
                    current = Interlocked.CompareExchange (ref this.postCameraChanged, updated, previous);
                }
                while (current != previous);
            }
        }

        /// <inheritdoc/>
        public BoundingBox BoundingBox
        {
            get => this.boundingBox;

            set
            {
                this.boundingBox = value;
                Vector3 extent = this.boundingBox.Maximum - this.boundingBox.Minimum;
                // A new bounding box clears the current selection, and the cloud diameter is
                // recomputed from its diagonal. A 10 by 10 by 10 box gives about 17.32.
                this.PointCloudHighlighting.SelectionKind = SelectionKind.None;
                this.BoundingBoxDiameter = extent.Length ();
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public XnaBoundingFrustum BoundingFrustum
        {
            get
            {
                XnaBoundingFrustum result;
                this.math.Value.GetBoundingFrustum (out result);
                return result;
            }
        }

        /// <inheritdoc/>
        public CameraMode CameraMode
        {
            get => this.cameraMode;

            set
            {
                // An unchanged mode returns early so the cached matrices are kept.
                if (this.cameraMode == value)
                {
                    return;
                }

                this.cameraMode = value;
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public Plane3[] ClipPlanes
        {
            get => this.clipPlanes;

            set => this.clipPlanes = value;
        }

        /// <inheritdoc/>
        public double FarPlaneDistance => this.farPlaneDistance;

        /// <inheritdoc/>
        public bool IsOrbital
        {
            get
            {
                const double epsilon = 0.0017453292519943296;

                Vector3D oldLookDirection = this.LookVector;
                // The view counts as orbital when the look direction lies within 0.1 degree
                // (epsilon is in radians) of +Z or -Z.
                double angle = Vector3D.AbsAngleBetween (new Vector3D (oldLookDirection.X, oldLookDirection.Y, oldLookDirection.Z), Vector3D.UnitZ);
                return MathPrecision.AlmostZero (angle, epsilon) || MathPrecision.AlmostEqual (angle, System.Math.PI, epsilon);
            }
        }

        /// <inheritdoc/>
        public bool LookAroundEnabled
        {
            get => this.lookAroundEnabled;

            set => this.lookAroundEnabled = value;
        }

        /// <inheritdoc/>
        public Vector4 LightIntensities
        {
            get => this.lightIntensities;

            set
            {
                if (this.lightIntensities.Equals (value))
                {
                    return;
                }

                // Each channel is clamped to the range 0 to 1. The equality check compares the
                // unclamped value, so setting an out-of-range value again clamps it and rebuilds
                // once more.
                this.lightIntensities.X = System.Math.Max (0.0f, System.Math.Min (value.X, 1.0f));
                this.lightIntensities.Y = System.Math.Max (0.0f, System.Math.Min (value.Y, 1.0f));
                this.lightIntensities.Z = System.Math.Max (0.0f, System.Math.Min (value.Z, 1.0f));
                this.lightIntensities.W = System.Math.Max (0.0f, System.Math.Min (value.W, 1.0f));
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public float LightIntensity
        {
            get => this.lightIntensity;

            set
            {
                if (this.lightIntensity.Equals (value))
                {
                    return;
                }

                // The value is clamped to the range 0 to 1.
                this.lightIntensity = System.Math.Max (0.0f, System.Math.Min (value, 1.0f));

                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public Vector3D LookAt
        {
            get => this.lookAt;

            set
            {
                this.lookAt = value;
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public Vector3D LookDirection
        {
            get
            {
                Vector3D lookDirection = this.LookVector;
                lookDirection.Normalize ();
                return lookDirection;
            }
        }

        /// <inheritdoc/>
        public Vector3D LookVector => this.LookAt - this.Position;

        /// <inheritdoc/>
        public double NearPlaneDistance => this.nearPlaneDistance;

        /// <inheritdoc/>
        public bool OrbitMode
        {
            get => this.orbitMode;

            set => this.orbitMode = value;
        }

        /// <inheritdoc/>
        public float PixelScale => this.pixelScale.Value;

        /// <inheritdoc/>
        public PointCloudHighlighting PointCloudHighlighting
        {
            get => this.pointCloudHighlighting;

            protected set => this.pointCloudHighlighting = value;
        }

        /// <inheritdoc/>
        public float PointSize
        {
            get => this.pointSize;

            set => this.pointSize = value;
        }

        /// <inheritdoc/>
        public Vector3D Position
        {
            get => this.position;

            set
            {
                this.position = value;
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public Vector3D Rotation
        {
            get => this.rotation;

            set => this.rotation = value;
        }

        /// <inheritdoc/>
        public Vector3D Scale
        {
            get => this.scale;

            set
            {
                this.scale = value;
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public Vector3D UpDirection
        {
            get => this.upDirection;

            set
            {
                this.upDirection = value;
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public virtual Viewport Viewport
        {
            get => this.viewport;

            set
            {
                this.viewport = value;
                this.MakeDirty ();
            }
        }

        /// <inheritdoc/>
        public Vector3D YawPitchRoll
        {
            get => this.yawPitchRoll;

            set
            {
                this.yawPitchRoll = value;
                this.MakeDirty ();
            }
        }

        /// <summary>Gets the diameter of a sphere that encloses the point cloud.</summary>
        /// <value>The diameter of a sphere that encloses the point cloud.</value>
        /// <remarks>The bounding box <b>must</b> represent a cube.</remarks>
        protected float BoundingBoxDiameter
        {
            get => this.boundingBoxDiameter;

            private set => this.boundingBoxDiameter = value;
        }

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetProjectionMatrix (out Matrix projection) => this.math.Value.GetProjection (out projection);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetProjectionMatrix (out Matrix4D projection) => this.math.Value.GetProjection (out projection);

        /// <inheritdoc/>
        public Ray3 GetRay (Vector2D screenPosition, out double tolerance) => this.GetRay (screenPosition, CameraBase.SelectionToleranceInPixels, out tolerance);

        /// <inheritdoc/>
        public Ray3 GetRay (Vector2D screenPosition, float selectionToleranceInPixels, out double tolerance)
        {
            Ray3 result = this.GetRay3D (ref screenPosition, selectionToleranceInPixels, out tolerance);

            if (!this.CameraMode.IsClampToGround ())
            {
                return result;
            }

            // When clamped to ground, the picking ray is replaced by a vertical ray through the
            // ground point under the cursor.
            Vector3D point = this.GetPointOnLookAtPlane (result, out bool _);
            Vector3 boxDiagonal = this.BoundingBox.Maximum - this.BoundingBox.Minimum;

            /* Raises the ray origin above the geometry to see all facets of it, regardless of the mouse position.
             * The vertical ray from the raised origin still finds the closest Z axis point located under the mouse cursor.
             */
            Vector3D origin = point + (boxDiagonal.Z * Vector3D.UnitZ);
            result = new Ray3 (origin, -Vector3D.UnitZ);

            // If the downward ray misses the look-at plane, for example because the raised origin
            // is still below it, the ray is flipped to point up so it still crosses the plane.
            Plane3 plane = new Plane3 (Vector3D.UnitZ, System.Math.Abs (this.LookAt.Z));
            if (!result.Intersects (ref plane, out double _))
            {
                result.Direction = -result.Direction;
            }

            return result;
        }

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetScreenWorldMatrix (out Matrix screenWorld) => this.math.Value.GetScreenWorld (out screenWorld);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetScreenWorldMatrix (out Matrix4D screenWorld) => this.math.Value.GetScreenWorld (out screenWorld);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetScreenWorldViewProjectionMatrix (out Matrix screenWorldViewProjection) => this.math.Value.GetScreenWorldViewProjection (out screenWorldViewProjection);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetScreenWorldViewProjectionMatrix (out Matrix4D screenWorldViewProjection) => this.math.Value.GetScreenWorldViewProjection (out screenWorldViewProjection);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetViewMatrix (out Matrix view) => this.math.Value.GetView (out view);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetViewMatrix (out Matrix4D view) => this.math.Value.GetView (out view);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetWorldMatrix (out Matrix world) => this.math.Value.GetWorld (out world);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public void GetWorldMatrix (out Matrix4D world) => this.math.Value.GetWorld (out world);

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public Ray3 GetWorldRay (Vector2D screenPosition, IIntersectionProvider intersectionProvider)
        {
            Ray3 world = this.GetRay (screenPosition, out double _);
            // The ray is mapped out of draw space into world coordinates by the provider.
            intersectionProvider.ReverseDrawTransformation (ref world);
            return world;
        }

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public Vector3D GetWorldPosition (Vector2D screenPosition, IIntersectionProvider intersectionProvider)
        {
            Vector3D worldPosition;
            if (this.CameraMode.IsClampToGround ())
            {
                // When clamped to ground, the world position is the hit on the look-at plane. If
                // the ray is parallel, the result is the origin.
                worldPosition = this.GetPointOnLookAtPlane (screenPosition, out double _, out bool _);
            }
            else
            {
                worldPosition = this.Unproject (screenPosition);
            }

            intersectionProvider.ReverseDrawTransformation (ref worldPosition);
            return worldPosition;
        }

        /// <inheritdoc/>
        public void GetWorldViewProjectionMatrix (out Matrix worldViewProjection) => this.math.Value.GetWorldViewProjection (out worldViewProjection);

        /// <inheritdoc/>
        public void GetWorldViewProjectionMatrix (out Matrix4D worldViewProjection) => this.math.Value.GetWorldViewProjection (out worldViewProjection);

        /// <inheritdoc/>
        public void NotifyCameraChanged ()
        {
            // CameraChanged handlers run before PostCameraChanged handlers, so the latter see
            // state already updated by the former. The delegate is copied to a local so that an
            // unsubscribe during the call cannot null it.
            EventHandler<EventArgs> handler = this.cameraChanged;
            handler?.Invoke (this, EventArgs.Empty);

            handler = this.postCameraChanged;
            handler?.Invoke (this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        public Vector3 Project (Vector3 worldPosition) => this.Project (worldPosition.AsVector3D ()).AsVector3 ();

        /// <inheritdoc/>
        public Vector3D Project (Vector3D worldPosition)
        {
            Vector3D result;
            this.math.Value.WorldTransform (ref worldPosition, out result);

            // Screen positions need to be converted from Left Handed Coordinate System to World Positions

            // Invert Y
            result.Y = (-result.Y + 1d) * 0.5d * this.Viewport.Height + this.Viewport.Y;

            // Remap Z-Buffer
            result.Z = (result.Z * (this.Viewport.MaxDepth - this.Viewport.MinDepth)) + this.Viewport.MinDepth;

            // Convert the screen position origin from "bottom-left" to "top-left"
            result.X = (result.X + 1d) * 0.5d * this.Viewport.Width + this.Viewport.X;

            return result;
        }

        /// <inheritdoc/>
        public virtual void Reset ()
        {
            // Reset camera back to initial position
            this.Position = Vector3D.UnitZ;
            this.LookAt = Vector3D.Zero;
            this.UpDirection = Vector3D.Up;
            this.YawPitchRoll = Vector3D.Zero;
            this.Rotation = Vector3D.Zero;
            this.Scale = Vector3D.One;

            // Clear the selection
            this.PointCloudHighlighting.SelectionKind = SelectionKind.None;

            // Leave orbital mode
            this.OrbitMode = false;

            // Notify camera change
            this.NotifyCameraChanged ();
        }

        /// <inheritdoc/>
        public void Rotate (Vector2D oldScreenPosition, Vector2D newScreenPosition)
        {
            Vector2D delta = oldScreenPosition - newScreenPosition;
            // A zero mouse movement changes nothing and raises no notification.
            if (delta.LengthSquared () <= 0.0)
            {
                return;
            }

            // The distance is saved here because, with look-around enabled, LookAt is moved to one
            // unit in front of the camera. The distance is used afterwards to put LookAt back at
            // its original range.
            double lookDistance = this.LookVector.Length ();
            if (this.LookAroundEnabled)
            {
                this.LookAt = this.Position + this.LookDirection;
            }

            Vector3D newPosition = this.Position;
            Vector3D lookVector = this.LookVector;
            Vector3D lookDirection = this.LookDirection;
            Vector3D upDirection = this.UpDirection;

            // Orbit up or down
            if (System.Math.Abs (delta.Y) > float.Epsilon)
            {
                // Each pixel of vertical movement tilts by 0.01 radians. rotation.Y is kept
                // between -PI and 0.
                float tilt = (float) (-delta.Y * 0.01);
                this.rotation.Y += tilt;

                // At the top limit the camera snaps straight above LookAt and keeps its distance.
                // The up vector comes from the stored yaw in rotation.X, and orbit mode is left.
                if (this.rotation.Y >= 0.0)
                {
                    // Looking straight down
                    this.rotation.Y = 0.0;
                    newPosition = this.LookAt + (Vector3D.UnitZ * lookVector.Length ());
                    upDirection = XnaHelper.Rotate (Vector3D.Up, Vector3D.Zero, Vector3D.UnitZ, this.rotation.X);
                    this.OrbitMode = false;
                }
                else if (this.rotation.Y <= -System.Math.PI)
                {
                    // Looking straight up
                    this.rotation.Y = (float) -System.Math.PI;
                    newPosition = this.LookAt - (Vector3D.UnitZ * lookVector.Length ());
                    upDirection = XnaHelper.Rotate (Vector3D.Down, Vector3D.Zero, Vector3D.UnitZ, this.rotation.X);
                    this.OrbitMode = false;
                }
                else
                {
                    // Get rotation axis based on look direction
                    Vector3D rotationAxis = Vector3D.Normalize (Vector3D.Cross (upDirection, lookDirection));
                    newPosition = XnaHelper.Rotate (newPosition, this.LookAt, rotationAxis, tilt);
                    upDirection = Vector3D.UnitZ;
                    this.OrbitMode = true;
                }
            }

            // Orbit left or right
            if (System.Math.Abs (delta.X) > float.Epsilon)
            {
                // Each pixel of horizontal movement yaws by 0.01 radians. The accumulated yaw is
                // wrapped so it does not grow without bound.
                float pan = (float) (delta.X * 0.01);
                this.rotation.X = (float) Alrinor.Sprout.Math.MathUtil.WrapAngle (this.rotation.X + pan);

                // In orbit mode the camera position circles LookAt about the up axis. Otherwise,
                // while looking straight down or up, only the up vector spins about Z.
                if (this.OrbitMode)
                {
                    newPosition = XnaHelper.Rotate (newPosition, this.LookAt, upDirection, pan);
                }
                else
                {
                    upDirection = XnaHelper.Rotate (upDirection, Vector3D.Zero, Vector3D.UnitZ, pan);
                }
            }

            // These setters mark the matrices dirty before the notification is sent, so handlers
            // see the new view.
            this.Position = newPosition;
            this.UpDirection = upDirection;

            if (this.LookAroundEnabled)
            {
                this.LookAt = this.Position + (lookDistance * this.LookDirection);
            }

            this.NotifyCameraChanged ();
        }

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public Vector3 ScreenProject (Vector3 worldPosition) => this.ScreenProject (worldPosition.AsVector3D ()).AsVector3 ();

        /// <inheritdoc/>
        public Vector3D ScreenProject (Vector3D worldPosition)
        {
            Vector3D result;

            this.math.Value.ScreenWorldTransform (ref worldPosition, out result);

            // Screen positions need to be converted from Left Handed Coordinate System to World Positions
            // Invert Y
            result.Y = (-result.Y + 1d) * 0.5d * this.Viewport.Height + this.Viewport.Y;

            // Remap Z-Buffer
            result.Z = (result.Z * (this.Viewport.MaxDepth - this.Viewport.MinDepth)) + this.Viewport.MinDepth;

            // Convert the screen position origin from "bottom-left" to "top-left"
            result.X = (result.X + 1d) * 0.5d * this.Viewport.Width + this.Viewport.X;

            return result;
        }

        /// <inheritdoc/>
        public virtual void SetFreeRoamMode (bool isActive, IIntersectionProvider intersectionProvider)
        {
        }

        /// <inheritdoc/>
        public void ShiftTo (Vector3D targetPosition)
        {
            Vector3D targetLookAt = targetPosition;

            // LookAt and Position move by the same offset, so the view direction and distance are
            // kept.
            Vector3D delta = targetLookAt - this.LookAt;
            this.LookAt = targetLookAt;
            this.Position += delta;

            this.NotifyCameraChanged ();
        }

        /// <inheritdoc/>
        public Vector3 Unproject (Vector3 screenPosition) => this.Unproject (screenPosition.AsVector3D ()).AsVector3 ();

        /// <inheritdoc/>
        public Vector3D Unproject (Vector3D screenPosition)
        {
            Vector3D result;

            // Right Hand Coordinate System positions need to be flipped into the Left Hand Coordinate System.
            // Remap Z buffer
            screenPosition.Z = (screenPosition.Z - this.Viewport.MinDepth) / (this.Viewport.MaxDepth - this.Viewport.MinDepth);

            // Convert the screen position origin from "top-left" to "bottom-left"
            screenPosition.X = (screenPosition.X - this.Viewport.X) / this.Viewport.Width * 2d - 1d;

            // Invert Y axis
            screenPosition.Y = -((screenPosition.Y - this.Viewport.Y) / this.Viewport.Height * 2d - 1d);

            this.math.Value.ReverseWorldTransform (ref screenPosition, out result);
            return result;
        }

        /// <inheritdoc/>
        public virtual Vector3 Unproject (Vector2 screenPosition) => this.Unproject (screenPosition.AsVector2D ()).AsVector3 ();

        /// <inheritdoc/>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        public virtual Vector3D Unproject (Vector2D screenPosition)
        {
            // A 2D position is unprojected at the depth of the projected LookAt, so the result
            // lies in the depth plane of the look-at point.
            Vector3D projectedLookAt = this.Project (this.LookAt);
            Vector3D projectedPosition = new Vector3D (screenPosition, projectedLookAt.Z);
            return this.Unproject (projectedPosition);
        }

        /// <inheritdoc/>
        public void ZoomAll (float paddingFactor) => this.ZoomExtents (this.BoundingBox, paddingFactor);

        /// <inheritdoc/>
        public abstract bool IsVisible2D { get; }

        /// <inheritdoc/>
        public abstract ProjectionType ProjectionType { get; }

        /// <inheritdoc/>
        public abstract object Clone ();

        /// <inheritdoc/>
        public abstract void Pan (Vector2D oldScreenPosition, Vector2D newScreenPosition, IIntersectionProvider intersectionProvider, bool adjustLookAt);

        /// <inheritdoc/>
        public abstract void Zoom (Vector2D screenPosition, int wheelDelta, IIntersectionProvider intersectionProvider, bool adjustLookAt);

        /// <inheritdoc/>
        public abstract void ZoomExtents (BoundingBox boundingBox, float paddingFactor);

        /// <summary>
        /// Gets the projection matrix for the camera.
        /// </summary>
        /// <returns>The projection matrix for the camera.</returns>
        protected abstract Matrix4D GetProjectionMatrix ();

        /// <summary>
        /// Determines the point of intersection between the look-at plane and the ray at the specified screen position.
        /// </summary>
        /// <param name="screenPosition">The screen position.</param>
        /// <param name="tolerance">The tolerance derived from the screen position.</param>
        /// <param name="isParallel"><see langword="true"/> if the ray is parallel to the look-at plane; otherwise <see langword="false"/>.</param>
        /// <returns>The point of intersection between the look-at plane and the ray at the specified screen position.</returns>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        [SuppressMessage ("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Internal class")]
        protected Vector3D GetPointOnLookAtPlane (Vector2D screenPosition, out double tolerance, out bool isParallel)
            => this.GetPointOnLookAtPlane (this.GetRay3D (ref screenPosition, CameraBase.SelectionToleranceInPixels, out tolerance), out isParallel);

        /// <summary>
        /// Notifies that the camera has been changed.
        /// </summary>
        protected void MakeDirty ()
        {
            // A pending, never-evaluated Lazy is reused as it stands, because its factory reads
            // the current fields when first evaluated, so further changes need no new instance. A
            // null field means this is the first call, so the cached instances are always created
            // at least once.
            if (this.math != null && !this.math.IsValueCreated)
            {
                return;
            }

            // Creating the CameraMath is deferred until a matrix or transform is requested, so a
            // burst of setter calls costs one rebuild. The near and far planes are recomputed
            // first because the projection matrix depends on them.
            this.math = new Lazy<CameraMath> (() =>
            {
                this.RecomputeNearFarPlanes ();
                Matrix4D projection = this.GetProjectionMatrix ();
                return new CameraMath (ref this.position, ref this.lookAt, ref this.upDirection, ref this.yawPitchRoll, ref this.scale, ref projection, this.IsVisible2D);
            });

            // World units per pixel at the viewport centre. The diagonal of a 2 by 2 pixel square
            // is sqrt(8), about 2.83 pixels. If the two unprojected corners lie 0.283 world units
            // apart, the scale is 0.1. The value is rebuilt together with the math, because it
            // depends on the view, the projection and the viewport.
            this.pixelScale = new Lazy<float> (() =>
            {
                SharpDX.Rectangle bounds = this.Viewport.Bounds;
                Vector2 screenPosition = new Vector2 (bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);

                Vector2 oldScreenPosition = new Vector2 (screenPosition.X - 1.0f, screenPosition.Y - 1.0f);
                Vector2 newScreenPosition = new Vector2 (screenPosition.X + 1.0f, screenPosition.Y + 1.0f);

                Vector2 screenDistance = newScreenPosition - oldScreenPosition;
                float pixelScale = screenDistance.Length ();

                // The Vector2 overload of Unproject is virtual, so a derived camera's override
                // decides the depth used here.
                Vector3 oldWorldPosition = this.Unproject (oldScreenPosition);
                Vector3 newWorldPosition = this.Unproject (newScreenPosition);

                Vector3 worldDistance = newWorldPosition - oldWorldPosition;
                return worldDistance.Length () / pixelScale;
            });
        }

        /// <summary>
        /// Determines the point of intersection between the specified ray and the look-at plane.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="isParallel"><see langword="true"/> if the ray is parallel to the look-at plane; otherwise <see langword="false"/>.</param>
        /// <returns>The point of intersection between the specified ray and the look-at plane.</returns>
        [SuppressMessage ("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Internal class")]
        private Vector3D GetPointOnLookAtPlane (Ray3 ray, out bool isParallel)
        {
            isParallel = false;

            // The plane is horizontal, with its offset taken from the absolute look-at height, so
            // a negative LookAt.Z gives the same plane as a positive one.
            Plane3 z = new Plane3 (Vector3D.UnitZ, System.Math.Abs (this.LookAt.Z));

            // If the ray points away from the plane, it is tried once with its direction reversed,
            // so a point behind the origin is still found.
            if (!ray.Intersects (ref z, out double distance))
            {
                ray.Direction = -ray.Direction;
                if (!ray.Intersects (ref z, out distance))
                {
                    // When the ray is parallel to the plane it misses in both directions, so the
                    // returned Vector3D.Zero means nothing. Callers must check isParallel.
                    isParallel = true;
                    return Vector3D.Zero;
                }
            }

            return ray.Position + (distance * ray.Direction);
        }

        /// <summary>
        /// Gets the ray that projects from the specified screen position into the 3D world.
        /// </summary>
        /// <param name="screenPosition">The screen position.</param>
        /// <param name="selectionToleranceInPixels">The selection tolerance in pixels.</param>
        /// <param name="tolerance">The tolerance derived from the screen position.</param>
        /// <returns>The ray that projects from the specified screen position into the 3D world.</returns>
        /// <remarks>This method can be safely invoked before the backing <see cref="CameraMath"/> is created.</remarks>
        [SuppressMessage ("Microsoft.Design", "CA1045:DoNotPassTypesByReference", Justification = "Internal class")]
        private Ray3 GetRay3D (ref Vector2D screenPosition, float selectionToleranceInPixels, out double tolerance)
        {
            // Compute source on the front plane
            Vector3D scrnpnt = new Vector3D (screenPosition, this.Viewport.MinDepth);
            // The ray starts on the near plane (MinDepth) and points toward the far plane
            // (MaxDepth), normalised to unit length.
            Vector3D source = this.Unproject (scrnpnt);

            // Compute direction towards the back plane
            scrnpnt.Z = this.Viewport.MaxDepth;
            Vector3D direction = this.Unproject (scrnpnt) - source;
            direction.Normalize ();

            // Compute the tolerance at the depth of the look-at point
            Vector2D toleranceOffset = new Vector2D (selectionToleranceInPixels / 2d, selectionToleranceInPixels / 2d);
            Vector3D projectedLookAt = this.Project (this.LookAt);

            Vector3D toleranceTopLeft = this.Unproject (new Vector3D (screenPosition - toleranceOffset, projectedLookAt.Z));
            Vector3D toleranceBottomRight = this.Unproject (new Vector3D (screenPosition + toleranceOffset, projectedLookAt.Z));

            Vector3D.Distance (ref toleranceTopLeft, ref toleranceBottomRight, out tolerance);

            return new Ray3 (source, direction);
        }

        /// <summary>
        /// Recomputes the near and far planes for the camera.
        /// </summary>
        private void RecomputeNearFarPlanes ()
        {
            // The near plane is one thousandth of the cloud diameter but never more than 1. The
            // far plane is a thousand diameters but never more than 1,000,000. For a diameter of
            // 50, the planes are 0.05 and 50,000. A zero diameter, such as an empty box, gives a
            // near plane of 0 and a far plane of 0.
            this.nearPlaneDistance = System.Math.Min (1.0f, this.BoundingBoxDiameter / 1000.0f);
            this.farPlaneDistance = System.Math.Min (this.BoundingBoxDiameter * 1000.0f, 1000000.0f);
        }
    }
}
