using System;
using System.Linq;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    // The class name was obfuscator-renamed: HeXml17FileImport.TpsApplications.cs calls these members on HeXml17FileImport.
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region ProcessTraverses

        /// <summary>
        /// Copies each closure value of a closed traverse into the result only when the file
        /// supplies it. Missing values leave the existing result fields unchanged.
        /// </summary>
        private void ProcessClosedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
        {
            double temp;

            //closure 2D error
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravClosed2DAcc, out temp))
                traverseResult.Accuracy2D = temp;

            //closure 1D error
            string sAccBool = hexagonTraverseResults.TravClosed1DAcc;
            if (LandXmlFileImport.TryParseDivision(sAccBool, out temp))
                traverseResult.Accuracy1D = temp;

            //closure length error
#if OTHER_DOMAIN_VERSION
            if (hexagonTraverseResults.TravClosedLengthErrorSpecified)
                traverseResult.TravClosedLengthError = GetClosedLengthError(hexagonTraverseResults).ToDistance(LinearUnit);
#endif

            //Horizontal closure error
#if OTHER_DOMAIN_VERSION
            if (hexagonTraverseResults.TravClosedAngMiscSpecified)
                traverseResult.ClosedAngularMisclosure = GetClosureAngle(hexagonTraverseResults).ToAngle(AngularUnit);
#endif

            //azimuthal closure error
#if OTHER_DOMAIN_VERSION
            if (hexagonTraverseResults.TravClosedAzimuthErrorSpecified)
                traverseResult.ClosedAzimuthError = hexagonTraverseResults.TravClosedAzimuthError.ToAngle(AngularUnit);
#endif

            //closure North error?
#if OTHER_DOMAIN_VERSION
            if (hexagonTraverseResults.TravClosedNorthErrorSpecified)
                traverseResult.ClosedNorthError = hexagonTraverseResults.TravClosedNorthError.ToDistance(LinearUnit);
#endif

            //closure East Error
#if OTHER_DOMAIN_VERSION
            if (hexagonTraverseResults.TravClosedEastErrorSpecified)
                traverseResult.ClosedEastError = hexagonTraverseResults.TravClosedEastError.ToDistance(LinearUnit);
#endif

            //closure HeightError
            if (hexagonTraverseResults.TravClosedHeightErrorSpecified)
                traverseResult.HeightError = hexagonTraverseResults.TravClosedHeightError.ToDistance(HeightUnit);
        }

        #endregion ProcessTraverses

        #region Process TPS

        /// <summary>
        /// Copies atmospheric and projection corrections into the model, converting each value to
        /// the import's units. A null source element leaves the correction untouched.
        /// </summary>
        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            if (hexagonTpsCorrection == null)
                return;

