using System;

namespace Alrinor.Sprout.Telemetry.Contracts
{
  /// <summary>
  /// Provides the Metric information that will be used for telemetry analytic query.
  /// </summary>
  /// <category>proprietary</category>
  public static class Metric
  {
    /// <summary>
    /// CAD.
    /// </summary>
    /// <category>proprietary</category>
    public static class Cad
    {     
      /// <summary>
      /// Surface count.
      /// </summary>
      public const string SurfaceCount = "SurfaceCount";

      /// <summary>
      /// Areas count.
      /// </summary>
      public const string AreaCount = "AreaCount";

      /// <summary>
      /// Lines count.
      /// </summary>
      public const string LineCount = "LineCount";

      /// <summary>
      /// Features count.
      /// </summary>
      public const string FeatureCount = "FeatureCount";

      /// <summary>
      /// Points count.
      /// </summary>
      public const string PointsCount = "PointsCount";      
    }

    /// <summary>
    /// Comparison Map.
    /// </summary>
    /// <category>proprietary</category>
    public static class ComparisonMap
    {
      /// <summary>
      /// The triangles number of the compared Surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string TrianglesCount = "TrianglesCount";

      /// <summary>
      /// Vertices count of the compared Surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string VerticesCount = "VerticesCount";

      /// <summary>
      /// The time of triangulating the compared Surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string MeshingTime = "MeshingTime";

      /// <summary>
      /// the extracted cut/fill contours count.
      /// </summary>
      /// <category>proprietary</category>
      public const string ExtractedCutFillContoursCount = "ExtractedCutFillContoursCount";
    }

    /// <summary>
    /// Cut Fill Map.
    /// </summary>
    /// <category>proprietary</category>
    public static class CutFillMap
    {
      /// <summary>
      /// The triangles number of the compare/compared Surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string TrianglesCount = "TrianglesCount";

      /// <summary>
      /// Vertices count of the compare/compared Surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string VerticesCount = "VerticesCount";

      /// <summary>
      /// The time of triangulating the compare/compared Surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string MeshingTime = "MeshingTime";

      /// <summary>
      /// The extracted cut/fill contours count.
      /// </summary>
      /// <category>proprietary</category>
      public const string ExtractedCutFillContoursCount = "ExtractedCutFillContoursCount";
    }

    /// <summary>
    /// General.
    /// </summary>
    /// <category>proprietary</category>
    public static class General
    {     
      /// <summary>
      /// Begin shutdown time.
      /// </summary>
      /// <category>proprietary</category>
      public const string BeginShutDownTime = "BeginShutDownTime";
      /// <summary>
      /// Project creation time.
      /// </summary>
      /// <category>proprietary</category>
      public const string ProjectCreationTime = "ProjectCreationTime";
      /// <summary>
      /// Project open time.
      /// </summary>
      /// <category>proprietary</category>
      public const string ProjectOpenTime = "ProjectOpenTime";

      /// <summary>
      /// Shutdown time.
      /// </summary>
      /// <category>proprietary</category>
      public const string ShutDownTime = "ShutDownTime";
      /// <summary>
      /// Startup time. 
      /// </summary>
      /// <category>proprietary</category>
      public const string StartupTime = "StartupTime";
    }

    /// <summary>
    /// MVS (Multi-View Stereo). 
    /// </summary>
    /// <category>proprietary</category>
    public static class Mvs
    {
      /// <summary>
      /// A priori Sigma Filter Threshold.
      /// </summary>
      /// <category>proprietary</category>
      public const string APrioriSigmaFilterThreshold = "APrioriSigmaFilterThreshold";

      /// <summary>
      /// The DSM triangle average size.
      /// </summary>
      /// <category>proprietary</category>
      public const string DSMTriangleSize = "DSMTriangleSize";

      /// <summary>
      /// The number of the image group.
      /// </summary>
      /// <category>proprietary</category>
      public const string ImageCount = "ImageCount";

      /// <summary>
      /// Image Group Pixel Size.
      /// </summary>
      /// <category>proprietary</category>
      public const string ImageGroupPixelSize = "ImageGroupPixelSize";

      /// <summary>
      /// Number of Observations Filter Threshold.
      /// </summary>
      /// <category>proprietary</category>
      public const string NumberOfObservationsFilterThreshold = "NumberOfObservationsFilterThreshold";

