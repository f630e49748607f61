namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsKernelResultMetadata))]
    public interface IMvsKernelResult : IMetadataProvider, IEquatable<IMvsKernelResult>
    {
        /// <summary>
        /// Gets or sets the a priori camera interior orientation.
        /// </summary>
        IInteriorOrientation AprioriCameraInteriorOrientation { get; set; }

        /// <summary>
        /// Gets or sets the camera interior orientation.
        /// </summary>
        IInteriorOrientation CameraInteriorOrientation { get; set; }

        /// <summary>
        /// Gets or sets the type of <see cref="CameraIntrinsicCalibrationMode"/> to be used during Camera calibration.
        /// </summary>
        CameraIntrinsicCalibrationMode CameraIntrinsicCalibrationMode { get; set; }

        /// <summary>
        /// Gets or sets the camera poses.
        /// </summary>
        Dictionary<string, ICameraPose> CameraPoses { get; set; }

        /// <summary>
        /// Gets or sets the mean RMS reprojection error.
        /// </summary>
        /// <value>
        /// The mean RMS reprojection error.
        /// </value>
        double MeanRMSReprojectionError { get; set; }

        /// <summary>
        /// Gets or sets the tie point count.
        /// </summary>
        int TiePointCount { get; set; }

        /// <summary>
        /// Gets or sets the mean observation count.
        /// </summary>
        double MeanObservationCount { get; set; }

        /// <summary>
        /// Gets or sets the median observation count.
        /// </summary>
        int MedianObservationCount { get; set; }

        /// <summary>
        /// Gets or sets the minimum observation count.
        /// </summary>
        int MinimumObservationCount { get; set; }

        /// <summary>
        /// Gets or sets the maximum observation count.
        /// </summary>
        int MaximumObservationCount { get; set; }

        /// <summary>
        /// Gets or sets the sparse point cloud.
        /// </summary>
        IShape SparsePointCloud { get; set; }

        List<byte[]> SparsePointCloudSlices { get; set; }

        /// <summary>
        /// Gets or sets the dense point cloud.
        /// </summary>
        IShape DensePointCloud { get; set; }

        List<Guid> DensePointCloudSlices { get; set; }

        /// <summary>
        /// Gets or sets the DSM.
        /// </summary>
        ISurface DSM { get; set; }

        /// <summary>
        /// Gets or sets the DSM TIN.
        /// </summary>
        Guid DSMTinMesh { get; set; }

        /// <summary>
        /// Gets or sets the DTM triangle mesh.
        /// </summary>
        ISurface DTM { get; set; }

        /// <summary>
        /// Gets or sets the DTM TIN.
        /// </summary>
        Guid DTMTinMesh { get; set; }

        /// <summary>
        /// Gets or sets the Orthophoto.
        /// </summary>
        IGeoreferencedImage Orthophoto { get; set; }

        /// <summary>
        /// Gets or sets the byte buffer of the ortho photo.
        /// </summary>
        Guid OrthophotoImageData { get; set; }

        /// <summary>
        /// Gets or sets the ground control points.
        /// </summary>
        List<IStereoPair> GroundControlPoints { get; set; }

        /// <summary>
        /// Gets or sets the verification ground control points.
        /// </summary>
        List<IStereoPair> VerificationGroundControlPoints { get; set; }
    }
}
