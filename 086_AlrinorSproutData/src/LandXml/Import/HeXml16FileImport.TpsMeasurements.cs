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

#if OTHER_DOMAIN_VERSION
            var hexagonTraverses = from application in TPSTraverseApplications
                                   where application.Traverse.Name == hexagonTraverseResults?.TravID
                                   select application;
#endif

            // If several applications share the same traverse name, only the first is updated.
#if OTHER_DOMAIN_VERSION
            var tpsTraverseApplication = hexagonTraverses.FirstOrDefault();
#endif

#if OTHER_DOMAIN_VERSION
            if (tpsTraverseApplication == null) {
                tpsTraverseApplication = CreateTPSTraverseApplication(hexagonTraverseResults);
                TPSTraverseApplications.AddChecked(tpsTraverseApplication);
            }
#endif

#if OTHER_DOMAIN_VERSION
            ProcessTPSTraverseStations(tpsTraverseApplication, hexagonTraverseResults);
#endif
        }
        /// <summary>
        /// Copies only the misclosure values the file marks as specified, so values already on the
        /// result stay unchanged when an element is absent. Height error is converted with the
        /// height unit, not the linear unit.
        /// </summary>
        private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, TPSTraverseResult traverseResult) {
            if (hexagonTraverseResults.TravAngularErrorSpecified) {
                traverseResult.AngularMisclosure = hexagonTraverseResults.TravAngularError.ToAngle(this.AngularUnit);
            }

            if (hexagonTraverseResults.TravAzimuthErrorSpecified) {
#if OTHER_DOMAIN_VERSION
                traverseResult.AzimuthMisclosure = hexagonTraverseResults.TravAzimuthError.ToAngle(this.AngularUnit);
#endif
            }

            if (hexagonTraverseResults.TravNorthErrorSpecified) {
                traverseResult.NorthError = hexagonTraverseResults.TravNorthError.ToDistance(this.LinearUnit);
            }

            if (hexagonTraverseResults.TravEastErrorSpecified) {
                traverseResult.EastError = hexagonTraverseResults.TravEastError.ToDistance(this.LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedNorthErrorSpecified) {
#if OTHER_DOMAIN_VERSION
                traverseResult.ClosedNorthError = hexagonTraverseResults.TravClosedNorthError.ToDistance(this.LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravHeightErrorSpecified) {
                traverseResult.HeightError = hexagonTraverseResults.TravHeightError.ToDistance(this.HeightUnit);
            }

            // Precision is read as a division string; when it cannot be parsed, the existing value
            // is kept.
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravPrecision, out var precision)) {
#if OTHER_DOMAIN_VERSION
                traverseResult.Precision = precision;
#endif
            }

            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravClosedPrecision, out var closedPrecision)) {
#if OTHER_DOMAIN_VERSION
                traverseResult.ClosedPrecision = closedPrecision;
#endif
            }
        }
        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection) {
            if (hexagonTpsCorrection == null) {
                return;
            }

            if (hexagonTpsCorrection.constantOffsetSpecified) {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.ConstantOffset = hexagonTpsCorrection.constantOffset.ToDistance(this.LinearUnit);
#endif
            }

            if (hexagonTpsCorrection.prismConstantSpecified) {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.PrismConstant = hexagonTpsCorrection.prismConstant.ToDistance(this.LinearUnit);
#endif
            }

            if (hexagonTpsCorrection.refractiveIndexSpecified) {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.RefractionIndex = hexagonTpsCorrection.refractiveIndex;
#endif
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
#if OTHER_DOMAIN_VERSION
                tpsCorrection.ScaleError = (double)hexagonTpsCorrection.scaleError;
#endif
            }

            if (hexagonTpsCorrection.earthCurvatureProjectionPPMSpecified) {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.EarthCurvatureReduction = hexagonTpsCorrection.earthCurvatureProjectionPPM;
#endif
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
#if OTHER_DOMAIN_VERSION
                tpsCorrection.TotalCorrection = totalCorrections.ToArray().Sum();
#endif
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
#if OTHER_DOMAIN_VERSION
                tpsInstrumentMeasurement.DistanceMode = (DistanceModeKind)hexagonRawObservation.distanceMode;
#endif
            }

            if (hexagonRawObservation.edmTypeSpecified) {
                tpsInstrumentMeasurement.EDMKind = (EDMKind)hexagonRawObservation.edmType;
            }

            if (hexagonRawObservation.edmModeSpecified) {
                tpsInstrumentMeasurement.EDMMode = (Alrinor.Sprout.Dom.Tps.EDMMode)hexagonRawObservation.edmMode;
            }

            // The inclination needs both its angle and its direction. If only one of the two is
            // present, nothing is set.
            if (hexagonRawObservation.inclinationSpecified && hexagonRawObservation.inclinationDirectionSpecified) {
                tpsInstrumentMeasurement.Inclination = new Inclination {
#if OTHER_DOMAIN_VERSION
                    Angle = hexagonRawObservation.inclination,
#endif
#if OTHER_DOMAIN_VERSION
                    Direction = hexagonRawObservation.inclinationDirection
#endif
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

#if OTHER_DOMAIN_VERSION
            ITechnicalPoint point = (ITechnicalPoint)tpsInstrumentMeasurement.Point;
#endif
            // Only points that are still plain Measured are upgraded, so a more specific role set
            // earlier is not overwritten. The cast throws if the point does not implement
            // ITechnicalPoint.
#if OTHER_DOMAIN_VERSION
            if (point == null || point.PointRole != PointRole.Measured) {
                return;
            }
#endif

            EdmType edmType = hexagonRawObservation.edmType;
            switch (edmType) {
                case EdmType.reflector: {
#if OTHER_DOMAIN_VERSION
                    point.PointRole = PointRole.MeasuredWithReflector;
#endif
                    break;
                }
                case EdmType.reflectorless: {
#if OTHER_DOMAIN_VERSION
                    point.PointRole = PointRole.MeasuredReflectorless;
#endif
                    break;
                }
                // Long range measurement counts as measured with a reflector.
                case EdmType.longRange: {
#if OTHER_DOMAIN_VERSION
                    point.PointRole = PointRole.MeasuredWithReflector;
#endif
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
#if OTHER_DOMAIN_VERSION
            var tpsSetupApplication = (ITPSSetupApplication)tpsInstrumentSetup.Receiver;
#endif

#if OTHER_DOMAIN_VERSION
            if (tpsSetupApplication == null) {
                if (hexagonInstrumentSetup.tpsSetupMethodSpecified) {
                    tpsInstrumentSetup.OutputApplication = new TPSSetupApplication {
                        SetupMethod = (Alrinor.Sprout.Dom.Tps.Applications.SetupMethodType)hexagonInstrumentSetup.tpsSetupMethod
                    };
                }

                return;
            }
#endif

            if (hexagonInstrumentSetup.tpsSetupMethodSpecified) {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                tpsSetupApplication.SetupMethod = (Alrinor.Sprout.Dom.Tps.Applications.SetupMethodType)hexagonInstrumentSetup.tpsSetupMethod;
#endif
                // The receiver is refreshed after its setup method changes, so the setup reflects
                // the updated application.
#if OTHER_DOMAIN_VERSION
                tpsInstrumentSetup.UpdateReceiver();
#endif
            }

            if (hexagonInstrumentSetup.TPSSetupResult == null) {
                return;
            }

            ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup.TPSSetupResult);
        }
    }
}
