namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// The kind of a point cloud: an ordinary (CAD) cloud, or the cut and fill clouds of a clash.
  /// </summary>
  public enum CmCloudType
  {
    CAD_TYPE = 0,
    CUT_TYPE = 1,
    FILL_TYPE = 2
  }
}
