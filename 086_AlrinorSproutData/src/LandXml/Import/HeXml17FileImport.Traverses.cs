using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  /// <summary>
  /// HeXml import logic.
  /// </summary>
  internal sealed partial class HeXml17FileImport : LandXml12FileImport
  {

    #region Methods



    void ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
    {

      if (tpsTraverseApplication == null)
        return;

      TPSInstrumentSetup tpsInstrument = null;

      if (!string.IsNullOrEmpty(hexagonTraverseResults.TravTPSSetupID))
        _ = TPSInstrumentSetups.TryGetValue(hexagonTraverseResults.TravTPSSetupID, out tpsInstrument);

      TechnicalPoint technicalPoint = GetTechnicalPoint(hexagonTraverseResults.TravTechnicalPointID);

      if (technicalPoint == null)
        return;

      // A referenced measurement supplies the instrument setup only when the setup ID did not
      // resolve, but it is kept either way as the raw measurement for this station.
      if (ReferencedMeasurements.TryGetValue(hexagonTraverseResults.TravTechnicalPointID, out var tpsInstrumentMeasurement) && tpsInstrument == null)
        tpsInstrument = tpsInstrumentMeasurement.Source as TPSInstrumentSetup;

      if (tpsInstrument == null)
        return;

      // Only the last setup is compared; a station is added to it while it shares the same
      // instrument setup, otherwise a new setup is started.
      ITPSTraverseSetup tpsTraverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();

      if (tpsTraverseSetup == null)
      {
        tpsTraverseSetup = new TPSTraverseSetup { InstrumentSetup = tpsInstrument };

        tpsTraverseApplication.TraverseSetups.Add(tpsTraverseSetup);
      }
      else
      {
        if (!tpsTraverseSetup.InstrumentSetup.Equals(tpsInstrument))
        {
          tpsTraverseSetup = new TPSTraverseSetup { InstrumentSetup = tpsInstrument };

          tpsTraverseApplication.TraverseSetups.Add(tpsTraverseSetup);
        }
      }

      ITPSMeasurement traverseMeasurement;

      // A set count of zero or less means no reduced measurement is built; the raw instrument
      // measurement is used as is, and may be null when none was referenced.
      if (Convert.ToInt32(hexagonTraverseResults.TravNoOfSets, CultureInfo.InvariantCulture) <= 0)
      {
        traverseMeasurement = tpsInstrumentMeasurement;
      }
      else
      {
        // A point not yet measured by the total station is copied so the station role set below
        // does not alter the shared original.
        if (!technicalPoint.IsTpsMeasured())
          technicalPoint = new TechnicalPoint(technicalPoint) { DataSource = DataSource };

        technicalPoint.PointRole = PointRole.Station;

        var tpsTraverseMeasurement = new TPSReducedMeasurement
        {
          Source = tpsInstrument,
          DateTime = tpsInstrument.DateTime,
          Target = new TPSTarget { TechnicalPoint = technicalPoint },
          DataSource = DataSource
        };

        // When a raw measurement exists its target, correction and time take precedence over the
        // defaults built from the instrument setup.
        if (tpsInstrumentMeasurement != null)
        {
          tpsTraverseMeasurement.Target = tpsInstrumentMeasurement.Target;

          tpsTraverseMeasurement.Correction = tpsInstrumentMeasurement.Correction;

          tpsTraverseMeasurement.DateTime = tpsInstrumentMeasurement.DateTime;

          // The consumed raw measurement is nulled in place rather than removed, so indexes of the
          // other entries stay valid; the reduced measurement replaces it.
          for (int i = 0; i < Measurements.Count; i++)
          {
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0021)
            if (tpsInstrumentMeasurement != Measurements[i]) continue;
#endif

#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0021)
            Measurements[i] = null;
#endif
            break;
          }
        }

#if OTHER_DOMAIN_VERSION // TPSInstrumentSetup.HorizontalAngle stands in no part
        if (hexagonTraverseResults.TravAllSetsMeanHzSpecified)
          tpsTraverseMeasurement.HorizontalAngle = hexagonTraverseResults.TravAllSetsMeanHz.ToAngle(AngularUnit);
        else if (hexagonTraverseResults.TravAllSetsMeanAzimuthSpecified)
          tpsTraverseMeasurement.HorizontalAngle = (hexagonTraverseResults.TravAllSetsMeanAzimuth - tpsInstrument.HorizontalAngle).ToAngle(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.Zenith stands in no part
        if (hexagonTraverseResults.TravAllSetsMeanVertSpecified)
          tpsTraverseMeasurement.Zenith = hexagonTraverseResults.TravAllSetsMeanVert.ToAngle(AngularUnit);
#endif

#if OTHER_DOMAIN_VERSION // TPSReducedMeasurement.Distance stands in no part
        if (hexagonTraverseResults.TravAllSetsMeanDistSpecified)
          tpsTraverseMeasurement.Distance = hexagonTraverseResults.TravAllSetsMeanDist.ToDistance(LinearUnit);
#endif

        if (hexagonTraverseResults.TravHzArcStdDevSpecified)
          tpsTraverseMeasurement.SdHorizontalAngle = hexagonTraverseResults.TravHzArcStdDev.ToAngle(AngularUnit);

        if (hexagonTraverseResults.TravVStdDevSpecified)
          tpsTraverseMeasurement.SdVerticalAngle = hexagonTraverseResults.TravVStdDev.ToAngle(AngularUnit);

        if (hexagonTraverseResults.TravDistStdDevSpecified)
          tpsTraverseMeasurement.SdSlopeDistance = hexagonTraverseResults.TravDistStdDev.ToDistance(LinearUnit);

        // Only the set measurements aimed at the same target as this station are attached as its
        // components.
        if (groupedMeasurements.TryGetValue(tpsInstrument, out var groupedSetMeasurements) && groupedSetMeasurements.Any())
          tpsTraverseMeasurement.Measurements.AddRange(groupedSetMeasurements.Where(measurement => tpsTraverseMeasurement.Target.Equals(measurement.Target)));

        traverseMeasurement = tpsTraverseMeasurement;
      }

      // The first measurement stored on a setup becomes its backsight and every later one
      // overwrites the foresight, so stations must arrive in traverse order.
      if (tpsTraverseSetup.Backsight != null)
        tpsTraverseSetup.Foresight = traverseMeasurement;
      else
        tpsTraverseSetup.Backsight = traverseMeasurement;
    }

    void ProcessUnadjustedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
    {


      // Each value is copied only when the file marks it as present, leaving defaults untouched
      // for absent elements.
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AzimuthClosureError stands in no part
      if (hexagonTraverseResults.TravUnadjustDircErrorSpecified)
          traverseResult.AzimuthClosureError = hexagonTraverseResults.TravUnadjustDircError.ToAngle(AngularUnit);
#endif

      if (hexagonTraverseResults.TravUnadjustAngMiscSpecified)
          traverseResult.AngularMisclosure = hexagonTraverseResults.TravUnadjustAngMisc.ToAngle(AngularUnit);

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.FirstToLastEasting stands in no part
      if (hexagonTraverseResults.TravUnadjustEorWErrorSpecified)
          traverseResult.FirstToLastEasting = hexagonTraverseResults.TravUnadjustEorWError.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.FirstToLastNorthing stands in no part
      if (hexagonTraverseResults.TravUnadjustNorthErrorSpecified)
          traverseResult.FirstToLastNorthing = hexagonTraverseResults.TravUnadjustNorthError.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.PositionalError stands in no part
      if (hexagonTraverseResults.TravUnadjustPosnErrorSpecified)
          traverseResult.PositionalError = hexagonTraverseResults.TravUnadjustPosnError.ToDistance(LinearUnit);
#endif

    if (hexagonTraverseResults.TravUnadjustHgtErrorSpecified)
          traverseResult.HeightError = hexagonTraverseResults.TravUnadjustHgtError.ToDistance(HeightUnit);

	  // Accuracies are given as a ratio text and are stored only when it parses; otherwise the
	  // previous value stays.
	  if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjust1DAcc, out var value1DAccuracy))
	    traverseResult.Accuracy1D = value1DAccuracy;

