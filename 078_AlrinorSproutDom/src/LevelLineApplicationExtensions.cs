/*
 * Extension methods on level line applications that decide whether two lines may be joined or fed
 * to an adjustment, compute the allowable misclosure, and pick out the first backsight and last
 * foresight. The two TargetTechnicalPoint overloads resolve which technical point a measurement or
 * target stands for. They substitute the line's StartPoint for backsights of the first setup and
 * its EndPoint for foresights of the last setup, falling back to the point the measurement or
 * target names itself. Other helpers gather distinct instrument descriptions and technical points
 * across all setups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
  public static class LevelLineApplicationExtensions
  {
    /// <summary>
    /// True only when both lines exist, share the same method, that method is neither UserEntered
    /// nor the enum default, each has at least one setup, and neither starts and ends on the same
    /// point.
    /// </summary>
    public static bool CanJoin(this ILevelLineApplication levelLineApplication, ILevelLineApplication other)
    {
      if (levelLineApplication == null || other == null)
        return false;
      if (levelLineApplication.Method == LevelMethod.UserEntered || levelLineApplication.Method == default (LevelMethod) || other.Method == LevelMethod.UserEntered || other.Method == default (LevelMethod))
        return false;
      if (levelLineApplication.Method != other.Method)
        return false;
      if (levelLineApplication.LevelSetups.Count == 0 || other.LevelSetups.Count == 0)
        return false;
      if (levelLineApplication.IsLoop())
        return false;
      return !other.IsLoop();
    }

    /// <summary>
    /// A null application yields false through the null-conditional, so the remaining checks never
    /// dereference null; NaN height difference or distance also excludes the line.
    /// </summary>
    public static bool CanUseInAdjustment(this ILevelLineApplication levelLineApplication) => levelLineApplication?.StartPoint != null && levelLineApplication.EndPoint != null && !double.IsNaN(levelLineApplication.HeightDifference) && !double.IsNaN(levelLineApplication.Distance);

    /// <summary>
    /// Computes A + B·√(distance in km), so a 4 km line with A = 1 and B = 2 gives 1 + 2·2 = 5 in
    /// A's unit. The result is NaN when the application, its parameter, the distance or either
    /// coefficient is missing.
    /// </summary>
    public static double AllowableMisclosure(this ILevelLineApplication levelLineApplication)
    {
      if (levelLineApplication == null || levelLineApplication.Parameter == null || double.IsNaN(levelLineApplication.Distance) || (double.IsNaN(levelLineApplication.Parameter.MaxLevelLineToleranceParameterA) || double.IsNaN(levelLineApplication.Parameter.MaxLevelLineToleranceParameterB)))
        return double.NaN;
      return levelLineApplication.Parameter.MaxLevelLineToleranceParameterA + levelLineApplication.Parameter.MaxLevelLineToleranceParameterB * System.Math.Sqrt(levelLineApplication.Distance.ToDistanceInUnit(LinearUnit.Kilometer));
    }

    /// <summary>
    /// Searches only the first setup and returns its first backsight passing the optional
    /// predicate; a null predicate accepts any backsight. The result is null when there are no
    /// setups, the first setup is null or nothing matches.
    /// </summary>
    public static ILevelMeasurement FirstBacksight(
      this ILevelLineApplication levelLineApplication,
      Func<ILevelMeasurement, bool> predicate = null)
    {
      if (levelLineApplication?.LevelSetups != null && levelLineApplication.LevelSetups.Count > 0)
      {
        ILevelSetup levelSetup = levelLineApplication.LevelSetups[0];
        if (levelSetup != null)
          return levelSetup.Measurements.Where<ILevelMeasurement>((Func<ILevelMeasurement, bool>) (lm => LevelMeasurementExtensions.IsBacksightMeasurement(lm))).Where<ILevelMeasurement>((Func<ILevelMeasurement, bool>) (levelMeasurement =>
          {
            Func<ILevelMeasurement, bool> predicate1 = predicate;
            return predicate1 == null || predicate1(levelMeasurement);
          })).FirstOrDefault<ILevelMeasurement>();
      }
      return (ILevelMeasurement) null;
    }

    /// <summary>
    /// A null application or parameter reports the same resource text as a disabled correction.
    /// </summary>
    public static string GetLevelStaffCorrectionInfo(this ILevelLineApplication levelLineApplication) => levelLineApplication?.Parameter != null && levelLineApplication.Parameter.UseLevelStaffCorrection ? (string) Resources.Applied : (string) Resources.NotApplied;

    /// <summary>
    /// Each instrument becomes "Type-SerialNumber", with Name used when Type is null or empty. The
    /// string set drops identical lines before they are joined by newlines, and an empty string is
    /// returned when no instrument list is available.
    /// </summary>
    public static string GetLevelInstrumentInfoDisplayName(this ILevelLineApplication levelLineApplication)
    {
      IEnumerable<ILevelInstrumentInfo> levelInstrumentInfo = levelLineApplication.GetLevelInstrumentInfo();
      if (levelInstrumentInfo == null)
        return string.Empty;
      HashSet<string> values = new HashSet<string>();
      foreach (ILevelInstrumentInfo instrumentInfo in levelInstrumentInfo)
        values.Add(string.Format((IFormatProvider) CultureInfo.InvariantCulture, "{0}-{1}", string.IsNullOrEmpty(instrumentInfo.Type) ? (object) instrumentInfo.Name : (object) instrumentInfo.Type, (object) instrumentInfo.SerialNumber));
      return string.Join(Environment.NewLine, (IEnumerable<string>) values);
    }

    public static IEnumerable<ILevelInstrumentInfo> GetLevelInstrumentInfo(
      this ILevelLineApplication levelLineApplication)
    {
      // Returns null rather than an empty set for user-entered lines or lines without setups,
      // which GetLevelInstrumentInfoDisplayName relies on.
      if (levelLineApplication == null || levelLineApplication.Method == LevelMethod.UserEntered || levelLineApplication.LevelSetups.Count == 0)
        return (IEnumerable<ILevelInstrumentInfo>) null;
      // Duplicates are removed by the info objects' own equality, and setups without instrument
      // info are skipped.
      HashSet<ILevelInstrumentInfo> values = new HashSet<ILevelInstrumentInfo>();
      foreach (ILevelSetup levelSetup in (List<ILevelSetup>) levelLineApplication.LevelSetups)
        values.AddIfNotNull<ILevelInstrumentInfo>(levelSetup.InstrumentInfo);
      return (IEnumerable<ILevelInstrumentInfo>) values;
    }

    public static IEnumerable<ITechnicalPoint> GetTechnicalPoints(
      this ILevelLineApplication levelLineApplication)
    {
      // The entity-aware comparer decides which points count as the same, so a loop's end point is
      // not added a second time after the start point. Null setups, null measurements and
      // measurements without a target point are skipped.
      HashSet<ITechnicalPoint> values = new HashSet<ITechnicalPoint>((IEqualityComparer<ITechnicalPoint>) EntityAwareEqualityComparer<ITechnicalPoint>.Instance);
      if (levelLineApplication.StartPoint != null)
        values.Add(levelLineApplication.StartPoint);
      foreach (ILevelSetup levelSetup in levelLineApplication.LevelSetups.WhereNotNull<ILevelSetup>())
      {
        foreach (ILevelMeasurement levelMeasurement in levelSetup.Measurements.WhereNotNull<ILevelMeasurement>())
        {
          ITechnicalPoint technicalPoint = levelMeasurement.TargetTechnicalPoint();
          if (technicalPoint != null)
            values.Add(technicalPoint);
        }
      }
      if (levelLineApplication.EndPoint != null)
        values.Add(levelLineApplication.EndPoint);
      return (IEnumerable<ITechnicalPoint>) values;
    }

    /// <summary>
    /// The == on the interface type compares references, so only the very same point object makes a
    /// loop, not an equal copy.
    /// </summary>
    public static bool IsLoop(this ILevelLineApplication levelLineApplication)
    {
      ITechnicalPoint startPoint = levelLineApplication?.StartPoint;
      if (startPoint == null)
        return false;
      ITechnicalPoint endPoint = levelLineApplication?.EndPoint;
      return endPoint != null && startPoint == endPoint;
    }

    /// <summary>
    /// Needs more than one setup, unlike FirstBacksight, so a single-setup line yields null.
    /// Returns the first foresight in the last setup that passes the predicate.
    /// </summary>
    public static ILevelMeasurement LastForesight(
      this ILevelLineApplication levelLineApplication,
      Func<ILevelMeasurement, bool> predicate = null)
    {
      if (levelLineApplication?.LevelSetups != null && levelLineApplication.LevelSetups.Count > 1)
      {
        ILevelSetup levelSetup = levelLineApplication.LevelSetups.Last<ILevelSetup>();
        if (levelSetup != null)
          return levelSetup.Measurements.Where<ILevelMeasurement>((Func<ILevelMeasurement, bool>) (lm => LevelMeasurementExtensions.IsForesightMeasurement(lm))).Where<ILevelMeasurement>((Func<ILevelMeasurement, bool>) (levelMeasurement =>
          {
            Func<ILevelMeasurement, bool> predicate1 = predicate;
            return predicate1 == null || predicate1(levelMeasurement);
          })).FirstOrDefault<ILevelMeasurement>();
      }
      return (ILevelMeasurement) null;
    }

    public static ITechnicalPoint TargetTechnicalPoint(
      this ILevelLineApplication levelLineApplication,
      ILevelMeasurement levelMeasurement)
    {
      List<ILevelSetup> levelSetups = levelLineApplication?.LevelSetups;
      if (levelSetups == null || levelSetups.Count <= 0 || levelMeasurement == null)
        return (ITechnicalPoint) null;
      // Source is compared by reference with the first setup. A backsight there resolves to the
      // line's StartPoint, and to the measurement's own target only when StartPoint is null.
      if (levelMeasurement.Source == levelLineApplication.LevelSetups.First<ILevelSetup>() && levelMeasurement.IsBacksightMeasurement())
        return (ITechnicalPoint) levelLineApplication.StartPoint ?? levelMeasurement.TargetTechnicalPoint();
      // This branch has no more-than-one-setup check, so with a single setup its foresights still
      // resolve to EndPoint.
      if (levelLineApplication.LevelSetups.Count > 0 && levelMeasurement.Source == levelLineApplication.LevelSetups.Last<ILevelSetup>() && levelMeasurement.IsForesightMeasurement())
        return (ITechnicalPoint) levelLineApplication.EndPoint ?? levelMeasurement.TargetTechnicalPoint();
      return levelMeasurement.TargetTechnicalPoint();
    }

    public static ITechnicalPoint TargetTechnicalPoint(
      this ILevelLineApplication levelLineApplication,
      ILevelTarget levelTarget)
    {
      List<ILevelSetup> levelSetups = levelLineApplication?.LevelSetups;
      if (levelSetups == null || levelSetups.Count <= 0 || levelTarget == null)
        return (ITechnicalPoint) null;
      ILevelSetup levelSetup1 = levelLineApplication.LevelSetups.First<ILevelSetup>();
      List<ILevelMeasurement> levelSetup1Measurements = levelSetup1 != null ? levelSetup1.Measurements : (List<ILevelMeasurement>) null;
      // The first-setup check runs first, so a target backsighted in setup 0 and foresighted in
      // the last setup resolves to StartPoint.
      if (levelSetup1Measurements != null && levelSetup1Measurements.Any<ILevelMeasurement>((Func<ILevelMeasurement, bool>) (lm => lm.IsBacksightMeasurement() && lm.Target == levelTarget)))
        return (ITechnicalPoint) levelLineApplication.StartPoint ?? (ITechnicalPoint) levelTarget.TechnicalPoint;
      ILevelSetup levelSetup2 = levelLineApplication.LevelSetups.Last<ILevelSetup>();
      List<ILevelMeasurement> levelSetup2Measurements = levelSetup2 != null ? levelSetup2.Measurements : (List<ILevelMeasurement>) null;
      // Requires more than one setup. With a single setup a foresight target falls through to its
      // own TechnicalPoint, whereas the measurement overload would return EndPoint.
      if (levelSetup2Measurements != null && levelLineApplication.LevelSetups.Count > 1 && levelSetup2Measurements.Any<ILevelMeasurement>((Func<ILevelMeasurement, bool>) (lm => lm.IsForesightMeasurement() && lm.Target == levelTarget)))
        return (ITechnicalPoint) levelLineApplication.EndPoint ?? (ITechnicalPoint) levelTarget.TechnicalPoint;
      return (ITechnicalPoint) levelTarget.TechnicalPoint;
    }
  }
}
