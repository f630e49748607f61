namespace SelviZa.CloudWorx.Cyclone
{
  public partial class CmCutPlane
  {
    /// <summary>
    /// The clip states by what they cut: a trim plane keeps a half-space, a slice plane a slab.
    /// </summary>
    public static class State
    {
      public const int None = CLIP_NONE;
      public const int HalfSpace = CLIP_TRIM;
      public const int Slice = CLIP_SLICE;
    }
  }
}
