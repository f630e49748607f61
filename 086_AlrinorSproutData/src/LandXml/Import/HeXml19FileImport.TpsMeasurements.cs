using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /*
         * TPS
         */
        private TPSInstrumentSetup GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            // A setup without a uniqueID cannot be matched to a prepared instrument setup, so it
            // yields null instead of being processed.
            if (string.IsNullOrEmpty(hexagonInstrumentSetup.uniqueID))
            {
                return (null);
            }

            // Instrument setups are looked up by uniqueID; an unknown ID is logged and yields
            // null, and nothing is created for it.
            if (!TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.uniqueID, out TPSInstrumentSetup tpsInstrumentSetup))
            {
                LandXmlFileImport.Logger.Info("Found instrument setup '{0}' without correction reference '{1}'.", hexagonInstrumentSetup, hexagonInstrumentSetup.uniqueID);
                return (null);
            }
            else
            {
                ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup);
                return (tpsInstrumentSetup);
            }
        }

        private void GetAndProcessTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            // A null results element is tolerated here and treated like a missing TravID.
            var applicationName = hexagonTraverseResults?.TravID;

            if (!string.IsNullOrEmpty(applicationName))
            {
                // Traverse applications are matched by name, so results that share a TravID add
                // stations to one application instead of creating duplicates.
#if OTHER_DOMAIN_VERSION // TPSTraverseApplication.Name
                var tpsTraverseApplication = TPSTraverseApplications.FirstOrDefault(p => p.Name == hexagonTraverseResults.TravID);
#endif

#if OTHER_DOMAIN_VERSION // tpsTraverseApplication guarded above
                if (tpsTraverseApplication == null)
                {
                    tpsTraverseApplication = CreateTPSTraverseApplication(hexagonTraverseResults);
                    TPSTraverseApplications.AddChecked(tpsTraverseApplication);
                }
#endif

#if OTHER_DOMAIN_VERSION // tpsTraverseApplication guarded above
                ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
#endif
            }
        }

        private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
        {
            // Each closure value is written only when the file specifies it, so unspecified fields
            // keep whatever the result already holds.
            if (hexagonTraverseResults.TravClosedNorthErrorSpecified)
            {
                traverseResult.NorthError = hexagonTraverseResults.TravClosedNorthError.ToDistance(LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedEastErrorSpecified)
            {
                traverseResult.EastError = hexagonTraverseResults.TravClosedEastError.ToDistance(LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedHeightErrorSpecified)
            {
                // Height error uses the height unit, while north, east and relative errors use the
                // linear unit.
                traverseResult.HeightError = hexagonTraverseResults.TravClosedHeightError.ToDistance(HeightUnit);
            }

            if (hexagonTraverseResults.TravClosedErrorDirectionSpecified)
            {
                traverseResult.DirectionOfError = hexagonTraverseResults.TravClosedErrorDirection.ToRawAngle(AngularUnit);
            }

            if (hexagonTraverseResults.TravAngularMisclosureSpecified)
            {
                traverseResult.AngularMisclosure = hexagonTraverseResults.TravAngularMisclosure.ToRawAngle(AngularUnit);
            }

            if (hexagonTraverseResults.TravRelativeErrorToStationSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.RelativeError
                traverseResult.RelativeError = hexagonTraverseResults.TravRelativeErrorToStation.ToLength(LinearUnit);
#endif
            }

            // The accuracy ratios arrive as text; if they cannot be parsed, the current value
            // stays as it is.
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravYAccMax, out double accuracyRatioNorth))
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AccuracyRatioNorth
                traverseResult.AccuracyRatioNorth = accuracyRatioNorth;
#endif
            }

            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravXAccMax, out double accuracyRatioEast))
            {
#if OTHER_DOMAIN_VERSION // ITPSTraverseResult.AccuracyRatioEast
                traverseResult.AccuracyRatioEast = accuracyRatioEast;
#endif
            }
        }

        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            // A missing correction element leaves the target correction unchanged.
            if (hexagonTpsCorrection == null)
            {
                return;
            }

            if (hexagonTpsCorrection.atmosphericPPMSpecified)
            {
                tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.atmosphericPPM;
            }

            if (hexagonTpsCorrection.IHeightKSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSCorrection.InstrumentHeight
                tpsCorrection.InstrumentHeight = hexagonTpsCorrection.IHeightK.ToLength(LinearUnit);
#endif
            }

            if (hexagonTpsCorrection.GeoiDHSpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSCorrection.GeoidUndulation
                tpsCorrection.GeoidUndulation = hexagonTpsCorrection.GeoiDH.ToLength(LinearUnit);
#endif
            }

            if (hexagonTpsCorrection.pressureSpecified)
            {
                tpsCorrection.Pressure = hexagonTpsCorrection.pressure.ToPressure(PressureUnit);
            }

            if (hexagonTpsCorrection.dryTemperatureSpecified)
            {
                tpsCorrection.DryTemperature = hexagonTpsCorrection.dryTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.wetTemperatureSpecified)
            {
                tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.refractionCoefficientSpecified)
            {
                tpsCorrection.RefractionCoefficient = (double)hexagonTpsCorrection.refractionCoefficient;
            }

            if (hexagonTpsCorrection.humiditySpecified)
            {
#if OTHER_DOMAIN_VERSION // ITPSCorrection.Humidity
                tpsCorrection.Humidity = hexagonTpsCorrection.humidity;
#endif
            }

            // The geometric values are collected in a fixed order: M, then Hx, then Individual.
            // Absent values are left out, so an index does not identify the source. With only Hx
            // and Individual present, the array is [Hx, Individual].
            List<double> geometricPPm = new List<double>();

            if (hexagonTpsCorrection.GeometricPPBMSpecified)
            {
                geometricPPm.Add(hexagonTpsCorrection.GeometricPPBM);
            }

            if (hexagonTpsCorrection.GeometricPPBHxSpecified)
            {
                geometricPPm.Add(hexagonTpsCorrection.GeometricPPBHx);
            }

            if (hexagonTpsCorrection.GeometricPPBIndividualSpecified)
            {
                geometricPPm.Add(hexagonTpsCorrection.GeometricPPBIndividual);
            }

            // If no geometric value is specified, the existing GeometricPPM is kept instead of
            // being replaced by an empty array.
            if (geometricPPm.Count > 0)
            {
#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'double[]' to 'double'
                tpsCorrection.GeometricPPM = geometricPPm.ToArray();
#endif
            }
        }

        private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            if (hexagonRawObservation == null)
            {
                return;
            }

            if (hexagonRawObservation.edmKindSpecified)
            {
                tpsInstrumentMeasurement.EDMKind = ToEdmKind(hexagonRawObservation.edmKind);
            }

            if (hexagonRawObservation.atrModeSpecified)
            {
#if OTHER_DOMAIN_VERSION // ATRMode.ToAtrMode
                tpsInstrumentMeasurement.ATRMode = hexagonRawObservation.atrMode.ToAtrMode();
#endif
            }

            if (hexagonRawObservation.edmModeSpecified)
            {
                tpsInstrumentMeasurement.EDMMode = ToEdmMode(hexagonRawObservation.edmMode);
            }

            // A correction reference that is not in TPSCorrections is ignored, and the measurement
            // keeps its current correction.
            if (hexagonRawObservation.tpsCorrectionRef != null)
            {
                if (TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionRef, out var tpsCorrection))
                {
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.TPSCorrection
                    tpsInstrumentMeasurement.TPSCorrection = tpsCorrection;
#endif
                }
            }

            // Inclination is set only when both the length and the cross component are present; a
            // single axis is dropped.
            if (hexagonRawObservation.inclinationLengthSpecified && hexagonRawObservation.inclinationCrossSpecified)
            {
                tpsInstrumentMeasurement.Inclination = new Inclination()
                {
                    Length = hexagonRawObservation.inclinationLength,
                    Cross = hexagonRawObservation.inclinationCross
                };
            }

            // Only an explicit meanFace of true changes Face; false or absent leaves it unchanged.
            if (hexagonRawObservation.meanFaceSpecified && hexagonRawObservation.meanFace)
            {
#if OTHER_DOMAIN_VERSION // ITPSInstrumentMeasurement.Face
                tpsInstrumentMeasurement.Face = FaceKind.Both;
#endif
            }

            /// TPSTarget
            var target = tpsInstrumentMeasurement.Target as TPSTarget;

            // Only targets of the concrete TPSTarget type get the observation's target data; other
            // target types are skipped.
            if (target != null)
            {
                ProcessTPSTarget(target, hexagonRawObservation);
            }

            /// Distances
            double horizontalDistance = 0.0;
            double verticalDistance = 0.0;

            // Computed distances only fill values that are still NaN, so distances already on the
            // measurement take precedence.
