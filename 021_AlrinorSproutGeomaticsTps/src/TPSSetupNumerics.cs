/*
 * Static helpers that decide which quantities a setup method computes and whether given
 * observations or a single measurement are enough for that method. ToSetupComputationParameters
 * turns a TPSSetupMethod into a SetupCalculationOptions flag set, and
 * AreValidSetupCalculationOptions checks a flag set against a method. The IsValidFor predicates
 * are layered from a single measurement, to one setup observation, to a list, and feed the
 * AreValidForTPSSetupMethod and IsValidForTPSSetupMethod dispatchers. SetDeltaAngleRight writes an
 * instrument setup's DeltaAngleRight from the first usable horizontal angle among its setup
 * observations, ordered by time for the multi-target methods. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Abstract and holding only static members, so it is used without an instance.
  /// </summary>
  public abstract class TPSSetupNumerics
  {
    /// <summary>
    /// Maps each method to the flags it solves for. For example, MultipleBacksights gives
    /// Height|Orientation and HeightTransfer gives Height alone. Unknown and any unlisted value
    /// give None.
    /// </summary>
    public static SetupCalculationOptions ToSetupComputationParameters(TPSSetupMethod tpsSetupMethod)
    {
      switch (tpsSetupMethod)
      {
        case TPSSetupMethod.SetOrientation:
          return SetupCalculationOptions.Orientation;
        case TPSSetupMethod.KnownBacksight:
          return SetupCalculationOptions.Orientation;
        case TPSSetupMethod.Resection:
        case TPSSetupMethod.ResectionHelmert:
        case TPSSetupMethod.LocalResection:
        case TPSSetupMethod.OrientToObject:
          return SetupCalculationOptions.Position | SetupCalculationOptions.Height | SetupCalculationOptions.Orientation;
        case TPSSetupMethod.MultipleBacksights:
          return SetupCalculationOptions.Height | SetupCalculationOptions.Orientation;
        case TPSSetupMethod.HeightTransfer:
          return SetupCalculationOptions.Height;
        default:
          return SetupCalculationOptions.None;
      }
    }

    /// <summary>
    /// A null observation yields a null usage, which matches neither value, so the result is false.
    /// Height usage alone does not qualify; only Position or PositionAndHeight do.
    /// </summary>
    public static bool IsValidForPositionComputation(ITPSSetupObservation tpsSetupObservation)
    {
      var usage = tpsSetupObservation?.FreeStationTargetUsage;
      return usage == FreeStationTargetUsage.Position || FreeStationTargetUsage.PositionAndHeight == usage;
    }

    /// <summary>
    /// Counterpart of IsValidForPositionComputation: Height or PositionAndHeight qualify, Position
    /// alone does not.
    /// </summary>
    public static bool IsValidForHeightComputation(ITPSSetupObservation tpsSetupObservation) =>
      tpsSetupObservation != null && 
      (tpsSetupObservation.FreeStationTargetUsage == FreeStationTargetUsage.Height || tpsSetupObservation.FreeStationTargetUsage == FreeStationTargetUsage.PositionAndHeight);

    /// <summary>
    /// Null propagates through the chain to a null result. A non-null Source that is not an
    /// ITPSInstrumentSetup makes the cast throw InvalidCastException.
    /// </summary>
    public static ITPSInstrumentSetup GetSetup(ITPSSetupObservation tpsSetupObservation) =>
      (ITPSInstrumentSetup) tpsSetupObservation?.Measurement?.Source;

    /// <summary>
    /// Takes the setup from the first observation whose measurement has a source. If none has one,
    /// FirstOrDefault returns null and the result is null.
    /// </summary>
    public static ITPSInstrumentSetup GetSetup(IEnumerable<ITPSSetupObservation> tpsSetupObservations) =>
      tpsSetupObservations == null ? null : GetSetup(tpsSetupObservations.FirstOrDefault(tpsSetupObservation => tpsSetupObservation.Measurement?.Source != null));

    public static bool IsValidForSetOrientation(ITPSMeasurement tpsMeasurement) =>
      tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle();

    public static bool IsValidForSetOrientation(ITPSSetupObservation tpsSetupObservation) =>
      tpsSetupObservation?.Measurement != null &&
      tpsSetupObservation.HasHorizontalAngle();

    /// <summary>
    /// A null or empty list gives false; otherwise one observation with a horizontal angle is
    /// enough.
    /// </summary>
    public static bool IsValidForSetOrientation(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count != 0) && tpsSetupObservations.Any(IsValidForSetOrientation);

    public static bool IsValidForKnownBacksight(ITPSMeasurement tpsMeasurement) => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle();

    public static bool IsValidForKnownBacksight(ITPSSetupObservation tpsSetupObservation) => tpsSetupObservation?.Measurement != null && tpsSetupObservation.HasHorizontalAngle();

    public static bool IsValidForMultipleBacksights(ITPSMeasurement tpsMeasurement) => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle();

    public static bool IsValidForMultipleBacksights(ITPSSetupObservation tpsSetupObservation) =>
      tpsSetupObservation?.Measurement != null &&
      tpsSetupObservation.HasHorizontalAngle();

    public static bool IsValidForKnownBacksight(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count != 0) && tpsSetupObservations.Any(IsValidForKnownBacksight);

    public static bool IsValidForMultipleBacksights(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count != 0) && tpsSetupObservations.Any(IsValidForMultipleBacksights);

    public static bool IsValidForResection(ITPSMeasurement tpsMeasurement) => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle();

    /// <summary>
    /// Unlike the measurement overload above, which checks only the horizontal angle, an
    /// observation also needs XY coordinates.
    /// </summary>
    public static bool IsValidForResection(ITPSSetupObservation tpsSetupObservation) => (tpsSetupObservation != null && tpsSetupObservation.Measurement != null && tpsSetupObservation.HasHorizontalAngle()) && tpsSetupObservation.HasXY();

    /// <summary>
    /// Needs at least two qualifying observations. For example, three observations where one lacks
    /// XY give a count of 2, so the result is true.
    /// </summary>
    public static bool IsValidForResection(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count >= 2) && tpsSetupObservations.Count(IsValidForResection) >= 2;

    /// <summary>
    /// The Helmert variant also needs a distance on top of the angle and XY.
    /// </summary>
    public static bool IsValidForResectionHelmert(ITPSMeasurement tpsMeasurement) => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle() && tpsMeasurement.HasDistance() && tpsMeasurement.HasXY();

    public static bool IsValidForResectionHelmert(ITPSSetupObservation tpsSetupObservation) => tpsSetupObservation != null && tpsSetupObservation.Measurement != null && tpsSetupObservation.HasHorizontalAngle() && tpsSetupObservation.HasDistance() && tpsSetupObservation.HasXY();

    /// <summary>
    /// Same two-observation minimum as plain resection, counted with the stricter Helmert rule.
    /// </summary>
    public static bool IsValidForResectionHelmert(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count >= 2) && tpsSetupObservations.Count(IsValidForResectionHelmert) >= 2;

    /// <summary>
    /// The measurement overload checks vertical angle and distance.
    /// </summary>
    public static bool IsValidForHeightTransfer(ITPSMeasurement tpsMeasurement) =>
      tpsMeasurement != null && tpsMeasurement.HasVerticalAngle() && tpsMeasurement.HasDistance();

    /// <summary>
    /// The observation overload checks height usage and vertical angle. It does not test distance,
    /// unlike the measurement overload above.
    /// </summary>
    public static bool IsValidForHeightTransfer(ITPSSetupObservation tpsSetupObservation) => (tpsSetupObservation != null && tpsSetupObservation.Measurement != null && IsValidForHeightComputation(tpsSetupObservation) &&
        tpsSetupObservation.HasVerticalAngle());

    public static bool IsValidForHeightTransfer(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count != 0) && tpsSetupObservations.Any(IsValidForHeightTransfer);

    /// <summary>
    /// Needs horizontal angle, distance and full XYZ coordinates.
    /// </summary>
    public static bool IsValidForOrientToObject(ITPSMeasurement tpsMeasurement) => tpsMeasurement != null && tpsMeasurement.HasHorizontalAngle() && tpsMeasurement.HasDistance() && tpsMeasurement.HasXYZ();

    public static bool IsValidForOrientToObject(ITPSSetupObservation tpsSetupObservation) =>
      tpsSetupObservation?.Measurement != null &&
      tpsSetupObservation.HasHorizontalAngle() && tpsSetupObservation.HasDistance() && tpsSetupObservation.HasXYZ();

    /// <summary>
    /// Like resection, at least two observations must qualify.
    /// </summary>
    public static bool IsValidForOrientToObject(IList<ITPSSetupObservation> tpsSetupObservations) => (tpsSetupObservations != null && tpsSetupObservations.Count >= 2) && tpsSetupObservations.Count(IsValidForOrientToObject) >= 2;

    /// <summary>
    /// Dispatches to the list predicate for the method. LocalResection shares the Resection rule.
    /// Unknown, unlisted methods and a null or empty list give false.
    /// </summary>
    public static bool AreValidForTPSSetupMethod(IList<ITPSSetupObservation> tpsSetupObservations, TPSSetupMethod tpsSetupMethod)
    {
      if (tpsSetupObservations == null || tpsSetupObservations.Count == 0)
        return false;
      switch (tpsSetupMethod)
      {
        case TPSSetupMethod.Unknown:
          return false;
        case TPSSetupMethod.SetOrientation:
          return IsValidForSetOrientation(tpsSetupObservations);
        case TPSSetupMethod.KnownBacksight:
          return IsValidForKnownBacksight(tpsSetupObservations);
        case TPSSetupMethod.Resection:
          return IsValidForResection(tpsSetupObservations);
        case TPSSetupMethod.ResectionHelmert:
          return IsValidForResectionHelmert(tpsSetupObservations);
        case TPSSetupMethod.MultipleBacksights:
          return IsValidForMultipleBacksights(tpsSetupObservations);
        case TPSSetupMethod.HeightTransfer:
          return IsValidForHeightTransfer(tpsSetupObservations);
        case TPSSetupMethod.LocalResection:
          return IsValidForResection(tpsSetupObservations);
        case TPSSetupMethod.OrientToObject:
          return IsValidForOrientToObject(tpsSetupObservations);
        default:
          return false;
      }
    }

    /// <summary>
    /// Single-measurement dispatcher. It applies only the per-measurement checks, with no minimum
    /// observation count, so it can be true where the list check for the same method is false.
    /// </summary>
    public static bool IsValidForTPSSetupMethod(ITPSMeasurement tpsMeasurement, TPSSetupMethod tpsSetupMethod)
    {
      if (tpsMeasurement == null)
        return false;
      switch (tpsSetupMethod)
      {
        case TPSSetupMethod.Unknown:
          return false;
        case TPSSetupMethod.SetOrientation:
          return IsValidForSetOrientation(tpsMeasurement);
        case TPSSetupMethod.KnownBacksight:
          return IsValidForKnownBacksight(tpsMeasurement);
        case TPSSetupMethod.Resection:
          return IsValidForResection(tpsMeasurement);
        case TPSSetupMethod.ResectionHelmert:
          return IsValidForResectionHelmert(tpsMeasurement);
        case TPSSetupMethod.MultipleBacksights:
          return IsValidForMultipleBacksights(tpsMeasurement);
        case TPSSetupMethod.HeightTransfer:
          return IsValidForHeightTransfer(tpsMeasurement);
        case TPSSetupMethod.LocalResection:
          return IsValidForResection(tpsMeasurement);
        case TPSSetupMethod.OrientToObject:
          return IsValidForOrientToObject(tpsMeasurement);
        default:
          return false;
      }
    }

    /// <summary>
    /// True only when every indicator bit is present. With options Height|Orientation, Orientation
    /// gives true, but Position|Orientation gives false. Indicators of None always give true.
    /// </summary>
    public static bool IsSet(SetupCalculationOptions options, SetupCalculationOptions indicators) => (options & indicators) == indicators;

    /// <summary>
    /// True only when options share no bit with indicators. Removing the indicator bits leaves
    /// options unchanged only if none were there. For example, options Height with indicators
    /// Orientation gives true.
    /// </summary>
    public static bool IsNotSet(SetupCalculationOptions options, SetupCalculationOptions indicators) => (options & ~indicators) == options;

    /// <summary>
    /// The enum is passed by value, so callers must use the returned value; the argument they
    /// passed is not changed.
    /// </summary>
    public static SetupCalculationOptions Set(SetupCalculationOptions options, SetupCalculationOptions indicators)
    {
      options |= indicators;
      return options;
    }

    /// <summary>
    /// Clears the indicator bits and returns the result; as with Set, the caller's variable is
    /// unchanged.
    /// </summary>
    public static SetupCalculationOptions Clear(SetupCalculationOptions options, SetupCalculationOptions indicators)
    {
      options &= ~indicators;
      return options;
    }

    /// <summary>
    /// Throws on a null setup. A missing setup application or an empty observation list sets NaN.
    /// HeightTransfer leaves any existing DeltaAngleRight as it is, and unlisted methods set NaN.
    /// </summary>
    public static void SetDeltaAngleRight(ITPSInstrumentSetup tpsInstrumentSetup)
    {
      if (tpsInstrumentSetup == null)
        throw new ArgumentNullException("tpsInstrumentSetup");
      if (tpsInstrumentSetup.SetupApplication == null || tpsInstrumentSetup.SetupApplication.SetupObservations.Count == 0)
      {
        tpsInstrumentSetup.DeltaAngleRight = double.NaN;
        return;
      }
      IEnumerable<ITPSSetupObservation> tpsSetupObservations = tpsInstrumentSetup.SetupApplication.SetupObservations;
      switch (tpsInstrumentSetup.SetupApplication.SetupMethod)
      {
        case TPSSetupMethod.SetOrientation:
        case TPSSetupMethod.KnownBacksight:
          SetAngleRight(tpsInstrumentSetup, tpsSetupObservations);
          break;
        case TPSSetupMethod.Resection:
        case TPSSetupMethod.ResectionHelmert:
        case TPSSetupMethod.MultipleBacksights:
        case TPSSetupMethod.LocalResection:
        case TPSSetupMethod.OrientToObject:
          // For multi-target methods the observations are sorted by time first, so the earliest
          // usable observation supplies the angle instead of the first in list order.
          SetAngleRight(tpsInstrumentSetup, tpsSetupObservations, orderMeasurements: true);
          break;
        case TPSSetupMethod.HeightTransfer:
          break;
        default:
          tpsInstrumentSetup.DeltaAngleRight = double.NaN;
          break;
      }
    }

    /// <summary>
    /// Resection-style methods accept any options that include Position. MultipleBacksights accepts
    /// Orientation or Height, either one alone. Unlisted methods give false.
    /// </summary>
    public static bool AreValidSetupCalculationOptions(SetupCalculationOptions setupCalculationOptions, TPSSetupMethod tpsSetupMethod)
    {
      switch (tpsSetupMethod)
      {
        case TPSSetupMethod.SetOrientation:
        case TPSSetupMethod.KnownBacksight:
          return setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation);
        case TPSSetupMethod.Resection:
        case TPSSetupMethod.ResectionHelmert:
        case TPSSetupMethod.LocalResection:
        case TPSSetupMethod.OrientToObject:
          return setupCalculationOptions.HasFlag(SetupCalculationOptions.Position);
        case TPSSetupMethod.MultipleBacksights:
          if (setupCalculationOptions.HasFlag(SetupCalculationOptions.Orientation))
            return true;
          return setupCalculationOptions.HasFlag(SetupCalculationOptions.Height);
        case TPSSetupMethod.HeightTransfer:
          return setupCalculationOptions.HasFlag(SetupCalculationOptions.Height);
        default:
          return false;
      }
    }

    private static void SetAngleRight(
      ITPSInstrumentSetup tpsInstrumentSetup,
      IEnumerable<ITPSSetupObservation> tpsSetupObservations,
      bool orderMeasurements = false)
    {
      // Keeps only observations with a horizontal angle, then sorts them by GetOrderingDateTime.
      // Observations with no usable time get MaxValue and so sort last.
      if (orderMeasurements)
        tpsSetupObservations = tpsSetupObservations.Where(setupObservation => setupObservation?.Measurement != null && setupObservation.HasHorizontalAngle()).OrderBy(GetOrderingDateTime);
      // Applies the same filter again so the unordered path skips null or angle-less entries too.
      // If nothing qualifies, the result is null.
      ITPSSetupObservation tpsSetupObservation = tpsSetupObservations.FirstOrDefault(r => r?.Measurement != null && r.HasHorizontalAngle());
      if (tpsSetupObservation == null)
      {
        tpsInstrumentSetup.DeltaAngleRight = double.NaN;
      }
      else
      {
        ITPSMeasurement tpsMeasurement = tpsSetupObservation.Measurement;
        // A face-two reading is first converted to its face-one equivalent. Either way the value
        // is stored negated, so a face-one reading of 1.2 gives -1.2.
        if (tpsMeasurement.IsFace2())
          tpsInstrumentSetup.DeltaAngleRight = -Numerics.HorizontalAngleToFaceOne(tpsMeasurement.HorizontalAngle);
        else
          tpsInstrumentSetup.DeltaAngleRight = -tpsMeasurement.HorizontalAngle;
      }
    }

    /// <summary>
    /// Falls back from the measurement's time, to its target's time, to the target technical
    /// point's time, treating DateTime.MinValue as unset. A missing link or an all-unset chain
    /// gives DateTime.MaxValue. The object parameter is cast to ITPSSetupObservation, so any other
    /// type throws InvalidCastException.
    /// </summary>
    private static DateTime GetOrderingDateTime(object setupObservation)
    {
      DateTime dateTime = DateTime.MaxValue;
      if (((ITPSSetupObservation) setupObservation).Measurement == null)
        return dateTime;
      dateTime = ((ITPSSetupObservation) setupObservation).Measurement.DateTime;
      if (dateTime != DateTime.MinValue)
        return dateTime;
      if (((ITPSSetupObservation) setupObservation).Measurement.Target == null)
        return DateTime.MaxValue;
      dateTime = ((ITPSSetupObservation) setupObservation).Measurement.Target.DateTime;
      if (dateTime != DateTime.MinValue)
        return dateTime;
      if (((ITPSSetupObservation) setupObservation).TargetTechnicalPoint() == null)
        return DateTime.MaxValue;
      dateTime = ((ITPSSetupObservation) setupObservation).TargetTechnicalPoint().DateTime;
      return dateTime != DateTime.MinValue ? dateTime : DateTime.MaxValue;
    }
  }
}
