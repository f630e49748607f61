namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Numeric constants of the scan-world code.
  /// </summary>
  public static class Constants
  {
    public const double Deg2Rad = System.Math.PI / 180.0;
  }
}
