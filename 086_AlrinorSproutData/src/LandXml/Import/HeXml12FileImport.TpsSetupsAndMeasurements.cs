using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies setup method and results from a vendor setup element onto a setup, then forwards
        /// any result element.
        /// </summary>
        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        { 
            var tpsSetupApplication = tpsInstrumentSetup.SetupApplication as ITPSSetupApplication;
            if (tpsSetupApplication == null)
            { 
                // With no TPS setup application, a Helmert setup gets a new one carrying only its
                // method, and the result element is skipped.
#if OTHER_DOMAIN_VERSION
                if (IsHeltmertSetup(hexagonInstrumentSetup))
                {
                    tpsInstrumentSetup.SetupApplication = new TPSSetupApplication()
                        {
                            SetupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.helmertType)
                        };
                }
#endif
                return;
            }

            // An existing setup application gets its method from tpsSetupMethod and is
            // recalculated at once, before the result element below overwrites accuracies and
            // orientation.
#if OTHER_DOMAIN_VERSION
            if (IsHeltmertSetup(hexagonInstrumentSetup))
            {
                TPSSetupMethod setupMethod = ToTpsSetupMethod(hexagonInstrumentSetup.tpsSetupMethod);
                tpsSetupApplication.SetupMethod = setupMethod;
#if OTHER_DOMAIN_VERSION
                tpsInstrumentSetup.Recalculate();
#endif
            }
