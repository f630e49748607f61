using Alrinor.Sprout.Data.LandXml.HeXml.V13;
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
namespace Alrinor.Sprout.Data.LandXml.Import;

internal sealed partial class HeXml13FileImport : LandXml12FileImport
{
    /// <summary>
    /// Turns one traverse result into a measurement on a traverse setup. The first result seen for
    /// an instrument setup becomes its backsight and later ones its foresight, so results must
    /// arrive in observation order.
    /// </summary>
    private void ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
    {
        TPSInstrumentSetup tpsInstrumentSetup = null;
        ITPSTraverseSetup tpsTraverseSetup = null;
        ITPSMeasurement tpsMeasurement = null;
        ITPSMeasurement tpsInstrumentMeasurement = null;

        if (null == tpsTraverseApplication)
        {
            return;
        }

        // An explicit instrument setup ID takes precedence over the one taken from a referenced
        // measurement below.
        if (!string.IsNullOrEmpty(hexagonTraverseResults.InstrumentSetupID))
        {
            TPSInstrumentSetups.TryGetValue(hexagonTraverseResults.InstrumentSetupID, out tpsInstrumentSetup);
        }

        var technicalPoint = GetTechnicalPoint(hexagonTraverseResults.TPID);

        if (technicalPoint == null)
        {
            // If the info required to process a station is incorrect, we'll just skip it and
            // move on to the next one.
            return;
        }

        // The referenced measurement is used as the source of the setup only when no setup was
        // found by ID. It is still kept for the zero-set case and for copying target data.
#if OTHER_DOMAIN_VERSION
        if (ReferencedMeasurements.TryGetValue(hexagonTraverseResults.TPID, out tpsInstrumentMeasurement) && (tpsInstrumentSetup == null))
        {
            tpsInstrumentSetup = tpsInstrumentMeasurement.Source as TPSInstrumentSetup;
        }
#endif

        // Without an instrument setup the station cannot be attached to a traverse setup, so the
        // result is dropped.
        if (tpsInstrumentSetup == null)
        {
            return;
        }

        // Only the last setup is compared, so consecutive results for the same instrument share
        // one traverse setup. A return to an earlier instrument setup after another one starts a
        // new traverse setup.
        tpsTraverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();

        if ((tpsTraverseSetup == null) || !tpsTraverseSetup.InstrumentSetup.Equals(tpsInstrumentSetup))
        {
            var tpsTraverseSetupNew = new TPSTraverseSetup();

            tpsTraverseSetupNew.InstrumentSetup = tpsInstrumentSetup;
            tpsTraverseApplication.TraverseSetups.Add(tpsTraverseSetupNew);

            tpsTraverseSetup = tpsTraverseSetupNew;
        }

        // With zero or fewer sets the raw referenced measurement is used as is, and it may be
        // null. Convert.ToInt32 throws on text that is not an integer.
        if (Convert.ToInt32(hexagonTraverseResults.TravNumberSets, CultureInfo.InvariantCulture) <= 0)
        {
            tpsMeasurement = tpsInstrumentMeasurement;
        }
        else
        {
            // A point that is already stored is copied before its role is changed, so the stored
            // point keeps its role.
#if OTHER_DOMAIN_VERSION
            if (!technicalPoint.IsTransient)
            {
                technicalPoint = new TechnicalPoint(technicalPoint) { DataSource = DataSource };
            }
#endif

#if OTHER_DOMAIN_VERSION
            technicalPoint.Role = PointRole.TraverseStation;
#endif

            var tpsReducedMeasurement = new TPSReducedMeasurement()
            {
                Source = tpsInstrumentSetup,
                DateTime = tpsInstrumentSetup.DateTime,
                Target = new TPSTarget { TechnicalPoint = technicalPoint },
                DataSource = DataSource
            };

            if (tpsInstrumentMeasurement != null)
            {
                // The referenced measurement's target, reflector and time replace the defaults set
                // above.
                tpsReducedMeasurement.Target = tpsInstrumentMeasurement.Target;
#if OTHER_DOMAIN_VERSION
                tpsReducedMeasurement.Reflector = tpsInstrumentMeasurement.Reflector;
#endif
                tpsReducedMeasurement.DateTime = tpsInstrumentMeasurement.DateTime;

                for (var i = 0; i < Measurements.Count; i++)
                {
#if OTHER_DOMAIN_VERSION
                    if (tpsInstrumentMeasurement == Measurements[i])
                    {
                        // The slot is set to null rather than removed, so the list's indices and
                        // count do not change during the import. The reduced measurement stands in
                        // for this measurement.
                        Measurements[i] = null;

                        break;
                    }
#endif
                }
            }

            // A mean horizontal angle takes precedence. The mean azimuth is used only without one
            // and is turned into a direction by subtracting the setup orientation.
            if (hexagonTraverseResults.TravAllSetsMeanHzSpecified)
            {
                tpsReducedMeasurement.HorizontalAngle = hexagonTraverseResults.TravAllSetsMeanHz.ToAngle(AngularUnit);
            }
            else if (hexagonTraverseResults.TravAllSetsMeanAzimuthSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsReducedMeasurement.HorizontalAngle = (hexagonTraverseResults.TravAllSetsMeanAzimuth - tpsInstrumentSetup.Orientation).Angle(AngularUnit);
#endif
            }

            if (hexagonTraverseResults.TravAllSetsMeanVertSpecified)
            {
                tpsReducedMeasurement.VerticalAngle = hexagonTraverseResults.TravAllSetsMeanVert.ToRawAngle(AngularUnit);
            }

            if (hexagonTraverseResults.TravAllSetsMeanDistSpecified)
            {
                tpsReducedMeasurement.SlopeDistance = hexagonTraverseResults.TravAllSetsMeanDist.ToDistance(LinearUnit);
            }

            if (hexagonTraverseResults.TravHzStdDevSpecified)
            {
                tpsReducedMeasurement.SdHorizontalAngle = hexagonTraverseResults.TravHzStdDev.ToAngle(AngularUnit);
            }

            if (hexagonTraverseResults.TravVertStdDevSpecified)
            {
                tpsReducedMeasurement.SdVerticalAngle = hexagonTraverseResults.TravVertStdDev.ToAngle(AngularUnit);
            }

            if (hexagonTraverseResults.TravDistStdDevSpecified)
            {
                tpsReducedMeasurement.SdSlopeDistance = hexagonTraverseResults.TravDistStdDev.ToDistance(LinearUnit);
            }

            if (groupedMeasurements.TryGetValue(tpsInstrumentSetup, out var tpsMeasurements) && tpsMeasurements.Any())
            {
                // The referenced measurement is excluded so it is not counted twice alongside the
                // reduced value.
                tpsReducedMeasurement.Measurements.AddRange(tpsMeasurements.Where(m => m != tpsInstrumentMeasurement));
            }

            tpsMeasurement = tpsReducedMeasurement;
        }

        // The first measurement stored on a setup is its backsight, and every later one overwrites
        // the foresight.
        if (tpsTraverseSetup.Backsight == null)
        {
            tpsTraverseSetup.Backsight = tpsMeasurement;
        }
        else
        {
            tpsTraverseSetup.Foresight = tpsMeasurement;
        }
    }

