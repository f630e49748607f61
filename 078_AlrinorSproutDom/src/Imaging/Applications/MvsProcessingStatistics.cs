#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Imaging.Applications {

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    
    
    /// <summary>
    /// Class representing the MvsProcessingStatistics domain object.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Interface requirement")]
    [MetadataTypeAttribute(typeof(MvsProcessingStatisticsMetadata))]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed partial class MvsProcessingStatistics : DomainObject, IMvsProcessingStatistics, IMetadataProvider, IEquatable<IMvsProcessingStatistics>, IEquatable<MvsProcessingStatistics> {
        
        #region Private Fields
        
#pragma warning disable 1591
        private static EqualsBuilder<MvsProcessingStatistics> EqualsBuilder;
        
        private static HashCodeBuilder<MvsProcessingStatistics> HashCodeBuilder;
        
        [DataMember(Name="apt")]
        private MvsProcessingTask aggregatedProcessingTasks;
        
        [DataMember(Name="ncps")]
        private Int32 numberOfCameraPoses;
        
        [DataMember(Name="gcp")]
        private Int32 numberOfGCPs;
        
        [DataMember(Name="vgcp")]
        private Int32 numberOfVGCPs;
        
        [DataMember(Name="spc")]
        private Int64 sparsePointCount;
        
        [DataMember(Name="dpc")]
        private Int64 densePointCount;
        
        [DataMember(Name="dsmvc")]
        private Int64 dSMVertexCount;
        
        [DataMember(Name="dsmfc")]
        private Int64 dSMFaceCount;
        
        [DataMember(Name="dtmvc")]
        private Int64 dTMVertexCount;
        
        [DataMember(Name="dtmfc")]
        private Int64 dTMFaceCount;
        
        [DataMember(Name="opw")]
        private Int32 orthophotoWidth;
        
        [DataMember(Name="oph")]
        private Int32 orthophotoHeight;
        
        [DataMember(Name="ucicm")]
        private CameraIntrinsicCalibrationMode usedCameraIntrinsicCalibrationMode;
        
        [DataMember(Name="ucdm")]
        private CameraDistortionModel usedCameraDistortionModel;
#pragma warning restore 1591
        #endregion Private Fields
        
        #region Constructors and Destructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MvsProcessingStatistics"/> class.
        /// </summary>
        public MvsProcessingStatistics() {
        }
        #endregion Constructors and Destructors
        
        #region Public Interface Properties
        
        /// <summary>
        /// The MVS Processing Task.
        /// </summary>
        public MvsProcessingTask AggregatedProcessingTasks {
            get {
                return this.aggregatedProcessingTasks;
            }
            set {
                this.ThrowIfReadOnly();
                this.aggregatedProcessingTasks = value;
            }
        }
        
        /// <summary>
        /// Number of processed camera poses.
        /// </summary>
        public Int32 NumberOfCameraPoses {
            get {
                return this.numberOfCameraPoses;
            }
            set {
                this.ThrowIfReadOnly();
                this.numberOfCameraPoses = value;
            }
        }
        
        /// <summary>
        /// Number of processed GCPs.
        /// </summary>
        public Int32 NumberOfGCPs {
            get {
                return this.numberOfGCPs;
            }
            set {
                this.ThrowIfReadOnly();
                this.numberOfGCPs = value;
            }
        }
        
        /// <summary>
        /// Number of processed VGCPs.
        /// </summary>
        public Int32 NumberOfVGCPs {
            get {
                return this.numberOfVGCPs;
            }
            set {
                this.ThrowIfReadOnly();
                this.numberOfVGCPs = value;
            }
        }
        
        /// <summary>
        /// Sparse point count.
        /// </summary>
        public Int64 SparsePointCount {
            get {
                return this.sparsePointCount;
            }
            set {
                this.ThrowIfReadOnly();
                this.sparsePointCount = value;
            }
        }
        
        /// <summary>
        /// Dense point count.
        /// </summary>
        public Int64 DensePointCount {
            get {
                return this.densePointCount;
            }
            set {
                this.ThrowIfReadOnly();
                this.densePointCount = value;
            }
        }
        
        /// <summary>
        /// DSM vertex count.
        /// </summary>
        public Int64 DSMVertexCount {
            get {
                return this.dSMVertexCount;
            }
            set {
                this.ThrowIfReadOnly();
                this.dSMVertexCount = value;
            }
        }
        
        /// <summary>
        /// DSM face count.
        /// </summary>
        public Int64 DSMFaceCount {
            get {
                return this.dSMFaceCount;
            }
            set {
                this.ThrowIfReadOnly();
                this.dSMFaceCount = value;
            }
        }
        
        /// <summary>
        /// DTM vertex count.
        /// </summary>
        public Int64 DTMVertexCount {
            get {
                return this.dTMVertexCount;
            }
            set {
                this.ThrowIfReadOnly();
                this.dTMVertexCount = value;
            }
        }
        
        /// <summary>
        /// DTM face count.
        /// </summary>
        public Int64 DTMFaceCount {
            get {
                return this.dTMFaceCount;
            }
            set {
                this.ThrowIfReadOnly();
                this.dTMFaceCount = value;
            }
        }
        
        /// <summary>
        /// Orthophoto width.
        /// </summary>
        public Int32 OrthophotoWidth {
            get {
                return this.orthophotoWidth;
            }
            set {
                this.ThrowIfReadOnly();
                this.orthophotoWidth = value;
            }
        }
        
        /// <summary>
        /// Orthophoto height.
        /// </summary>
        public Int32 OrthophotoHeight {
            get {
                return this.orthophotoHeight;
            }
            set {
                this.ThrowIfReadOnly();
                this.orthophotoHeight = value;
            }
        }
        
        /// <summary>
        /// The camera intrinsic calibration mode that was used within the photogrammetric processing.
        /// </summary>
        public CameraIntrinsicCalibrationMode UsedCameraIntrinsicCalibrationMode {
            get {
                return this.usedCameraIntrinsicCalibrationMode;
            }
            set {
                this.ThrowIfReadOnly();
                this.usedCameraIntrinsicCalibrationMode = value;
            }
        }
        
        /// <summary>
        /// The camera distortion model that was used within the photogrammetric processing.
        /// </summary>
        public CameraDistortionModel UsedCameraDistortionModel {
            get {
                return this.usedCameraDistortionModel;
            }
            set {
                this.ThrowIfReadOnly();
                this.usedCameraDistortionModel = value;
            }
        }
        #endregion Public Interface Properties
        
        #region Public Members
        
        /// <summary>
        /// Check two objects for equality.
        /// </summary>
        public bool Equals(MvsProcessingStatistics other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (other.GetType() != this.GetType()) {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Override of default equality checker.
        /// </summary>
        public override bool Equals(object obj) {
            return this.Equals(obj as MvsProcessingStatistics);
        }
        
        /// <summary>
        /// Check two objects for equality.
        /// </summary>
        public bool Equals(IMvsProcessingStatistics other) {
            return MvsProcessingStatisticsMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Computes the hash code for this MvsProcessingStatistics object.
        /// </summary>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        /// <summary>
        /// Returns a read-only version of this MvsProcessingStatistics object.
        /// </summary>
        public MvsProcessingStatistics AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Returns a constant version of this MvsProcessingStatistics object.
        /// </summary>
        public MvsProcessingStatistics AsConstant() {
            this.MakeConstant();
            return this;
        }
        
        public MvsProcessingStatistics(MvsProcessingStatistics other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Create a writable clone of this object.
        /// </summary>
        public MvsProcessingStatistics CreateWritableClone() {
            return new MvsProcessingStatistics(this);
        }
        #endregion Public Members
    }
}

#pragma warning restore 1591
