namespace Alrinor.Sprout.Data
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Defines a camera model for a data processor.
    /// </summary>
    public sealed class DataCameraModel
    {
        /// <summary>
        /// Shared by Default; since every setter is public, changes made through Default are seen
        /// by every other caller of Default.
        /// </summary>
        private static readonly DataCameraModel Instance = new DataCameraModel();
        private bool isOrthometric = true;
        /// <summary>
        /// NaN marks a vector as not set; the remarks on LookAt and Position describe calculated or
        /// data-centre values used in its place.
        /// </summary>
        private Vector3D lookAt = Vector3D.NaN;
        private Vector3D position = Vector3D.NaN;
        private Vector3D rotation = Vector3D.NaN;
        /// <summary>
        /// Undefined means the Rotation vector decides the view direction; any other value
        /// overrides it.
        /// </summary>
        private PredefinedViewingDirection viewingDirection = PredefinedViewingDirection.Undefined;
        private Vector3D yawPitchRoll = Vector3D.NaN;
        private bool zoomAll;

        /// <summary>
        /// Provides an instance of the Data Camera.
        /// Note that only viewingDirection, position and yawPitchRoll are used.
        /// The other properties will be ignored.
        /// </summary>
        public static DataCameraModel Default => Instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCameraModel"/> class.
        /// </summary>
        public DataCameraModel()
        {
        }

        /// <summary>
        /// Defines the possible predefined viewing directions.
        /// </summary>
        public enum PredefinedViewingDirection : int
        {
            /// <summary>
            /// No viewing direction is defined. Use direction provided by the Rotation.
            /// </summary>
            Undefined,

            /// <summary>
            /// Top view (x/y).
            /// </summary>
            Top,

            /// <summary>
            /// Bottom view (x/y).
            /// </summary>
            Bottom,

            /// <summary>
            /// Front view (x/z).
            /// </summary>
            Front,

            /// <summary>
            /// Back view (x/z).
            /// </summary>
            Back,

            /// <summary>
            /// Left orthometric view (y/z).
            /// </summary>
            Left,

            /// <summary>
            /// Right orthometric view (y/z).
            /// </summary>
            Right,

            /// <summary>
            /// Isometric view south-west.
            /// </summary>
            IsometricSW,

            /// <summary>
            /// Isometric view south-east.
            /// </summary>
            IsometricSE,

            /// <summary>
            /// Isometric view north-east.
            /// </summary>
            IsometricNE,

            /// <summary>
            /// Isometric view north-west.
            /// </summary>
            IsometricNW,
        }

        /// <summary>
        /// Gets or sets a value indicating whether to create an
        /// orthometric image or a perspective image.
        /// </summary>
        public bool IsOrthometric
        {
            // Defaults to true, so a new model renders orthometric unless told otherwise.
            get => this.isOrthometric;
            set => this.isOrthometric = value;
        }

        /// <summary>
        /// Gets or sets the point the camera is looking at.
        /// </summary>
        /// <remarks>If this is not provided, the LookAt point weill be calculated based on the Position and Rotation values.</remarks>
        public Vector3D LookAt
        {
            get => this.lookAt;
            set => this.lookAt = value;
        }

        /// <summary>
        /// Gets or sets the camera position.
        /// The position is measured from the origin (Coordinates 0/0/0)
        /// of the images CRS (i.e. this value is orthogonal) to the camera location.
        /// </summary>
        /// <remarks>If this value is not set, a center of the loaded
        /// data (if any) is used.</remarks>
        public Vector3D Position
        {
            get => this.position;
            set => this.position = value;
        }

        /// <summary>
        /// Gets or sets the camera rotation captured as euler angles.
        /// Uses omega, phi and kappa angles based on the Alrinor Image Suite
        /// semantics.
        /// </summary>
        public Vector3D Rotation
        {
            get => this.rotation;
            set => this.rotation = value;
        }

        /// <summary>
        /// Gets or sets a predefined viewing direction.
        /// If this is not set to Undefined, a viewing direction will
        /// use the predefined viewing directions rotation according
        /// this value.
        /// Note that the LookAt is calculated according the Rotation but
        /// that calculation will be ignored if this value is set differently.
        /// </summary>
        public PredefinedViewingDirection ViewingDirection
        {
            get => this.viewingDirection;
            // Plain assignment with no validation; an out-of-range integer cast to the enum is
            // stored as is.
            set
            {
                this.viewingDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets the camera rotation captured as yaw pitch roll.
        /// </summary>
        public Vector3D YawPitchRoll
        {
            get => this.yawPitchRoll;
            set => this.yawPitchRoll = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the model
        /// should be zoomed to fit the viewport.
        /// Note that this means that the Position and LookAt points
        /// will be changed.
        /// </summary>
        public bool ZoomAll
        {
            get => this.zoomAll;
            // Defaults to false; when true the Position and LookAt values given may be replaced by
            // the zoom-to-fit result.
            set => this.zoomAll = value;
        }
    }
}
