/*
 * Lets a caller include or exclude whole sets or single targets in a sets-of-angles calculation,
 * run that calculation, and render a per-target report. Include and exclude calls only flag
 * observations through TPSSetsOfAnglesNumerics; TryCalculate then resets residuals, reduces active
 * targets' observations, averages them per target, computes every set, then the standard deviation
 * and the reduced orientation, and sets IsCalculated. CalculatePosition needs a reduced
 * observation with horizontal angle, vertical angle and slope distance, and ToString calls it for
 * each target. The application data and the verb accumulator fields are state shared between these
 * steps.
 */
namespace Alrinor.Sprout.Geomatics.Tps
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Linq;
  using System.Text;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Geomatics.Contracts.Tps;
  using Alrinor.Sprout.Geomatics.Math;

  /// <summary>
  /// Class that calculates sets of angles.
  /// </summary>
  public sealed partial class SetsOfAngles : ISetsOfAngles
  {
    /// <summary>
    /// Excludes a complete set from calculation.
    /// </summary>
    /// <param name="setId">The id of the set.</param>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Is ok for this method."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "System behaviour ok.")]
    public void ExcludeSet(int setId)
    {
      // Set ids are 1-based: with 3 sets, ids 1 to 3 pass, while 0 or 4 throws.
      if (setId < 1 || this.application.Sets.Count() < setId)
      {
        throw new ArgumentOutOfRangeException("setId", string.Format(CultureInfo.InvariantCulture, "SetsOfAnglesErrorMessages.invalid_set_id", setId));
      }

      // The 1-based id is turned into a 0-based index, and division observations are filtered out,
      // so only the set's other observations are touched.
      using (IEnumerator<ITPSSetsOfAnglesObservation> iterator = this.application.Sets[setId - 1].Observations.Where((obs) => !TPSSetsOfAnglesNumerics.IsDivision(obs)).GetEnumerator())
      {
        while (iterator.MoveNext())
        {
          // Passed false for each non-division observation of the set; the return value is not
          // used.
          TPSSetsOfAnglesNumerics.IsObservationIncludedInCalculation(iterator.Current, false);
        }
      }
    }

    /// <summary>
    /// Includes the set in solution.
    /// </summary>
    /// <param name="setId">The id of the set.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "System behaviour ok.")]
    public void IncludeSet(int setId)
    {
      if (setId < 1 || this.application.Sets.Count() < setId)
      {
        throw new ArgumentOutOfRangeException("setId", string.Format(CultureInfo.CurrentCulture, "SetsOfAnglesErrorMessages.invalid_set_id", setId));
      }

      using (IEnumerator<ITPSSetsOfAnglesObservation> iterator = this.application.Sets[setId - 1].Observations.Where((obs) => !TPSSetsOfAnglesNumerics.IsDivision(obs)).GetEnumerator())
      {
        while (iterator.MoveNext())
        {
          // Same walk as ExcludeSet, but passes true so the set's non-division observations are
          // taken back in.
          TPSSetsOfAnglesNumerics.IsObservationIncludedInCalculation(iterator.Current, true);
        }
      }
    }

    /// <summary>
    /// Excludes the target from the calculation.
    /// </summary>
    /// <param name="targetId">The target id to exclude.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "System behaviour ok.")]
    public void ExcludeTarget(string targetId)
    {
      // An empty string is rejected the same way as null.
      if (string.IsNullOrEmpty(targetId))
      {
        throw new ArgumentNullException("targetId");
      }

      var target = this.GetTarget(targetId);

      // When GetTarget yields null for the id, the call does nothing and raises no error.
      if (target != null)
      {
        TPSSetsOfAnglesNumerics.ExcludeTarget(target);
      }
    }

    /// <summary>
    /// Includes this target into the calculation.
    /// </summary>
    /// <param name="target">The target to include.</param>
    public void IncludeTarget(ITPSSetsOfAnglesTarget target)
    {
      if (target == null)
      {
        throw new ArgumentNullException("target");
      }

      // An already active target returns early, so the state of its observations is left
      // unchanged.
      if (target.IsActive)
      {
        return;
      }

      target.IsActive = true;

      // With no active sets, every observation of the target is made active directly. Otherwise
      // only observations whose set is active are included, so observations in excluded sets stay
      // out.
      if (this.CountActiveSets == 0)
      {
        foreach (var obs in target.Observations)
        {
          obs.IsActive = true;
        }

        return;
      }

      foreach (var obs in target.Observations)
      {
        if (this.IsSetActive(GetSetNumber(obs)))
        {
          TPSSetsOfAnglesNumerics.IsObservationIncludedInCalculation(obs, true);
        }
      }
    }

    /// <summary>
    /// Calculates the position of the target with the computed orientations.
    /// </summary>
    /// <param name="target">The target to calculate.</param>
    /// <returns>Returns the position of the target.</returns>
    public IPosition CalculatePosition(ITPSSetsOfAnglesTarget target)
    {
      if (target == null)
      {
        throw new ArgumentNullException("target");
      }

      IPosition newPosition;
      // No position is returned unless a reduced observation exists and has all three of
      // horizontal angle, vertical angle and slope distance.
      if (target.Reduced == null || !(target.Reduced.HasHorizontalAngle() && target.Reduced.HasVerticalAngle() && target.Reduced.HasSlopeDistance()))
      {
        return null;
      }

      // newPosition is only returned when CalculateTargetPosition reports success; otherwise the
      // result is null.
      return !target.Reduced.CalculateTargetPosition(out newPosition) ? null : newPosition;
    }

    /// <summary>
    /// Tries to calculate the sets of angles.
    /// </summary>
    /// <returns>True if the calculation was done, otherwise false.</returns>
    public bool TryCalculate()
    {
      // Residuals are cleared for the observations of every target, inactive ones included, before
      // the early exit below. A failed run therefore leaves no residuals from an earlier run.
      foreach (var obs in this.application.Targets.SelectMany(target => target.Observations))
      {
        TPSSetsOfAnglesNumerics.ResetResidualsTpsSetsOfAnglesObservation(obs);
      }

      // With no active sets, nothing is computed and IsCalculated is set to false.
      if (this.CountActiveSets <= 0)
      {
        this.IsCalculated = false;
        return false;
      }

      foreach (var target in this.application.Targets.Where(targ => targ.IsActive))
      {
        this.ReduceObservations(target);
      }

      // Means are taken after all active targets are reduced, and only for active targets that
      // have at least one observation.
      foreach (var target in this.application.Targets.Where(targ => targ.IsActive && targ.Observations.Any()))
      {
        TPSSetsOfAnglesNumerics.CalculateTargetMean(target);
      }

      // The accumulators are zeroed so that values from an earlier run do not carry into this
      // run's set computations.
      this.verbHz = 0.0;
      this.verbV = 0.0;
      this.verbSlDist = 0.0;
      this.verbHDist = 0.0;
      this.verbDh = 0.0;

      // Every set is passed to ComputeSet, excluded ones included.
      foreach (var set in this.application.Sets)
      {
        this.ComputeSet(set);
      }

      // The standard deviation runs only after all sets are computed, and the reduced orientation
      // follows it.
      this.ComputeStandardDeviation();

      this.SetReducedOrientation();

      this.IsCalculated = true;

      return true;
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
      var builder = new StringBuilder(string.Format(CultureInfo.InvariantCulture, ErrorMessages.sets_of_angles_report));

      WriteTableHeaderOutput(builder);

      foreach (var target in this.application.Targets)
      {
        // The position can be null, and the ?. accesses then pass null for X, Y and Z into the
        // report line.
        var computedPosition = this.CalculatePosition(target);

        builder.AppendLine(string.Format(
            CultureInfo.CurrentCulture,
            ErrorMessages.sets_of_angles_report_single,
            target.PointId(),
            target.IsActive,
            target.ReducedHorizontalAngle(),
            target.ReducedVerticalAngle(),
            target.ReducedSlopeDistance(),
            target.ReducedHorizontalDistance(),
            computedPosition?.X,
            computedPosition?.Y,
            computedPosition?.GetZNoThrow()));
      }

      return builder.ToString();
    }
  }
}
