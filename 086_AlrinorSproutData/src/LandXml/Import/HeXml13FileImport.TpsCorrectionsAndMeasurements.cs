using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;

using dom = Alrinor.Sprout.Dom;
using ext = Alrinor.Sprout.Dom.TPSMeasurementExtensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies closed-traverse misclosures; each field is written only when present, so missing
        /// ones keep their earlier values. Precision values that fail to parse are left unchanged.
        /// </summary>
        private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, TPSTraverseResult traverseResult)
        {
            double precision, precisionRatio;

            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.SolutionDivision, out precision))
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.Precision = precision;
#endif
            }

            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.SolutionDivisionRatio, out precisionRatio))
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.PrecisionRatio = precisionRatio;
#endif
            }

            if (hexagonTraverseResults.TravClosedEastErrorSpecified)
            {
                traverseResult.EastError = hexagonTraverseResults.TravClosedEastError.ToDistance(LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedNorthErrorSpecified)
            {
                traverseResult.NorthError = hexagonTraverseResults.TravClosedNorthError.ToDistance(LinearUnit);
            }

            if (hexagonTraverseResults.TravClosedLengthErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.LinearError = hexagonTraverseResults.TravClosedLengthError.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravClosedDircErrorSpecified)
            {
                traverseResult.DirectionOfError = hexagonTraverseResults.TravClosedDircError.ToAngle(AngularUnit);
            }

            // The height misclosure uses the height unit, not the linear unit.
            if (hexagonTraverseResults.TravClosedHcErrorSpecified)
            {
                traverseResult.HeightError = hexagonTraverseResults.TravClosedHcError.ToDistance(HeightUnit);
            }

            if (hexagonTraverseResults.TravClosedAngMiscSpecified)
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.AngularError = hexagonTraverseResults.TravClosedAngMisc.ToAngle(AngularUnit);
#endif
            }
        }

        /// <summary>
        /// Copies the atmospheric and geometric corrections; a null correction leaves the target
        /// untouched and only specified fields are written.
        /// </summary>
        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            if (hexagonTpsCorrection == null)
            {
                return;
            }

            if (hexagonTpsCorrection.temperatureSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.Temperature = hexagonTpsCorrection.temperature.ToTemperature(TemperatureUnit);
#endif
            }

            if (hexagonTpsCorrection.pressureSpecified)
            {
                tpsCorrection.Pressure = hexagonTpsCorrection.pressure.ToPressure(PressureUnit);
            }

            if (hexagonTpsCorrection.wetTemperatureSpecified)
            {
                tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.prismOffsetSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.PrismOffset = hexagonTpsCorrection.prismOffset.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTpsCorrection.refractionCoefficientSpecified)
            {
                // The refraction coefficient is unitless, so it is cast rather than converted
                // through a unit.
                tpsCorrection.RefractionCoefficient = (double)hexagonTpsCorrection.refractionCoefficient;
            }

            if (hexagonTpsCorrection.GeoCSPointScaleFactorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.PointScaleFactorInGeodeticReferenceSystem = hexagonTpsCorrection.GeoCSPointScaleFactor;
#endif
            }

            if (hexagonTpsCorrection.atmosphericPPMSpecified)
            {
                tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.atmosphericPPM;
            }

            // The projection, height-reduction and individual PPM values are collected in that
            // order into one array, skipping unspecified ones. With only height reduction 12 and
            // individual 3 given, GeometricPPM becomes {12, 3}, so an index does not identify the
            // source.
            var projectionPPMs = new global::System.Collections.Generic.List<double>();

            if (hexagonTpsCorrection.projectionPPMSpecified)
            {
                projectionPPMs.Add(hexagonTpsCorrection.projectionPPM);
            }

            if (hexagonTpsCorrection.heightReductionPPMSpecified)
            {
                projectionPPMs.Add(hexagonTpsCorrection.heightReductionPPM);
            }

            if (hexagonTpsCorrection.individualPPMSpecified)
            {
                projectionPPMs.Add(hexagonTpsCorrection.individualPPM);
            }

            // When no PPM part is specified, GeometricPPM keeps its previous value instead of
            // becoming an empty array.
            if (projectionPPMs.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.GeometricPPM  = projectionPPMs.ToArray();
#endif

            }

            if (hexagonTpsCorrection.offsetCentralMeridianSpecified)
            {
                tpsCorrection.OffsetCentralMeridian = hexagonTpsCorrection.offsetCentralMeridian.ToDistance(LinearUnit);
            }
        }

        /// <summary>
        /// Copies one raw total-station observation onto the measurement; a null observation leaves
        /// the measurement unchanged. Fields absent from the file are never written, so earlier
        /// values survive.
        /// </summary>
        private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            if (hexagonRawObservation == null)
            {
                return;
            }

            // The cast yields null for targets of another type, which then skip target processing.
            TPSTarget target = tpsInstrumentMeasurement.Target as Alrinor.Sprout.Dom.Tps.TPSTarget;

            if (hexagonRawObservation.atrModeSpecified)
            {
                tpsInstrumentMeasurement.ATRMode = ToAtrMode(hexagonRawObservation.atrMode);
            }

            // An index that is not found in TPSCorrections is ignored and the measurement keeps
            // its current correction.
            if (hexagonRawObservation.TPSCorrectionIndex != null)
            {
                TPSCorrection tpsCorrection;

                if (TPSCorrections.TryGetValue((string)hexagonRawObservation.TPSCorrectionIndex, out tpsCorrection))
                {
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentMeasurement.TPSCorrection = tpsCorrection;
#endif
                }
            }

            if (hexagonRawObservation.edmTypeSpecified)
            {
                tpsInstrumentMeasurement.EDMKind = ToEdmKind(hexagonRawObservation.edmType);
            }

            if (hexagonRawObservation.edmModeSpecified)
            {
                tpsInstrumentMeasurement.EDMMode = ToEdmMode(hexagonRawObservation.edmMode);
            }

            // Face is only set for both faces; a false or missing flag leaves the existing face.
            if (hexagonRawObservation.bothFacesSpecified && hexagonRawObservation.bothFaces)
            {
                tpsInstrumentMeasurement.FaceKind = FaceKind.Both;
            }

            if (target != null)
            {
                ProcessTPSTarget(target, hexagonRawObservation);
            }

            // The point role is only changed while the point is still Locked, so a role set before
            // this call is kept. Reflector and long-range distances make a homogeneous survey
            // point, reflectorless ones an inhomogeneous one; any other EDM type leaves the role
            // Locked.
            if (hexagonRawObservation.edmTypeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                dom.ITechnicalPoint point = (dom.ITechnicalPoint)tpsInstrumentMeasurement.Point;
#endif

#if OTHER_DOMAIN_VERSION
                if (point != null)
                { 
                    if (point.PointRole == dom.PointRole.Locked)
                    {
                        switch (hexagonRawObservation.edmType)
                        {
                            case EDMType.reflector:
                            case EDMType.longRange:
                                point.PointRole = dom.PointRole.Survey | dom.PointRole.Homogeneous;
                                break;

                            case EDMType.reflectorless:
                                point.PointRole = dom.PointRole.Survey | dom.PointRole.Inhomogeneous;
                                break;
                        }
                    }
                }
#endif
            }

            // Derived distances only fill values that are still NaN, so distances already read
            // from the file take precedence over computed ones.
            double horizontalDistance = 0, verticalDistance = 0;

            if (ext.CalculateHorizontalAndVerticalDistance((ITPSMeasurement)tpsInstrumentMeasurement, out horizontalDistance, out verticalDistance))
            {
                if (!double.IsNaN(horizontalDistance) && double.IsNaN(((ITPSMeasurement)tpsInstrumentMeasurement).HorizontalDistance))
                {
                    ((ITPSMeasurement)tpsInstrumentMeasurement).HorizontalDistance = horizontalDistance;
                }

                if (!double.IsNaN(verticalDistance) && double.IsNaN(((ITPSMeasurement)tpsInstrumentMeasurement).VerticalDistance))
                {
                    ((ITPSMeasurement)tpsInstrumentMeasurement).VerticalDistance = verticalDistance;
                }
            }
        }

        /// <summary>
        /// Applies the setup method and results. Without an existing setup application only the
        /// method is stored and results are skipped, because they need the application's setup
        /// observations.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            ITPSSetupApplication setupMethod = tpsInstrumentSetup.SetupApplication;

            if (setupMethod == null)
            {
                if (hexagonInstrumentSetup.tpsSetupMethodSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentSetup.SetupApplication = new TPSSetupApplication() { TPSSetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod) };
#endif
                }

                return;
            }

            // Transposing to the origin follows the method change and runs only when the file
            // specifies a method.
            if (hexagonInstrumentSetup.tpsSetupMethodSpecified)
            {
#if OTHER_DOMAIN_VERSION
                setupMethod.TPSSetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod);
