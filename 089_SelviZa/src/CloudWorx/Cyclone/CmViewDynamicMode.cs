namespace SelviZa.CloudWorx.Cyclone
{
  public partial class CmView
  {
    /// <summary>
    /// Values of DynamicMode: 0 draws the full view; higher values are the quicker modes used
    /// while the view moves.
    /// </summary>
    public static class EDynamicMode
    {
      public const int Off = 0;
    }
  }
}
