using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
  /// <summary>
  /// ClassSetsOfAngles.
  /// </summary>
  public interface ISetsOfAngles
  {
    /// <summary>
    /// Gets the application.
    /// </summary>
    /// <value>The application.</value>
    ITPSSetsOfAnglesApplication Application { get; }

    /// <summary>
    /// Gets the count active sets.
    /// </summary>
    /// <value>The count active sets.</value>
    int CountActiveSets { get; }

    /// <summary>
    /// Gets the count active targets.
    /// </summary>
    /// <value>The count active targets.</value>
    int CountActiveTargets { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is calculated.
    /// </summary>
    /// <value><c>true</c> if this instance is calculated; otherwise, <c>false</c>.</value>
    bool IsCalculated { get; }

    /// <summary>
    /// Gets or sets the method.
    /// </summary>
    /// <value>The method.</value>
    TPSSetsOfAnglesMethod Method { get; set; }

    /// <summary>
    /// Gets the average measured sd horizontal angle.
    /// </summary>
    /// <value>The sd average horizontal angle.</value>
    double SdAvgHorizontalAngle { get; }

    /// <summary>
    /// Gets the sd average slope distance.
    /// </summary>
    /// <value>The sd average slope distance.</value>
    double SdAvgSlopeDistance { get; }

    /// <summary>
    /// Gets the average sd vertical angle.
    /// </summary>
    /// <value>The sd average vertical angle.</value>
    double SdAvgVerticalAngle { get; }

    /// <summary>
    /// Gets the sd horizontal angle.
    /// </summary>
    /// <value>The sd horizontal angle.</value>
    double SdHorizontalAngle { get; }

    /// <summary>
    /// Gets the sd slope distance.
    /// </summary>
    /// <value>The sd slope distance.</value>
    double SdSlopeDistance { get; }

    /// <summary>
    /// Gets the sd vertical angle.
    /// </summary>
    /// <value>The sd vertical angle.</value>
    double SdVerticalAngle { get; }

    /// <summary>
    /// Gets the setup.
    /// </summary>
    /// <value>The setup.</value>
    ISetup Setup { get; }

    /// <summary>
    /// Gets or sets the tolerance horizontal angle face difference.
    /// </summary>
    /// <value>The tolerance horizontal angle face difference.</value>
    double ToleranceHorizontalAngleFaceDifference { get; set; }

    /// <summary>
    /// Gets or sets the tolerance horizontal angle residual.
    /// </summary>
    /// <value>The tolerance horizontal angle residual.</value>
    double ToleranceHorizontalAngleResidual { get; set; }

    /// <summary>
    /// Gets or sets the tolerance slope distance face difference.
    /// </summary>
    /// <value>The tolerance slope distance face difference.</value>
    double ToleranceSlopeDistanceFaceDifference { get; set; }

    /// <summary>
    /// Gets or sets the tolerance slope distance residual.
    /// </summary>
    /// <value>The tolerance slope distance residual.</value>
    double ToleranceSlopeDistanceResidual { get; set; }

    /// <summary>
    /// Gets or sets the tolerance vertical angle face difference.
    /// </summary>
    /// <value>The tolerance vertical angle face difference.</value>
    double ToleranceVerticalAngleFaceDifference { get; set; }

    /// <summary>
    /// Gets or sets the tolerance vertical angle residual.
    /// </summary>
    /// <value>The tolerance vertical angle residual.</value>
    double ToleranceVerticalAngleResidual { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use face two].
    /// </summary>
    /// <value><c>true</c> if [use face two]; otherwise, <c>false</c>.</value>
    bool UseFaceTwo { get; set; }

    /// <summary>
    /// Calculates the position.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <returns></returns>
    IPosition CalculatePosition(ITPSSetsOfAnglesTarget target);

    /// <summary>
    /// Excludes the set.
    /// </summary>
    /// <param name="setId">The set id.</param>
    void ExcludeSet(int setId);

    /// <summary>
    /// Excludes the target.
    /// </summary>
    /// <param name="targetId">The target id.</param>
    void ExcludeTarget(string targetId);

    /// <summary>
    /// Gets the measurement qualifiers - excludes qualification if it is a mean observation.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <returns></returns>
    Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAnglesObservationQualifier> GetMeasurementQualifiers(ITPSSetsOfAnglesTarget target);

    /// <summary>
    /// Gets the set number.
    /// </summary>
    /// <param name="observation">The observation.</param>
    /// <returns></returns>
    int GetSetNumber(ITPSSetsOfAnglesObservation observation);

    /// <summary>
    /// Includes the set.
    /// </summary>
    /// <param name="setId">The set id.</param>
    void IncludeSet(int setId);

    /// <summary>
    /// Includes the target.
    /// </summary>
    /// <param name="target">The target.</param>
    void IncludeTarget(ITPSSetsOfAnglesTarget target);

    /// <summary>
    /// Determines whether [is set active] [the specified set id].
    /// </summary>
    /// <param name="setId">The set id.</param>
    /// <returns><c>true</c> if [is set active] [the specified set id]; otherwise, <c>false</c>.</returns>
    bool IsSetActive(int setId);

    /// <summary>
    /// Determines whether [is target active] [the specified target id].
    /// </summary>
    /// <param name="targetId">The target id.</param>
    /// <returns><c>true</c> if [is target active] [the specified target id]; otherwise, <c>false</c>.</returns>
    bool IsTargetActive(string targetId);

    /// <summary>
    /// Tries the calculate.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate();

    /// <summary>
    /// Updates the specified measurements.
    /// </summary>
    /// <param name="measurements">The measurements.</param>
    void Update(IEnumerable<ITPSInstrumentMeasurement> measurements);
  }
}
