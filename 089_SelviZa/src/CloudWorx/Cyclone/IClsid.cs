using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Server class ids of the limit box manager of a model-space view and of its limit boxes.
  /// </summary>
  public static class IClsid
  {
    public const int eCyViewBoxMgrCloudWorxLimits = Clsid.LimitBoxMgr;
    public const int eCyViewBox = Clsid.ViewBox;
  }
}
