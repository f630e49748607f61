namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Values of the LOD manager's partition-change state: nothing changed, the partition of the
  /// points changed, or only the cached points need to be drawn again.
  /// </summary>
  public static class LodManagerPartitionChange
  {
    public const int NONE = 0;
    public const int CHANGED = 1;
    public const int REDRAW_CACHED = 2;
  }
}
