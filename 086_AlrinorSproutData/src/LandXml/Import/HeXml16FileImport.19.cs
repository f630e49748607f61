using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Tps;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using EdmType = Alrinor.Sprout.Data.LandXml.HeXml.V16.EDMType;

namespace Alrinor.Sprout.Data.LandXml.Import {
    internal sealed partial class HeXml16FileImport : LandXml12FileImport {

        /// <summary>
        /// Finds the traverse application whose traverse name matches TravID, creating and
        /// registering one if none exists, then merges the station data into it. Results without a
        /// TravID are ignored, since there is nothing to match them on.
        /// </summary>
        private void GetAndProcessTPSTraverseApplication(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults) {
            if (string.IsNullOrEmpty(hexagonTraverseResults?.TravID)) {
                return;
            }

            var hexagonTraverses = from application in TPSTraverseApplications
                                   where application.Traverse.Name == hexagonTraverseResults?.TravID
                                   select application;

            // If several applications share the same traverse name, only the first is updated.
            var tpsTraverseApplication = hexagonTraverses.FirstOrDefault();

            if (tpsTraverseApplication == null) {
                tpsTraverseApplication = CreateTPSTraverseApplication(hexagonTraverseResults);
                TPSTraverseApplications.AddChecked(tpsTraverseApplication);
            }

            ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
        }
        /// <summary>
        /// Copies only the misclosure values the file marks as specified, so values already on the
        /// result stay unchanged when an element is absent. Height error is converted with the
        /// height unit, not the linear unit.
        /// </summary>
        private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, TPSTraverseResult traverseResult) {
            if (hexagonTraverseResults.TravAngularErrorSpecified) {
                traverseResult.AngularMisclosure = hexagonTraverseResults.TravAngularError.ToPlanarAngle(this.AngularUnit);
            }

            if (hexagonTraverseResults.TravAzimuthErrorSpecified) {
                traverseResult.AzimuthMisclosure = hexagonTraverseResults.TravAzimuthError.ToPlanarAngle(this.AngularUnit);
            }

            if (hexagonTraverseResults.TravNorthErrorSpecified) {
                traverseResult.NorthError = hexagonTraverseResults.TravNorthError.ToDistance(this.LinearUnit);
            }

            if (hexagonTraverseResults.TravEastErrorSpecified) {
                traverseResult.EastError = hexagonTraverseResults.TravEastError.ToDistance(this.LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedNorthErrorSpecified) {
                traverseResult.ClosedNorthError = hexagonTraverseResults.TravClosedNorthError.ToDistance(this.LinearUnit);
            }

            if (hexagonTraverseResults.TravHeightErrorSpecified) {
                traverseResult.HeightError = hexagonTraverseResults.TravHeightError.ToDistance(this.HeightUnit);
            }

            // Precision is read as a division string; when it cannot be parsed, the existing value
            // is kept.
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravPrecision, out var precision)) {
                traverseResult.Precision = precision;
            }

            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravClosedPrecision, out var closedPrecision)) {
                traverseResult.ClosedPrecision = closedPrecision;
            }
        }
        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection) {
            if (hexagonTpsCorrection == null) {
                return;
            }

            if (hexagonTpsCorrection.constantOffsetSpecified) {
                tpsCorrection.ConstantOffset = hexagonTpsCorrection.constantOffset.ToDistance(this.LinearUnit);
            }

            if (hexagonTpsCorrection.prismConstantSpecified) {
                tpsCorrection.PrismConstant = hexagonTpsCorrection.prismConstant.ToDistance(this.LinearUnit);
            }

            if (hexagonTpsCorrection.refractiveIndexSpecified) {
                tpsCorrection.RefractionIndex = hexagonTpsCorrection.refractiveIndex;
            }

            if (hexagonTpsCorrection.dryTemperatureSpecified) {
                tpsCorrection.DryTemperature = hexagonTpsCorrection.dryTemperature.ToTemperature(this.TemperatureUnit);
            }

            if (hexagonTpsCorrection.wetTemperatureSpecified) {
                tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(this.TemperatureUnit);
            }

            if (hexagonTpsCorrection.pressureSpecified) {
                tpsCorrection.Pressure = hexagonTpsCorrection.pressure.ToPressure(this.PressureUnit);
            }

            if (hexagonTpsCorrection.scaleErrorSpecified) {
                // The scale error is stored as a double in the domain model, so it is cast
                // explicitly here.
                tpsCorrection.ScaleError = (double)hexagonTpsCorrection.scaleError;
            }

            if (hexagonTpsCorrection.earthCurvatureProjectionPPMSpecified) {
                tpsCorrection.EarthCurvatureReduction = hexagonTpsCorrection.earthCurvatureProjectionPPM;
            }

            // The total correction is the sum of whichever of the atmospheric, height reduction
            // and individual PPM values are present. For example, 12.5 atmospheric and -3.0
            // individual give 9.5. When none are present, TotalCorrection is not assigned at all,
            // rather than being set to zero.
            List<double> totalCorrections = new List<double>();
            if (hexagonTpsCorrection.atmosphericPPMSpecified) {
                totalCorrections.Add(hexagonTpsCorrection.atmosphericPPM);
            }

            if (hexagonTpsCorrection.heightReductionPPMSpecified) {
                totalCorrections.Add(hexagonTpsCorrection.heightReductionPPM);
            }

            if (hexagonTpsCorrection.individualPPMSpecified) {
                totalCorrections.Add(hexagonTpsCorrection.individualPPM);
            }

            if (totalCorrections.Count > 0) {
                tpsCorrection.TotalCorrection = totalCorrections.ToArray().Sum();
            }
        }
        /// <summary>
        /// Applies the raw observation attributes to an existing measurement. Each field is set
        /// only when the file marks it as specified, so a missing attribute never overwrites a
        /// value already on the measurement.
        /// </summary>
        private void ProcessTPSInstrumentMeasurement(
            ITPSInstrumentMeasurement tpsInstrumentMeasurement,
            HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation
        )
        {
            if (hexagonRawObservation == null) {
                return;
            }

            // A correction is linked only when its setup ID was already read into TPSCorrections,
            // so corrections must be imported before observations. An unknown ID is ignored
            // without an error.
            if (hexagonRawObservation.tpsCorrectionsSetupID != null) {
                if (this.TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionsSetupID, out TPSCorrection correction)) {
                    tpsInstrumentMeasurement.Correction = correction;
                }
            }

            // These casts map the file enums onto the domain enums by numeric value, so both enums
            // must keep the same member order.
            if (hexagonRawObservation.distanceModeSpecified) {
                tpsInstrumentMeasurement.DistanceMode = (DistanceModeKind)hexagonRawObservation.distanceMode;
            }

            if (hexagonRawObservation.edmTypeSpecified) {
                tpsInstrumentMeasurement.EDMKind = (EDMKind)hexagonRawObservation.edmType;
            }

            if (hexagonRawObservation.edmModeSpecified) {
                tpsInstrumentMeasurement.EDMMode = (EDMModeKind)hexagonRawObservation.edmMode;
            }

            // The inclination needs both its angle and its direction. If only one of the two is
            // present, nothing is set.
            if (hexagonRawObservation.inclinationSpecified && hexagonRawObservation.inclinationDirectionSpecified) {
                tpsInstrumentMeasurement.Inclination = new Inclination {
                    Angle = hexagonRawObservation.inclination,
                    Direction = hexagonRawObservation.inclinationDirection
                };
            }

            // Only the Item2 circle reading changes the face, setting it to Transit. Any other
            // reading leaves the current face as it is.
            if (hexagonRawObservation.circleReadingSpecified) {
                if (hexagonRawObservation.circleReading == HexagonLandXMLSurveyInstrumentSetupRawObservationCircleReading.Item2) {
                    tpsInstrumentMeasurement.FaceKind = FaceKind.Transit;
                }
            }

            TPSTarget target = tpsInstrumentMeasurement.Target as TPSTarget;
            if (target != null) {
                ProcessTPSTarget(target, hexagonRawObservation);
            }

            // Derived horizontal and vertical distances only fill in values that are still NaN, so
            // distances read directly from the file take precedence over computed ones.
            if (TPSMeasurementExtensions.CalculateHorizontalAndVerticalDistance(tpsInstrumentMeasurement, out double horiDist, out double vertDist)) {
                if (!double.IsNaN(horiDist)) {
                    if (double.IsNaN(tpsInstrumentMeasurement.HorizontalDistance)) {
                        tpsInstrumentMeasurement.HorizontalDistance = horiDist;
                    }
                }

                if (!double.IsNaN(vertDist)) {
                    if (double.IsNaN(tpsInstrumentMeasurement.VerticalDistance)) {
                        tpsInstrumentMeasurement.VerticalDistance = vertDist;
                    }
                }
            }

            // The point role is refined only when the file states the EDM type.
            if (!hexagonRawObservation.edmTypeSpecified) {
                return;
            }

            ITechnicalPoint point = (ITechnicalPoint)tpsInstrumentMeasurement.Point;
            // Only points that are still plain Measured are upgraded, so a more specific role set
            // earlier is not overwritten. The cast throws if the point does not implement
            // ITechnicalPoint.
            if (point == null || point.PointRole != PointRole.Measured) {
                return;
            }

            EdmType edmType = hexagonRawObservation.edmType;
            switch (edmType) {
                case EdmType.reflector: {
                    point.PointRole = PointRole.MeasuredWithReflector;
                    break;
                }
                case EdmType.reflectorless: {
                    point.PointRole = PointRole.MeasuredReflectorless;
                    break;
                }
                // Long range measurement counts as measured with a reflector.
                case EdmType.longRange: {
                    point.PointRole = PointRole.MeasuredWithReflector;
                    break;
                }
            }
        }
        /// <summary>
        /// When the setup has no receiver yet, a new setup application is created that carries only
        /// the setup method, and the setup result is not read. Otherwise the existing receiver is
        /// updated in place and the setup result is processed.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup) {
            var tpsSetupApplication = (ITPSSetupApplication)tpsInstrumentSetup.Receiver;

            if (tpsSetupApplication == null) {
                if (hexagonInstrumentSetup.tpsSetupMethodSpecified) {
                    tpsInstrumentSetup.OutputApplication = new TPSSetupApplication {
                        TPSSetupMethod = (Alrinor.Sprout.Dom.Tps.Applications.SetupMethodType)hexagonInstrumentSetup.tpsSetupMethod
                    };
                }

                return;
            }

            if (hexagonInstrumentSetup.tpsSetupMethodSpecified) {
                tpsSetupApplication.TPSSetupMethod = (Alrinor.Sprout.Dom.Tps.Applications.SetupMethodType)hexagonInstrumentSetup.tpsSetupMethod;
                // The receiver is refreshed after its setup method changes, so the setup reflects
                // the updated application.
                tpsInstrumentSetup.UpdateReceiver();
            }

            if (hexagonInstrumentSetup.TPSSetupResult == null) {
                return;
            }

            ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup.TPSSetupResult);
        }
    }
}
