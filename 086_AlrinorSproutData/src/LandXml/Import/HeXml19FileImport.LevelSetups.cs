using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Math.Units;
using PointType = Alrinor.Sprout.Data.LandXml.V12.PointType;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml19FileImport : LandXml12FileImport
  {
    #region methods

    #region create methods

    /// <summary>
    /// Builds a setup from one instrument record, fills its check results, then adds one
    /// measurement per raw observation; returns null for a null record.
    /// </summary>
#if OTHER_DOMAIN_VERSION // CreateLevelSetup inner guard left no return, levelSetupResult guarded above
    private ILevelSetup CreateLevelSetup(HexagonLandXMLSurveyLevelSetupsLevelSetup hexagonLevelSetup, ILevelLineApplication leveLineApplication)
    {
      if (hexagonLevelSetup == null) return null;

      // Calculate setup result
#if OTHER_DOMAIN_VERSION // LevelSetup.Name
      var result = new LevelSetup { Name = hexagonLevelSetup.name, Result = new LevelSetupResult() };
#endif

      var startPoint = (PointType)hexagonLevelSetup.InstrumentPoint;
      if (!string.IsNullOrEmpty(startPoint?.pntRef))
      {
#if OTHER_DOMAIN_VERSION // result guarded above
        result.TechnicalPoint = GetTechnicalPoint(startPoint.pntRef);
#endif
        // The setup name falls back to the record name when the referenced point is unknown or
        // unnamed.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Name, LevelSetup.Name
        if (!string.IsNullOrEmpty(result.TechnicalPoint?.Name))
          result.Name = result.TechnicalPoint.Name;
#endif
      }

      // The exchange time carries no zone, so it is tagged as local time.
#if OTHER_DOMAIN_VERSION // result guarded above
      if (hexagonLevelSetup.OccupationDateTimeSpecified) result.DateTime = DateTime.SpecifyKind((DateTime)hexagonLevelSetup.OccupationDateTime, DateTimeKind.Local);
#endif

#if OTHER_DOMAIN_VERSION // result guarded above
      var levelSetupResult = (ILevelSetupResult)result.Result;
#endif
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.BoundaryDifferenceHeight
      if (hexagonLevelSetup.botHeightDiffSpecified) levelSetupResult.BoundaryDifferenceHeight = hexagonLevelSetup.botHeightDiff.ToDistance(HeightUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.HorizontalLength
      if (hexagonLevelSetup.botHzDiffSpecified) levelSetupResult.HorizontalLength = hexagonLevelSetup.botHzDiff.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.CollimationErrorResult
      if (hexagonLevelSetup.checkF1F2Specified) levelSetupResult.CollimationErrorResult = hexagonLevelSetup.checkF1F2.ToDistance(HeightUnit);
#endif
      // Overwrites BoundaryDifferenceHeight set from botHeightDiff; heightDiffStation, checked
      // below, wins over both when present.
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.BoundaryDifferenceHeight
      if (hexagonLevelSetup.checkStationSpecified) levelSetupResult.BoundaryDifferenceHeight = hexagonLevelSetup.checkStation.ToDistance(HeightUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.SumOfBackwardMinusSumOfForwardMeasurements
      if (hexagonLevelSetup.checkAllStationsSpecified) levelSetupResult.SumOfBackwardMinusSumOfForwardMeasurements = hexagonLevelSetup.checkAllStations.ToDistance(HeightUnit);
#endif
      if (hexagonLevelSetup.distanceBalanceSpecified) levelSetupResult.StationDistanceBalance = hexagonLevelSetup.distanceBalance.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.BoundaryDifferenceDistance
      if (hexagonLevelSetup.distanceStationSpecified) levelSetupResult.BoundaryDifferenceDistance = hexagonLevelSetup.distanceStation.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.StationHeightBalance
      if (hexagonLevelSetup.heightBalanceSpecified) levelSetupResult.StationHeightBalance = hexagonLevelSetup.heightBalance.ToDistance(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.BoundaryDifferenceHeight
      if (hexagonLevelSetup.heightDiffStationSpecified) levelSetupResult.BoundaryDifferenceHeight = hexagonLevelSetup.heightDiffStation.ToDistance(HeightUnit);
#endif

      // Go through level sights
#if OTHER_DOMAIN_VERSION // result guarded above
      if (hexagonLevelSetup.LevelRawObservations == null) return result;
#endif
      var levelRawObservations = hexagonLevelSetup.LevelRawObservation;
      var levelTargets = new Dictionary<string, ILevelTarget>();
      foreach (var hexagonLevelRawObservation in levelRawObservations)
      {
        ILevelInstrumentInfo instrumentInfo;
        var levelMeasurement = CreateLevelMeasurement(hexagonLevelRawObservation, leveLineApplication, levelTargets, out instrumentInfo);
#if OTHER_DOMAIN_VERSION // result guarded above
        ProcessLevelMeasurement(levelMeasurement, result);
#endif
        // The first observation that supplies instrument info sets it for the whole setup.
#if OTHER_DOMAIN_VERSION // result guarded above
        if (result.InstrumentInfo == null) result.InstrumentInfo = instrumentInfo;
#endif
      }

#if OTHER_DOMAIN_VERSION // result guarded above
      return result;
#endif
    }
#endif

    /// <summary>
    /// Returns null when neither the coefficient nor the temperature is present, so no empty
    /// correction is created.
    /// </summary>
    private ILevelStaffCorrection CreateLevelStaffCorrection(HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection)
    {
      if (hexagonLevelCorrection == null) return null;
      if (!hexagonLevelCorrection.expansionCoeffSpecified && !hexagonLevelCorrection.temperatureSpecified) return null;
      var levelStaffCorrection = new LevelStaffCorrection();
      if (hexagonLevelCorrection.expansionCoeffSpecified) levelStaffCorrection.ExpansionCoefficient = hexagonLevelCorrection.expansionCoeff;
      if (hexagonLevelCorrection.temperatureSpecified) levelStaffCorrection.Temperature = hexagonLevelCorrection.temperature.ToTemperature(TemperatureUnit);
      return levelStaffCorrection;
    }

    private void GetAndProcessLevelLineApplication(HexagonLandXMLApplicationResultsApplicationGeneric hexagonLevelLineApplication)
    {
      if (hexagonLevelLineApplication == null) return;
      if (hexagonLevelLineApplication.GenericApplResult == null) return;
      var balanceMethod = LevelLineBalanceMethod.None;
      var levelLineTolerance = double.NaN;
      var name = string.Empty;
      var result = default(LevelLineApplication);
      var levelLineParameter = default(ILevelLineParameter);
      var levelLineResult = default(ILevelLineResult);
      foreach (var hexagonLevelLineApplicationGenericApplResult in hexagonLevelLineApplication.GenericApplResult)
      {
        var applResultType = hexagonLevelLineApplicationGenericApplResult.ApplResultType;
        if ("LevelLineTolerance".Equals(applResultType))
        {
          double value;
          // An unparsable tolerance leaves the value as NaN, which skips the tolerance update
          // below.
#if OTHER_DOMAIN_VERSION // ExchangeFormatInfo missing
          if (double.TryParse(hexagonLevelLineApplicationGenericApplResult.value, System.Globalization.NumberStyles.Any, ExchangeFormatInfo, out value))
          {
            levelLineTolerance = value.ToDistance(LinearUnit);
          }
#endif

          continue;
        }

        if ("BalanceType".Equals(applResultType))
        {
          switch (hexagonLevelLineApplicationGenericApplResult.value)
          {
            case "HeightBalance":
              balanceMethod = LevelLineBalanceMethod.HeightBalance;
              break;
            case "StationBalance":
              balanceMethod = LevelLineBalanceMethod.StationBalance;
              break;
          }

          continue;
        }

        // Any result type other than tolerance or balance is taken as the line name; when several
        // appear, the last one is used.
        name = hexagonLevelLineApplicationGenericApplResult.value;
      }

      // Settings apply only to a level line already registered under this name; unknown or missing
      // names are ignored.
      if (string.IsNullOrEmpty(name)) return;
      if (!LevelLineApplications.TryGetValue(name, out result)) return;
      levelLineParameter = (ILevelLineParameter)result.Parameter;
      levelLineResult = (ILevelLineResult)result.Result;

      if (balanceMethod != LevelLineBalanceMethod.None)
      {
        if (levelLineParameter != null)
          levelLineParameter.BalanceMethod = balanceMethod;

        if (levelLineResult != null)
          levelLineResult.UsedBalanceMethod = balanceMethod;
      }

      // NaN marks that no valid tolerance was read.
      if (!double.IsNaN(levelLineTolerance))
      {
        if (levelLineParameter != null)
        {
          levelLineParameter.MaxLevelLineTolerance = levelLineTolerance;
          // Setting a tolerance also turns on correction of date-time differences between setups.
#if OTHER_DOMAIN_VERSION // ILevelLineParameter.CorrectDifferencesInDateTimeSetups
          levelLineParameter.CorrectDifferencesInDateTimeSetups = true;
#endif
        }
      }
    }

#if OTHER_DOMAIN_VERSION // GetLevelTarget inner guard left no return
    private ISetup GetLevelTarget(HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation hexagonLevelRawObservation, ILevelLineApplication leveLineApplication,
      Dictionary<string, ILevelTarget> levelTargets, ILevelMeasurement levelMeasurement)
    {
      var targetPoint = hexagonLevelRawObservation.TargetPoint;
      if (string.IsNullOrEmpty(targetPoint?.pntRef)) return null;

      // Virtual control points always use a virtual point; other kinds prefer a known point and
      // fall back to an existing virtual one, which may be null.
#if OTHER_DOMAIN_VERSION // CS0019 Operator '??' cannot be applied to operands of type 'TechnicalPoint' a
      var technicalPoint = levelMeasurement.Kind == LevelMeasurementKind.VirtualControlPoint
        ? GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef)
        : GetTechnicalPoint(targetPoint.pntRef) ?? GetVirtualTechnicalPoint(targetPoint.pntRef);
#endif

      // For back and fore sights, one target is shared per point reference within this setup, so
      // repeated sights of the same point resolve to the same target.
      if (levelMeasurement.IsSightMeasurement())
      {
        ILevelTarget target;
        if (levelTargets.TryGetValue(targetPoint.pntRef, out target)) return target;

        // With no earlier setup in the line, a backsight keeps the real point only when it is the
        // line's start point; any other sight gets a virtual point instead.
        var lastLevelSetup = leveLineApplication.LevelSetups.LastOrDefault();
        if (lastLevelSetup == null)
        {
#if OTHER_DOMAIN_VERSION // technicalPoint guarded above
          if (!levelMeasurement.IsBacksightMeasurement())
          {
            technicalPoint = GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
          }
          else if (!ReferenceEquals(leveLineApplication.StartPoint,technicalPoint))
          {
            technicalPoint = GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
          }
#endif
        }
        else
        {
          // A backsight in a later setup reuses the target that the previous setup measured to the
          // same technical point, so consecutive setups are chained through a shared target.
#if OTHER_DOMAIN_VERSION // backSightLevelMeasurement guarded above, technicalPoint guarded above
          if (levelMeasurement.IsBacksightMeasurement())
          {
#if OTHER_DOMAIN_VERSION // ILevelMeasurement.TechnicalPoint
            var backSightLevelMeasurement = lastLevelSetup.Measurements.FirstOrDefault(m => m.TechnicalPoint == technicalPoint);
#endif
            if (backSightLevelMeasurement != null) return ((IMeasurement)backSightLevelMeasurement).Target;
            technicalPoint = GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
          }
          else if (!ReferenceEquals(leveLineApplication.EndPoint,technicalPoint))
          {
            technicalPoint = GetOrCreateVirtualTechnicalPoint(targetPoint.pntRef);
          }
#endif
        }
      }

      // A measurement that already has a target gets no new one; returning null here leaves the
      // existing target in place.
      if (((IMeasurement)levelMeasurement).Target != null)
      {
        return null;
      }

#if OTHER_DOMAIN_VERSION // technicalPoint guarded above
      var newLevelTarget = new LevelTarget { TechnicalPoint = technicalPoint };
#endif

      if (levelMeasurement.IsSightMeasurement())
      {
        // Only sight targets are cached; Add throws on a duplicate key, which the earlier
        // TryGetValue lookup prevents for a single setup.
#if OTHER_DOMAIN_VERSION // newLevelTarget guarded above
        levelTargets.Add(targetPoint.pntRef, newLevelTarget);
#endif
      }

#if OTHER_DOMAIN_VERSION // newLevelTarget guarded above
      return newLevelTarget;
#endif
    }
#endif

    #endregion

    #region convert methods

    private static ScanDirection ToScanDirection(ScanDirectionType scanDirection)
    {
      switch (scanDirection)
      {
        case ScanDirectionType.Bottom_Up:
          return ScanDirection.BottomUp;
        case ScanDirectionType.Horizontal:
          return ScanDirection.Horizontal;
        // Any other direction value is treated as top-down.
        default:
          return ScanDirection.TopDown;
      }
    }

    private static ScanKind ToScanKind(ItemChoiceType itemElementName)
    {
      switch (itemElementName)
      {
        case ItemChoiceType.ScanAreaFullDome:
          return ScanKind.FullArea;
        // A horizontal/vertical angle area is modelled as a polygon, as is any unlisted area kind.
        case ItemChoiceType.ScanAreaHzV:
          return ScanKind.Polygon;
        case ItemChoiceType.ScanAreaLine:
          return ScanKind.Line;
        case ItemChoiceType.ScanAreaPolygon:
          return ScanKind.Polygon;
        case ItemChoiceType.ScanAreaRectangular:
          return ScanKind.Rectangular;
        default:
          return ScanKind.Polygon;
      }
    }

    private static ScanMode ToScanMode(ScanModeType scanMode)
    {
      switch (scanMode)
      {
        case ScanModeType.Continuous:
          return ScanMode.Continuous;
        case ScanModeType.StopNGo:
          return ScanMode.StopNGo;
        // Unlisted modes map to Unknown rather than failing.
        default:
          return ScanMode.Unknown;
      }
    }

    #endregion

    #endregion
  }
}