#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.PositionAccuracy stands in no part
      if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjust2DAcc, out var value2DAccuracy))
	    traverseResult.PositionAccuracy = value2DAccuracy;
#endif

    }



    void PutTPSSurvey(ICatalogOperationUnit unit)
    {

      // Measurements are written before the traverse applications, which refer to them.
      PutTPSMeasurements(unit);

      PutTPSTraverseApplications(unit);
    }

    /// <summary>
    /// Fills backsights from the previous setup and foresights from the next one; the first setup
    /// never gets a backsight filled and the last never gets a foresight filled.
    /// </summary>
    void VerifyAndFillGaps(ITPSTraverseApplication traverseApplication)
    {
      if (traverseApplication == null) return;
      if (!traverseApplication.TraverseSetups.Any()) return;
      for (int i = 0; i < traverseApplication.TraverseSetups.Count; i++)
      {
        var tpsTraverseSetup = traverseApplication.TraverseSetups[i];
        ITPSTraverseSetup previousTPSTraverseSetup = null;

        previousTPSTraverseSetup = i > 0 ? traverseApplication.TraverseSetups[i - 1] : null;
        
        ITPSTraverseSetup nextTPSTraverseSetup = null;
        nextTPSTraverseSetup = i < (traverseApplication.TraverseSetups.Count - 1) ? traverseApplication.TraverseSetups[i + 1] : null;

        if (tpsTraverseSetup.Backsight == null && previousTPSTraverseSetup != null)
        {
          if (groupedMeasurements.TryGetValue(tpsTraverseSetup.InstrumentSetup, out List<IMeasurement> currentSetupMeaurements) && currentSetupMeaurements.Any())
          {
            // With several measurements only those aimed at the neighbouring instrument setup are
            // reduced; a filter matching nothing passes an empty list to the reduction.
            if (currentSetupMeaurements.Count > 1)
            {
              var backsightReducedMeasurements = currentSetupMeaurements.Where(measurement => previousTPSTraverseSetup.InstrumentSetup.Equals(measurement.Target));

              tpsTraverseSetup.Backsight = TPSReducedNumerics.ReduceMeasurements(backsightReducedMeasurements.ToList());
            }
            else
            {
              // A single measurement is used directly without checking its target, and is null if
              // it is not a TPS measurement.
              tpsTraverseSetup.Backsight = currentSetupMeaurements.FirstOrDefault() as ITPSMeasurement;
            }
          }
        }

        if (tpsTraverseSetup.Foresight == null && nextTPSTraverseSetup != null)
        {
          if (groupedMeasurements.TryGetValue(tpsTraverseSetup.InstrumentSetup, out List<IMeasurement> currentSetupMeaurements) && currentSetupMeaurements.Any())
          {
            if (currentSetupMeaurements.Count > 1)
            {
              var foresightReducedMeasurements = currentSetupMeaurements.Where(measurement => nextTPSTraverseSetup.InstrumentSetup.Equals(measurement.Target));

              tpsTraverseSetup.Foresight = TPSReducedNumerics.ReduceMeasurements(foresightReducedMeasurements.ToList());
            }
            else
            {
              tpsTraverseSetup.Foresight = currentSetupMeaurements.FirstOrDefault() as ITPSMeasurement;
            }
          }
        }
      }
    }



    #endregion
  }
}
