using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math.Units;
using HexagonLandXMLApplicationResultsApplicationTraverse =
    Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse;
using Measurement = Alrinor.Sprout.Dom.Measurement;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the V12 instrument setup and its observation group for each setup and returns
        /// them in pairs, in input order. The hexagon extension records are attached to the parent
        /// only when it is a HexagonLandXMLSurvey; otherwise they are built and then discarded.
        /// </summary>
        private IEnumerable<object> CreateInstrumentSetups(string instrumentDetailsKey,
            IEnumerable<TPSInstrumentSetup> tpsInstrumentSetups, object parent)
        {
            var hexagonParent = parent as HexagonLandXMLSurvey;
            if (hexagonParent == null)
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "Parent is not a HexagonLandXMLSurvey can improve instrument export excepting V12.", parent);
            }

            List<object> ret = new List<object>();
            List<HexagonLandXMLSurveyInstrumentSetup> hexInstrumentSetups =
                    new List<HexagonLandXMLSurveyInstrumentSetup>();
            TPSInstrumentSetup tpsInstrumentSetup;
            foreach (TPSInstrumentSetup tempTpsInstrumentSetup in tpsInstrumentSetups)
            {
                // Ignored measurements are dropped and the rest are ordered by RecordedAt, so raw
                // observations come out in recording order. The indexer on SetupToMeasurement is
                // expected to return a sequence for every setup passed in.
#if OTHER_DOMAIN_VERSION
                List<TPSMeasurement> tpsMeasurements = QueryCache.SetupToMeasurement[tempTpsInstrumentSetup]
                    .OfType<TPSMeasurement>()
                    .Where(m => m.ValidityDomain != ValidityDomain.Ignored)
                    .OrderBy(m => m.RecordedAt)
                    .ToList();
#endif

                // SetupId is a shared counter that is never reset here, so ids keep increasing
                // across calls, for example ISE_0, ISE_1, ISE_2 for three setups. The same id
                // links the target setups, the instrument setup, the observation group and the
                // hexagon setup.
                var id = "ISE_" + (SetupId++);
#if OTHER_DOMAIN_VERSION
                var tpsMeasurementTargetSetupDict = this.CreateTargetSetups(id, tpsMeasurements);
#endif

#if OTHER_DOMAIN_VERSION
                InstrumentSetup instrumentSetup = this.CreateInstrumentSetup(id, instrumentDetailsKey, tempTpsInstrumentSetup, tpsMeasurements, tpsMeasurementTargetSetupDict);
#endif
                // A setup that yields no V12 instrument setup gets no observation group and no
                // hexagon record, so every hexagon record has a matching uniqueID in the returned
                // list.
#if OTHER_DOMAIN_VERSION
                if (instrumentSetup != null)
                {
                    ret.Add(instrumentSetup);

#if OTHER_DOMAIN_VERSION
                    ObservationGroup observationGroup = this.CreateObservationGroup(instrumentSetup.id,
                        instrumentDetailsKey, tempTpsInstrumentSetup, tpsMeasurements, tpsMeasurementTargetSetupDict);
#endif

                    if (observationGroup != null)
                    {
                        ret.Add(observationGroup);
                    }

                    tpsInstrumentSetup = tempTpsInstrumentSetup;
                    if (tpsInstrumentSetup != null)
                    {
                        List<ITPSMeasurement> setupMeasurements;
#if OTHER_DOMAIN_VERSION
                        List<TPSMeasurement> measurements = tpsMeasurements;
#endif

                        HexagonLandXMLSurveyInstrumentSetup hexInstrumentSetup = new HexagonLandXMLSurveyInstrumentSetup
                        {
                            uniqueID = instrumentSetup.id
                        };

                        // The setup method and result are written only when a setup application
                        // exists. Without one the Specified flag stays false and TPSSetupResult is
                        // null, so both are left out of the file.
                        if (tpsInstrumentSetup.SetupApplication != null)
                        {
                            hexInstrumentSetup.tpsSetupMethodSpecified = true;
                            hexInstrumentSetup.tpsSetupMethod = ToTpsSetupMethod(tpsInstrumentSetup.SetupApplication.SetupMethod);
                            hexInstrumentSetup.TPSSetupResult = this.CreateHexagonTPSSetupResult(instrumentSetup.id, tpsInstrumentSetup.SetupApplication);
                        }
                        else
                        {
                            hexInstrumentSetup.TPSSetupResult = null;
                        }

                        setupMeasurements = new List<ITPSMeasurement>();
                        if (tpsInstrumentSetup.SetupApplication != null && tpsInstrumentSetup.SetupApplication.SetupObservations.Any())
                        {
#if OTHER_DOMAIN_VERSION
                            setupMeasurements.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations.Where(m => m.ValidityDomain != ValidityDomain.Ignored).Select(m => m as ITPSMeasurement));
#endif
                        }

                        // Raw observations are the setup's measurements minus those already
                        // exported as setup observations, so no measurement is written twice.
                        // Contains compares by reference through ITPSMeasurement; with an empty
                        // setup list every measurement counts as raw.
                        List<TPSMeasurement> rawTpsMeasurements = measurements.Where(m => !setupMeasurements.Contains(m)).ToList();

                        List<HexagonLandXMLSurveyInstrumentSetupRawObservation> rawObservations =
                            new List<HexagonLandXMLSurveyInstrumentSetupRawObservation>();

                        // This is keyed on the filtered list, but the unfiltered SetupObservations
                        // are exported, so observations marked Ignored are still written when at
                        // least one non-ignored one exists.
                        if (setupMeasurements.Any())
                        {
                            rawObservations.AddRange(tpsInstrumentSetup.SetupApplication.SetupObservations.Select(
                                    this.CreateTpsSetupObservation));
                        }

                        rawObservations.AddRange(rawTpsMeasurements
                            .Select(m => this.CreateHexagonSetupObservation(m, TPSMeasurementType.RawMeasurement)));

                        hexInstrumentSetup.RawObservation = rawObservations.ToArray();

                        List<HexagonLandXMLSurveyInstrumentSetupTPSImage> tpsImages = new List<HexagonLandXMLSurveyInstrumentSetupTPSImage>();

                        // Panorama tiles are added to the same TPSImage list as the plain images,
                        // after them. GetOrCreateImage may return null, and those entries are
                        // skipped.
#if OTHER_DOMAIN_VERSION
                        tpsImages.AddRange(QueryCache.SetupToImage[tpsInstrumentSetup]
                            .Where(i => i.ValidityDomain != ValidityDomain.Ignored)
                            .Select(this.GetOrCreateImage).WhereNotNull());
#endif

                        List<HexagonLandXMLSurveyInstrumentSetupPanoramaImage> hexPanoramaImages =
                            new List<HexagonLandXMLSurveyInstrumentSetupPanoramaImage>();
                        foreach (Panorama panorama in QueryCache.SetupToPanorama[tpsInstrumentSetup])
                        {
                            if (panorama.Tiles != null)
                            {
                                tpsImages.AddRange(panorama.Tiles.Select(this.GetOrCreateImage).WhereNotNull());
                            }

                            hexPanoramaImages.AddIfNotNull(GetOrCreatePanorama(panorama));
                        }

                        // Empty arrays are not assigned, so the element is left out of the file
                        // rather than written empty.
                        if (tpsImages.Count > 0)
                        {
                            hexInstrumentSetup.TPSImage = tpsImages.ToArray();
                        }

                        if (hexPanoramaImages.Count > 0)
                        {
                            hexInstrumentSetup.PanoramaImage = hexPanoramaImages.ToArray();
                        }

                        var scans = QueryCache.SetupToScan[tpsInstrumentSetup];
                        if (scans.Any())
                        {
                            hexInstrumentSetup.Scan = scans.Select(this.CreateScan).WhereNotNull().ToArray();
                        }

                        hexInstrumentSetups.Add(hexInstrumentSetup);
                    }
                }
