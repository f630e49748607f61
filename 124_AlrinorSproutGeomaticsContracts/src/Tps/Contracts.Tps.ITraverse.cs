using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps.Applications;

namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
  /// <summary>
  /// Traverse calculation
  /// </summary>
  public interface ITraverse
  {
    /// <summary>
    /// Gets the accuracy 1 d.
    /// </summary>
    /// <value>The accuracy1d.</value>
    double Accuracy1D { get; }

    /// <summary>
    /// Gets the accuracy2 d.
    /// </summary>
    /// <value>The accuracy2d.</value>
    double Accuracy2D { get; }

    /// <summary>
    /// Gets or sets the adjustment method.
    /// </summary>
    /// <value>The adjustment method.</value>
    TPSTraverseAdjustmentMethod AdjustmentMethod { get; set; }

    /// <summary>
    /// Gets or sets the angle adjustment method.
    /// </summary>
    /// <value>The angle adjustment method.</value>
    TPSTraverseBalanceMethod AngleBalanceMethod { get; set; }

    /// <summary>
    /// Gets the angular misclosure.
    /// </summary>
    /// <value>The angular misclosure.</value>
    double AngularMisclosure { get; }

    /// <summary>
    /// Gets the cross error.
    /// </summary>
    /// <value>The cross error.</value>
    double CrossError { get; }

    /// <summary>
    /// Gets the d east.
    /// </summary>
    /// <value>The dEast.</value>
    IList<double> DeltaEasting { get; }

    /// <summary>
    /// Gets the delta height.
    /// </summary>
    /// <value>The delta height.</value>
    IList<double> DeltaHeight { get; }

    /// <summary>
    /// Gets the d north.
    /// </summary>
    /// <value>The dNorth.</value>
    IList<double> DeltaNorthing { get; }

    /// <summary>
    /// Gets the direction of error.
    /// </summary>
    /// <value>The direction of error.</value>
    double DirectionOfError { get; }

    /// <summary>
    /// Gets the easting misclosure.
    /// </summary>
    /// <value>The easting misclosure.</value>
    double EastingMisclosure { get; }

    /// <summary>
    /// Gets the end azimuth.
    /// </summary>
    /// <value>The end azimuth.</value>
    double EndAzimuth { get; }

    /// <summary>
    /// Gets or sets the height adjustment method.
    /// </summary>
    /// <value>The height adjustment method.</value>
    TPSTraverseBalanceMethod HeightBalanceMethod { get; set; }

    /// <summary>
    /// Gets the elevation misclosure.
    /// </summary>
    /// <value>The elevation misclosure.</value>
    double HeightMisclosure { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is closed loop.
    /// </summary>
    /// <value><c>true</c> if this instance is closed loop; otherwise, <c>false</c>.</value>
    bool IsClosedLoopOnConstrains { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is closed.
    /// </summary>
    /// <value><c>true</c> if this instance is closed; otherwise, <c>false</c>.</value>
    bool IsTraverseClosed { get; set; }

    /// <summary>
    /// Gets the length.
    /// </summary>
    /// <value>The length.</value>
    double Length { get; }

    /// <summary>
    /// Gets the length_ error.
    /// </summary>
    /// <value>The length_ error.</value>
    double LengthError { get; }

    /// <summary>
    /// Gets the length of error.
    /// </summary>
    /// <value>The length of error.</value>
    double LengthOfError { get; }

    /// <summary>
    /// Gets or sets the max angular error.
    /// </summary>
    /// <value>The max angular error.</value>
    double MaxAngularError { get; set; }

    /// <summary>
    /// Gets or sets the max East difference.
    /// </summary>
    /// <value>The max dEast.</value>
    double MaxEastDifference { get; set; }

    /// <summary>
    /// Gets or sets the maximum difference.
    /// </summary>
    /// <value>The maximum difference.</value>
    double MaxHeightDifference { get; set; }

    /// <summary>
    /// Gets or sets the maximum height error.
    /// </summary>
    /// <value>The maximum height error.</value>
    double MaxHeightError { get; set; }

    /// <summary>
    /// Gets or sets the max linear error.
    /// </summary>
    /// <value>The max linear error.</value>
    double MaxLinearError { get; set; }

    /// <summary>
    /// Gets or sets the max North difference.
    /// </summary>
    /// <value>The max dNorth.</value>
    double MaxNorthDifference { get; set; }

    /// <summary>
    /// Gets the northing misclosure.
    /// </summary>
    /// <value>The northing misclosure.</value>
    double NorthingMisclosure { get; }

    /// <summary>
    /// Gets the result points.
    /// </summary>
    /// <value>The result points.</value>
    IList<IPosition> ResultPoints { get; }

    /// <summary>
    /// Gets the length scale factor.
    /// </summary>
    /// <value>The length scale factor.</value>
    double ScaleFactor { get; }

    /// <summary>
    /// Gets the start azimuth.
    /// </summary>
    /// <value>The start azimuth.</value>
    double StartAzimuth { get; }

    /// <summary>
    /// Gets or sets the tolerance residuals distance.
    /// </summary>
    /// <value>The tolerance residuals distance.</value>
    double ToleranceResidualsDistance { get; set; }

    /// <summary>
    /// Gets or sets the tolerance residuals horizontal angle.
    /// </summary>
    /// <value>The tolerance residuals horizontal angle.</value>
    double ToleranceResidualsHorizontalAngle { get; set; }

    /// <summary>
    /// Gets or sets the tolerance residuals vertical angle.
    /// </summary>
    /// <value>The tolerance residuals vertical angle.</value>
    double ToleranceResidualsVerticalAngle { get; set; }

    /// <summary>
    /// Gets the traverse result.
    /// </summary>
    /// <value>The traverse result.</value>
    ITPSTraverseResult TraverseResult { get; }

    /// <summary>
    /// Gets or sets a value indicating whether [use angle adjustment].
    /// </summary>
    /// <value><c>true</c> if [use angle adjustment]; otherwise, <c>false</c>.</value>
    bool UseAngleBalanceMethod { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use end azimuth].
    /// </summary>
    /// <value><c>true</c> if [use end azimuth]; otherwise, <c>false</c>.</value>
    bool UseEndAzimuth { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use height adjustment].
    /// </summary>
    /// <value><c>true</c> if [use height adjustment]; otherwise, <c>false</c>.</value>
    bool UseHeightBalanceMethod { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [apply computed scale].
    /// </summary>
    /// <value><c>true</c> if [apply computed scale]; otherwise, <c>false</c>.</value>
    bool ApplyComputedScale { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use start azimuth].
    /// </summary>
    /// <value><c>true</c> if [use start azimuth]; otherwise, <c>false</c>.</value>
    bool UseStartAzimuth { get; set; }

    /// <summary>
    /// Gets or sets the user end azimuth.
    /// </summary>
    /// <value>The user end azimuth.</value>
    double UserEndAzimuth { get; set; }

    /// <summary>
    /// Gets or sets the user start azimuth.
    /// </summary>
    /// <value>The user start azimuth.</value>
    double UserStartAzimuth { get; set; }

    /// <summary>
    /// Determines whether this instance can calculate the specified TPS traverse adjustment method.
    /// </summary>
    /// <param name="tpsTraverseAdjustmentMethod">The tps traverse adjustment method.</param>
    /// <returns>
    /// 	<c>true</c> if this instance can calculate the specified TPS traverse adjustment method; otherwise, <c>false</c>.
    /// </returns>
    bool CanCalculate(TPSTraverseAdjustmentMethod tpsTraverseAdjustmentMethod);

    /// <summary>
    /// Tries the calculate.
    /// </summary>
    /// <returns></returns>
    bool TryCalculate();

    /// <summary>
    /// Tries the calculate.
    /// </summary>
    /// <param name="method">The method.</param>
    /// <returns></returns>
    bool TryCalculate(TPSTraverseAdjustmentMethod method);

    /// <summary>
    /// Tries the calculate least square.
    /// </summary>
    /// <param name="adjustmentParameter">The adjustment parameter.</param>
    /// <param name="startTechnicalPoint">The start technical point.</param>
    /// <param name="endTechnicalPoint">The end technical point.</param>
    /// <param name="startConstraintTechnicalPoint">The start constraint technical point, must originate from <see cref="ITPSBackSightMeasurement"/> measurement.</param>
    /// <param name="endConstraintTechnicalPoint">The end constraint technical point, must originate from <see cref="ITPSForeSightMeasurement"/> measurement.</param>
    /// <returns></returns>
    bool TryCalculateLeastSquare(IAdjustmentParameter adjustmentParameter, ITechnicalPoint startTechnicalPoint, ITechnicalPoint endTechnicalPoint,
                                 ITechnicalPoint startConstraintTechnicalPoint, ITechnicalPoint endConstraintTechnicalPoint);

    /// <summary>
    /// Tries the update2 d traverse helmert.
    /// </summary>
    /// <returns></returns>
    bool TryUpdateHelmert2DTraverse(IList<ITechnicalPoint> newContributors);

    /// <summary>
    /// Updates the helmert traverse.
    /// </summary>
    /// <param name="startPoint">The start point.</param>
    /// <param name="endPoint">The end point.</param>
    /// <param name="startConstraint">The start constraint.</param>
    /// <param name="endConstraint">The end constraint.</param>
    void UpdateTraverse(IPosition startPoint, IPosition endPoint, IPosition startConstraint, IPosition endConstraint);
  }
}
