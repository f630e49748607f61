namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// How the points of a cloud are coloured.
  /// </summary>
  public enum PointCloudColorMode
  {
    SingleColor = 0,

    Rgb = 1,

    Intensity = 2,

    Snr = 3
  }
}