#endif

            if (hexagonInstrumentSetup.Item != null)
            {
                // The result item is assumed to be a TPS setup result; any other type throws an
                // invalid cast exception.
                ProcessTPSInstrumentSetup(tpsInstrumentSetup, (HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)hexagonInstrumentSetup.Item);
            }
        }

        private void ProcessTPSInstrumentSetup(ITPSInstrumentSetup tpsInstrumentSetup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult hexagonSetupResult)
        { 
            var tpsSetupApplication = tpsInstrumentSetup.SetupApplication as ITPSSetupApplication;
            // Results are matched to existing setup observations, so without them there is nothing
            // to attach to.
            if (tpsSetupApplication == null || tpsSetupApplication.SetupObservations == null)
            {
                return;
            }

            // The result item carries one result kind; the first matching type wins and the others
            // are not tried. An unknown or null item leaves the application unchanged.
            var hexagonResectionResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
            if (hexagonResectionResults != null)
            {
                ProcessTPSSetupApplication(tpsSetupApplication, hexagonResectionResults);
                return;
            }

            var hexagonKnownBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
            if (hexagonKnownBacksightResults != null)
            {
                ProcessTPSSetupApplication(hexagonKnownBacksightResults, tpsSetupApplication); 
                return;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults hexagonMultipleBacksightResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
            if(hexagonMultipleBacksightResults != null)
            {
                ProcessTPSSetupApplication(hexagonMultipleBacksightResults, tpsSetupApplication);
                return;
            }

            var hexagonHeightTransferResults = hexagonSetupResult.Item as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
            if(hexagonHeightTransferResults != null)
            {
                ProcessTPSSetupApplication(hexagonHeightTransferResults, tpsSetupApplication);
            }                 
        }

        /// <summary>
        /// Copies resection type, method, height calculation, scale, station accuracies,
        /// orientation and per-point backsight results.
        /// </summary>
        private void ProcessTPSSetupApplication(ITPSSetupApplication tpsSetupApplication, HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults hexagonResectionResults)
        { 
#if OTHER_DOMAIN_VERSION
            tpsSetupApplication.ResectionType = hexagonResectionResults.resectionType.ToResectionType();
#endif

            // A Helmert resection overrides the setup method set earlier from the setup element.
            if (hexagonResectionResults.resectionType == HeXml.V12.ResectionType.Helmert)
            {
                tpsSetupApplication.SetupMethod = TPSSetupMethod.ResectionHelmert;
            }

            if (hexagonResectionResults.heightCalculationSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsSetupApplication.HeightCalculation = hexagonResectionResults.heightCalculation.ToHeightCalculation();
#endif
            }

            // Scale is stored whenever it was calculated, but the CalculateScale option is only
            // added when the file says it was applied. An option already set is never cleared.
            if (hexagonResectionResults.calcScaleSpecified)
            {
                tpsSetupApplication.Scale = hexagonResectionResults.calcScale;
                if (hexagonResectionResults.scaleApplied)
                {
#if OTHER_DOMAIN_VERSION
                    tpsSetupApplication.CalculationOptions |= SetupCalculationOptions.CalculateScale;
#endif
                }
            }
            
            if (hexagonResectionResults.StationResults != null)
            {
                var stationResults = (StationResultsType)hexagonResectionResults.StationResults;

                if (stationResults.stdDevNorth != null)
                {
                    // Standard deviations are text in the file's number format and linear unit; a
                    // missing value leaves the current one, while an unparsable one throws a
                    // format exception.
                    tpsSetupApplication.SdNorthing = double.Parse(stationResults.stdDevNorth, NumberFormat).ToDistance(LinearUnit);
                }

                if (stationResults.stdDevEast != null)
                {
                    tpsSetupApplication.SdEasting = double.Parse(stationResults.stdDevEast, NumberFormat).ToDistance(LinearUnit);
                }

                if (stationResults.stdDevHgt != null)
                {
                    tpsSetupApplication.SdHeight = double.Parse(stationResults.stdDevHgt, NumberFormat).ToDistance(LinearUnit);
                }
            }

            if (hexagonResectionResults.OrientationResults != null)
            {
                 // Orientation is converted from the file's angular unit.
#if OTHER_DOMAIN_VERSION
                 tpsSetupApplication.OrientationAngle = hexagonResectionResults.OrientationResults.CalculatedOrientation.ToAngle(AngularUnit);
#endif
            } 

            if (hexagonResectionResults.BacksightResults == null)
            {
                return;
            }
            
            // Each result is matched to a setup observation by reference to the same technical
            // point instance. Ids with no known point, or points with no observation, are skipped.
            for (int i = 0; i < hexagonResectionResults.BacksightResults.Length; ++i)
            {
                var hexagonResult = hexagonResectionResults.BacksightResults[i];

                ITechnicalPoint sourceTechnicalPoint = GetTechnicalPoint(hexagonResult.id);
                if (sourceTechnicalPoint != null)
                {
                    // If several observations share the point, only the first gets the result.
                    var setupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(_ => object.ReferenceEquals(_.SourceTechnicalPoint, sourceTechnicalPoint));
                    if (setupObservation != null)
                    {
                        ProcessTPSSetupObservation(setupObservation, hexagonResult);
                    }
                }
            }
            
        }    
    
        private void ProcessTPSSetupApplication(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults hexagonHeightTransferResults, ITPSSetupApplication tpsSetupApplication)
        {
            // A null height result or missing stdDevHgt keeps the current height accuracy.
            var heightResults = (HeightResultsType)hexagonHeightTransferResults.HeightResults;
            if (heightResults != null && heightResults.stdDevHgt != null)
            {
                tpsSetupApplication.SdHeight = double.Parse(heightResults.stdDevHgt, NumberFormat).ToDistance(LinearUnit);
            }

            if (hexagonHeightTransferResults.Residuals == null)
            {
                return;
            }

            // Residuals use the same per-point matching as resection backsight results.
            var residuals = (BacksightResultsType[])hexagonHeightTransferResults.Residuals;
            for (int i = 0; i < residuals.Length; ++i)
            {
                var item = residuals[i];

                ITechnicalPoint sourceTechnicalPoint = GetTechnicalPoint((string)item.id);
                if (sourceTechnicalPoint != null)
                {
                    var setupObservation = tpsSetupApplication.SetupObservations.FirstOrDefault(_ => object.ReferenceEquals(_.SourceTechnicalPoint, sourceTechnicalPoint));
                    if (setupObservation != null)
                    {
                        ProcessTPSSetupObservation(setupObservation, item);
                    }
                }
            }
        }

        /// <summary>
        /// Copies correction, instrument height, reflector and distance modes, face, target data,
        /// derived distances and point role from a raw observation. A null observation leaves the
        /// measurement unchanged.
        /// </summary>
        private void ProcessTPSInstrumentMeasurement(ITPSInstrumentMeasurement tpsInstrumentMeasurement, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            if (hexagonRawObservation == null)
            {
                return;
            }

            if (hexagonRawObservation.instrumentId != null)
            {
                TPSCorrection szDecodedVerticalCorrection;
                // The correction is looked up by instrument id among the corrections read earlier;
                // an unknown id keeps the current correction.
                if (TPSCorrections.TryGetValue((string)hexagonRawObservation.instrumentId, out szDecodedVerticalCorrection))
                {
                    tpsInstrumentMeasurement.Correction = szDecodedVerticalCorrection;
                }
            }

            if (hexagonRawObservation.instrumentPointElevationSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentMeasurement.InstrumentHeight = hexagonRawObservation.instrumentPointElevation;
#endif
            }

            if (hexagonRawObservation.edmModeSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentMeasurement.ReflectorKind = hexagonRawObservation.edmMode.ToReflectorKind();
#endif
            }

            if (hexagonRawObservation.edmTrackingSpecified)
            {
                // The tracking flag gates this, but the mode is still derived from edmMode, so the
                // tracking value is never read here.
#if OTHER_DOMAIN_VERSION
                tpsInstrumentMeasurement.DistanceMeasurementMode = hexagonRawObservation.edmMode.ToDistanceMeasurementMode();
#endif
            }

            // Only a true averagedFaces flag sets both faces; false or absent never resets the
            // face kind.
            if (hexagonRawObservation.averagedFacesSpecified && hexagonRawObservation.averagedFaces)
            {
                tpsInstrumentMeasurement.FaceKind = FaceKind.Both;
            }
         
            TPSTarget tpsTarget = tpsInstrumentMeasurement.Target as TPSTarget;
            if (tpsTarget != null)
            { 
                // The target is updated before distances are derived, since the calculation below
                // may depend on target values.
                ProcessTPSTarget(tpsTarget, hexagonRawObservation);
            }


            double horizontalDistance = 0;
            double verticalDistance = 0;
            if (tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance))
            {
                // Computed distances only fill gaps: a horizontal or vertical distance already
                // present (not NaN) is kept, and a NaN result from the calculation is never
                // written.
                if (!double.IsNaN(horizontalDistance) && double.IsNaN(((ITPSMeasurement)tpsInstrumentMeasurement).HorizontalDistance))
                {
                    ((ITPSMeasurement)tpsInstrumentMeasurement).HorizontalDistance = horizontalDistance;
                }

                if (!double.IsNaN(verticalDistance) && double.IsNaN(((ITPSMeasurement)tpsInstrumentMeasurement).VerticalDistance))
                {
                    ((ITPSMeasurement)tpsInstrumentMeasurement).VerticalDistance = verticalDistance;
                }
            }

            // Point roles depend on the EDM mode, so without it the measured point keeps its
            // current role.
            if (!hexagonRawObservation.edmModeSpecified)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            ITechnicalPoint technicalPoint = (ITechnicalPoint)tpsInstrumentMeasurement.SourceTechnicalPoint;
#endif


            // Only a point still in the generic measured role is refined, so a role set earlier,
            // for example by another observation, is not overwritten. EDM modes other than the
            // three listed leave the role unchanged.
#if OTHER_DOMAIN_VERSION
            if(technicalPoint != null && technicalPoint.PointRole == PointRole.TpsMeasuredPoint)
            {
                switch (hexagonRawObservation.edmMode)
                {
                    case EDMType.reflector:
                    case EDMType.longRange:
                        {
                            technicalPoint.PointRole = PointRole.TpsReflectorPoint;
                            break;
                        }
                    case EDMType.reflectorless:
                        {
                            technicalPoint.PointRole = PointRole.TpsReflectorlessPoint;
                            break;
                        }
                }
            }
#endif
            
        }        
    }
}