#endif

#if OTHER_DOMAIN_VERSION
                TransposeToOriginXY(tpsInstrumentSetup);
#endif
            }

            if (hexagonInstrumentSetup.TPSSetupResult != null)
            {
                ProcessTPSInstrumentSetup(tpsInstrumentSetup, (HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)hexagonInstrumentSetup.TPSSetupResult);
            }
        }

        /// <summary>
        /// Dispatches on the type of the result item; the first matching kind is processed and the
        /// rest are skipped. An unknown item type, or a setup without setup observations, changes
        /// nothing.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
        {
            System.Collections.Generic.List<ITPSSetupObservation> setupObservations = tpsInstrumentSetup.SetupApplication?.SetupObservations;

            if (setupObservations == null)
            {
                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;

            if (knownBacksightResults != null)
            {
                ProcessTPSSetupApplication(knownBacksightResults, tpsInstrumentSetup.SetupApplication);

                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;

            if (multipleBacksightResults != null)
            {
                ProcessTPSSetupApplication(multipleBacksightResults, tpsInstrumentSetup.SetupApplication);

                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;

            if (heightTransferResults != null)
            {
                ProcessTPSSetupApplication(heightTransferResults, tpsInstrumentSetup.SetupApplication);

                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;

            if (resectionResults != null)
            {
                // The argument order here differs from the other overloads.
                ProcessTPSSetupApplication(tpsInstrumentSetup.SetupApplication, resectionResults);
            }
        }
    }
}
