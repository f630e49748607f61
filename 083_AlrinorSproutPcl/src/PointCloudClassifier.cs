namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// The classifier an imported point cloud is to be classified with; None when it is not.
  /// </summary>
  public enum PointCloudClassifier
  {
    None = 0
  }
}