    private void ProcessUnadjustedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
    {
        double angularRelativeAccuracy;

        double distanceRelativeAccuracy;

        if (hexagonTraverseResults.TravUnadjustAngMiscSpecified)
        {
            traverseResult.AngularMisclosure = hexagonTraverseResults.TravUnadjustAngMisc.ToRawAngle(AngularUnit);
        }

        if (hexagonTraverseResults.TravUnadjustAzimMiscSpecified)
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.AzimuthMisclosure = hexagonTraverseResults.TravUnadjustAzimMisc.ToRawAngle(AngularUnit);
#endif
        }

        if (hexagonTraverseResults.TravUnadjustLgthErrorSpecified)
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.FixedLinearError = hexagonTraverseResults.TravUnadjustLgthError.ToDistance(LinearUnit);
#endif
        }

        if (hexagonTraverseResults.TravUnadjustEastErrorSpecified)
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.EastingMisclosure = hexagonTraverseResults.TravUnadjustEastError.ToDistance(LinearUnit);
#endif
        }

        if (hexagonTraverseResults.TravUnadjustLgthDistSpecified)
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.LinearMisclosure = hexagonTraverseResults.TravUnadjustLgthDist.Distance(LinearUnit);
#endif
        }

        if (hexagonTraverseResults.TravUnadjustHgtErrorSpecified)
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.FixedHeightError = hexagonTraverseResults.TravUnadjustHgtError.ToDistance(HeightUnit);
#endif
        }

        // The relative accuracies are written as divisions in the file. When the text does not
        // parse, the property keeps its previous value.
        if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjustDistRelAccuracy, out distanceRelativeAccuracy))
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.DistanceRelativeAccuracy = distanceRelativeAccuracy;
#endif
        }

        if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjustAngRelAccuracy, out angularRelativeAccuracy))
        {
#if OTHER_DOMAIN_VERSION
            traverseResult.AngularRelativeAccuracy = angularRelativeAccuracy;
#endif
        }
    }

    private void PutTPSSurvey(ICatalogOperationUnit unit)
    {
        // Measurements are stored before the traverse applications that refer to them.
        this.PutTPSMeasurements(unit);

        this.PutTPSTraverseApplications(unit);
    }

    /// <summary>
    /// Fills in missing backsights and foresights from the grouped raw measurements of each setup's
    /// instrument setup. It relies on the setups being in time order.
    /// </summary>
    private void VerifyAndFillGaps(ITPSTraverseApplication traverseApplication)
    {
        if (traverseApplication == null)
        {
            return;
        }

        if (!traverseApplication.TraverseSetups.Any())
        {
            return;
        }

        // The first setup never gets a backsight filled in and the last one never gets a
        // foresight, because there is no neighbouring station to sight.
        for (var index = 0; index < traverseApplication.TraverseSetups.Count; index++)
        {
            ITPSTraverseSetup currentTPSTraverseSetup = traverseApplication.TraverseSetups[index];

            var previousTPSTraverseSetup = (index > 0) ? traverseApplication.TraverseSetups[index - 1] : null;

            var nextTPSTraverseSetup = (index < traverseApplication.TraverseSetups.Count - 1) ? traverseApplication.TraverseSetups[index + 1] : null;

            if ((currentTPSTraverseSetup.Backsight == null) && (null != previousTPSTraverseSetup))
            {
                if (groupedMeasurements.TryGetValue(currentTPSTraverseSetup.InstrumentSetup, out var backMeasurements) && backMeasurements.Any())
                {
                    // A single raw measurement is used directly. Several are reduced, keeping only
                    // those taken before the previous setup's time. If none qualify, an empty list
                    // is passed to ReduceMeasurements.
                    if (backMeasurements.Count > 1)
                    {
                        var backsightMeasurements = backMeasurements.Where(m => m.DateTime < previousTPSTraverseSetup.InstrumentSetup.DateTime);

                        currentTPSTraverseSetup.Backsight = Alrinor.Sprout.Geomatics.Tps.TPSReducedNumerics.ReduceMeasurements(backsightMeasurements.ToList());
                    }
                    else
                    {
                        // The cast yields null if the grouped item is not an ITPSMeasurement,
                        // which leaves the backsight empty.
                        currentTPSTraverseSetup.Backsight = backMeasurements.FirstOrDefault() as ITPSMeasurement;
                    }
                }
            }

            if ((currentTPSTraverseSetup.Foresight != null) || (nextTPSTraverseSetup == null))
            {
                continue;
            }

            if (!groupedMeasurements.TryGetValue(currentTPSTraverseSetup.InstrumentSetup, out var foreMeasurements) || !foreMeasurements.Any())
            {
                continue;
            }

            // Only measurements taken after the next setup's time count toward the foresight,
            // which mirrors the backsight filter.
            if (foreMeasurements.Count > 1)
            {
                var foresightMeasurements = foreMeasurements.Where(m => m.DateTime > nextTPSTraverseSetup.InstrumentSetup.DateTime);

                currentTPSTraverseSetup.Foresight = Geomatics.Tps.TPSReducedNumerics.ReduceMeasurements(foresightMeasurements.ToList());
            }
            else
            {
                currentTPSTraverseSetup.Foresight = foreMeasurements.FirstOrDefault() as ITPSMeasurement;
            }
        }
    }
}
