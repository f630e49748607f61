namespace Alrinor.Sprout.Graphics.Xna {
    #region Namespaces

    using System;

    using Extensions;

    using Alrinor.Sprout.Math;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    using Xna.Contracts;

    #endregion

    /// <summary>
    /// Exposes a camera for <see cref="Microsoft.Xna.Framework.Game"/>.
    /// </summary>
    public class XnaCamera : IXnaCamera {
        #region Fields
        private float fovy;
        private CameraMode mode;
        private float exaggerationFactor;
        private float farPlaneDistance;
        private float nearPlaneDistance;
        private float scaleFactor;
        private ProjectionType projectionType;
        private float fittingFactor;
        private Viewport viewport;
        private BoundingFrustum boundingFrustum;
        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaCamera"/> class.
        /// </summary>
        public XnaCamera() {
            this.Position = new Vector3(-100, 0, 100); // Use some standard position
            this.LookAt = new Vector3(0, 0, 0); // Look at the origin of the geometry
            this.UpDirection = new Vector3(1, 0, 0); // Use the default up direction
            this.FieldOfView = 45; // Use default value
            this.FarPlaneDistance = 10000; // Use default value
            this.NearPlaneDistance = 10; // Use default value
            this.ProjectionType = ProjectionType.Perspective; // Use default value
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaCamera"/> class.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <param name="lookAt">
        /// The look at.
        /// </param>
        /// <param name="fieldOfView">
        /// The field of view.
        /// </param>
        /// <param name="farPlaneDistance">
        /// The far plane distance.
        /// </param>
        /// <param name="nearPlaneDistance">
        /// The near plane distance.
        /// </param>
        public XnaCamera(Vector3 position, Vector3 lookAt, float fieldOfView, float farPlaneDistance, float nearPlaneDistance) : this()
        {
            this.Position = position;
            this.LookAt = lookAt;
            this.FieldOfView = fieldOfView;
            this.FarPlaneDistance = farPlaneDistance;
            this.NearPlaneDistance = nearPlaneDistance;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [camera changed].
        /// </summary>
        public event EventHandler<EventArgs> CameraChanged;

        /// <summary>
        /// Occurs when [camera type changed].
        /// </summary>
        public event EventHandler<EventArgs> CameraModeChanged;

        /// <summary>
        /// Occurs when [camera projection type changed].
        /// </summary>
        public event EventHandler<EventArgs> CameraProjectionTypeChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// BoundingBox of the rendered drawables. May be null.
        /// This is used for clipping.
        /// </summary>
        public BoundingBox BoundingBox { get; set; }

        /// <summary>
        /// Get camera frustum.
        /// </summary>
        public BoundingFrustum BoundingFrustum {
            get => this.boundingFrustum;
            private set => this.boundingFrustum = value;
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public CameraMode CameraMode {
            get => this.mode;

            set {
                this.mode = value;
                this.OnCameraModeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the exaggeration factor.
        /// </summary>
        public float ExaggerationFactor {
            get => (float)this.exaggerationFactor;
            set => this.exaggerationFactor = value;
        }

        /// <summary>
        /// Gets or sets the far plane distance.
        /// </summary>
        public float FarPlaneDistance {
            get => this.farPlaneDistance;

            set {
                if (this.farPlaneDistance.Equals(value)) {
                    return;
                }

                this.farPlaneDistance = value;
                this.OnCameraChanged();
            }
        }

        /// <summary>
        /// Gets or sets the field of view.
        /// </summary>
        public float FieldOfView {
            get => MathHelper.ToDegrees(this.fovy);
            // Unlike the plane setters, this raises no CameraChanged event and does not rebuild
            // the projection until CalculateViewProjection runs.
            set => this.fovy = MathHelper.ToRadians(value);
        }

        /// <summary>
        /// Gets or sets the fitting factor.
        /// </summary>
        public float FittingFactor {
            get => (float)this.fittingFactor;
            set => this.fittingFactor = value;
        }

        /// <summary>
        /// Checks if this camera is an orbital camera.
        /// </summary>
        public bool IsOrbital => this.CameraMode == CameraMode.Orbital;

        /// <summary>
        /// A perspective matrix from CreatePerspectiveFieldOfView has M44 equal to 0 and an
        /// orthographic one has 1, so this tells the two apart by the stored matrix rather than by
        /// ProjectionType.
        /// </summary>
        public bool IsVisible2D => this.Projection.M44 == 1;

        /// <summary>
        /// Gets or sets the look at.
        /// </summary>
        public Vector3 LookAt { get; set; }

        /// <summary>
        /// Gets the look direction of the camera.
        /// </summary>
        public Vector3 LookDirection => Vector3.Normalize(this.LookAt - this.Position);

        /// <summary>
        /// Gets the look vector.
        /// </summary>
        public Vector3 LookVector => this.LookDirection;

        /// <summary>
        /// Gets or sets the near plane distance.
        /// </summary>
        public float NearPlaneDistance {
            get => this.nearPlaneDistance;

            set {
                if (this.nearPlaneDistance.Equals(value)) {
                    return;
                }

                this.nearPlaneDistance = value;
                this.OnCameraChanged();
            }
        }

        /// <summary>
        /// Gets or sets Point Cloud Highlight
        /// </summary>
        public PointCloudHighlighting PointCloudHighlighting { get; private set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public Vector3 Position { get; set; }

        /// <summary>
        /// Gets the projection.
        /// </summary>
        public Matrix Projection { get; private set; }

        /// <summary>
        /// Gets or sets the type of the current projection. Setting this will cause the <see cref="CameraProjectionTypeChanged"/> event
        /// to be risen, if the changed value is different from the old one.
        /// </summary>
        /// <value>
        /// The type of the current projection.
        /// </value>
        public ProjectionType ProjectionType {
            get => this.projectionType;

            set {
                if (this.projectionType == value) {
                    return;
                }

                this.projectionType = value;
                this.OnCameraProjectionTypeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the scale factor. It is used by the point sprite size calculations done by the 
        /// shaders.
        /// </summary>
        public float ScaleFactor {
            get => this.scaleFactor;
            set => this.scaleFactor = value;
        }

        /// <summary>
        /// Gets the tilt.
        /// </summary>
        public Double Tilt {
            get {
                var v = this.UpDirection;
                var po1 = new Vector3D(v.X, v.Y, v.Z);
                var po2 = new Vector3D(0, 0, 1);

                // Cosine of the angle between UpDirection and +Z. A zero-length UpDirection
                // divides by zero here and gives NaN.
                var angle = po1.ScalarProduct(po2) / (po1.Magnitude() * po2.Magnitude());

                // Result is in radians in the range 0 to pi; an up direction of (1,0,0) gives
                // pi/2, about 1.571, and (0,0,1) gives 0.
                return System.Math.Acos(angle);
            }
        }

        /// <summary>
        /// Gets or sets the up direction.
        /// </summary>
        public Vector3 UpDirection { get; set; }

        /// <summary>
        /// Gets the view.
        /// </summary>
        public Matrix View { get; private set; }

        /// <summary>
        /// Gets or sets the viewport.
        /// </summary>
        public Viewport Viewport {
            get => this.viewport;

            set {
                if (value.Equals(this.viewport)) {
                    return;
                }

                this.viewport = value;
                this.OnCameraChanged();
            }
        }

        /// <summary>
        /// Gets the world matrix.
        /// </summary>
        public Matrix World { get; } = Matrix.Identity;

        /// <summary>
        /// Gets or sets the yaw pitch roll.
        /// </summary>
        public Vector3 YawPitchRoll { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Applies a <see cref="IXnaRenderEffect"/> to the current <see cref="IXnaCamera"/>.
        /// 
        /// On error is returned false.
        /// </summary>
        /// <param name="effect">
        /// The effect.
        /// </param>
        public bool Apply(IXnaRenderEffect effect) {
            effect.EnableDefaultLighting();

            effect.World = this.World;
            effect.View = this.View;
            effect.Projection = this.Projection;

            effect.SetView(this.View);
            effect.SetProjection(this.Projection);
            effect.SetCameraPosition(this.Position);
            effect.SetScaleFactor(this.ScaleFactor);
            effect.SetDesiredPointSize(3);

            return true;
        }

        /// <summary>
        /// Calculates the view proejction.
        /// </summary>
        public void CalculateViewProjection() {
            // Only the orbital mode builds matrices; in any other mode View, Projection and
            // BoundingFrustum keep their last values, or stay default if this never ran in orbital
            // mode.
            if (this.CameraMode == CameraMode.Orbital) {
                this.View = Matrix.CreateLookAt(this.Position, this.LookAt, this.UpDirection);
                // Always perspective, whatever ProjectionType holds. The viewport must have a
                // nonzero height for AspectRatio, and the near plane must be above zero and below
                // the far plane or XNA throws.
                this.Projection = Matrix.CreatePerspectiveFieldOfView(this.fovy, this.Viewport.AspectRatio, this.nearPlaneDistance, this.farPlaneDistance);
                
                // update bounding frustum
                this.boundingFrustum = new BoundingFrustum(this.View * this.Projection);
            }

        }

        /// <summary>
        /// Distance between this camera and a point.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public Double Distance(Vector3 position) {
            return Vector3.Distance(this.Position, position);
        }

        /// <summary>
        /// Distance between this camera and a point.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public Double DistanceSquared(Vector3 position) {
            return Vector3.DistanceSquared(this.Position, position);
        }

        /// <summary>
        /// Maps a position from the 3D game world into 2D space. This is a simple wrapper for the XNA
        /// function.
        /// </summary>
        public Vector3 Project(Vector3 position) {
            var v = this.Viewport;
            // Depth range is set to the clipping distances, so the returned Z lies between the
            // near and far distances instead of the usual 0 to 1. Unproject uses the same range,
            // so the two stay inverses.
            v.MinDepth = this.nearPlaneDistance;
            v.MaxDepth = this.farPlaneDistance;
            // YawPitchRoll rotates the world only for screen mapping; Apply sends the plain World
            // to the effect.
            return v.Project(position, this.Projection, this.View, this.World * Matrix.CreateFromYawPitchRoll(this.YawPitchRoll.X, this.YawPitchRoll.Y, this.YawPitchRoll.Z));
        }

        /// <summary>
        /// Unprojects.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        public Vector3 Unproject(Vector3 position) {
            var v = this.Viewport;
            v.MinDepth = this.nearPlaneDistance;
            v.MaxDepth = this.farPlaneDistance;
            return v.Unproject(position, this.Projection, this.View, this.World * Matrix.CreateFromYawPitchRoll(this.YawPitchRoll.X, this.YawPitchRoll.Y, this.YawPitchRoll.Z));
        }

        /// <summary>
        /// Updates the position, look at and up direction and recalculates the view projection.
        /// </summary>
        public void Update(Vector3 position, Vector3 lookAt, Vector3 upDirection) {
            this.Position = position;
            this.LookAt = lookAt;
            this.UpDirection = upDirection;

            // The three values are set before the matrices are rebuilt, so the new view always
            // reflects all of them together.
            this.CalculateViewProjection();
        }

        #region Private Methods

        /// <summary>
        /// Called when [camera changed].
        /// </summary>
        private void OnCameraChanged() {
            this.CameraChanged.Fire(this);
        }

        /// <summary>
        /// Called when [camera mode changed].
        /// </summary>
        private void OnCameraModeChanged() {
            this.CameraModeChanged.Fire(this);
        }

        /// <summary>
        /// Called when [camera projection type changed].
        /// </summary>
        private void OnCameraProjectionTypeChanged() {
            this.CameraProjectionTypeChanged.Fire(this);
        }

        #endregion

        private void PointCloudHighlightingRoutine() {
            // Cosine between the view and world up; looking straight down gives -1 and looking
            // level gives 0. pointCloudIgnore is always its negation.
            var pointCloudHighlight = Vector3.Dot(Vector3.Up, this.LookVector);
            var pointCloudIgnore = Vector3.Dot(Vector3.Down, this.LookVector);

            // On the first run, only the tilt decides: 0.9 rad or more from +Z gives Top,
            // otherwise None.
            if (this.PointCloudHighlighting == null) {
                if (this.Tilt >= 0.9) {
                    this.PointCloudHighlighting = PointCloudHighlighting.Top;
                }
                else {
                    this.PointCloudHighlighting = PointCloudHighlighting.None;
                }

                return;
            }

            // ignore this calculation when both dot products are zero
            if (pointCloudHighlight.Equals(0f) && pointCloudIgnore.Equals(0f)) {
                return;
            }

            // The two dots are exact negatives, so they are within 0.2 only while each is within
            // 0.1 of zero, meaning a near-horizontal view.
            if (Math.Tolerance(pointCloudHighlight, pointCloudIgnore, 0.2) && this.Tilt >= 0.75) {
                this.PointCloudHighlighting = PointCloudHighlighting.Top;
                return;
            }

            // The inverse of World is applied in orbital mode; World is always identity here, so
            // the transform leaves the vectors unchanged in practice.
            var viewVector = Vector3.Transform(this.LookVector, Matrix.Invert(this.CameraMode == CameraMode.Orbital ? this.World : Matrix.Identity));

            var north = Vector3.Transform(Vector3.Forward, Matrix.Invert(this.CameraMode == CameraMode.Orbital ? this.World : Matrix.Identity));
            var west = Vector3.Transform(Vector3.Left, Matrix.Invert(this.CameraMode == CameraMode.Orbital ? this.World : Matrix.Identity));

            var isZero = Math.Tolerance(viewVector, Vector3.Zero);
            var isNorth = Math.Tolerance(viewVector, north, 0.2);
            var isWest = Math.Tolerance(viewVector, west, 0.2);

            // Keeps Top while the view is exactly horizontal and the up direction is tilted less
            // than 0.9 rad.
            if (pointCloudHighlight.Equals(0f) && this.PointCloudHighlighting == PointCloudHighlighting.Top && this.Tilt < 0.9) {
                return;
            }

            // The checks run in order and later matches overwrite earlier ones, so Top wins over
            // West and West wins over North.
            if (isNorth) {
                this.PointCloudHighlighting = PointCloudHighlighting.North;
            }
            if (isWest) {
                this.PointCloudHighlighting = PointCloudHighlighting.West;
            }
            // A zero view vector arises when LookAt equals Position, where normalising gives NaN
            // rather than zero, so that branch depends on how Tolerance treats NaN.
            if (isZero || (this.Tilt >= 0.9 && pointCloudHighlight > 0) || (Math.Tolerance(pointCloudHighlight, 0) && this.Tilt <= 0.6)) {
                this.PointCloudHighlighting = PointCloudHighlighting.Top;
            }
        }

        #endregion
    }
}
