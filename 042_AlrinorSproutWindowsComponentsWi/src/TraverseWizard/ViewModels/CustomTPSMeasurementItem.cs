/*
 * Fills one row of the traverse wizard's measurement list from a measurement and its adjustment
 * result. SetTpsMeasurement first resets the point ids, date and every figure, then copies in the
 * relative error ellipse, residuals, standard deviations and the per-observation w-test
 * statistics. Distance values go to either the horizontal or the slope columns, chosen by the
 * item's dimension kind. Adjusted observations are derived last, and only for TPS measurements, by
 * subtracting each residual from the raw observation. The getters return whatever the last call to
 * SetTpsMeasurement stored; point image keys and tooltips are lazy, so their lookups run only when
 * first read.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Adjustment;
	using Alrinor.Sprout.Dom.Tps;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using Alrinor.Sprout.Workspace;
	using System;

	internal partial class CustomTPSMeasurementItem : DomainItemViewModel
	{
	  /// <summary>
	  /// Stays NaN unless the measurement is a TPS measurement and the matching residual was found;
	  /// it is derived at the end of SetTpsMeasurement.
	  /// </summary>
	  public double AdjustedHorizontalAngle { get; private set; }

	  public double AdjustedHorizontalDistance { get; private set; }

	  public double AdjustedSlopeDistance { get; private set; }

	  public double AdjustedVerticalAngle { get; private set; }

	  /// <summary>
	  /// Like the Mdb, Redundancy and WTest values, this comes from the w-test of the matching
	  /// observation kind and stays NaN when that test is absent.
	  /// </summary>
	  public double BnrHorizontalAngle { get; private set; }

	  public double BnrHorizontalDistance { get; private set; }

	  public double BnrSlopeDistance { get; private set; }

    public double BnrVerticalAngle { get; private set; }

	  /// <summary>
	  /// Returns the measurement's date, or DateTime.MinValue when no measurement was given.
	  /// </summary>
	  public override DateTime DateTime
	  {
	    get
	    {
	      return this.dateTime;
	    }
	  }

	  /// <summary>
	  /// Set only when the magnitude of the matching w-test value exceeds the limit, so a value
	  /// that is not NaN marks an observation that failed the test.
	  /// </summary>
	  public double EstimatedErrorHorizontalAngle { get; private set; }

	  public double EstimatedErrorHorizontalDistance { get; private set; }

	  public double EstimatedErrorSlopeDistance { get; private set; }

	  public double EstimatedErrorVerticalAngle { get; private set; }

	  /// <summary>
	  /// Empty until SetTpsMeasurement reads the measurement's source point id.
	  /// </summary>
	  public string FromPointId { get; set; }

	  /// <summary>
	  /// The first read of Value runs the representation lookup for the source point chosen in
	  /// SetTpsMeasurement.
	  /// </summary>
	  public string FromPointImageKey
	  {
	    get
	    {
	      return this.fromPointImageKey.Value;
	    }
	  }

	  /// <summary>
	  /// Translation of the source point's role, resolved lazily.
	  /// </summary>
	  public string FromPointTooltip
	  {
	    get
	    {
	      return this.fromPointTooltip.Value;
	    }
	  }

	  public double MdbHorizontalAngle { get; private set; }

	  public double MdbHorizontalDistance { get; private set; }

	  public double MdbSlopeDistance { get; private set; }

	  public double MdbVerticalAngle { get; private set; }

	  public double RedundancyHorizontalAngle { get; private set; }

	  public double RedundancyHorizontalDistance { get; private set; }

	  public double RedundancySlopeDistance { get; private set; }

    public double RedundancyVerticalAngle { get; private set; }

	  /// <summary>
	  /// A distance residual fills only one of the two distance columns, picked by dimension kind.
	  /// </summary>
	  public double ResidualHorizontalAngle { get; private set; }

	  public double ResidualHorizontalDistance { get; private set; }

	  public double ResidualSlopeDistance { get; private set; }

	  public double ResidualVerticalAngle { get; private set; }

    /// <summary>
    /// Copied directly from the adjusted result; stays NaN only when there is no result.
    /// </summary>
    public double RelativeEllipseOrientation { get; private set; }

    public double RelativeEllipseSdHeight { get; private set; }

    public double RelativeEllipseSemiMajorAxis { get; private set; }

    public double RelativeEllipseSemiMinorAxis { get; private set; }

	  /// <summary>
	  /// Taken from the adjusted result without a dimension check, so both distance deviations can
	  /// be set at the same time.
	  /// </summary>
	  public double StandardDeviationHorizontalAngle { get; private set; }

    public double StandardDeviationHorizontalDistance { get; private set; }

    public double StandardDeviationSlopeDistance { get; private set; }

    public double StandardDeviationVerticalAngle { get; private set; }

	  public string ToPointId { get; set; }

	  public string ToPointImageKey
	  {
	    get
	    {
	      return this.toPointImageKey.Value;
	    }
	  }

	  public string ToPointTooltip
	  {
	    get
	    {
	      return this.toPointTooltip.Value;
	    }
	  }

	  /// <summary>
	  /// Returns false as soon as any estimated error is set, which only happens for a w-test above
	  /// the limit; when all four are NaN, it returns null.
	  /// </summary>
	  public bool? WTestValuesAreInTolerance
	  {
	    get
	    {
	      if (!double.IsNaN(this.EstimatedErrorHorizontalAngle) || !double.IsNaN(this.EstimatedErrorHorizontalDistance) || !double.IsNaN(this.EstimatedErrorSlopeDistance) || !double.IsNaN(this.EstimatedErrorVerticalAngle))
	      {
	        return false;
	      }

	      return null;
	    }
	  }

	  public double WTestHorizontalAngle { get; private set; }

	  public double WTestHorizontalDistance { get; private set; }

	  public double WTestSlopeDistance { get; private set; }

    public double WTestVerticalAngle { get; private set; }

    /// <summary>
    /// Builds the whole row state in a fixed order: endpoints, a full reset, ids and date, then
    /// result figures. A missing adjusted result or a non-TPS measurement ends the call early,
    /// leaving the later figures as NaN.
    /// </summary>
    private void SetTpsMeasurement(IMeasurement measurement)
    {
      this.FromPointId = string.Empty;

      // A preset source point takes precedence over the measurement's own source. The lambdas
      // below capture this local, so the lazies keep resolving this point.
      ITechnicalPoint fromTechnicalPoint = this.sourceTechnicalPoint ?? measurement.Source.TechnicalPoint;

      // The lookup through the document context runs when FromPointImageKey is first read, not
      // here.
      this.fromPointImageKey = new FastLazy<string>(() => (string)this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(fromTechnicalPoint).ImageKey);
      this.fromPointTooltip = EnumTranslationProvider.GetLazyTranslation(fromTechnicalPoint.PointRole);
      this.ToPointId = string.Empty;

      ITechnicalPoint toTechnicalPoint = this.targetTechnicalPoint ?? measurement.Target.TechnicalPoint;

      this.toPointImageKey = new FastLazy<string>(() => (string)this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(toTechnicalPoint).ImageKey);
      this.toPointTooltip = EnumTranslationProvider.GetLazyTranslation(toTechnicalPoint.PointRole);

      // Every figure is reset before filling. When the item is reused, no numbers from a previous
      // measurement remain, and any value the result does not supply shows as NaN.
      this.dateTime = DateTime.MinValue;

      this.RelativeEllipseOrientation = double.NaN;
      this.RelativeEllipseSdHeight = double.NaN;
      this.RelativeEllipseSemiMajorAxis = double.NaN;
      this.RelativeEllipseSemiMinorAxis = double.NaN;
      this.ResidualHorizontalAngle = double.NaN;
      this.ResidualSlopeDistance = double.NaN;
      this.ResidualHorizontalDistance = double.NaN;
      this.ResidualVerticalAngle = double.NaN;
      this.StandardDeviationHorizontalAngle = double.NaN;
      this.StandardDeviationSlopeDistance = double.NaN;
      this.StandardDeviationHorizontalDistance = double.NaN;
      this.StandardDeviationVerticalAngle = double.NaN;
      this.WTestHorizontalAngle = double.NaN;
      this.WTestSlopeDistance = double.NaN;
      this.WTestHorizontalDistance = double.NaN;
      this.WTestVerticalAngle = double.NaN;
      this.AdjustedHorizontalAngle = double.NaN;
      this.AdjustedSlopeDistance = double.NaN;
      this.AdjustedHorizontalDistance = double.NaN;
      this.AdjustedVerticalAngle = double.NaN;
      this.MdbHorizontalAngle = double.NaN;
      this.RedundancyHorizontalAngle = double.NaN;
      this.BnrHorizontalAngle = double.NaN;
      this.MdbVerticalAngle = double.NaN;
      this.RedundancyVerticalAngle = double.NaN;
      this.BnrVerticalAngle = double.NaN;
      this.MdbSlopeDistance = double.NaN;
      this.RedundancySlopeDistance = double.NaN;
      this.BnrSlopeDistance = double.NaN;
      this.MdbSlopeDistance = double.NaN;
      this.RedundancySlopeDistance = double.NaN;
      this.BnrSlopeDistance = double.NaN;
      this.MdbHorizontalDistance = double.NaN;
      this.RedundancyHorizontalDistance = double.NaN;
      this.BnrHorizontalDistance = double.NaN;
      this.EstimatedErrorHorizontalAngle = double.NaN;
      this.EstimatedErrorVerticalAngle = double.NaN;
      this.EstimatedErrorSlopeDistance = double.NaN;
      this.EstimatedErrorHorizontalDistance = double.NaN;

      if (measurement == null)
      {
        return;
      }

      // From here on, ids and date reflect the measurement, even if no adjusted result follows.
      this.FromPointId = (string)measurement.SourcePointId();
      this.ToPointId = (string)measurement.TargetPointId();
      this.dateTime = measurement.DateTime;

      // The direct cast lets null through, but it throws if the result is of another type.
      var adjustedResult = (IAdjustedMeasurementResult)measurement.AdjustedResult;

      // Without an adjusted result, the row shows only ids and date, and all figures stay NaN.
      if (adjustedResult == null)
      {
        return;
      }

      this.RelativeEllipseOrientation = adjustedResult.RelativeErrorEllipsePsi;
      this.RelativeEllipseSemiMajorAxis = adjustedResult.RelativeErrorEllipseMajorRadius;
      this.RelativeEllipseSemiMinorAxis = adjustedResult.RelativeErrorEllipseMinorRadius;
      this.RelativeEllipseSdHeight = adjustedResult.RelativeErrorEllipseStandardDeviationHeight;

      System.Collections.Generic.Dictionary<ObservationKind, IResidual> residuals = adjustedResult.Residuals;

      if (residuals != null)
      {
        IResidual residual;

        // Each observation kind is looked up on its own, so a missing kind leaves only its own
        // column as NaN.
        if (residuals.TryGetValue(ObservationKind.Direction, out residual))
        {
          this.ResidualHorizontalAngle = residual.Value;
        }

        if (residuals.TryGetValue(ObservationKind.Distance, out residual))
        {
          // Only XY and XYZ are mapped; for any other dimension kind, the distance residual is not
          // shown.
          DimensionKind dimension = this.dimensionKind;

          if (dimension == DimensionKind.XY)
          {
            this.ResidualHorizontalDistance = residual.Value;
          }
          else if (dimension == DimensionKind.XYZ)
          {
            this.ResidualSlopeDistance = residual.Value;
          }
        }

        if (residuals.TryGetValue(ObservationKind.ZenithAngle, out residual))
        {
          this.ResidualVerticalAngle = residual.Value;
        }
      }

      // Copied as given, so NaN from the result passes through unchanged.
      this.StandardDeviationHorizontalAngle = adjustedResult.StandardDeviationAdjustedHz;
      this.StandardDeviationSlopeDistance = adjustedResult.StandardDeviationAdjustedSlopeDistance;
      this.StandardDeviationHorizontalDistance = adjustedResult.StandardDeviationAdjustedHorizontalDistance;
      this.StandardDeviationVerticalAngle = adjustedResult.StandardDeviationAdjustedVerticalAngle;

      // Without w-tests, the Mdb, redundancy, BNR, w-test and estimated-error values all stay NaN.
      if (adjustedResult.WTests != null)
      {
        IWTest wTest;

        if (adjustedResult.WTests.TryGetValue(ObservationKind.Direction, out wTest))
        {
          this.WTestHorizontalAngle = wTest.WTestValue;
          this.MdbHorizontalAngle = wTest.MDB;
          this.RedundancyHorizontalAngle = wTest.RedundancyValue;
          this.BnrHorizontalAngle = wTest.BNR;

          // For example, with a limit of 3.0, a w-test value of -3.5 gives 3.5 > 3.0, so the
          // estimated error is copied; a value of 2.0 leaves it NaN. A NaN limit disables this for
          // every observation.
          if (!double.IsNaN(this.wTestLimit) && Math.Abs(this.WTestHorizontalAngle) > this.wTestLimit)
          {
            this.EstimatedErrorHorizontalAngle = wTest.WTestEstimatedError;
          }
        }

        if (adjustedResult.WTests.TryGetValue(ObservationKind.Distance, out wTest))
        {
          DimensionKind dimension = this.dimensionKind;

          // Same XY-to-horizontal, XYZ-to-slope mapping as for the residuals, so a distance's
          // w-test lands in the same pair of columns as its residual.
          if (dimension == DimensionKind.XY)
          {
            this.WTestHorizontalDistance = wTest.WTestValue;
            this.MdbHorizontalDistance = wTest.MDB;
            this.RedundancyHorizontalDistance = wTest.RedundancyValue;
            this.BnrHorizontalDistance = wTest.BNR;

            if (!double.IsNaN(this.wTestLimit) && Math.Abs(this.WTestHorizontalDistance) > this.wTestLimit)
            {
              this.EstimatedErrorHorizontalDistance = wTest.WTestEstimatedError;
            }
          }
          else if (dimension == DimensionKind.XYZ)
          {
            this.WTestSlopeDistance = wTest.WTestValue;
            this.MdbSlopeDistance = wTest.MDB;
            this.RedundancySlopeDistance = wTest.RedundancyValue;
            this.BnrSlopeDistance = wTest.BNR;

            if (!double.IsNaN(this.wTestLimit) && Math.Abs(this.WTestSlopeDistance) > this.wTestLimit)
            {
              this.EstimatedErrorSlopeDistance = wTest.WTestEstimatedError;
            }
          }
        }

        // The zenith-angle test fills the vertical-angle columns.
        if (adjustedResult.WTests.TryGetValue(ObservationKind.ZenithAngle, out wTest))
        {
          this.WTestVerticalAngle = wTest.WTestValue;
          this.MdbVerticalAngle = wTest.MDB;
          this.RedundancyVerticalAngle = wTest.RedundancyValue;
          this.BnrVerticalAngle = wTest.BNR;

          if (!double.IsNaN(this.wTestLimit) && Math.Abs(this.WTestVerticalAngle) > this.wTestLimit)
          {
            this.EstimatedErrorVerticalAngle = wTest.WTestEstimatedError;
          }
        }
      }

      // Only TPS measurements carry raw observations to derive adjusted values from. Other kinds
      // return here with their residuals and statistics already set.
      ITPSMeasurement tpsMeasurement = measurement as ITPSMeasurement;

      if (tpsMeasurement == null)
      {
        return;
      }

      // Adjusted equals observed minus residual. For example, an observed horizontal angle of
      // 100.0 with a residual of 0.002 gives 99.998. A missing residual leaves the adjusted value
      // NaN.
      if (!double.IsNaN(this.ResidualHorizontalAngle))
      {
        this.AdjustedHorizontalAngle = tpsMeasurement.HorizontalAngle - this.ResidualHorizontalAngle;
      }

      if (!double.IsNaN(this.ResidualSlopeDistance))
      {
        this.AdjustedSlopeDistance = tpsMeasurement.SlopeDistance - this.ResidualSlopeDistance;
      }

      if (!double.IsNaN(this.ResidualHorizontalDistance))
      {
        // The horizontal distance is not a raw observation, so it is computed approximately from
        // the measurement before the residual is subtracted.
        this.AdjustedHorizontalDistance = tpsMeasurement.CalculateApproximateHorizontalDistance() - this.ResidualHorizontalDistance;
      }

      // The vertical angle uses the zenith-angle residual found earlier.
      if (!double.IsNaN(this.ResidualVerticalAngle))
      {
        this.AdjustedVerticalAngle = tpsMeasurement.VerticalAngle - this.ResidualVerticalAngle;
      }
    }
	}
}
