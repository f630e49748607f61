using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Server class ids of the objects around a point cloud: its model space, layer and point set.
  /// </summary>
  public static class CmCyTypeId
  {
    public const int kCyTId_ModelSpace = Clsid.ModelSpace;
    public const int kCyTId_Layer = Clsid.Layer;
    public const int kCyTId_Pointcloud = Clsid.PointSet;
    public const int kCyTId_PointCloudSetPce = Clsid.CyDbPointSetPce;
  }
}
