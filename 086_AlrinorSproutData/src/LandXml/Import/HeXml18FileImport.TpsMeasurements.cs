using Inclination = Alrinor.Sprout.Dom.Inclination;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Geomatics;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Model;

  /// <summary>
  /// Provides specific functionality to import HDS LandXml files.
  /// </summary>
  internal sealed partial class HeXml18FileImport : LandXml12FileImport
  {
    private void GetAndProcessTPSTraverseApplication(Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
    {
      // Traverses without an ID are skipped, because the ID is the key used to find an existing
      // traverse application.
      if (string.IsNullOrEmpty(hexagonTraverseResults?.TravID))
      {
        return;
      }

      // Results for a traverse ID seen before are merged into the same application instead of
      // creating a duplicate.
#if OTHER_DOMAIN_VERSION
      TPSTraverseApplication tpsTraverseApplication = TPSTraverseApplications.FirstOrDefault(
          traverseApplication => traverseApplication.Name == hexagonTraverseResults?.TravID);
      if (tpsTraverseApplication == null)
      {
        tpsTraverseApplication = this.CreateTPSTraverseApplication(hexagonTraverseResults);
        TPSTraverseApplications.AddChecked(tpsTraverseApplication);
      }
#endif

#if OTHER_DOMAIN_VERSION
      this.ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
#endif
    }

    private void ProcessClosedTraverse(Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
    {
      if (hexagonTraverseResults.TravClosedAngMiscSpecified)
      {
#if OTHER_DOMAIN_VERSION
        traverseResult.CompensatedDirections = ConvertToApplicationUnit(hexagonTraverseResults.TravClosedAngMisc, this.AngularUnit);
#endif
      }

      if (hexagonTraverseResults.TravClosedDircErrorSpecified)
      {
#if OTHER_DOMAIN_VERSION
        traverseResult.DirectionError = ConvertToApplicationUnit(hexagonTraverseResults.TravClosedDircError, this.AngularUnit);
#endif
      }

      if (hexagonTraverseResults.TravClosedNorthErrorSpecified)
      {
        // Closure errors are converted from file units into the application's angular, linear and
        // height units; only fields flagged as specified are written, so absent values keep their
        // current state.
        traverseResult.NorthError = hexagonTraverseResults.TravClosedNorthError.ToDistance(this.LinearUnit);
      }

      if (hexagonTraverseResults.TravClosedEastErrorSpecified)
      {
        traverseResult.EastError = ConvertToApplicationUnit(hexagonTraverseResults.TravClosedEastError, this.LinearUnit);
      }

      if (hexagonTraverseResults.TravClosedPosnMiscSpecified)
      {
#if OTHER_DOMAIN_VERSION
        traverseResult.Compensation2DError = ConvertToApplicationUnit(hexagonTraverseResults.TravClosedPosnMisc, this.LinearUnit);
#endif
      }

      if (hexagonTraverseResults.TravClosedHeightHtErrorSpecified)
      {
        traverseResult.HeightError = ConvertToApplicationUnit(hexagonTraverseResults.TravClosedHeightHtError, this.HeightUnit);
      }

      // Both scales are stored only when the division text parses; otherwise the previous values
      // remain.
      if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravClosedDirectionDirErrorScale, out double compensation2DErrorScaleValue))
      {
#if OTHER_DOMAIN_VERSION
        traverseResult.Compensation2DErrorScale = compensation2DErrorScaleValue;
#endif
      }

      if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravClosedPosnMiscScale, out double accuracy2DValue))
      {
        traverseResult.Accuracy2D = accuracy2DValue;
      }
    }

    /// <summary>
    /// Processes a Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection object,
    /// which corresponds to the Hexagon LandXML TPSCorrection tag, into an corresponding
    /// Alrinor.Sprout.Dom.Tps TPSCorrection.
    /// </summary>
    /// <param name="tpsCorrection">The corresponding Alrinor.Sprout.Dom.Tps TPSCorrection to write
    /// to.</param>
    /// <param name="hexagonTpsCorrection">The Hexagon LandXML TPSCorrection element to process.</param>
    private void ProcessTPSCorrection(
        ITPSCorrection tpsCorrection,
        Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
    {
      // A missing correction element leaves the target correction unchanged.
      if (hexagonTpsCorrection == null)
      {
        return;
      }

      if (hexagonTpsCorrection.referenceRadiusSpecified)
      {
        tpsCorrection.ReferenceRadius = hexagonTpsCorrection.referenceRadius.ToDistance(this.LinearUnit);
      }

      if (hexagonTpsCorrection.offsetCentralMeridianSpecified)
      {
        tpsCorrection.OffsetCentralMeridian = hexagonTpsCorrection.offsetCentralMeridian.ToDistance(this.LinearUnit);
      }

      if (hexagonTpsCorrection.relativeHumiditySpecified)
      {
#if OTHER_DOMAIN_VERSION
        tpsCorrection.RelativeHumidity = hexagonTpsCorrection.relativeHumidity;
#endif
      }

      if (hexagonTpsCorrection.dryTemperatureSpecified)
      {
        tpsCorrection.DryTemperature = hexagonTpsCorrection.dryTemperature.ToTemperature(this.TemperatureUnit);
      }

      if (hexagonTpsCorrection.wetTemperatureSpecified)
      {
        tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(this.TemperatureUnit);
      }

      if (hexagonTpsCorrection.atmosphericPressureSpecified)
      {
#if OTHER_DOMAIN_VERSION
        tpsCorrection.AtmosphericPressure = hexagonTpsCorrection.atmosphericPressure.ToPressure(this.PressureUnit);
#endif
      }

      if (hexagonTpsCorrection.refractionCoefficientSpecified)
      {
        // The refraction coefficient is stored as a plain number without unit conversion, as are
        // humidity and atmospheric ppm.
        tpsCorrection.RefractionCoefficient = (double)hexagonTpsCorrection.refractionCoefficient;
      }

      if (hexagonTpsCorrection.atmosphericPPMSpecified)
      {
#if OTHER_DOMAIN_VERSION
        tpsCorrection.AtmosphericPpm = hexagonTpsCorrection.atmosphericPPM;
#endif
      }

      // Projection, sea-level and individual ppm values go into one array in this fixed order,
      // holding only those present; for example, if only the sea-level and individual values are
      // given, the array has two entries with sea-level first. With none present the existing
      // ProjectionPpms stay untouched.
      List<double> ppms = new List<double>();
      if (hexagonTpsCorrection.projectionPPMSpecified)
      {
        ppms.Add(hexagonTpsCorrection.projectionPPM);
      }

      if (hexagonTpsCorrection.sea_level_factorPPMSpecified)
      {
        ppms.Add(hexagonTpsCorrection.sea_level_factorPPM);
      }

      if (hexagonTpsCorrection.individualPPMSpecified)
      {
        ppms.Add(hexagonTpsCorrection.individualPPM);
      }

      if (ppms.Count > 0)
      {
#if OTHER_DOMAIN_VERSION
        tpsCorrection.ProjectionPpms = ppms.ToArray();
#endif
      }
    }

    private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
    {
      if (hexagonRawObservation == null)
      {
        return;
      }

      // An unknown correction reference is ignored, leaving whatever correction the measurement
      // already had.
      if (hexagonRawObservation.tpsCorrectionIDRef != null)
      {
        if (this.TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionIDRef, out TPSCorrection tpsCorrection))
        {
#if OTHER_DOMAIN_VERSION
          tpsInstrumentMeasurement.TPSCorrection = tpsCorrection;
#endif
        }
      }

      if (hexagonRawObservation.atrModeSpecified)
      {
        tpsInstrumentMeasurement.ATRMode = ConvertAngleAccuracy(hexagonRawObservation.atrMode);
      }

      if (hexagonRawObservation.edmModeSpecified)
      {
#if OTHER_DOMAIN_VERSION
        tpsInstrumentMeasurement.EdmMode = ConvertEdmMode(hexagonRawObservation.edmMode);
#endif
      }

      if (hexagonRawObservation.faceSpecified)
      {
        tpsInstrumentMeasurement.FaceKind = ConvertFaceKind(hexagonRawObservation.face);
      }

      // Inclination is set only when both components are present; a single component alone is
      // dropped.
      if (hexagonRawObservation.inclinationLengthSpecified && hexagonRawObservation.inclinationCrossSpecified)
      {
        tpsInstrumentMeasurement.Inclination = new Inclination
        {
          Length = hexagonRawObservation.inclinationLength,
          Cross = hexagonRawObservation.inclinationCross
        };
      }

      // An axis-corrected flag overrides any face read above, so this check must stay after the
      // face conversion.
      if (hexagonRawObservation.axisCorrectedSpecified && hexagonRawObservation.axisCorrected)
      {
        tpsInstrumentMeasurement.FaceKind = FaceKind.Corrected;
      }

      // Target details are applied only when the target is a concrete TPSTarget; any other
      // implementation is skipped.
      TPSTarget tpsTarget = tpsInstrumentMeasurement.Target as TPSTarget;
      if (tpsTarget != null)
      {
        this.ProcessTPSTarget(tpsTarget, hexagonRawObservation);
      }

      // These start at zero and are passed by reference; their values are used only when the
      // calculation reports success.
      double horizontalDistance = 0.0;
      double verticalDistance = 0.0;

      // Derived distances only fill gaps: a horizontal or vertical distance already read from the
      // file is kept, and a NaN result from the calculation never overwrites anything.
#if OTHER_DOMAIN_VERSION
      if (tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
      {
        if (!double.IsNaN(horizontalDistance))
        {
          if (double.IsNaN(((ITPSMeasurement)tpsInstrumentMeasurement).HorizontalDistance))
          {
            ((ITPSMeasurement)tpsInstrumentMeasurement).HorizontalDistance = horizontalDistance;
          }
        }

        if (!double.IsNaN(verticalDistance))
        {
          if (double.IsNaN(((ITPSMeasurement)tpsInstrumentMeasurement).VerticalDistance))
          {
            ((ITPSMeasurement)tpsInstrumentMeasurement).VerticalDistance = verticalDistance;
          }
        }
      }
#endif

      if (hexagonRawObservation.edmModeSpecified)
      {
#if OTHER_DOMAIN_VERSION
        ITechnicalPoint tpsPoint = (ITechnicalPoint)tpsInstrumentMeasurement.Point;
        if (tpsPoint != null)
        {
          if (tpsPoint.PointRole == PointRole.Remote)
          {
            switch (hexagonRawObservation.edmMode)
            {
              case Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMType.reflector:
              case Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMType.longRange:
                tpsPoint.PointRole = PointRole.Reflector;
                break;
              case Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMType.reflectorless:
                tpsPoint.PointRole = PointRole.ReflectorLess;
                break;
              default:
                break;
            }
          }
        }
#endif
      }
    }

    /// <summary>
    /// Processes a
    /// Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetup
    /// object, which corresponds to the Hexagon LandXML InstrumentSetup tag, into the
    /// Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication child object
    /// of the passed in Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup.
    /// </summary>
    /// <param name="tpsInstrumentSetup">The corresponding
    /// Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup to write to.</param>
    /// <param name="hexagonInstrumentSetup">The Hexagon LandXML InstrumentSetup element to
    /// process.</param>
    private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
    {
      ITPSSetupApplication tpsSetupApplication = (ITPSSetupApplication)tpsInstrumentSetup.SetupApplication;

      if (hexagonInstrumentSetup.appTypeSpecified)
      {
        Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationType appType = hexagonInstrumentSetup.appType;
        TPSSetupMethod tpsSetupMethod = ConvertAppType(appType);

        if (tpsSetupApplication == null)
        {
          tpsInstrumentSetup.SetupApplication = new TPSSetupApplication { SetupMethod = tpsSetupMethod };
          return;
        }

        tpsSetupApplication.SetupMethod = tpsSetupMethod;
        // Changing the method of an existing setup application requires recalculation of the setup
        // before its result is read below.
#if OTHER_DOMAIN_VERSION
        tpsInstrumentSetup.Recalculate();
#endif
      }

      // The result is handed to the overload taking a setup result, which fills the setup
      // application with the computed values.
      if (hexagonInstrumentSetup.TPSSetupResult != null)
      {
        this.ProcessTPSInstrumentSetup(tpsInstrumentSetup, (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)hexagonInstrumentSetup.TPSSetupResult);
      }
    }
  }
}
