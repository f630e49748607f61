using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using EDMMode = Alrinor.Sprout.Dom.Tps.EDMMode;
using Vector2D = Alrinor.Sprout.Math.Vector2D;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml16FileImport : LandXml12FileImport
  {
    #region Methods

    /// <summary>
    /// UseKind maps 1d to vertical, 2d to horizontal and 3d to both. Unknown values fall back to
    /// none, so that such a point is not used.
    /// </summary>
    private static ControlPointUsage ToControlPointUsage(UseKind useKind)
    {
      switch (useKind)
      {
        case UseKind.none:
          return ControlPointUsage.None;
        case UseKind.Item1d:
          return ControlPointUsage.Vertical;
        case UseKind.Item2d:
          return ControlPointUsage.Horizontal;
        case UseKind.Item3d:
          return ControlPointUsage.Both;
        default:
          return ControlPointUsage.None;
      }
    }

    /// <summary>
    /// An EDM type that is not recognised becomes Unknown rather than None, so that "no EDM" stays
    /// distinct from "unknown EDM".
    /// </summary>
    private static EDMKind ToEdmKind(EDMType hexagonEdmKind)
    {
      switch (hexagonEdmKind)
      {
          case EDMType.reflector:
          return EDMKind.Reflector;
        case EDMType.reflectorless:
          return EDMKind.Reflectorless;
        case EDMType.longRange:
          return EDMKind.LongRange;
        case EDMType.unknown:
          return EDMKind.Unknown;
        case EDMType.none:
          return EDMKind.None;
        default:
          return EDMKind.Unknown;
      }
    }

    private static EDMMode ToEdmMode(HeXml.V16.EDMMode hexagonEdmMode)
    {
      switch (hexagonEdmMode)
      {
        case HeXml.V16.EDMMode.standard:
          return EDMMode.Normal;
        case HeXml.V16.EDMMode.fast:
          return EDMMode.Fast;
        case HeXml.V16.EDMMode.tracking:
          return EDMMode.Tracking;
        case HeXml.V16.EDMMode.rapidtracking:
          return EDMMode.RapidTracking;
        case HeXml.V16.EDMMode.averaging:
          return EDMMode.Averaging;
        case HeXml.V16.EDMMode.syncrotrack:
          return EDMMode.SynchroTrack;
        case HeXml.V16.EDMMode.precise:
          return EDMMode.Precise;
        default:
          return EDMMode.Unknown;
      }
    }

    /// <summary>
    /// Unknown Helmert height methods fall back to Zero, the same weighting as Item1Distance.
    /// </summary>
    private static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
    {
      switch (hexagonHelmertHgtMethod)
      {
        case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance:
          return FreeStationHeightWeightingKind.Zero;
        case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2:
          return FreeStationHeightWeightingKind.One;
        default:
          return FreeStationHeightWeightingKind.Zero;
      }
    }

    /// <summary>
    /// Every resection type other than Robust is treated as Standard.
    /// </summary>
    private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
    {
      switch (resectionType)
      {
        case ResectionType.Robust:
          return FreeStationSolutionKind.Robust;
        default:
          return FreeStationSolutionKind.Standard;
      }
    }

    private static FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
    {
      switch (useKind)
      {
        case UseKind.none:
          return FreeStationTargetUsage.None;
        case UseKind.Item1d:
          return FreeStationTargetUsage.Vertical;
        case UseKind.Item2d:
          return FreeStationTargetUsage.Horizontal;
        case UseKind.Item3d:
          return FreeStationTargetUsage.Both;
        default:
          return FreeStationTargetUsage.None;
      }
    }

    private static TPSSetupMethod ToTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
    {
      switch (hexagonTpsSetupMethod)
      {
        case TPSSetupMethodType.setOrientation:
          return TPSSetupMethod.SetOrientation;
        case TPSSetupMethodType.knownBacksight:
          return TPSSetupMethod.KnownBacksight;
        case TPSSetupMethodType.multipleBacksights:
          return TPSSetupMethod.MultipleBacksights;
        case TPSSetupMethodType.heightTransfer:
          return TPSSetupMethod.HeightTransfer;
        case TPSSetupMethodType.resection:
          return TPSSetupMethod.Resection;
        case TPSSetupMethodType.orientateLine:
          return TPSSetupMethod.OrientateLine;
        default:
          return TPSSetupMethod.Unknown;
      }
    }

    /// <summary>
    /// Returns null when the file has no traverse results, so callers must handle a missing
    /// application.
    /// </summary>
    private TPSTraverseApplication CreateTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
    {
      if (hexagonTraverseResults == null)
      {
        return null;
      }

      var tpsTraverseApplication = new TPSTraverseApplication
                                     {
#if OTHER_DOMAIN_VERSION
                                       Name = hexagonTraverseResults.TravName,
#endif
                                       Description = hexagonTraverseResults.TravDescription,
#if OTHER_DOMAIN_VERSION
                                       Observer = hexagonTraverseResults.TravObserver
#endif
                                     };

      if (hexagonTraverseResults.ApplicationStartDateTimeSpecified)
      {
        // The start time in the file carries no zone, so it is marked as local time rather than
        // UTC.
#if OTHER_DOMAIN_VERSION
        tpsTraverseApplication.ApplicationStartDate = DateTime.SpecifyKind(hexagonTraverseResults.ApplicationStartDateTime, DateTimeKind.Local);
#endif
      }

      if (hexagonTraverseResults.TravClosedTotalDistSpecified)
      {
#if OTHER_DOMAIN_VERSION
        tpsTraverseApplication.TraverseDistance = hexagonTraverseResults.TravClosedTotalDist.ToDistance(LinearUnit);
#endif
      }

      tpsTraverseApplication.Parameter = CreateTPSTraverseParameter(hexagonTraverseResults);
      tpsTraverseApplication.Result = CreateTPSTraverseResult(hexagonTraverseResults);

      return tpsTraverseApplication;
    }

    private ITPSTraverseParameter CreateTPSTraverseParameter(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
    {
      var result = new TPSTraverseParameter
                     {
#if OTHER_DOMAIN_VERSION
                       TPSSettings = tpsSettings,
#endif
#if OTHER_DOMAIN_VERSION
                       TraverseMethod = Conversion.ParseTraverseMethod(hexagonTraverseResults.TravMethod),
#endif
#if OTHER_DOMAIN_VERSION
                       TraversePointingAccuracy = hexagonTraverseResults.TravPointingAccuracy.ToDirection(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION
                       TraverseAdjustmentPolygonClosingAccuracy = hexagonTraverseResults.TravStationClosurePrecision.ToDirection(AngularUnit)
#endif
                     };
      return result;
    }

    private ITPSTraverseResult CreateTPSTraverseResult(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
    {
      var tpsTraverseResult = new TPSTraverseResult();

      // Only two cases fill the result: an unadjusted traverse, or an adjusted one that is closed.
      // An adjusted traverse that is not closed gets no closure values from this method.
      if (!hexagonTraverseResults.TravAdjusted)
      {
        ProcessUnadjustedTraverse(hexagonTraverseResults, tpsTraverseResult);
      }
      else if (hexagonTraverseResults.TravClosed)
      {
        ProcessClosedTraverse(hexagonTraverseResults, tpsTraverseResult);
      }

      // Both error values must be real numbers before they are converted. If the branches above
      // set neither, the result keeps whatever the TPSTraverseResult constructor put in them, and
      // easting and northing are left unset.
#if OTHER_DOMAIN_VERSION
      if (!double.IsNaN(tpsTraverseResult.DistanceOfError) &&
          !double.IsNaN(tpsTraverseResult.DirectionOfError))
      {
        // The closure error is stored as a polar distance and direction; east uses sine and north
        // uses cosine because the direction counts from north. For example, 0.05 at a direction of
        // 90° gives an easting of 0.05 and a northing of 0.
        tpsTraverseResult.EastingOfError = tpsTraverseResult.DistanceOfError * global::System.Math.Sin(tpsTraverseResult.DirectionOfError);
        tpsTraverseResult.NorthingOfError = tpsTraverseResult.DistanceOfError * global::System.Math.Cos(tpsTraverseResult.DirectionOfError);
      }
#endif

      // The Helmert transformation is built only for this exact method string, and the comparison
      // is ordinal and case-sensitive. Any other method returns the result without a
      // Transformation.
      if (!string.Equals(hexagonTraverseResults.TravMethod, "HELMERT_TRAVERSE_METHOD"))
      {
        return tpsTraverseResult;
      }

      var transformation = new Helmert2D();

      if (hexagonTraverseResults.Trav2DHlmrtRotAngleSpecified)
      {
        transformation.Rotation = hexagonTraverseResults.Trav2DHlmrtRotAngle.ToAngle(AngularUnit);
      }

      // A translation is set only when both shifts are present, so that half a vector is never
      // stored. With one shift missing, the Helmert2D default translation stays in place.
      if (hexagonTraverseResults.Trav2DHlmrtEastShftSpecified &&
          hexagonTraverseResults.Trav2DHlmrtNorthShftSpecified)
      {
#if OTHER_DOMAIN_VERSION
        transformation.Translation = new Vector2D(hexagonTraverseResults.Trav2DHlmrtEastShft.ToDistance(LinearUnit), hexagonTraverseResults.Trav2DHlmrtNorthShft.ToDistance(LinearUnit));
#endif
      }

      if (hexagonTraverseResults.Trav2DHlmrtScaleFactSpecified)
      {
        // The scale is written both to the transformation and to the result, so readers of
        // ScaleFactor do not have to look inside Transformation.
        transformation.Scale = hexagonTraverseResults.Trav2DHlmrtScaleFact;
        tpsTraverseResult.ScaleFactor = hexagonTraverseResults.Trav2DHlmrtScaleFact;
      }

      tpsTraverseResult.Transformation = transformation;

      return tpsTraverseResult;
    }

    private TPSCorrection GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
    {
      TPSCorrection result;

      // Corrections are shared by ID. The first occurrence creates and registers one, and every
      // occurrence, including repeats, is processed again into the same instance.
      if (!TPSCorrections.TryGetValue(hexagonTpsCorrection.ID, out result))
      {
        result = new TPSCorrection();
        TPSCorrections.AddChecked(hexagonTpsCorrection.ID, result);
      }

      ProcessTPSCorrection(result, hexagonTpsCorrection);

      return result;
    }

    private void GetAndProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
    {
      // Observations without an ID cannot be matched to a referenced measurement, so they are
      // skipped silently.
      if (string.IsNullOrEmpty(hexagonRawObservation.uniqueID))
      {
        return;
      }

      ITPSInstrumentMeasurement referencedMeasurement;

      if (!ReferencedMeasurements.TryGetValue(hexagonRawObservation.uniqueID, out referencedMeasurement))
      {
        Logger.Info(CultureInfo.InvariantCulture, "Could not find InstrumentMeasurement for LandXML-RawObservation {0} with ID {1} in imported document.", hexagonRawObservation, hexagonRawObservation.uniqueID);
        return;
      }

      // An existing technical point under this ID is never replaced. The measurement is then left
      // as it is, and the warning message gives the ID of the point that was kept.
      if (GetTechnicalPoint(hexagonRawObservation.uniqueID) != null)
      {
        Logger.Info(CultureInfo.InvariantCulture, "Found existing TechnicalPoint {0}. ID of Observation not changed to {1} to avoid overwriting it.", TechnicalPoints[hexagonRawObservation.uniqueID].Id, hexagonRawObservation.uniqueID);
        return;
      }

      // The technical point is registered under the raw observation ID before the measurement is
      // processed, so later lookups by that ID find this target.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
      TechnicalPoints[hexagonRawObservation.uniqueID] = referencedMeasurement.TargetTechnicalPoint();
#endif
      ProcessTPSInstrumentMeasurement(referencedMeasurement, hexagonRawObservation);
    }

    private TPSInstrumentSetup GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
    {
      // The result stays null when the ID is empty or unknown, and ProcessTPSInstrumentSetup is
      // still called with that null setup.
      TPSInstrumentSetup result = null;

      if (!string.IsNullOrEmpty(hexagonInstrumentSetup.uniqueID))
      {
        if (!TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.uniqueID, out result))
        {
          Logger.Info(CultureInfo.InvariantCulture, "Could not find InstrumentSetup for {0} with ID {1} in imported document.", hexagonInstrumentSetup, hexagonInstrumentSetup.uniqueID);
        }
      }

      ProcessTPSInstrumentSetup(result, hexagonInstrumentSetup);

      return result;
    }
    #endregion
  }
}
