using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Dom
{
  public static class LevelMethodExtensions
  {
    /// <summary>
    /// Gets a boolean indicating if a <see cref="LevelMethod">methos</see> uses more than one sight per station
    /// </summary>
    public static bool HasMultipleSights(this LevelMethod levelMethod)
    {
      // MeasureOnly, CheckAndAdjust and SimultaneousBF take one sight per station; the remaining
      // listed methods take more.
      switch (levelMethod)
      {
        case LevelMethod.MeasureOnly:
        case LevelMethod.CheckAndAdjust:
        case LevelMethod.SimultaneousBF:
        {
          return false;
        }
        case LevelMethod.BFFB:
        case LevelMethod.AlternateBF:
        case LevelMethod.AlternateBFFB:
        case LevelMethod.BBFF:
        case LevelMethod.BFBF:
        case LevelMethod.AlternateFBBF:
        case LevelMethod.SimultaneousBFFB:
        {
          return true;
        }
      }

      // Any LevelMethod value not listed above, including values added to the enum later, counts
      // as a single sight per station.
      return false;
    }
  }
}
