using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Server class ids of scans and of the scan view manager.
  /// </summary>
  public static class CyClsId
  {
    public const int ScanObj = Clsid.Scan;
    public const int ScanViewMgr = Clsid.ScanViewMgr;
  }
}
