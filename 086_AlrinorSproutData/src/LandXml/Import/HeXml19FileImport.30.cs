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
                var tpsTraverseApplication = TPSTraverseApplications.FirstOrDefault(p => p.Name == hexagonTraverseResults.TravID);

                if (tpsTraverseApplication == null)
                {
                    tpsTraverseApplication = CreateTPSTraverseApplication(hexagonTraverseResults);
                    TPSTraverseApplications.AddChecked(tpsTraverseApplication);
                }

                ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
            }
        }

        private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
        {
            // Each closure value is written only when the file specifies it, so unspecified fields
            // keep whatever the result already holds.
            if (hexagonTraverseResults.TravClosedNorthErrorSpecified)
            {
                traverseResult.ClosedNorthError = hexagonTraverseResults.TravClosedNorthError.ToLength(LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedEastErrorSpecified)
            {
                traverseResult.ClosedEastError = hexagonTraverseResults.TravClosedEastError.ToLength(LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedHeightErrorSpecified)
            {
                // Height error uses the height unit, while north, east and relative errors use the
                // linear unit.
                traverseResult.ClosedHeightError = hexagonTraverseResults.TravClosedHeightError.ToLength(HeightUnit);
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
                traverseResult.RelativeError = hexagonTraverseResults.TravRelativeErrorToStation.ToLength(LinearUnit);
            }

            // The accuracy ratios arrive as text; if they cannot be parsed, the current value
            // stays as it is.
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravYAccMax, out double accuracyRatioNorth))
            {
                traverseResult.AccuracyRatioNorth = accuracyRatioNorth;
            }

            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravXAccMax, out double accuracyRatioEast))
            {
                traverseResult.AccuracyRatioEast = accuracyRatioEast;
            }
        }

        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            // A missing correction element leaves the target correction unchanged.
            if (hexagonTpsCorrection == null)
            {
                return;
            }

            if (hexagonTpsCorrection.AtmosPPMSpecified)
            {
                tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.AtmosPPM;
            }

            if (hexagonTpsCorrection.IHeightKSpecified)
            {
                tpsCorrection.InstrumentHeight = hexagonTpsCorrection.IHeightK.ToLength(LinearUnit);
            }

            if (hexagonTpsCorrection.GeoiDHSpecified)
            {
                tpsCorrection.GeoidUndulation = hexagonTpsCorrection.GeoiDH.ToLength(LinearUnit);
            }

            if (hexagonTpsCorrection.atmosPSpecified)
            {
                tpsCorrection.Pressure = hexagonTpsCorrection.atmosP.ToPressure(PressureUnit);
            }

            if (hexagonTpsCorrection.dryTemperatureSpecified)
            {
                tpsCorrection.DryTemperature = hexagonTpsCorrection.dryTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.wetTemperatureSpecified)
            {
                tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.RefractiveCoeffSpecified)
            {
                tpsCorrection.RefractionCoefficient = (double)hexagonTpsCorrection.RefractiveCoeff;
            }

            if (hexagonTpsCorrection.humiditySpecified)
            {
                tpsCorrection.Humidity = hexagonTpsCorrection.humidity;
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
                tpsCorrection.GeometricPPM = geometricPPm.ToArray();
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
                tpsInstrumentMeasurement.EdmKind = ToEdmKind(hexagonRawObservation.edmKind);
            }

            if (hexagonRawObservation.atrModeSpecified)
            {
                tpsInstrumentMeasurement.AtrMode = hexagonRawObservation.atrMode.ToAtrMode();
            }

            if (hexagonRawObservation.edmModeSpecified)
            {
                tpsInstrumentMeasurement.EdmMode = ToEdmMode(hexagonRawObservation.edmMode);
            }

            // A correction reference that is not in TPSCorrections is ignored, and the measurement
            // keeps its current correction.
            if (hexagonRawObservation.tpsCorrectionRef != null)
            {
                if (TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionRef, out var tpsCorrection))
                {
                    tpsInstrumentMeasurement.TPSCorrection = tpsCorrection;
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
                tpsInstrumentMeasurement.Face = FaceKind.Both;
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
            if (point != null && point.Role == PointRole.Undefined)
            {
                switch (hexagonRawObservation.edmKind)
                {
                    // reflectorless measurement => fine point
                    case EDMType.reflectorless:
                        point.Role = PointRole.Fine;
                        break;

                    // measurement to a reflector => rough point
                    case EDMType.reflector:
                    case EDMType.longRange:
                        point.Role = PointRole.Rough;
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
                var tpsSetupMethod = hexagonInstrumentSetup.tpsSetupMethod.ToTPSSetupMethod();

                if (tpsSetupApplication == null)
                {
                    // When no application existed, a new one is attached and the method returns
                    // here. The setup result below is not processed in this case.
                    tpsInstrumentSetup.SetupApplication(new TPSSetupApplication() { SetupMethod = tpsSetupMethod });
                    return;
                }
                else
                {
                    /// method
                    tpsSetupApplication.SetupMethod = tpsSetupMethod;
                    // Called after the method is changed on the existing application.
                    tpsInstrumentSetup.UpdateSetupApplication();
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
