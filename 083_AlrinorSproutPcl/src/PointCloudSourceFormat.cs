namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// The kind of source a point cloud was imported from.
  /// </summary>
  public enum PointCloudSourceFormat
  {
    Undefined = 0,

    DataPortal = 1
  }
}