#endif
            }

            // Nothing is assigned when no setup produced a hexagon record, so InstrumentSetup
            // keeps whatever value it had.
            if (hexagonParent != null && hexInstrumentSetups.Any())
            {
                hexagonParent.InstrumentSetup = hexInstrumentSetups.ToArray();
            }

            return ret;
        }

        /// <summary>
        /// Builds the application-level traverse record. The id and azimuth-point arguments are set
        /// only when they are non-empty, and the closure error and azimuths only when they are not
        /// NaN. Distances are written in LinearUnit and angles in AngularUnit.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(
            TPSTraverseApplication tpsTraverseApplication, string applicationId, double startAzimuth, double endAzimuth, string endStationId,
            ITPSTraverseSetup traverseSetup, string endAzimuthPointId, string startAzimuthPointId, string startStationId, DataContext context)
        {
            HexagonLandXMLApplicationResultsApplicationTraverse applicationTraverseResult;
            string setupId;
            // A null context leaves WeightingMethod null, and it is then left out of the file.
#if OTHER_DOMAIN_VERSION
            ApplicationInformation appInfo = context?.GetApplicationInformation(tpsTraverseApplication);
#endif

            ITPSTraverseParameter parameter = tpsTraverseApplication.Parameter as ITPSTraverseParameter;
            ITPSTraverseResult results = tpsTraverseApplication.Result as ITPSTraverseResult;

            applicationTraverseResult = new HexagonLandXMLApplicationResultsApplicationTraverse()
            {
                ApplicationID = applicationId,
#if OTHER_DOMAIN_VERSION
                WeightingMethod = appInfo?.SurveyConstraint.ToString(),
#endif
                TravID = tpsTraverseApplication.Id.ToString(),
#if OTHER_DOMAIN_VERSION
                TravRelativeError = tpsTraverseApplication.RelativeError.ToString(),
#endif
            };

            // TPSSetupID is set only when the setup name was registered in TpsSetupIds earlier;
            // otherwise the attribute is left out.
#if OTHER_DOMAIN_VERSION
            if (TpsSetupIds.TryGetValue(traverseSetup.TpsSetupApplication.TpsSetup.Name, out setupId))
            {
                applicationTraverseResult.TPSSetupID = setupId;
            }
#endif

            if (!string.IsNullOrEmpty(startStationId))
            {
                applicationTraverseResult.TravStartStationID = startStationId;
            }

            if (!string.IsNullOrEmpty(startAzimuthPointId))
            {
                applicationTraverseResult.TravStartAzimuthPointID = startAzimuthPointId;
            }

            if (!string.IsNullOrEmpty(endStationId))
            {
                applicationTraverseResult.TravEndStationID = endStationId;
            }

            if (!string.IsNullOrEmpty(endAzimuthPointId))
            {
                applicationTraverseResult.TravEndAzimuthPointID = endAzimuthPointId;
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsTraverseApplication.ErrorOfClosure))
            {
                applicationTraverseResult.TravErrorOfClosureSpecified = true;
                applicationTraverseResult.TravErrorOfClosure = tpsTraverseApplication.ErrorOfClosure.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(startAzimuth))
            {
                applicationTraverseResult.TravStartAzimuthSpecified = true;
                applicationTraverseResult.TravStartAzimuth = startAzimuth.ToAngleInUnit(AngularUnit);
            }

            if (double.IsNaN(endAzimuth) == false)
            {
                applicationTraverseResult.TravEndAzimuthSpecified = true;
                applicationTraverseResult.TravEndAzimuth = endAzimuth.ToAngleInUnit(AngularUnit);
            }

            if (parameter != null)
            {
                // Readings count as angle-adjusted for any method except Direct and NotDefined.
#if OTHER_DOMAIN_VERSION
                applicationTraverseResult.AngAdjustReadings = (parameter.TraverseAngularCorrectionMethod != TPSTraverseAdjustmentMethod.Direct && parameter.TraverseAngularCorrectionMethod != TPSTraverseAdjustmentMethod.NotDefined) ? true : false;
#endif
#if OTHER_DOMAIN_VERSION
                applicationTraverseResult.TravAnglAdjustMethod = parameter.TraverseAngularCorrectionMethod.ToLegacyString();
#endif
                // Only the Specified flag is set here; AngCorrectionApplied keeps its default
                // value.
                applicationTraverseResult.AngCorrectionAppliedSpecified = true;
                applicationTraverseResult.TravVertAdjustMethod = Conversion.ToString(parameter.HeightBalanceMethod);
            }

            // The global-adjusted and applied flags are set only when a traverse result exists.
            // AddTraverseResult also gets the parameter, which may be null.
            if (results != null)
            {
                applicationTraverseResult.AnglGlobalAdjusted = true;
                applicationTraverseResult.AnglGlobalAdjustedSpecified = true;
                applicationTraverseResult.AnglApplied = true;
                applicationTraverseResult.AnglAppliedSpecified = true;
                this.AddTraverseResult(results, parameter, applicationTraverseResult);
            }

            return applicationTraverseResult;
        }

        /// <summary>
        /// Makes a per-observation copy of the application record, so the shared template is never
        /// changed. Every value is written only when it is not NaN.
        /// </summary>
        private HexagonLandXMLApplicationResultsApplicationTraverse CreateMeasurementTraverseResult(
            ITPSMeasurement measurement, string traversePointRole,
            HexagonLandXMLApplicationResultsApplicationTraverse hexagonApplicationTraverseResult)
        {
            var newMeasurementTraverseResult = hexagonApplicationTraverseResult.Clone();
            // Azimuth() is written as the mean over all sets. HorizontalAngle is separately
            // written as TravHzAzimuth.
            double hzAngle = measurement.Azimuth();

            newMeasurementTraverseResult.TravROLE = traversePointRole;

            ITechnicalPoint tp = measurement.TargetTechnicalPoint();
            string targetPointId;

            if (tp != null && this.TryGetCgPointReference(ref tp, out targetPointId))
            {
                newMeasurementTraverseResult.TravTargetPointID = targetPointId;
            }

            if (!double.IsNaN(measurement.HorizontalAngle))
            {
                newMeasurementTraverseResult.TravHzAzimuthSpecified = true;
                newMeasurementTraverseResult.TravHzAzimuth = measurement.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }

            if (double.IsNaN(measurement.SlopeDistance) == false)
            {
                newMeasurementTraverseResult.TravSlopeDist = measurement.SlopeDistance.ToDistanceInUnit(LinearUnit);
                newMeasurementTraverseResult.TravSlopeDistSpecified = true;
            }

            if (!double.IsNaN(measurement.VerticalAngle))
            {
                newMeasurementTraverseResult.TravVertAngle = measurement.VerticalAngle.ToAngleInUnit(AngularUnit);
                newMeasurementTraverseResult.TravVertAngleSpecified = true;
            }

            if (!double.IsNaN(hzAngle))
            {
                newMeasurementTraverseResult.TravAllSetsMeanAzimuth = hzAngle.ToAngleInUnit(AngularUnit);
                newMeasurementTraverseResult.TravAllSetsMeanAzimuthSpecified = true;
            }

            // Set count and standard deviations exist only for reduced measurements.
            // TravNumberSets is the count of its measurements, formatted with the export culture;
            // for example, three sets are written as "3".
            TPSReducedMeasurement tpsReducedMeasurement = measurement as TPSReducedMeasurement;
            if (tpsReducedMeasurement != null)
            {
                if (double.IsNaN(tpsReducedMeasurement.SdSlopeDistance) == false)
                {
                    newMeasurementTraverseResult.TravDistStdDev =
                        tpsReducedMeasurement.SdSlopeDistance.ToDistanceInUnit(LinearUnit);

                    newMeasurementTraverseResult.TravDistStdDevSpecified = true;
                }

                newMeasurementTraverseResult.TravNumberSets =
                    tpsReducedMeasurement.Measurements.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);

#if OTHER_DOMAIN_VERSION
                if (double.IsNaN(tpsReducedMeasurement.HzAngleStdDev) == false)
                {
                    newMeasurementTraverseResult.TravHzArcStdDevSpecified = true;
                    newMeasurementTraverseResult.TravHzArcStdDev =
                        tpsReducedMeasurement.HzAngleStdDev.ToAngleInUnit(AngularUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (double.IsNaN(tpsReducedMeasurement.VerticalAngleStdDev) == false)
                {
                    newMeasurementTraverseResult.TravVertAngleStdDevSpecified = true;
                    newMeasurementTraverseResult.TravVertAngleStdDev =
                        tpsReducedMeasurement.VerticalAngleStdDev.ToAngleInUnit(AngularUnit);
                }
#endif
            }

            return newMeasurementTraverseResult;
        }
    }
}
