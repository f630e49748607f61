using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging.Applications
{
#if !SILVERLIGHT && !WINDOWS_PHONE
    [Serializable]
#endif
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof (MvsKernelResultMetadata))]
    public sealed partial class MvsKernelResult : DomainObject, IMvsKernelResult, IMetadataProvider, IEquatable<IMvsKernelResult>, IEquatable<MvsKernelResult>
    {
        private static EqualsBuilder<MvsKernelResult> EqualsBuilder;
        private static HashCodeBuilder<MvsKernelResult> HashCodeBuilder;

        [DataMember(Name = "ACIO")]
        private IInteriorOrientation aprioriCameraInteriorOrientation;

        [DataMember(Name = "CIO")]
        private IInteriorOrientation cameraInteriorOrientation;

        [DataMember(Name = "cicm")]
        private CameraIntrinsicCalibrationMode cameraIntrinsicCalibrationMode;
        [DataMember(Name = "cp")]
        private Dictionary<string, ICameraPose> cameraPoses;

        [DataMember(Name = "mrmspr")]
        private double meanRMSReprojectionError;

        [DataMember(Name = "tpc")]
        private int tiePointCount;

        [DataMember(Name = "moc")]
        private double meanObservationCount;

        [DataMember(Name = "eoc")]
        private int medianObservationCount;

        [DataMember(Name = "ioc")]
        private int minimumObservationCount;

        [DataMember(Name = "aoc")]
        private int maximumObservationCount;

        [DataMember(Name = "SPC")]
        private IShape sparsePointCloud;
        [DataMember(Name = "spcs")]
        private List<byte[]> sparsePointCloudSlices;

        [DataMember(Name = "DPC")]
        private IShape densePointCloud;

        [DataMember(Name = "dpcs")]
        private List<Guid> densePointCloudSlices;

        [DataMember(Name = "DSM")]
        private ISurface dSM;

        [DataMember(Name = "dsmtm")]
        private Guid dSMTinMesh;

        [DataMember(Name = "DTM")]
        private ISurface dTM;

        [DataMember(Name = "dtmtm")]
        private Guid dTMTinMesh;

        [DataMember(Name = "O")]
        private IGeoreferencedImage orthophoto;

        [DataMember(Name = "oid")]
        private Guid orthophotoImageData;

        [DataMember(Name = "GPC")]
        private List<IStereoPair> groundControlPoints;

        [DataMember(Name = "VGPC")]
        private List<IStereoPair> verificationGroundControlPoints;

        #region Constructors

        static MvsKernelResult()
        {
            EqualsBuilder = new EqualsBuilder<MvsKernelResult>()
                .Include(x => x.AprioriCameraInteriorOrientation)
                .Include(x => x.CameraInteriorOrientation)
                .Include(x => x.CameraIntrinsicCalibrationMode)
                .Include(x => x.MeanRMSReprojectionError)
                .Include(x => x.TiePointCount)
                .Include(x => x.MeanObservationCount)
                .Include(x => x.MedianObservationCount)
                .Include(x => x.MinimumObservationCount)
                .Include(x => x.MaximumObservationCount)
                .Include(x => x.SparsePointCloud)
                .Include(x => x.DensePointCloud)
                .Include(x => x.DensePointCloudSlices)
                .Include(x => x.DSM)
                .Include(x => x.DSMTinMesh)
                .Include(x => x.DTM)
                .Include(x => x.DTMTinMesh)
                .Include(x => x.Orthophoto)
                .Include(x => x.OrthophotoImageData)
                .Include(x => x.GroundControlPoints)
                .Include(x => x.VerificationGroundControlPoints)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<MvsKernelResult>()
                .Include(x => x.AprioriCameraInteriorOrientation)
                .Include(x => x.CameraInteriorOrientation)
                .Include(x => x.CameraIntrinsicCalibrationMode)
                .Include(x => x.MeanRMSReprojectionError)
                .Include(x => x.TiePointCount)
                .Include(x => x.MeanObservationCount)
                .Include(x => x.MedianObservationCount)
                .Include(x => x.MinimumObservationCount)
                .Include(x => x.MaximumObservationCount)
                .Include(x => x.SparsePointCloud)
                .Include(x => x.DensePointCloud)
                .Include(x => x.DensePointCloudSlices)
                .Include(x => x.DSM)
                .Include(x => x.DSMTinMesh)
                .Include(x => x.DTM)
                .Include(x => x.DTMTinMesh)
                .Include(x => x.Orthophoto)
                .Include(x => x.OrthophotoImageData)
                .Include(x => x.GroundControlPoints)
                .Include(x => x.VerificationGroundControlPoints)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Imaging.Applications.MvsKernelResult"/> class.
        /// </summary>
        public MvsKernelResult()
        {
            this.meanRMSReprojectionError = double.NaN;
            this.meanObservationCount = double.NaN;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the apriori camera interior orientation.
        /// </summary>
        public IInteriorOrientation AprioriCameraInteriorOrientation
        {
            get { return this.aprioriCameraInteriorOrientation; }
            set
            {
                ThrowIfReadOnly();
                this.aprioriCameraInteriorOrientation = value;
            }
        }
        /// <summary>
        /// Gets or sets the camera interior orientation.
        /// </summary>
        public IInteriorOrientation CameraInteriorOrientation
        {
            get { return this.cameraInteriorOrientation; }
            set
            {
                ThrowIfReadOnly();
                this.cameraInteriorOrientation = value;
            }
        }
        /// <summary>
        /// Gets or sets the camera intrinsic calibration mode.
        /// </summary>
        public CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode
        {
            get { return this.cameraIntrinsicCalibrationMode; }
            set
            {
                ThrowIfReadOnly();
                this.cameraIntrinsicCalibrationMode = value;
            }
        }
        /// <summary>
        /// Gets or sets the camera poses.
        /// </summary>
        public Dictionary<string, ICameraPose> CameraPoses
        {
            get { return this.cameraPoses; }
            set
            {
                ThrowIfReadOnly();
                this.cameraPoses = value;
            }
        }
        /// <summary>
        /// Gets or sets the mean RMS reprojection error.
        /// </summary>
        public double MeanRMSReprojectionError
        {
            get { return this.meanRMSReprojectionError; }
            set
            {
                ThrowIfReadOnly();
                this.meanRMSReprojectionError = value;
            }
        }
        /// <summary>
        /// Gets or sets the tie point count.
        /// </summary>
        public int TiePointCount
        {
            get { return this.tiePointCount; }
            set
            {
                ThrowIfReadOnly();
                this.tiePointCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the mean observation count.
        /// </summary>
        public double MeanObservationCount
        {
            get { return this.meanObservationCount; }
            set
            {
                ThrowIfReadOnly();
                this.meanObservationCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the median observation count.
        /// </summary>
        public int MedianObservationCount
        {
            get { return this.medianObservationCount; }
            set
            {
                ThrowIfReadOnly();
                this.medianObservationCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the minimum observation count.
        /// </summary>
        public int MinimumObservationCount
        {
            get { return this.minimumObservationCount; }
            set
            {
                ThrowIfReadOnly();
                this.minimumObservationCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the maximum observation count.
        /// </summary>
        public int MaximumObservationCount
        {
            get { return this.maximumObservationCount; }
            set
            {
                ThrowIfReadOnly();
                this.maximumObservationCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the sparse point cloud.
        /// </summary>
        public IShape SparsePointCloud
        {
            get { return this.sparsePointCloud; }
            set
            {
                ThrowIfReadOnly();
                this.sparsePointCloud = value;
            }
        }
        /// <summary>
        /// Gets or sets the sparse point cloud slices.
        /// </summary>
        public List<byte[]> SparsePointCloudSlices
        {
            get { return this.sparsePointCloudSlices; }
            set
            {
                ThrowIfReadOnly();
                this.sparsePointCloudSlices = value;
            }
        }
        /// <summary>
        /// Gets or sets the dense point cloud.
        /// </summary>
        public IShape DensePointCloud
        {
            get { return this.densePointCloud; }
            set
            {
                ThrowIfReadOnly();
                this.densePointCloud = value;
            }
        }
        /// <summary>
        /// Gets or sets the dense point cloud slices.
        /// </summary>
        public List<Guid> DensePointCloudSlices
        {
            get { return this.densePointCloudSlices; }
            set
            {
                ThrowIfReadOnly();
                this.densePointCloudSlices = value;
            }
        }
        /// <summary>
        /// Gets or sets the dSM.
        /// </summary>
        public ISurface DSM
        {
            get { return this.dSM; }
            set
            {
                ThrowIfReadOnly();
                this.dSM = value;
            }
        }
        /// <summary>
        /// Gets or sets the DSM tin mesh.
        /// </summary>
        public Guid DSMTinMesh
        {
            get { return this.dSMTinMesh; }
            set
            {
                ThrowIfReadOnly();
                this.dSMTinMesh = value;
            }
        }
        /// <summary>
        /// Gets or sets the dTM.
        /// </summary>
        public ISurface DTM
        {
            get { return this.dTM; }
            set
            {
                ThrowIfReadOnly();
                this.dTM = value;
            }
        }
        /// <summary>
        /// Gets or sets the DTM tin mesh.
        /// </summary>
        public Guid DTMTinMesh
        {
            get { return this.dTMTinMesh; }
            set
            {
                ThrowIfReadOnly();
                this.dTMTinMesh = value;
            }
        }
        /// <summary>
        /// Gets or sets the orthophoto.
        /// </summary>
        public IGeoreferencedImage Orthophoto
        {
            get { return this.orthophoto; }
            set
            {
                ThrowIfReadOnly();
                this.orthophoto = value;
            }
        }
        /// <summary>
        /// Gets or sets the orthophoto image data.
        /// </summary>
        public Guid OrthophotoImageData
        {
            get { return this.orthophotoImageData; }
            set
            {
                ThrowIfReadOnly();
                this.orthophotoImageData = value;
            }
        }
        /// <summary>
        /// Gets or sets the ground control points.
        /// </summary>
        public List<IStereoPair> GroundControlPoints
        {
            get { return this.groundControlPoints; }
            set
            {
                ThrowIfReadOnly();
                this.groundControlPoints = value;
            }
        }
        /// <summary>
        /// Gets or sets the verification ground control points.
        /// </summary>
        public List<IStereoPair> VerificationGroundControlPoints
        {
            get { return this.verificationGroundControlPoints; }
            set
            {
                ThrowIfReadOnly();
                this.verificationGroundControlPoints = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current 
        /// <see cref="System.Object"/>.
        /// </summary>
        public bool Equals(MvsKernelResult other)
        {
            return other != null && GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current 
        /// <see cref="System.Object"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as MvsKernelResult);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current 
        /// <see cref="System.Object"/>.
        /// </summary>
        public bool Equals(IMvsKernelResult other) { return MvsKernelResultMetadata.AreEqual(this, other); }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> 
        /// is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        /// <summary>
        /// Makes this instance read-only. 
        /// </summary>
        public MvsKernelResult AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }
        /// <summary>
        /// Makes this instance constant. 
        /// </summary>
        public MvsKernelResult AsConstant()
        {
            MakeConstant();

            return this;
        }
        public MvsKernelResult(MvsKernelResult other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a new writable clone of this instance.
        /// </summary>
        public MvsKernelResult CreateWritableClone()
        {
            return new MvsKernelResult(this);
        }
        #endregion
    }
}
