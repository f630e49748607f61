namespace Alrinor.Sprout.Media
{
  /// <summary>
  /// Continuous is 0, so a default-initialised value is continuous.
  /// </summary>
  public enum ColorDistributionKind
  {
    Continuous,
    Discrete,

    // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
    Interpolated,
    Absolute
  }
}