#if OTHER_DOMAIN_VERSION
            if (hexagonTpsCorrection.heightAboveMSLSpecified)
                tpsCorrection.HeightAboveMSL = hexagonTpsCorrection.heightAboveMSL.ToDistance(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION
            if (hexagonTpsCorrection.temperatureCorrectionSpecified)
                tpsCorrection.TemperatureCorrection = GetTemperatureCorrection(hexagonTpsCorrection).ToTemperature(TemperatureUnit);
#endif

            if (hexagonTpsCorrection.pressureSpecified)
                tpsCorrection.Pressure = GetPressure(hexagonTpsCorrection).ToPressure(PressureUnit);

            // Absolute humidity is converted with the temperature unit, not a humidity unit.
#if OTHER_DOMAIN_VERSION
            if (hexagonTpsCorrection.absoluteHumiditySpecified)
                tpsCorrection.AbsoluteHumidity = GetAbsoluteHumidity(hexagonTpsCorrection).ToTemperature(TemperatureUnit);
#endif

            if (hexagonTpsCorrection.scaleFactorCentralMeridianSpecified)
                tpsCorrection.ScaleFactorCentralMeridian = hexagonTpsCorrection.scaleFactorCentralMeridian;

            if (hexagonTpsCorrection.offsetCentralMeridianSpecified)
                tpsCorrection.OffsetCentralMeridian = hexagonTpsCorrection.offsetCentralMeridian.ToDistance(LinearUnit);

            //Combine Projection PPM, Height Reduction PPM and Individual PPM
            List<double> ppmCorrections = new List<double>();
            // Projection, height reduction and individual PPM are collected in this order and
            // merged into one product value; each part is included only when the file marks it as
            // specified.
            if (hexagonTpsCorrection.projectionPPMSpecified)
                ppmCorrections.Add(hexagonTpsCorrection.projectionPPM);

            if (hexagonTpsCorrection.heightReductionPPMSpecified)
                ppmCorrections.Add(hexagonTpsCorrection.heightReductionPPM);

            if (hexagonTpsCorrection.individualPPMSpecified)
                ppmCorrections.Add(hexagonTpsCorrection.individualPPM);

            // The product PPM is set only when at least one of the three parts was present, so a
            // file with none of them leaves the existing value instead of writing a combination of
            // nothing.
#if OTHER_DOMAIN_VERSION
            if (ppmCorrections.Count > 0)
                tpsCorrection.ProductPPM = PPM.Combine(ppmCorrections.ToArray());
#endif

            if (hexagonTpsCorrection.refractionCoefficientSpecified)
                tpsCorrection.RefractionCoefficient = (double)GetRefractionCoefficient(hexagonTpsCorrection);

            if (hexagonTpsCorrection.atmosphericPPMSpecified)
                tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.atmosphericPPM;
        }

        /// <summary>
        /// Fills a raw instrument measurement from the file: correction, ATR and EDM settings,
        /// inclination, face, target data, derived distances and the role of the observed point.
        /// </summary>
        private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            if (hexagonRawObservation == null)
                return;

            //Process the corrections
            TPSCorrection correction = null;
            // A correction reference that does not match any entry in TPSCorrections is ignored
            // and the measurement keeps its current correction.
            if (hexagonRawObservation.tpsCorrectionRef != null && TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionRef, out correction))
                tpsInstrumentMeasurement.Correction = correction;

#if OTHER_DOMAIN_VERSION
            if (hexagonRawObservation.atrModeSpecified)
                tpsInstrumentMeasurement.AtrMode = ToAtrMode(GetAtrMode(hexagonRawObservation));
#endif

#if OTHER_DOMAIN_VERSION
            if (hexagonRawObservation.edmKindSpecified)
                tpsInstrumentMeasurement.TPSType = GetTpsType(hexagonRawObservation.edmKind);
#endif

            if (hexagonRawObservation.edmModeSpecified)
                tpsInstrumentMeasurement.EDMMode = ToEdmMode(hexagonRawObservation.edmMode);

            // The inclination is built only when both the longitudinal and the cross component are
            // present, so a file giving just one of them leaves the inclination unset.
            if (hexagonRawObservation.inclinationLengthSpecified && hexagonRawObservation.inclinationCrossSpecified)
            {
                ITPSInstrumentMeasurement measurement = tpsInstrumentMeasurement;
                Inclination inclination = new Inclination();
#if OTHER_DOMAIN_VERSION
                inclination.InclinationLongitudinal = GetInclinationLongitudinal(hexagonRawObservation);
#endif
#if OTHER_DOMAIN_VERSION
                inclination.InclinationCross = GetInclinationCross(hexagonRawObservation);
#endif
                measurement.Inclination = inclination;
            }

            // Face is forced to Averaged only when the flag is both specified and true; a false or
            // missing flag keeps the face already on the measurement.
            if (hexagonRawObservation.meanFaceSpecified && hexagonRawObservation.meanFace)
                tpsInstrumentMeasurement.FaceKind = FaceKind.Mean;

            //target related
#if OTHER_DOMAIN_VERSION
            var target = tpsInstrumentMeasurement.HostElement as TPSTarget;
#endif
#if OTHER_DOMAIN_VERSION
            if (target != null)
                ProcessTPSTarget(target, hexagonRawObservation);
