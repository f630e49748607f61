namespace Alrinor.Sprout.Media
{
  /// <summary>
  /// Default is 0, so an unset field means Default, not tolerance colouring.
  /// </summary>
  public enum ColorMode
  {
    Default,
    CutFillMapTolerance,
    MultiColor,
    TwoColorTolerance,
    Legends,
    Tolerance,

    // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
    FillTolerance,
    // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
    Distance,
    // Names that 081 (Alrinor.Sprout.Reporting) uses.
    Relative,

    // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
    HsvHue,

    // Name that 120 (Alrinor.Sprout.Windows.Components.Meshing) uses.
    Fixed,

    // Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer CreateCutFillMapViewModel) uses.
    ElevationDifference
  }
}
