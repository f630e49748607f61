using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Geomatics.Contracts.Level
{
  /// <summary>
  /// LevelLineAdjustment
  /// </summary>
  public interface ILevelLineAdjustment
  {
    /// <summary>
    /// Tries to calculate level line adjustment data.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate();

    /// <summary>
    /// Tries to calculate level line adjustment data.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate(LevelLineBalanceMethod levelLineBalanceMethod);
  }
}
