namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MvsProcessingStatisticsMetadata))]
    public interface IMvsProcessingStatistics : IMetadataProvider, IEquatable<IMvsProcessingStatistics>
    {
        /// <summary>
        /// Gets or sets the performed processing task.
        /// </summary>
        MvsProcessingTask AggregatedProcessingTasks { get; set; }

        /// <summary>
        /// Gets or sets the number of camera poses.
        /// </summary>
        int NumberOfCameraPoses { get; set; }

        /// <summary>
        /// Gets or sets the number of GCPs.
        /// </summary>
        int NumberOfGCPs { get; set; }

        /// <summary>
        /// Gets or sets the number of VGCPs.
        /// </summary>
        int NumberOfVGCPs { get; set; }

        /// <summary>
        /// Gets or sets the sparse point count.
        /// </summary>
        long SparsePointCount { get; set; }

        /// <summary>
        /// Gets or sets the dense point count.
        /// </summary>
        long DensePointCount { get; set; }

        /// <summary>
        /// Gets or sets the DSM vertex count.
        /// </summary>
        long DSMVertexCount { get; set; }

        /// <summary>
        /// Gets or sets the DSM face count.
        /// </summary>
        long DSMFaceCount { get; set; }

        /// <summary>
        /// Gets or sets the DTM vertex count.
        /// </summary>
        long DTMVertexCount { get; set; }

        /// <summary>
        /// Gets or sets the DTM face count.
        /// </summary>
        long DTMFaceCount { get; set; }

        /// <summary>
        /// Gets or sets the ortho photo width.
        /// </summary>
        int OrthophotoWidth { get; set; }

        /// <summary>
        /// Gets or sets the ortho photo height.
        /// </summary>
        int OrthophotoHeight { get; set; }

        /// <summary>
        /// Gets or sets the type of <see cref="CameraIntrinsicCalibrationMode"/> that was used during Camera calibration.
        /// </summary>
        CameraIntrinsicCalibrationMode UsedCameraIntrinsicCalibrationMode { get; set; }

        /// <summary>
        /// Gets or sets the distortion mode.
        /// </summary>
        CameraDistortionModel UsedCameraDistortionModel { get; set; }
    }
}
