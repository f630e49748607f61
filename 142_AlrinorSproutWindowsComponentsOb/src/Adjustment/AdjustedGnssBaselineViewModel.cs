/*
 * Builds a read-only inspector view of one GNSS baseline's adjustment results: the target point,
 * the station and the per-component statistics for DX, DY, DZ and antenna height. Update first
 * sets every double property to NaN, then fills point and station details, and then copies
 * residuals, standard deviations, the t-test and the w-test figures from the baseline's
 * AdjustedResult. NaN stands for "no value" throughout, and later steps test for it. Estimated
 * errors are shown only when a w-test or the 3D t-test exceeds its limit. Adjusted components are
 * derived as observed minus residual.
 */
using Alrinor.Sprout.Dom.Features;
using System;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
  internal sealed partial class
    AdjustedGnssBaselineViewModel : BaseViewModel,
      IDomainObjectContainer,
      ISelectionExtensionProvider
  {
    #region Fields

    /// <summary>
    /// Baseline whose results are shown; Update stops early when it is null.
    /// </summary>
    private readonly IGNSSBaseline gnssBaseline;
    private readonly FastLazy<IObjectReference> objectReference;

    /// <summary>
    /// Limits for the t-test and w-tests; a NaN limit switches off the matching check in Update.
    /// </summary>
    private readonly double tTest3DLimit;
    private readonly double wTestLimit;

    #endregion

    #region Public properties

    public double AdjustedDx { get; private set; }

    public double AdjustedDy { get; private set; }

    public double AdjustedDz { get; private set; }

    public double BnrDx { get; private set; }

    public double BnrDy { get; private set; }

    public double BnrDz { get; private set; }

    #region IDomainObjectContainer Members

    /// <summary>
    /// Exposes the same baseline object through the model's domain-object interface.
    /// </summary>
    public IDomainObject DomainObject =>
      (Alrinor.Sprout.Model.IDomainObject)gnssBaseline;

    #endregion

    #region Implementation of IEntityContainer

    /// <summary>
    /// Always null; the baseline is exposed through Root instead.
    /// </summary>
    public IEntity Entity => null;

    #endregion

    #region Implementation of IEntityContainer

    /// <summary>
    /// Resolved lazily on first read; null when the lazy field itself is null.
    /// </summary>
    public IObjectReference ERef => objectReference?.Value;

    #region IEntityContainer Members

    public IEntity Root => (Alrinor.Sprout.Model.IEntity)gnssBaseline;

    #endregion

    #endregion

    public double EstimatedErrorAntenna { get; private set; }

    public double EstimatedErrorDx { get; private set; }

    public double EstimatedErrorDy { get; private set; }

    public double EstimatedErrorDz { get; private set; }

    public double MDBAntenna { get; private set; }

    public double MdbDx { get; private set; }

    public double MdbDy { get; private set; }

    public double MdbDz { get; private set; }

    public double
      RedundancyDx
    {
      get;
      private set;
    }

    public double RedundancyDy { get; private set; }
    public double RedundancyDz { get; private set; }

    public double ResidualDx { get; private set; }

    public double ResidualDy { get; private set; }

    public double ResidualDz { get; private set; }

    public double StandardDeviationDx { get; private set; }
    public double StandardDeviationDy { get; private set; }
    public double StandardDeviationDz { get; private set; }

    public string StationImageKey { get; private set; }

    public string StationName { get; private set; }

    public IComparable StationSorting { get; private set; }
    public string StationTooltip { get; private set; }

    public string TargetPointImageKey { get; private set; }
    public string TargetPointName { get; private set; }

    public IComparable TargetPointSorting { get; private set; }

    /// <summary>
    /// Assigned on both branches of Update, so the point-role translation is produced only when the
    /// tooltip is read.
    /// </summary>
    private FastLazy<string> targetPointTooltip;

    public string TargetPointTooltip => targetPointTooltip.Value;

    public double TTest { get; private set; }

    public double WTestAntennaHeight { get; private set; }

    public double WTestDx { get; private set; }

    public double WTestDy { get; private set; }

    public double WTestDz { get; private set; }

    #endregion

    #region ISelectionExtensionProvider Members

    /// <summary>
    /// Returns a new extension on each call, flagged read-only so the selection shows the results
    /// without editing.
    /// </summary>
    public object GetSelectionExtension() =>
      new AdjustmentResultSelectionExtension
      {
        IsReadOnlyMode = true
      };

    #endregion

    /// <summary>
    /// Recomputes all displayed values from gnssBaseline and its AdjustedResult.
    /// </summary>
    private void Update()
    {
      // Resetting first keeps values from an earlier result from surviving when the current result
      // lacks them; the later NaN checks rely on this.
      EstimatedErrorAntenna = double.NaN;
      MDBAntenna = double.NaN;
      ResidualDx = double.NaN;
      ResidualDy = double.NaN;
      ResidualDz = double.NaN;
      StandardDeviationDx = double.NaN;
      StandardDeviationDy = double.NaN;
      StandardDeviationDz = double.NaN;
      WTestDx = double.NaN;
      WTestDy = double.NaN;
      WTestDz = double.NaN;
      WTestAntennaHeight = double.NaN;
      TTest = double.NaN;
      AdjustedDx = double.NaN;
      AdjustedDy = double.NaN;
      AdjustedDz = double.NaN;
      MdbDx = double.NaN;
      RedundancyDx = double.NaN;
      BnrDx = double.NaN;
      EstimatedErrorDx = double.NaN;
      MdbDy = double.NaN;
      RedundancyDy = double.NaN;
      BnrDy = double.NaN;
      EstimatedErrorDy = double.NaN;
      MdbDz = double.NaN;
      RedundancyDz = double.NaN;
      BnrDz = double.NaN;
      EstimatedErrorDz = double.NaN;

      if (gnssBaseline is null)
        return;

      // Without an abstract point the target name, sorting and image key are not assigned, and the
      // tooltip becomes empty.
      var technicalPoint = gnssBaseline.TargetTechnicalPoint();
      if (technicalPoint?.AbstractPoint is not null)
      {
        // The assignment sets TargetPointName and passes the same id to CreateSorting.
        TargetPointSorting =
          CreateSorting(
            TargetPointName =
              gnssBaseline.TargetPointId());
        TargetPointImageKey =
          ((EntityRepresentation) gnssBaseline
            .Representation())
          .ImageKey;

        targetPointTooltip =
          EnumTranslationProvider.GetLazyTranslation(
            technicalPoint.PointRole);
      }
      else
        targetPointTooltip = FastLazy.Empty;

      // Matches only a GNSS instrument setup whose technical point has an abstract point;
      // otherwise the station properties are not assigned here and keep their earlier values.
      if ((gnssBaseline as IMeasurement)?.Source is IGNSSInstrumentSetup {
        TechnicalPoint: { AbstractPoint: not null }
      } instrumentSetup)
      {
        StationSorting =
          CreateSorting(
            StationName = instrumentSetup.PointId());
        StationImageKey =
          ((EntityRepresentation) instrumentSetup
            .Representation())
            .ImageKey;
        StationTooltip =
          ((EntityRepresentation) instrumentSetup
            .Representation()).Label;
      }

      // With no adjustment result only the point and station details are filled, and all numbers
      // stay NaN.
      if (gnssBaseline.AdjustedResult is not
        { } adjustmentResult)
        return;

      // Each residual is copied only when its component is present; a missing component keeps NaN,
      // which later leaves the adjusted value NaN as well.
      if (adjustmentResult.Residuals is { } residuals)
      {
        if (residuals.TryGetValue(
          ObservationKind.DX,
          out var residual))
          ResidualDx = residual.Value;

        if (residuals.TryGetValue(
          ObservationKind.DY,
          out residual))
          ResidualDy = residual.Value;

        if (residuals.TryGetValue(
          ObservationKind.DZ,
          out residual))
          ResidualDz = residual.Value;
      }

      StandardDeviationDx =
        adjustmentResult.StandardDeviationAdjustedDX;
      StandardDeviationDy =
        adjustmentResult.StandardDeviationAdjustedDY;
      StandardDeviationDz =
        adjustmentResult.StandardDeviationAdjustedDZ;

      // TTest stays NaN unless the test kind is ok.
      if (adjustmentResult.TTest
        is { TTestKind: TTestKind.ok } tTest)
        TTest = tTest.TTestValue;

      // Example: a limit of 3.0 and a TTest of -3.4 give |-3.4| > 3.0, so the test fails; a NaN on
      // either side yields false.
      var tTestFailed =
        !double.IsNaN(tTest3DLimit)
        && !double.IsNaN(TTest)
        && System.Math.Abs(TTest) > tTest3DLimit;

      if (adjustmentResult.WTests is { } wTests)
      {
        // Skips components with near-zero redundancy (|r| ≤ 1e-5) or a BNR of 1000 or more,
        // leaving all four values NaN; for example, a redundancy of 0.000003 is skipped.
        if (wTests.TryGetValue(
          ObservationKind.DX,
          out var wTest)
          && System.Math.Abs(wTest.RedundancyValue) > 1e-5
          && System.Math.Abs(wTest.BNR) < 1000)
        {
          WTestDx = wTest.WTestValue;
          MdbDx = wTest.MDB;
          RedundancyDx =
            wTest.RedundancyValue;
          BnrDx = wTest.BNR;
          // && binds tighter than ||, so this reads as (limit set and |W| above it) or t-test
          // failed; with a limit of 3.29, a W of 2.0 and a failed t-test, the estimated error is
          // still shown.
          if (!double.IsNaN(wTestLimit)
            && System.Math.Abs(WTestDx) > wTestLimit
            || tTestFailed)
            EstimatedErrorDx =
              wTest.WTestEstimatedError;
        }

        // Same filter and error rule as DX.
        if (wTests.TryGetValue(
          ObservationKind.DY,
          out wTest)
          && System.Math.Abs(wTest.RedundancyValue) > 1e-5
          && System.Math.Abs(wTest.BNR) < 1000)
        {
          WTestDy = wTest.WTestValue;
          MdbDy = wTest.MDB;
          RedundancyDy =
            wTest.RedundancyValue;
          BnrDy = wTest.BNR;
          if (!double.IsNaN(wTestLimit)
            && System.Math.Abs(WTestDy) > wTestLimit
            || tTestFailed)
            EstimatedErrorDy =
              wTest.WTestEstimatedError;
        }

        // Same filter and error rule as DX.
        if (wTests.TryGetValue(
          ObservationKind.DZ,
          out wTest)
          && System.Math.Abs(wTest.RedundancyValue) > 1e-5
          && System.Math.Abs(wTest.BNR) < 1000)
        {
          WTestDz = wTest.WTestValue;
          MdbDz = wTest.MDB;
          RedundancyDz =
            wTest.RedundancyValue;
          BnrDz = wTest.BNR;
          if (!double.IsNaN(wTestLimit)
            && System.Math.Abs(WTestDz) > wTestLimit
            || tTestFailed)
            EstimatedErrorDz =
              wTest.WTestEstimatedError;
        }

        // Antenna height stores no redundancy or BNR, and its estimated error depends only on the
        // w-test limit, not on the t-test.
        if (wTests.TryGetValue(
          ObservationKind.AntennaHeight,
          out wTest)
          && System.Math.Abs(wTest.RedundancyValue) > 1e-5
          && System.Math.Abs(wTest.BNR) < 1000)
        {
          WTestAntennaHeight = wTest.WTestValue;
          MDBAntenna = wTest.MDB;
          if (!double.IsNaN(wTestLimit)
            && System.Math.Abs(WTestAntennaHeight) > wTestLimit)
            EstimatedErrorAntenna =
              wTest.WTestEstimatedError;
        }
      }

      // Adjusted value is observed minus residual; for example, DX 100.000 with a residual of
      // 0.004 gives 99.996.
      if (!double.IsNaN(ResidualDx))
        AdjustedDx = gnssBaseline.DX - ResidualDx;

      if (!double.IsNaN(ResidualDy))
        AdjustedDy =
          gnssBaseline.DY - ResidualDy;

      if (!double.IsNaN(ResidualDz))
        AdjustedDz =
          gnssBaseline.DZ - ResidualDz;
    }

    /// <summary>
    /// Wraps the baseline, cast to the model entity interface, in a new object reference.
    /// </summary>
    private IObjectReference CreateObjectReference() =>
      ObjectReference.Create((Alrinor.Sprout.Model.IEntity)gnssBaseline);
  }
}
