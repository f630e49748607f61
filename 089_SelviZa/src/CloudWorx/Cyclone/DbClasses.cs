using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// The database classes that the scan-world code looks for among the relatives of a model-space
  /// view, by the names it gives them, as server class ids.
  /// </summary>
  public static class DbClasses
  {
    public const int MsSpace = Clsid.ModelSpace;
    public const int PointSetPointer = Clsid.CyDbPointSet;
    public const int ScanViewPointer = Clsid.CyDbPointBase;
    public const int Scanner = Clsid.ScannerObj;
    public const int StaticVideoObjectPointSet = Clsid.CyDbPointSetPce;
  }
}