      /// <summary>
      /// Orthophoto Processing Mode.
      /// </summary>
      /// <category>proprietary</category>
      public const string OrthophotoProcessingMode = "OrthophotoProcessingMode";

      /// <summary>
      /// Orthophoto Sampling.
      /// </summary>
      /// <category>proprietary</category>
      public const string OrthophotoSampling = "OrthophotoSampling";

      /// <summary>
      ///  MPS Processing AssetId is a long string(64) can't use to index.
      /// </summary>
      /// <category>proprietary</category>
      public const string ProcessingAssetId = "ProcessingAssetId";
      /// <summary>
      /// MPS Processing JobId is a long string(64) can't use to index.
      /// </summary>
      /// <category>proprietary</category>
      public const string ProcessingJobId = "ProcessingJobId";
      /// <summary>
      /// MPS Processing task. 
      /// </summary>
      /// <category>proprietary</category>
      public const string ProcessingTask = "ProcessingTask";

      /// <summary>
      /// The image Resolution.
      /// </summary>
      /// <category>proprietary</category>
      public const string Resolution = "Resolution";

      /// <summary>
      /// SFM Device.
      /// </summary>
      /// <category>proprietary</category>
      public const string SFMDevice = "SFMDevice";

      /// <summary>
      /// SFM Processing Mode.
      /// </summary>
      /// <category>proprietary</category>
      public const string SfmProcessingMode = "ProcessingMode";
    }

    /// <summary>
    /// Scanning.
    /// </summary>
    /// <category>proprietary</category>
    public static class Scanning
    {
      /// <summary>
      /// Cleaned points count.
      /// </summary>
      /// <category>proprietary</category>
      public const string CleanedPointsCount = "CleanedPointsCount";
      /// <summary>
      /// Removed points count.
      /// </summary>
      /// <category>proprietary</category>
      public const string RemovedPointsCount = "RemovedPointsCount";
    }

    /// <summary>
    /// Surface information. 
    /// </summary>
    /// <category>proprietary</category>
    public static class Surface
    {
      /// <summary>
      /// Technical Points Counts with attribute FIELD. 
      /// </summary>
      /// <category>proprietary</category>
      public const string TechnicalPointsCount = "TechnicalPointsCount";

      /// <summary>
      /// Scan Points Counts of a surface.
      /// </summary>
      /// <category>proprietary</category>
      public const string ScanPointsCount = "ScanPointsCount";

      /// <summary>
      /// The Breaklines count.
      /// </summary>
      /// <category>proprietary</category>
      public const string BreaklinesCount = "BreaklinesCount";

      /// <summary>
      /// The boundaries count.
      /// </summary>
      /// <category>proprietary</category>
      public const string BoundariesCount = "BoundariesCount";

      /// <summary>
      /// The exclusion areas count.
      /// </summary>
      /// <category>proprietary</category>
      public const string ExclusionAreasCount = "ExclusionAreasCount";

      /// <summary>
      /// The road element count.
      /// </summary>
      /// <category>proprietary</category>
      public const string RoadElementCount = "RoadElementCount";

      /// <summary>
      /// triangles count.
      /// </summary>
      /// <category>proprietary</category>
      public const string TrianglesCount = "TrianglesCount";

      /// <summary>
      /// vertices count.
      /// </summary>
      /// <category>proprietary</category>
      public const string VerticesCount = "VerticesCount";

      /// <summary>
      /// The meshing time.
      /// </summary>
      /// <category>proprietary</category>
      public const string MeshingTime = "MeshingTime";

      /// <summary>
      /// Meshing Method.
      /// </summary>
      /// <category>proprietary</category>
      public const string MeshingMethod = "MeshingMethod";

      /// <summary>
      /// The contouring time. 
      /// </summary>
      /// <category>proprietary</category>
      public const string ContouringTime = "ContouringTime";

      /// <summary>
      /// The count of  major contours. 
      /// </summary>
      /// <category>proprietary</category>
      public const string MajorContoursCount = "MajorContoursCount";

      /// <summary>
      /// The count of  minor contours.   
      /// </summary>
      /// <category>proprietary</category>
      public const string MinorContoursCount = "MinorContoursCount";

      /// <summary>
      /// Contours Interval. 
      /// </summary>
      /// <category>proprietary</category>
      public const string ContoursInterval = "ContoursInterval";

      /// <summary>
      /// Major Contours Frequency.
      /// </summary>
      /// <category>proprietary</category>
      public const string MajorContourFrequency = "MajorContourFrequency";      
    }
  }
}
