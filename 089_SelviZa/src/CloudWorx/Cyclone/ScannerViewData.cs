namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Bits of a scanner view's flags.
  /// </summary>
  public static class ScannerViewData
  {
    public const int VISIBLE = 0x1;
  }
}