#if OTHER_DOMAIN_VERSION // CS1620 Argument 2 must be passed with the 'out' keyword, CS1620 Argument 3 must be passed with the 'out' keyword
            if (tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(ref horizontalDistance, ref verticalDistance))
            {
                if (!double.IsNaN(horizontalDistance) && double.IsNaN(tpsInstrumentMeasurement.HorizontalDistance))
                {
                    tpsInstrumentMeasurement.HorizontalDistance = horizontalDistance;
                }

                if (!double.IsNaN(verticalDistance) && double.IsNaN(tpsInstrumentMeasurement.VerticalDistance))
                {
                    tpsInstrumentMeasurement.VerticalDistance = verticalDistance;
                }
            }
#endif

            /// Geometry
            if (!hexagonRawObservation.edmKindSpecified)
            {
                // The point role is derived from the EDM kind, so without it the role is left
                // untouched; the distances above are still filled in.
                return;
            }

            ITechnicalPoint point = tpsInstrumentMeasurement.TargetTechnicalPoint();

            // Only a point with an undefined role is classified, so a role that was already
            // assigned is never overridden.
            if (point != null && point.PointRole == PointRole.Undefined)
            {
                switch (hexagonRawObservation.edmKind)
                {
                    // reflectorless measurement => fine point
                    case EDMType.reflectorless:
                        point.PointRole = PointRole.Fine;
                        break;

                    // measurement to a reflector => rough point
                    case EDMType.reflector:
                    case EDMType.longRange:
                        point.PointRole = PointRole.Rough;
                        break;

                    // Other EDM kinds leave the role undefined.
                    default:
                        break;
                }
            }
        }

        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            // If the attached application is not an ITPSSetupApplication, the cast gives null and
            // the setup is handled as if it had none.
            var tpsSetupApplication = tpsInstrumentSetup.SetupApplication() as ITPSSetupApplication;

            if (hexagonInstrumentSetup.tpsSetupMethodSpecified)
            {
#if OTHER_DOMAIN_VERSION // TPSSetupMethodType.ToTPSSetupMethod
                var tpsSetupMethod = hexagonInstrumentSetup.tpsSetupMethod.ToTPSSetupMethod();
#endif

                if (tpsSetupApplication == null)
                {
                    // When no application existed, a new one is attached and the method returns
                    // here. The setup result below is not processed in this case.
#if OTHER_DOMAIN_VERSION // tpsSetupMethod guarded above
                    tpsInstrumentSetup.SetupApplication(new TPSSetupApplication() { SetupMethod = tpsSetupMethod });
#endif
                    return;
                }
                else
                {
                    /// method
#if OTHER_DOMAIN_VERSION // tpsSetupMethod guarded above
                    tpsSetupApplication.SetupMethod = tpsSetupMethod;
#endif
                    // Called after the method is changed on the existing application.
#if OTHER_DOMAIN_VERSION // ITPSInstrumentSetup.UpdateSetupApplication
                    tpsInstrumentSetup.UpdateSetupApplication();
#endif
                }
            }

            /// rawdata
            if (hexagonInstrumentSetup.TPSSetupResult != null)
            {
                // The setup result is handed to the overload that takes the result element.
                ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup.TPSSetupResult);
            }
        }
    }
}