#endif

            double horizontalDistance, verticalDistance;
            // Derived distances only fill gaps: a value is written only when the file left the
            // measurement's own distance as NaN and the calculation produced a real number, so
            // distances read from the file are never replaced.
            if (tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
            {
                if (!double.IsNaN(horizontalDistance) && double.IsNaN(tpsInstrumentMeasurement.HorizontalDistance))
                    tpsInstrumentMeasurement.HorizontalDistance = horizontalDistance;

                if (!double.IsNaN(verticalDistance) && double.IsNaN(tpsInstrumentMeasurement.VerticalDistance))
                    tpsInstrumentMeasurement.VerticalDistance = verticalDistance;
            }

            //Exception from LX specification!
            if (hexagonRawObservation.edmKindSpecified)
            {
                // Only points still in the Measured role are reassigned, so a role already set
                // elsewhere is never overwritten; the EDM kind then decides whether the point
                // becomes a Target or a Cloud point.
#if OTHER_DOMAIN_VERSION
                var observedPoint = GetCloseObservedPoint(tpsInstrumentMeasurement);
#endif
#if OTHER_DOMAIN_VERSION
                if (observedPoint != null && observedPoint.Role == PointRole.Measured)
                {
                    //EDMMode reflectorless
                    switch (hexagonRawObservation.edmKind)
                    {
                        // Reflector and long-range measurements both go to a prism, so both map to
                        // Target; only reflectorless shots become Cloud points. Any other EDM kind
                        // leaves the role at Measured.
                        case EDMType.reflector:
                            observedPoint.Role = PointRole.Target;
                            break;
                        case EDMType.reflectorless:
                            observedPoint.Role = PointRole.Cloud;
                            break;
                        case EDMType.longRange:
                            observedPoint.Role = PointRole.Target;
                            break;
                    }
                }
#endif
            }
        }
        #endregion ProcessTPS
    
        #region ProcessTPSSetup

        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            ITPSSetupApplication currentSetupApplication = tpsInstrumentSetup.SetupApplication;

            //Setup method
            if (currentSetupApplication == null)
            {
                if (hexagonInstrumentSetup.tpsSetupMethodSpecified)
                {
                    tpsInstrumentSetup.SetupApplication = new TPSSetupApplication()
                        {
                            SetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod)
                        };
                }
                return;
            }
            else if (hexagonInstrumentSetup.tpsSetupMethodSpecified)
            {
                // Changing the method of an existing setup application invalidates the setup so
                // that values derived from the old method are recomputed.
                currentSetupApplication.SetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod);
#if OTHER_DOMAIN_VERSION
                tpsInstrumentSetup.Invalidate();
#endif
            }

            //TPS Setup result
            if (hexagonInstrumentSetup.TPSSetupResult != null)
                ProcessTPSInstrumentSetup(tpsInstrumentSetup, (HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)hexagonInstrumentSetup.TPSSetupResult);
        }

        /// <summary>
        /// Applies one setup result to the setup application. The result item is tried in a fixed
        /// order: multiple backsights, height transfer, known backsights, then resection. Only the
        /// first matching kind is processed; an item of any other kind is ignored.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
        {
            ITPSSetupApplication setupApplication = tpsInstrumentSetup.SetupApplication;
            // Without setup observations there is nothing to attach the results to, so the result
            // is skipped.
            if (setupApplication == null || setupApplication.SetupObservations == null)
                return;


            //multiple backsihts
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksights =
                hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
            if (multipleBacksights != null)
            {
                ProcessTPSSetupApplication(multipleBacksights, setupApplication);
                return;
            }

            //Height transfer
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransfer =
                hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
            if (heightTransfer != null)
            {
                ProcessTPSSetupApplication(heightTransfer, setupApplication);
                return;
            }

            //known backsihts
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResult =
        hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
            if (knownBacksightResult != null)
            {
                ProcessTPSSetupApplication(knownBacksightResult, setupApplication);
                return;
            }

            //Resection
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResult =
              hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
            if (resectionResult != null)
            {
                ProcessTPSSetupApplication(setupApplication, resectionResult);
                return;
            }
        }
        #endregion ProcessTPSSetup
    }
}
