namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// The result of a reduction that could not be made.
  /// </summary>
  public partial struct ReducedValueResult
  {
    /// <summary>
    /// Gets a result whose value, difference and residuals are all NaN.
    /// </summary>
    public static ReducedValueResult Undefined => new ReducedValueResult(double.NaN, double.NaN, double.NaN, double.NaN);
  }
}
