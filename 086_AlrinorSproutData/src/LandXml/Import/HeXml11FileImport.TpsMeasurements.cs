using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Gets tps instrument measurement according to the passed raw observation.
        /// Then the measurement will be processed according to the passed raw observation.
        /// </summary>
        /// <param name="hexagonRawObservation">Raw observation object.</param>
        private void GetAndProcessProcessTPSInstrumentMeasurement(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            ITPSInstrumentMeasurement tpsInstrumentMeasurement;

            // Observations without a target point reference cannot be linked to a point and are
            // ignored.
            if(IsNullable(hexagonRawObservation.targetPntRef))
            {
                return;
            }

            ITechnicalPoint technicalPoint = GetTechnicalPoint(hexagonRawObservation.targetPntRef);
            if(technicalPoint == null)
            {
                LandXmlFileImport.Logger.Info(SproutResources.Messages.ImportNoTechnicalPointWasFoundForMeasurement, hexagonRawObservation.targetPntRef);
                return;
            }

            // Only measurements registered earlier under this point reference are processed. Any
            // other observation is logged and skipped.
            if(!ReferencedMeasurements.TryGetValue(hexagonRawObservation.targetPntRef, out tpsInstrumentMeasurement))
            {
                LandXmlFileImport.Logger.Info(SproutResources.Messages.ImportMeasurementHasTechnicalPointRefButItsMeasureModeIsNotPositionOrReferenceMeasurement, hexagonRawObservation, hexagonRawObservation.targetPntRef);
                return;
            }

            ProcessTPSInstrumentMeasurement(tpsInstrumentMeasurement, hexagonRawObservation);
            // The technical point is stored again under the target reference after processing,
            // because processing may have changed its role. This cast assumes the associated point
            // is a concrete TechnicalPoint.
#if OTHER_DOMAIN_VERSION
            TechnicalPoints[hexagonRawObservation.targetPntRef] = (TechnicalPoint)tpsInstrumentMeasurement.AssociatedTechnicalPoint;
#endif
        }

        /// <summary>
        /// Gets tps correction according to the passed tps correction object.
        /// Then the correction will be processed according to the passed tps correction object.
        /// </summary>
        /// <param name="hexagonTpsCorrection">Tps correction object.</param>
        /// <returns>Return the imported tps correction.</returns>
        private TPSCorrection GetAndProcessTPSCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            TPSCorrection tpsCorrection;
            if(IsNullable(hexagonTpsCorrection.uniqueID))
            {
                return null;
            }

            // The lookup uses the unique ID or the name, but a new entry is always stored under
            // uniqueID. The two keys are the same only when a unique ID is present, and the check
            // above guarantees that.
            if(!TPSCorrections.TryGetValue(hexagonTpsCorrection.GetUIDOrName(), out tpsCorrection))
            {
                tpsCorrection = new TPSCorrection();
                // AddChecked is used, so a duplicate key is checked rather than silently
                // overwritten. Repeated corrections with the same ID reuse one object and are
                // processed again.
                TPSCorrections.AddChecked(hexagonTpsCorrection.uniqueID, tpsCorrection);
            }

            // Processing runs both for new and for existing corrections, so later elements update
            // earlier values field by field.
            ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);
            return tpsCorrection;
        }

        /// <summary>
        /// Gets tps instrument setup according to the passed instrument setup object.
        /// Then the instrument setup will be processed according to the passed instrument setup object.
        /// </summary>
        /// <param name="hexagonInstrumentSetup">Tps instrument setup object.</param>
        private void GetAndProcessTPSInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            TPSInstrumentSetup tpsInstrumentSetup;
            if(IsNullable(hexagonInstrumentSetup.uniqueID))
            {
                return;
            }

            // Setups are not created here. They must already exist from an earlier pass, otherwise
            // the setup is logged and skipped.
            if(!TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.GetUIDOrName(), out tpsInstrumentSetup))
            {
                LandXmlFileImport.Logger.Info(SproutResources.Messages.ImportTPSInstrumentSetupIsNotFound, hexagonInstrumentSetup, hexagonInstrumentSetup.uniqueID);
                return;
            }

            ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup);
        }

        /// <summary>
        /// Processes the TPS correction according to the passed hexagon tps correction object.
        /// This method does not contains the corrections comes from TPSInstrumentSetup object.
        /// </summary>
        /// <param name="tpsCorrection">The core tps correction object that will be processed by method.</param>
        /// <param name="hexagonTpsCorrection">The hexagon tps correction object that contains information for processing.</param>
        private void ProcessTPSCorrection(ITPSCorrection tpsCorrection, HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            if(hexagonTpsCorrection != null)
            {
                List<double> scales = new List<double>();

                if(hexagonTpsCorrection.heightReductionSpecified)
                {
                    // Each field is copied only when its Specified flag is set, so values that are
                    // absent keep their current values. Linear, temperature and pressure values
                    // are converted to the workspace units.
#if OTHER_DOMAIN_VERSION
                    tpsCorrection.HeightReduction = hexagonTpsCorrection.heightReduction.ToLinear(LinearUnit);
#endif
                }

                if(hexagonTpsCorrection.scaleFactorCentralMeridianSpecified)
                {
                    tpsCorrection.ScaleFactorCentralMeridian = hexagonTpsCorrection.scaleFactorCentralMeridian;
                }

                if(hexagonTpsCorrection.dryTemperatureSpecified)
                {
                    tpsCorrection.DryTemperature = hexagonTpsCorrection.dryTemperature.ToTemperature(TemperatureUnit);
                }

                if(hexagonTpsCorrection.wetTemperatureSpecified)
                {
                    tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(TemperatureUnit);
                }

                if(hexagonTpsCorrection.pressureSpecified)
                {
                    tpsCorrection.Pressure = hexagonTpsCorrection.pressure.ToPressure(PressureUnit);
                }

                if(hexagonTpsCorrection.offsetCentralMeridianSpecified)
                {
                    tpsCorrection.OffsetCentralMeridian = hexagonTpsCorrection.offsetCentralMeridian.ToDistance(LinearUnit);
                }

                if(hexagonTpsCorrection.individualPPMSpecified)
                {
                    scales.Add(hexagonTpsCorrection.individualPPM);
                }

                if(hexagonTpsCorrection.projectionPPMSpecified)
                {
                    scales.Add(hexagonTpsCorrection.projectionPPM);
                }

                if(hexagonTpsCorrection.geometricPPMSpecified)
                {
                    scales.Add(hexagonTpsCorrection.geometricPPM);
                }

                if(hexagonTpsCorrection.atmosphericPPMSpecified)
                {
                    tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.atmosphericPPM;
                }

                // With no scale PPM present, ScaleFactor is left as it was instead of being reset
                // to 1.
                if(scales.Count > 0)
                {
                    // Each specified PPM value (individual, projection, geometric) is averaged and
                    // turned into a multiplicative factor: parts per million divided by one
                    // million, plus one. For example, 10 and 30 ppm average to 20 ppm, giving
                    // 1.00002. Atmospheric PPM is kept apart and never takes part in this average.
#if OTHER_DOMAIN_VERSION
                    tpsCorrection.ScaleFactor = 1 + scales.Average() / 1000000D;
#endif
                }

                if(hexagonTpsCorrection.averageAtmosphericRefractionSpecified)
                {
                    // The refraction coefficient is stored as a double taken from the file value.
                    tpsCorrection.RefractionCoefficient = (double)hexagonTpsCorrection.averageAtmosphericRefraction;
                }
            }
        }

        /// <summary>
        /// Processes the instrument measurement according to the passed hexagon raw observation object.
        /// </summary>
        /// <param name="tpsInstrumentMeasurement">The instrument measurement object is passed to processing.</param>
        /// <param name="hexagonRawObservation">The hexagon raw observation object that contains information for processing.</param>
        private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            if(hexagonRawObservation != null)
            {
                double horizontalDistance;
                double verticalDistance;
                TPSCorrection hexagonTpsCorrection;
                ITechnicalPoint technicalPoint;
                TPSTarget tpsTarget;

                // An unknown correction reference leaves the current correction unchanged instead
                // of clearing it.
                if(hexagonRawObservation.tpsCorrectionRef != null && TPSCorrections.TryGetValue(hexagonRawObservation.tpsCorrectionRef, out hexagonTpsCorrection))
                {
                    tpsInstrumentMeasurement.Correction = hexagonTpsCorrection;
                }

                if(hexagonRawObservation.atrModeSpecified)
                {
                    tpsInstrumentMeasurement.ATRMode = ToAtrMode(hexagonRawObservation.atrMode);
                }

                if(hexagonRawObservation.edmKindSpecified)
                {
                    tpsInstrumentMeasurement.EDMKind = ToEdmKind(hexagonRawObservation.edmKind);
                }

                if(hexagonRawObservation.edmModeSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentMeasurement.EDMType = ToEDMType(hexagonRawObservation.edmMode);
#endif
                }

                // FaceKind is only ever set to Face2 here. A false or missing face2 flag leaves
                // the existing face untouched.
                if(hexagonRawObservation.face2Specified && hexagonRawObservation.face2)
                {
                    tpsInstrumentMeasurement.FaceKind = FaceKind.Face2;
                }

                tpsTarget = tpsInstrumentMeasurement.Target as TPSTarget;

                if(tpsTarget != null)
                {
                    ProcessTPSTarget(tpsTarget, hexagonRawObservation);
                }

                // This runs after the correction, modes and target are applied, so the calculation
                // can use them.
                if(tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
                {
                    // A derived distance only fills a gap. A horizontal distance that is already
                    // set is never overwritten, and a NaN result never replaces anything.
                    if(!double.IsNaN(horizontalDistance) && double.IsNaN(tpsInstrumentMeasurement.HorizontalDistance))
                    {
                        tpsInstrumentMeasurement.HorizontalDistance = horizontalDistance;
                    }

                    if(!double.IsNaN(verticalDistance) && double.IsNaN(tpsInstrumentMeasurement.VerticalDistance))
                    {
                        tpsInstrumentMeasurement.VerticalDistance = verticalDistance;
                    }
                }

                // Without an EDM kind there is nothing to decide the point role from, so the
                // method stops here. The correction, modes and distances above are still kept.
                if(!hexagonRawObservation.edmKindSpecified)
                {
                    return;
                }

#if OTHER_DOMAIN_VERSION
                technicalPoint = (ITechnicalPoint)tpsInstrumentMeasurement.AssociatedTechnicalPoint;
#endif
                // Only an undefined role is set here, so a role that is already assigned is never
                // overridden. EDM kinds other than the three listed leave it undefined.
#if OTHER_DOMAIN_VERSION
                if(technicalPoint != null && technicalPoint.PointRole == PointRole.Undefined)
                {
                    switch(hexagonRawObservation.edmKind)
                    {
                        case EDMType.reflector:
                        case EDMType.longRange:
                            technicalPoint.PointRole = PointRole.Position;
                            break;
                        case EDMType.reflectorless:
                            technicalPoint.PointRole = PointRole.Reference;
                            break;
                    }
                }
#endif
            }
        }

        /// <summary>
        /// Processes tps instrument setup according to the passed hexagon instrument setup object.
        /// </summary>
        /// <param name="tpsInstrumentSetup">Tps instrument setup to process.</param>
        /// <param name="hexagonInstrumentSetup">Hexagon instrument setup to process.</param>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            ITPSSetupApplication tpsSetupApplication = (ITPSSetupApplication)tpsInstrumentSetup.SetupApplication;
            if(tpsSetupApplication != null)
            {
                if(hexagonInstrumentSetup.tpsSetupMethodSpecified)
                {
                    tpsSetupApplication.SetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod);
                    // The setup is refreshed after its method changes, so that dependent state
                    // follows the new method.
#if OTHER_DOMAIN_VERSION
                    tpsInstrumentSetup.UpdateSetupApplication();
#endif
                }

                // Setup results are only applied when a setup application already exists. A newly
                // created application in the else branch receives only its method.
                if(hexagonInstrumentSetup.Item != null)
                {
                    // This cast assumes Item is always a setup result, and it throws for any other
                    // type.
                    ProcessTPSInstrumentSetup(tpsInstrumentSetup, (HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)hexagonInstrumentSetup.Item);
                }
            }
            else if(hexagonInstrumentSetup.tpsSetupMethodSpecified)
            {
                tpsInstrumentSetup.SetupApplication = new TPSSetupApplication { SetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod) };
            }
        }

        /// <summary>
        /// Processes tps instrument setup according to the passed hexagon tps setup results object.
        /// </summary>
        /// <param name="tpsInstrumentSetup">Tps instrument setup to process.</param>
        /// <param name="hexagonSetupResult">Hexagon tps instrument setup results to process.</param>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
        {
            List<ITPSSetupObservation> setupObservations = null;
            ITPSSetupApplication tpsSetupApplication = (ITPSSetupApplication)tpsInstrumentSetup.SetupApplication;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults backsightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;

            // Results need an existing application with an observation list. Without either one,
            // they are dropped with no message.
            if(tpsSetupApplication == null)
            {
                return;
            }

            setupObservations = tpsSetupApplication.SetupObservations;
            if(setupObservations == null)
            {
                return;
            }
            
            // Only the first matching result kind is applied. The resection overload takes its
            // arguments in the opposite order.
            if(backsightResults != null)
            {
                ProcessTPSSetupApplication(backsightResults, tpsSetupApplication);
            }
            else if(multipleBacksightResults != null)
            {
                ProcessTPSSetupApplication(multipleBacksightResults, tpsSetupApplication);
            }
            else if(heightTransferResults != null)
            {
                ProcessTPSSetupApplication(heightTransferResults, tpsSetupApplication);
            }
            else if(resectionResults != null)
            {
                ProcessTPSSetupApplication(tpsSetupApplication, resectionResults);
            }
        }
    }
}
