/*
 * Fill patterns for shapes; None is zero, so a default ShadingPattern reads as None.
 */
namespace Alrinor.Sprout.Media
{
  public enum ShadingPattern
  {
    None,
    Solid,
    Horizontal,
    Vertical,
    LeftDiagonal,
    RightDiagonal,
    Cross,
    Diacross,
    // Name that 136 (Alrinor.Sprout.Data.Gml) uses.
    Stipple,
    ForwardDiagonal,
    BackwardDiagonal
  }
}
