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

    Snr = 3,
    // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
    Feature = 4,
    FeatureHierarchy = 5,
    LayerColor = 6
  }
}
