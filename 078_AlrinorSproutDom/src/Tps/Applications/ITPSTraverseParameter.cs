namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication</para>
    /// </summary>
    [MetadataTypeAttribute(typeof(TPSTraverseParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface ITPSTraverseParameter : IMetadataProvider, IEquatable<ITPSTraverseParameter>
    {
        /// <summary>
        /// Gets or sets the adjustment method to be used.
        /// </summary>
        /// <value>The adjustment method.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     Value is invalid.
        /// </exception>
        TPSTraverseAdjustmentMethod AdjustmentMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the method used for horizontal angle balance.
        /// </summary>
        /// <value>The angle balance method.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     Value is invalid.
        /// </exception>
        TPSTraverseBalanceMethod AngleBalanceMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the method used for height balance.
        /// </summary>
        /// <value>The height balance method.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     Value is invalid.
        /// </exception>
        TPSTraverseBalanceMethod HeightBalanceMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether [computed scale] should be applied.
        /// </summary>
        /// <value><c>true</c> if [computed scale] should be applied; otherwise, <c>false</c>.</value>
        bool ApplyComputedScale
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether [traverse data review] should be used.
        /// </summary>
        /// <value><c>true</c> if [traverse data review] should be used; otherwise, <c>false</c>.</value>
        bool UseTraverseDataReview
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the horizontal angle residual.
        /// </summary>
        /// <value>The horizontal angle residual.</value>
        double HorizontalAngleResidual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the vertical angle residual.
        /// </summary>
        /// <value>The vertical angle residual.</value>
        double VerticalAngleResidual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the slope distance residual.
        /// </summary>
        /// <value>The slope distance residual.</value>
        double SlopeDistanceResidual
        {
            get;
            set;
        }

        double DistanceDifference { get; set; }

        /// <summary>
        /// Determines whether position tolerance checks should be used.
        /// </summary>
        /// <value><c>true</c> if position tolerance checks should be used; otherwise, <c>false</c>.</value>
        bool UsePositionToleranceChecks
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum distance error.
        /// </summary>
        /// <value>The maximum distance error.</value>
        double MaxDistanceError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum angle error.
        /// </summary>
        /// <value>The maximum angle error.</value>
        double MaxAngleError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minimum accuracy2 d.
        /// </summary>
        /// <value>The minimum accuracy2 d.</value>
        double MinAccuracy2D
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether [station review] should be used.
        /// </summary>
        /// <value><c>true</c> if [station review] should be used; otherwise, <c>false</c>.</value>
        bool UseStationReview
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the easting residual.
        /// </summary>
        /// <value>The easting residual.</value>
        double EastingResidual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the northing residual.
        /// </summary>
        /// <value>The northing residual.</value>
        double NorthingResidual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height residual.
        /// </summary>
        /// <value>The height residual.</value>
        double HeightResidual
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether [height tolerance checks] should be used.
        /// </summary>
        /// <value><c>true</c> if [height tolerance checks] should be used; otherwise, <c>false</c>.</value>
        bool UseHeightToleranceChecks
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum height error.
        /// </summary>
        /// <value>The maximum height error.</value>
        double MaxHeightError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minimum accuracy1 d.
        /// </summary>
        /// <value>The minimum accuracy1 d.</value>
        double MinAccuracy1D
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start point of traverse as a uuid.
        /// </summary>
        /// <value>The start point.</value>
        string StartPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start backsight point as a uuid.
        /// </summary>
        /// <value>The start backsight point.</value>
        string StartBacksightPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end point of traverse as a uuid.
        /// </summary>
        /// <value>The end point.</value>
        string EndPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end foresight point as a uuid.
        /// </summary>
        /// <value>The end foresight point.</value>
        string EndForesightPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the closing point as a uuid.
        /// </summary>
        /// <value>The closing point.</value>
        string ClosingPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the distance balance should be applied.
        /// </summary>
        /// <value>The distance balance.</value>
        bool ApplyDistanceBalance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the calculation method to be used.
        /// </summary>
        /// <value>The calculation method.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     Value is invalid.
        /// </exception>
        TPSTraverseCalculationMethod CalculationMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Flag indicating whether the curvature correction is to be applied.
        /// </summary>
        /// <value>The curvature correction flag.</value>
        bool ApplyCurvatureCorrection
        {
            get;
            set;
        }

        /// <summary>
        /// Height difference between start and end
        /// (if startPoint != endPoint).
        /// </summary>
        double DeltaHeightDifference
        {
            get;
            set;
        }

  } // public interface ITPSTraverseParameter
} // namespace Alrinor.Sprout.Dom.Tps.Applications
