using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Properties;

namespace Alrinor.Sprout.Dom
{
  /// <summary>
  /// This class comprises extension methods for <see cref="ILevelMeasurement"/>
  /// objects.
  /// </summary>
  public static class LevelMeasurementExtensions
  {
    /// <summary>
    /// Gets the level staff correction.
    /// </summary>
    /// <param name="levelMeasurement">The level measurement.</param>
    /// <param name="levelLineApplication">The level line application.</param>
    public static ILevelStaffCorrection GetLevelStaffCorrection(this ILevelMeasurement levelMeasurement,
      ILevelLineApplication levelLineApplication)
    {
      if (levelMeasurement == null)
      {
        return null;
      }

      // A correction stored on the measurement itself takes precedence over the one from the
      // line's parameter.
      if (levelMeasurement.StaffCorrection != null)
      {
        return levelMeasurement.StaffCorrection;
      }

      // A null application is allowed and yields null rather than throwing, like a null
      // measurement.
      if (levelLineApplication == null)
      {
        return null;
      }

      var parameter = levelLineApplication.Parameter;

      // The parameter may be null; the result is then null, so callers must handle a missing
      // correction from any of these sources.
      return parameter?.LevelStaffCorrection;
    }

    /// <summary>
    /// Gets the apply earth curvature correction information.
    /// </summary>
    /// <param name="levelMeasurement">The level measurement.</param>
    public static string GetApplyEarthCurvatureCorrectionInfo(this ILevelMeasurement levelMeasurement)
    {
      // A null measurement is reported as not applied instead of throwing.
      if (levelMeasurement == null || levelMeasurement.ApplyEarthCurvatureCorrection == false)
      {
        return Resources.NotApplied;
      }

      return Resources.Applied;
    }

    /// <summary>
    /// Determines whether [is backsight measurement] [the specified level measurement].
    /// </summary>
    /// <param name="levelMeasurement">The level measurement.</param>
    /// <returns>
    ///   <c>true</c> if [is backsight measurement] [the specified level measurement]; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsBacksightMeasurement(this ILevelMeasurement levelMeasurement)
    {
      if (levelMeasurement == null)
      {
        return false;
      }

      var kind = levelMeasurement.Kind;

      // Kinds pair two words; only the second decides backsight, so ForeSightBacksight counts as a
      // backsight while BackSightForesight does not.
      if (kind == LevelMeasurementKind.BacksightOne || kind == LevelMeasurementKind.BacksightTwo)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Determines whether [is foresight measurement] [the specified level measurement].
    /// </summary>
    /// <param name="levelMeasurement">The level measurement.</param>
    /// <returns>
    ///   <c>true</c> if [is foresight measurement] [the specified level measurement]; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsForesightMeasurement(this ILevelMeasurement levelMeasurement)
    {
      if (levelMeasurement == null)
      {
        return false;
      }

      var kind = levelMeasurement.Kind;

      // Mirror of the backsight test: the second word of the kind decides, so BackSightForesight
      // counts as a foresight.
      if (kind == LevelMeasurementKind.ForesightOne || kind == LevelMeasurementKind.ForesightTwo)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Determines whether [is sight measurement] [the specified level measurement].
    /// </summary>
    /// <param name="levelMeasurement">The level measurement.</param>
    /// <returns>
    ///   <c>true</c> if [is sight measurement] [the specified level measurement]; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsSightMeasurement(this ILevelMeasurement levelMeasurement)
    {
      if (levelMeasurement == null)
      {
        return false;
      }

      var kind = levelMeasurement.Kind;

      // True for exactly the four combined kinds, so it holds whenever either the backsight or the
      // foresight test holds; any other kind gives false.
      if (kind == LevelMeasurementKind.BacksightOne ||
        kind == LevelMeasurementKind.ForesightOne ||
        kind == LevelMeasurementKind.BacksightTwo ||
        kind == LevelMeasurementKind.ForesightTwo)
      {
        return true;
      }

      return false;
    }
  }
}
