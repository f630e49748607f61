using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Enum = System.Enum;
using ATRMode = Alrinor.Sprout.Data.LandXml.HeXml.V19.ATRMode;
using EDMMode = Alrinor.Sprout.Data.LandXml.HeXml.V19.EDMMode;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
  internal sealed partial class HeXml19FileExport : LandXml12FileExport
  {
    #region strategy

    /// <summary>
    /// Builds the items for one setup: a Backsight taken from the first setup observation, then raw
    /// observations chosen by setup method. Returns null, not an empty list, when the setup ID is
    /// null or empty or there are no setup observations, so callers must handle null.
    /// </summary>
    protected override IEnumerable<object> CreateSetupApplicationItems(string key, string setupId, ITPSSetupApplication setupApplication, Dictionary<Tuple<string, double, double>, TargetSetup> targetSetups)
    {
      if (string.IsNullOrEmpty(setupId) || !setupApplication.SetupObservations.Any())
      {
        Logger.Warn(CultureInfo.InvariantCulture, "Setup has no setup observations, we skip the setup with ID {0}", setupId);
        return null;
      }

      List<object> applicationItems = new List<object>();

      List<ITPSSetupObservation> setupObservations = new List<ITPSSetupObservation>();
      // Only observations in the Default state become raw observations for the multi-target
      // methods; the backsight and the single-target methods read the first observation whatever
      // its state.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.State
      setupObservations.AddRange(setupApplication.SetupObservations.Where(so => so.State == Dom.MeasurementState.Default));
#endif
      // Taken from the unfiltered list, so the backsight can come from an observation that the
      // filtered list leaves out.
      ITPSSetupObservation firstSetupObservation = setupApplication.SetupObservations.FirstOrDefault();
      ITPSMeasurement firstMeasurement = firstSetupObservation?.Measurement;

      if (firstMeasurement != null)
      {
        Backsight backSight = new Backsight()
        {
          setupID = setupId,
        };

        // NaN marks an absent value; the optional element and its Specified flag stay unset so
        // nothing is written for it.
        if (!double.IsNaN(firstMeasurement.Azimuth()))
        {
          backSight.azimuthSpecified = true;
          backSight.azimuth = firstMeasurement.Azimuth().ToAngleInUnit(AngularUnit);
        }

        if (!double.IsNaN(firstMeasurement.HorizontalAngle))
        {
          // Circle has no Specified flag here, so it is written only when the reading is a number.
          backSight.circle = firstMeasurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
        }

        if (!double.IsNaN(firstMeasurement.ReflectorHeight()))
        {
          backSight.targetHeightSpecified = true;
          // Target height is converted to the linear unit, as in the raw observations.
          backSight.targetHeight = firstMeasurement.ReflectorHeight().ToDistanceInUnit(LinearUnit);
        }

        if (firstSetupObservation.TargetSource != null)
        {
          backSight.BacksightPoint = CreatePointType(firstSetupObservation.TargetSource);
        }

        applicationItems.Add(backSight);
      }

      // Setup methods not listed here (Unknown, for example) add no raw observations, so the
      // result holds only the backsight.
      switch (setupApplication.SetupMethod)
      {
        case TPSSetupMethod.SetOrientation:
        case TPSSetupMethod.KnownBacksight:
          {
            if (firstSetupObservation != null)
            {
              // A single observation, the first one, is written with the backsight purpose.
              applicationItems.Add(CreateRawObservation(key, setupId, firstSetupObservation.Measurement, targetSetups, purposeType.backsight, firstSetupObservation.TargetTechnicalPoint()));
            }

            break;
          }

        case TPSSetupMethod.Resection:
        case TPSSetupMethod.MultipleBacksightsCustom:
        case TPSSetupMethod.OrientateLine:
        case TPSSetupMethod.OrientateObject:
          {
            // These methods solve the station position, so every kept observation is tagged
            // freestation rather than backsight.
            applicationItems.AddRange(setupObservations.Select(so => CreateRawObservation(key, setupId, so.Measurement, targetSetups, purposeType.freestation, so.TargetTechnicalPoint())));
            break;
          }

        case TPSSetupMethod.MultipleBacksights:
        case TPSSetupMethod.HeightTransfer:
          {
            applicationItems.AddRange(setupObservations.Select(so => CreateRawObservation(key, setupId, so.Measurement, targetSetups, purposeType.backsight, so.TargetTechnicalPoint())));
            break;
          }
      }

      return applicationItems;
    }

    private static ATRMode ToAtrMode(Dom.Tps.ATRMode atrMode)
    => atrMode switch
      {
        Dom.Tps.ATRMode.On => ATRMode.ATRon,
        Dom.Tps.ATRMode.Off => ATRMode.ATRoff,
        Dom.Tps.ATRMode.Lock => ATRMode.ATRlock,
        _ => ATRMode.unknown,
      };


    private static EDMMode ToEdmMode(Dom.Tps.EDMMode edmMode)
    => edmMode switch
      {
        Dom.Tps.EDMMode.StandardIr => EDMMode.standard,
        Dom.Tps.EDMMode.FastIr => EDMMode.fast,
        Dom.Tps.EDMMode.Tracking => EDMMode.tracking,
        Dom.Tps.EDMMode.RapidTracking => EDMMode.rapidtracking,
        Dom.Tps.EDMMode.Averaging => EDMMode.averaging,
        Dom.Tps.EDMMode.SynchroTrack => EDMMode.syncrotrack,
        Dom.Tps.EDMMode.Precise => EDMMode.precise,
        _ => EDMMode.unknown,
      };


    private static EDMType ToEdmType(Dom.Tps.EDMKind edmKind)
    => edmKind switch
      {
        Dom.Tps.EDMKind.Laser => EDMType.reflectorless,
        Dom.Tps.EDMKind.Reflector => EDMType.reflector,
        Dom.Tps.EDMKind.LongRange => EDMType.longRange,
        _ => EDMType.unknown,
      };


    /// <summary>
    /// Any weighting kind other than the two listed falls back to the same code as equal weighting.
    /// </summary>
    private static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToFreeStationHeightWeightingKind(FreeStationHeightWeightingKind freeStationHeightWeightingKind)
    {
      switch (freeStationHeightWeightingKind)
      {
        case FreeStationHeightWeightingKind.EquallyWeighted: return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
        case FreeStationHeightWeightingKind.DistanceDependentWeighting: return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2;
        default: return HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance;
      }
    }

    /// <summary>
    /// Solution kinds other than Robust map to least squares.
    /// </summary>
    private static ResectionType ToResectionType(FreeStationSolutionKind freeStationSolutionKind)
    {
      switch (freeStationSolutionKind)
      {
        case FreeStationSolutionKind.LeastSquares:
          return ResectionType.LeastSqare;
        case FreeStationSolutionKind.Robust:
          return ResectionType.Robust;
        default: 
          return ResectionType.LeastSqare;
      }
    }

    /// <summary>
    /// Both Unknown and any unlisted method map to unknown; MultipleBacksightsCustom is not listed,
    /// so it is exported as unknown.
    /// </summary>
    private static TPSSetupMethodType ToTpsSetupMethod(TPSSetupMethod tpsSetupMethod)
    => tpsSetupMethod switch
      {
        TPSSetupMethod.SetOrientation => TPSSetupMethodType.setOrientation,
        TPSSetupMethod.KnownBacksight => TPSSetupMethodType.knownBacksight,
        TPSSetupMethod.MultipleBacksights => TPSSetupMethodType.multipleBacksights,
        TPSSetupMethod.HeightTransfer => TPSSetupMethodType.heightTransfer,
        TPSSetupMethod.Resection => TPSSetupMethodType.resection,
        TPSSetupMethod.OrientateLine => TPSSetupMethodType.orientateLine,
        TPSSetupMethod.OrientateObject => TPSSetupMethodType.orientateObject,
        TPSSetupMethod.Unknown => TPSSetupMethodType.unknown,
        _ => TPSSetupMethodType.unknown,
      };

    private static UseKind ToUseKind(FreeStationTargetUsage freeStationTargetUsage)
    => freeStationTargetUsage switch
      {
        FreeStationTargetUsage.Use1d => UseKind.Item1d,
        FreeStationTargetUsage.Use2d => UseKind.Item2d,
        FreeStationTargetUsage.Use3d => UseKind.Item3d,
        FreeStationTargetUsage.No => UseKind.none,
        _ => UseKind.none,
      };

    /// <summary>
    /// Copies traverse closure, accuracy and adjustment values into the result element. Each value
    /// that is NaN is skipped, leaving its Specified flag false. Angles use AngularUnit, plan
    /// distances LinearUnit and the vertical error HeightUnit.
    /// </summary>
    private void AddTraverseResult(ITPSTraverseResult traverseResult, ITPSTraverseParameter tpsTraverseParameter, HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
    {
      if (!double.IsNaN(traverseResult.AngularMisclosure))
      {
        hexagonApplicationTraverseResult.TravAngMisclosureSpecified = true;
        hexagonApplicationTraverseResult.TravAngMisclosure = traverseResult.AngularMisclosure.ToAngleInUnit(AngularUnit);
      }

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.DirectionMisclosure
      if (!double.IsNaN(traverseResult.DirectionMisclosure))
      {
        hexagonApplicationTraverseResult.TravClosedDircErrorSpecified = true;
        hexagonApplicationTraverseResult.TravClosedDircError = traverseResult.DirectionMisclosure.ToAngleInUnit(AngularUnit);
      }
#endif

      if (!double.IsNaN(traverseResult.LengthOfError))
      {
        hexagonApplicationTraverseResult.TravClosedLengthErrorSpecified = true;
        hexagonApplicationTraverseResult.TravClosedLengthError =
          traverseResult.LengthOfError.ToDistanceInUnit(LinearUnit);
      }

      if (!double.IsNaN(traverseResult.EastError))
      {
        hexagonApplicationTraverseResult.TravAccuracyExcessEastSpecified = true;
        hexagonApplicationTraverseResult.TravAccuracyExcessEast = traverseResult.EastError.ToDistanceInUnit(LinearUnit);
      }

      if (!double.IsNaN(traverseResult.NorthError))
      {
        hexagonApplicationTraverseResult.TravAccuracyExcessNorthSpecified = true;
        hexagonApplicationTraverseResult.TravAccuracyExcessNorth = traverseResult.NorthError.ToDistanceInUnit(LinearUnit);
      }

      if (!double.IsNaN(traverseResult.HeightError))
      {
        hexagonApplicationTraverseResult.TravAccuracyExcessVerticalSpecified = true;
        hexagonApplicationTraverseResult.TravAccuracyExcessVertical = traverseResult.HeightError.ToDistanceInUnit(HeightUnit);
      }

      // The stored accuracy is inverted so the file holds the ratio denominator, e.g. 0.0001
      // becomes "10000". Zero is skipped to avoid an infinite result.
      if (!double.IsNaN(traverseResult.Accuracy1D) && traverseResult.Accuracy1D != 0.0)
      {
        double accuracy1D = 1.0 / traverseResult.Accuracy1D;
        // Invariant culture keeps a dot as the decimal separator whatever the machine locale.
        hexagonApplicationTraverseResult.TravAccuracy1D = string.Format(CultureInfo.InvariantCulture, "{0}", accuracy1D);
      }

      if (!double.IsNaN(traverseResult.Accuracy2D) && traverseResult.Accuracy2D != 0.0)
      {
        double accuracy2D = 1.0 / traverseResult.Accuracy2D;
        hexagonApplicationTraverseResult.TravAccuracy2D = string.Format(CultureInfo.InvariantCulture, "{0}", accuracy2D);
      }

      var transformation = traverseResult.Transformation;
      if (transformation != null && tpsTraverseParameter != null)
      {
        // Helmert parameters and the weight type are written only for least-squares adjustment,
        // and only when both a transformation and traverse parameters exist.
        if (tpsTraverseParameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.LeastSquares)
        {
          hexagonApplicationTraverseResult.TravBalancingWeightType = "E1tE2s3";

#if OTHER_DOMAIN_VERSION // IHelmert2D.RotationXy
          if (!double.IsNaN(transformation.RotationXy))
          {
            hexagonApplicationTraverseResult.Trav2DHlmrtRotAngleSpecified = true;
            hexagonApplicationTraverseResult.Trav2DHlmrtRotAngle = transformation.RotationXy.ToAngleInUnit(AngularUnit);
          }
#endif

          if (!double.IsNaN(transformation.Shift.X))
          {
            hexagonApplicationTraverseResult.Trav2DHlmrtNorthShftSpecified = true;
            // Shift X goes to the north field and Shift Y to the east field; swapping them would
            // exchange the written north and east shifts.
            hexagonApplicationTraverseResult.Trav2DHlmrtNorthShft = transformation.Shift.X.ToDistanceInUnit(LinearUnit);
          }

          if (!double.IsNaN(transformation.Shift.Y))
          {
            hexagonApplicationTraverseResult.Trav2DHlmrtEastShftSpecified = true;
            hexagonApplicationTraverseResult.Trav2DHlmrtEastShft = transformation.Shift.Y.ToDistanceInUnit(LinearUnit);
          }

#if OTHER_DOMAIN_VERSION // IHelmert2D.ScaleXy
          if (!double.IsNaN(transformation.ScaleXy))
          {
            hexagonApplicationTraverseResult.Trav2DHlmrtScaleFactSpecified = true;
            // The scale factor has no unit, so it is written as is.
            hexagonApplicationTraverseResult.Trav2DHlmrtScaleFact = transformation.ScaleXy;
          }
#endif
        }
      }
    }

    #endregion strategy
  }
}
