namespace Alrinor.Sprout.Geomatics.Contracts.Mvs
{
  /// <summary>
  /// Defines the image processing.
  /// </summary>
  public interface IMvsProcessing
  {
    /// <summary>
    /// Creates an orthophoto.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    void CreateOrthophoto(MvsConfiguration configuration);

    /// <summary>
    /// Processes the dense reconstruction.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    void DenseReconstruction(MvsConfiguration configuration);

    /// <summary>
    /// Processes the Structure From Motion.
    /// </summary>
    /// <param name="configuration">The configuration.</param>
    void Sfm(MvsConfiguration configuration);
  }

  /// <summary>
  /// Defines the image processing worker for managing an image processing job.
  /// </summary>
  public static class MvsProcessingJobWorkers
  {
    /// <summary>
    /// Defines the id of the default image processing job.
    /// </summary>
    public static class ID
    {
      /// <summary>
      /// ProcessingJobIdDefault.
      /// </summary>
      public const string Default = "FBCEA89D-6043-418A-91DD-2F2BCA4D08A8";

      /// <summary>
      /// ProcessingJobIdInproc.
      /// </summary>
      public const string Inproc = "4FAC16B6-04DE-4450-B138-CFF8EC9E586C";
    }

    /// <summary>
    /// Defines the arguments of the image processing job.
    /// </summary>
    public static class Arguments
    {
      /// <summary>
      /// Camera Calibration.
      /// </summary>
      public const string CameraCalibration = "CameraCalibration";
      /// <summary>
      /// Data Formats.
      /// </summary>
      public const string DataFormats = "DataFormats";
      /// <summary>
      /// DensePointCloudSlices.
      /// </summary>
      public const string DensePointCloudSlices = "DensePointCloudSlices";
      /// <summary>
      /// DensePointCloudTransform.
      /// </summary>
      public const string DensePointCloudTransform = "DensePointCloudTransform";
      /// <summary>
      /// DenseReconstructionJobId.
      /// </summary>
      public const string DenseReconstructionJobId = "DenseReconstructionJobId";
      /// <summary>
      /// GCP.
      /// </summary>
      public const string GCP = "GCP";
      /// <summary>
      /// Image Asset Files.
      /// </summary>
      public const string ImageAssetFiles = "ImageAssetFiles";
      /// <summary>
      /// Image Attitude Qualities.
      /// </summary>
      public const string ImageAttitudeQualities = "ImageAttitudeQualities";
      /// <summary>
      /// Image Attitudes.
      /// </summary>
      public const string ImageAttitudes = "ImageAttitudes";
      /// <summary>
      /// The Image Group Name.
      /// </summary>
      public const string ImageGroupName = "ImageGroupName";
      /// <summary>
      /// Image Positions.
      /// </summary>
      public const string ImagePositions = "ImagePositions";
      /// <summary>
      /// Image Source Positions.
      /// </summary>
      public const string ImageSourcePositions = "ImageSourcePositions";
      /// <summary>
      /// OrientationJobId.
      /// </summary>
      public const string OrientationJobId = "OrientationJobId";
      /// <summary>
      /// SPCStereoPairs.
      /// </summary>
      public const string SPCStereoPairs = "SPCStereoPairs";
      /// <summary>
      /// The Processing Job Argument Name Parameters.
      /// </summary>
      public const string ProcessingParameters = "Parameters";
      /// <summary>
      /// The Processing Job Argument Name ProcessingTask.
      /// </summary>
      public const string ProcessingTask = "Task";
      /// <summary>
      /// ProjectName.
      /// </summary>
      public const string ProjectName = "ProjectName";
      /// <summary>
      /// VGCP.
      /// </summary>
      public const string VGCP = "VGCP";
    }

    /// <summary>
    /// Defines the results of the image processing job.
    /// </summary>
    public static class Results
    {
      /// <summary>
      /// KernelResult.
      /// </summary>
      public const string KernelResult = "KernelResult";
      /// <summary>
      /// Statistics.
      /// </summary>
      public const string Statistics = "Statistics";
    }

  }
}
