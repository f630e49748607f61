namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Bits of a point set's data mask.
  /// </summary>
  public static class PointSetFlags
  {
    public const int IsPopulated = 0x1;
  }
}
