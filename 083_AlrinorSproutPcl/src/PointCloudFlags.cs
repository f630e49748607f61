using System;

namespace Alrinor.Sprout.Pcl
{
  /// <summary>
  /// The point attributes a point cloud revision carries.
  /// </summary>
  [Flags]
  public enum PointCloudFlags
  {
    None = 0,

    HasColor = 1,

    HasIntensity = 2,

    HasSnr = 4,

    HasGridIndex = 8
  }
}
