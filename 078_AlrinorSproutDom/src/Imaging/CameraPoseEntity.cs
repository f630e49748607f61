namespace Alrinor.Sprout.Dom.Imaging
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Gnss;

    [Serializable]
    [MetadataType(typeof(CameraPoseMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class CameraPoseEntity : SetupEntity, ICameraPose, IEquatable<CameraPoseEntity>
    {

        #region Private variables
        [DataMember(Name = "srca")]
        private Matrix4D sourceAttitude = Matrix4D.Identity;
        [DataMember(Name = "SRCAC")]
        private ICoordinateReferenceSystem sourceAttitudeCRS;
        [DataMember(Name = "SRCAQ")]
        private IQuality sourceAttitudeQuality;
        [DataMember(Name = "SRCP")]
        private IPosition sourcePosition;
        [DataMember(Name = "SRCTP")]
        private ITechnicalPoint sourceTechnicalPoint;
        [DataMember(Name = "a")]
        private Matrix4D attitude = Matrix4D.Identity;
        [DataMember(Name = "AQ")]
        private IQuality attitudeQuality;
        [DataMember(Name = "AC")]
        private ICoordinateReferenceSystem attitudeCRS;
        [DataMember(Name = "opk")]
        private Vector3D omegaPhiKappa = Vector3D.NaN;
        [DataMember(Name = "sdopk")]
        private Vector3D standardDeviationOmegaPhiKappa = Vector3D.NaN;
        [DataMember(Name = "spcc")]
        private Vector3D sPCCenteroid = Vector3D.NaN;
        [DataMember(Name = "rmspr")]
        private double rMSReprojectionError = double.NaN;
        [DataMember(Name = "tpc")]
        private int tiePointCount = default;
        [DataMember(Name = "GIS")]
        private IGNSSInstrumentSetup gNSSInstrumentSetup;
        [DataMember(Name = "la")]
        private Vector3D leverArm = Vector3D.Zero;
        #endregion
        #region Constructors and Destructor
        /// <summary>
        /// Create a new camera pose for the given <see cref="ITechnicalPoint"/>.
        /// </summary>
        /// <param name="sourceTechnicalPoint">The <see cref="ITechnicalPoint"/> this camera pose belongs to.</param>
        public CameraPoseEntity(ITechnicalPoint sourceTechnicalPoint)
        {
            this.TechnicalPoint = this.sourceTechnicalPoint = sourceTechnicalPoint;
            this.sourcePosition = this.sourceTechnicalPoint?.Position;
        }

        public CameraPoseEntity(
            ITechnicalPoint sourceTechnicalPoint,
            ICoordinateReferenceSystem sourceAttitudeCRS,
            Matrix4D sourceAttitude,
            IQuality sourceAttitudeQuality)
        {
            AttitudeCRS = this.sourceAttitudeCRS = sourceAttitudeCRS;
            Attitude = this.sourceAttitude = sourceAttitude;
            AttitudeQuality = this.sourceAttitudeQuality = sourceAttitudeQuality;
            this.TechnicalPoint = this.sourceTechnicalPoint = sourceTechnicalPoint;
            this.sourcePosition = this.sourceTechnicalPoint?.Position;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the attitude of the corresponding image as reported by the Camera instrument, Read only
        /// </summary>
        public Matrix4D SourceAttitude
        {
            get { return this.sourceAttitude; }
        }

        /// <summary>
        /// Gets the CrS of the corresponding Attitude by the Situ or other instrument, Read only. 
        /// </summary>
        public ICoordinateReferenceSystem SourceAttitudeCRS
        {
            get { return this.sourceAttitudeCRS; }
        }

        /// <summary>
        /// Gets the Quality of the corresponding Attitude by the Situ or other instrument, Read only
        /// </summary>
        public IQuality SourceAttitudeQuality
        {
            get { return this.sourceAttitudeQuality; }
        }

        /// <summary>
        /// Gets the source position which is copied from the associated, Read only
        /// </summary>
        public new IPosition SourcePosition
        {
            get { return this.sourcePosition; }
        }

        /// <summary>
        /// Gets the source Technical point. If used then CameraPose shall be updated with source Technical point, Read only
        /// </summary>
        public new ITechnicalPoint SourceTechnicalPoint
        {
            get { return this.sourceTechnicalPoint; }
        }

        public void UpdateSourceAttitude(Matrix4D attitude, IQuality attitudeQuality)
        {
            this.sourceAttitudeCRS = null;
            this.sourceAttitude = attitude;
            this.sourceAttitudeQuality = attitudeQuality;
        }

        public void UpdateSourceAttitude(
            ICoordinateReferenceSystem sourceAttitudeCRS, 
            Matrix4D attitude, 
            IQuality attitudeQuality
            )
        {
            this.sourceAttitudeCRS = sourceAttitudeCRS;
            this.sourceAttitude = attitude;
            this.sourceAttitudeQuality = attitudeQuality;
        }

        /// <summary>
        /// Creates a new camera pose.
        /// </summary>
        public CameraPoseEntity()
        {
        }

        /// <summary>
        /// Creates a new copy of the given camera pose.
        /// </summary>
        /// <param name="other">The camera pose to be copied.</param>
        public CameraPoseEntity(CameraPoseEntity other)
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the attitude.
        /// </summary>
        public Matrix4D Attitude
        {
            get
            {
                return this.attitude;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.attitude = value;
            }
        }

        /// <summary>
        /// Gets or sets the camera matrix quality.
        /// </summary>
        public IQuality AttitudeQuality
        {
            get
            {
                return this.attitudeQuality;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.attitudeQuality = value;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate reference system of the camera matrix.
        /// </summary>
        public ICoordinateReferenceSystem AttitudeCRS
        {
            get
            {
                return this.attitudeCRS;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.attitudeCRS = value;
            }
        }

        /// <summary>
        /// Gets or sets the Euler angles for omega, phi and kappa in this order. All angles are given in radians.
        /// </summary>
        public Vector3D OmegaPhiKappa
        {
            get
            {
                return this.omegaPhiKappa;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.omegaPhiKappa = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation of the Euler angles in omega, phi and kappa in this order. All angles are given in radians.
        /// </summary>
        public Vector3D StandardDeviationOmegaPhiKappa
        {
            get
            {
                return this.standardDeviationOmegaPhiKappa;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.standardDeviationOmegaPhiKappa = value;
            }
        }

        /// <summary>
        /// Gets or sets the centroid of the sparse structure from motion point cloud.
        /// </summary>
        public Vector3D SPCCenteroid
        {
            get
            {
                return this.sPCCenteroid;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.sPCCenteroid = value;
            }
        }

        /// <summary>
        /// Gets or sets the RMSReprojectionError of the viewpoint.
        /// </summary>
        public double RMSReprojectionError
        {
            get
            {
                return this.rMSReprojectionError;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.rMSReprojectionError = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of tie points used for Situ with respect to this camera pose.
        /// </summary>
        public int TiePointCount
        {
            get
            {
                return this.tiePointCount;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.tiePointCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the GNSS instrument setup used for Situ with respect to this camera pose.
        /// </summary>
        public IGNSSInstrumentSetup GNSSInstrumentSetup
        {
            get
            {
                return this.gNSSInstrumentSetup;
            }
            set
            {
                ThrowIfReadOnly();
                this.gNSSInstrumentSetup = value;
            }
        }

        /// <summary>
        /// Gets or sets the lever arm offset (given in survey angles) between the Camera and the used GNSS antenna in [m].
        /// </summary>
        public Vector3D LeverArm
        {
            get
            {
                return this.leverArm;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.leverArm = value;
            }
        }
        #endregion

        #region Equatable support
        /// <summary>
        /// Checks whether this camera pose is equal to the given other.
        /// </summary>
        /// <param name="other">The other camera pose for equality check.</param>
        /// <returns>True if the two camera poses are equal, false if not.</returns>
        public bool Equals(CameraPoseEntity other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CameraPoseEntity);
        }
        public bool Equals(ICameraPose other)
        {
            return CameraPoseMetadata.AreEqual(this, other);
        }
        /// <summary>
        /// Calculates the hash code of this camera pose.
        /// </summary>
        /// <returns>The hash code of this camera pose.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion

        #region Mutable support
        public CameraPoseEntity AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        #endregion

        #region Constant support
        public CameraPoseEntity AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        #endregion

        private static EqualsBuilder<CameraPoseEntity> EqualsBuilder = new EqualsBuilder<CameraPoseEntity>();
        private static HashCodeBuilder<CameraPoseEntity> HashCodeBuilder = new HashCodeBuilder<CameraPoseEntity>();
    }

}
