using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the raw observation extension for one measurement: station reference, weather
        /// record link, measurement modes, tilt, face and prism details. Returns null when no
        /// station id can be found.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupRawObservation CreateHexagonRawObservation(string key, ITPSMeasurement tpsMeasurement, ITechnicalPoint technicalPoint)
        {
            // An empty key is only logged and processing continues; a null key also skips the
            // weather record lookup below.
            if (string.IsNullOrEmpty(key))
            {
                LandXmlFileExport.Logger.Warn(CultureInfo, "{0}", key);
            }

            HexagonLandXMLSurveyInstrumentSetupRawObservation result = new HexagonLandXMLSurveyInstrumentSetupRawObservation();
            string code;
            // An explicit technical point takes precedence over the measurement's own. Without a
            // unique id the observation cannot reference its station, so it is dropped and null is
            // returned.
#if OTHER_DOMAIN_VERSION // CS0122, ITPSMeasurement.TechnicalPoint
            if (!TryGetUniqueId(technicalPoint ?? tpsMeasurement.TechnicalPoint(), out code))
            {
                LandXmlFileExport.Logger.Warn(Strings.Provenanceidentifierisempty, tpsMeasurement.TechnicalPoint());
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // CS0165
            result.staID = code;
#endif

#if OTHER_DOMAIN_VERSION // ITPSMeasurement.TPSSetupApplication
            if (tpsMeasurement.TPSSetupApplication() != null && key != null)
            {
                // The lookup has two levels, first by key and then by setup application id. A miss
                // at either level leaves weatherRecordRef unset.
                if (TPSCorrections.TryGetValue(key, out Dictionary<string, int> atmosphericCorrectionIds))
                {
                    if (atmosphericCorrectionIds.TryGetValue(tpsMeasurement.TPSSetupApplication().Id, out int atmosphericCorrectionId))
                    {
                        result.weatherRecordRef = atmosphericCorrectionId.ToString(CultureInfo);
                    }
                }
            }
#endif

            TPSInstrumentMeasurement tpsInstrumentMeasurement = tpsMeasurement as TPSInstrumentMeasurement;
            if (tpsInstrumentMeasurement != null)
            {
                // Each optional value is paired with its Specified flag; the XML serializer omits
                // the element while that flag is false.
                result.measurementModeSpecified = true;
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyInstrumentSetupRawObservation.measurementMode, TPSInstrumentMeasurement.MeasurementMode, ToMeasurementMode (guarded above)
                result.measurementMode = ToMeasurementMode(tpsInstrumentMeasurement.MeasurementMode);
#endif
                result.edmModeSpecified = true;
                result.edmMode = ToEdmMode(tpsInstrumentMeasurement.EDMMode);
                result.atrModeSpecified = true;
                result.atrMode = ToAtrMode(tpsInstrumentMeasurement.ATRMode);

                if (tpsInstrumentMeasurement.Inclination != null)
                {
                    result.inclinationCross = tpsInstrumentMeasurement.Inclination.Cross;
#if OTHER_DOMAIN_VERSION // CS1955
                    result.inclinationLength = tpsInstrumentMeasurement.Inclination.Length();
#endif
                }

                // Only mean-face observations are flagged; for any other face meanFace stays
                // unspecified and is not written.
                if (tpsInstrumentMeasurement.FaceKind == FaceKind.Mean)
                {
                    result.meanFaceSpecified = true;
                    result.meanFace = true;
                }
            }

            // Targets that are not a TPSTarget, or that have no reflector, end the method here
            // with no prism data.
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.NextTargetUsed
            ITPSReflector tpsReflector = (tpsMeasurement.NextTargetUsed() as TPSTarget)?.TPSReflector();
#endif
#if OTHER_DOMAIN_VERSION // tpsReflector (guarded above)
            if (tpsReflector == null)
            {
                return result;
            }
#endif

            // An empty type code leaves reflectorType unset rather than writing an empty
            // attribute.
#if OTHER_DOMAIN_VERSION // HeReflectorTypeCodeExtension (guarded above), HexagonLandXMLSurveyInstrumentSetupRawObservation.reflectorType
            if (!string.IsNullOrEmpty(HeReflectorTypeCodeExtension.ToHeReflectorTypeCode(tpsReflector)))
            {
                result.reflectorType = HeReflectorTypeCodeExtension.ToHeReflectorTypeCode(tpsReflector);
            }
#endif

            // A NaN constant means it is unknown, so the reflector constant element is omitted.
#if OTHER_DOMAIN_VERSION // tpsReflector (guarded above)
            if (double.IsNaN(tpsReflector.Constant))
            {
                return result;
            }
#endif

            result.reflectorConstantSpecified = true;
#if OTHER_DOMAIN_VERSION // tpsReflector (guarded above)
            result.reflectorConstant = tpsReflector.Constant.ToDistanceInUnit(LinearUnit);
#endif

            return result;
        }

        /// <summary>
        /// Returns null or a height transfer results object. The return type is object, so callers
        /// must cast it.
        /// </summary>
        private object CreateHexagonTPSSetupHeightTransferResults(ITPSSetupApplication tpsSetupApplication)
        {
            List<ITPSSetupObservation> tpsSetupObservations = tpsSetupApplication.SetupObservations;
            // Height transfer results exist only when at least one observation is a station setup.
#if OTHER_DOMAIN_VERSION // ITPSStationSetup
            if (!tpsSetupObservations.Any(x => x is ITPSStationSetup))
            {
                return null;
            }
#endif

            var result = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults();
            if (!double.IsNaN(tpsSetupApplication.SdHeight))
            {
                var point = tpsSetupApplication.SourcePosition();
                var tpsResults = result;
                var heightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults();
                heightResults.stdDevHgt = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo);
                // The literal "NaN" is written when the source position is missing or has no
                // height.
                heightResults.resultantHgt = point != null && point.HasZ() ? point.Z.ToDistanceInUnit(LinearUnit).ToString(CultureInfo) : "NaN";
                tpsResults.HeightCalculationResults = heightResults;
            }

            // Only observations with a finite scale-corrected target height become backsight
            // results. This can yield an empty array.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.TargetHeightScaleCorrected
            result.BacksightResults = tpsSetupObservations.Where(o => !double.IsNaN(o.TargetHeightScaleCorrected)).Select(this.CreateBacksightResultsType).ToArray();
#endif
            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults CreateHexagonTPSSetupKnownBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {
            List<ITPSSetupObservation> tpsSetupObservations = tpsSetupApplication.SetupObservations;
            if (!tpsSetupObservations.Any())
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // ITPSStationSetup
            ITPSSetupObservation stationSetup = tpsSetupObservations.FirstOrDefault(so => so is ITPSStationSetup);
            if (stationSetup == null)
            {
                return null;
            }

#endif
            var knownBacksightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults();
            // A NaN height leaves the element at its default value.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.TargetHeightScaleCorrected
            if (!double.IsNaN(stationSetup.TargetHeightScaleCorrected))
            {
                knownBacksightResults.height = stationSetup.TargetHeightScaleCorrected.ToDistanceInUnit(LinearUnit);
            }
#endif

#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.HeightResiduals
            if (!double.IsNaN(stationSetup.HeightResiduals))
            {
                knownBacksightResults.deltaHgt = stationSetup.HeightResiduals.ToDistanceInUnit(LinearUnit);
            }
#endif

            return knownBacksightResults;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults CreateHexagonTPSSetupMultipleBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {
            List<ITPSSetupObservation> tpsSetupObservations = tpsSetupApplication.SetupObservations;
            if (!tpsSetupObservations.Any())
            {
                return null;
            }

            var result = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults();
            if (!double.IsNaN(tpsSetupApplication.Scale))
            {
                result.calcScaleSpecified = true;
                result.calcScale = tpsSetupApplication.Scale;
                // useScale is true only when the HeightScaleMeasuredValues bits are all set in the
                // settings.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.TPSSetupApplicationSettings, TPSSetupApplicationSettings (guarded above)
                result.useScale = (tpsSetupApplication.TPSSetupApplicationSettings() & TPSSetupApplicationSettings.HeightScaleMeasuredValues) == TPSSetupApplicationSettings.HeightScaleMeasuredValues;
#endif
            }

            if (!double.IsNaN(tpsSetupApplication.SdHeight))
            {
                var point = tpsSetupApplication.SourcePosition();
                result.useScaleSpecified = true;
                var scaleResults = new HeightResultsType();
                scaleResults.heightDiffScaled = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo);
                // The literal "NaN" is written when the point is missing or has no Z.
                scaleResults.resultantHgt = point != null && point.HasZ() ? point.Z.ToDistanceInUnit(LinearUnit).ToString(CultureInfo) : "NaN";
                result.ScaleCalculation = scaleResults;
            }

            var orientationResults = new OrientationResultsType();
            // A NaN orientation is exported as a rotation of 0 rather than being left out.
            orientationResults.rotationAngle = !double.IsNaN(tpsSetupApplication.SdHorizontalAngle) ? tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit) : 0d;
            result.HzOrientation = orientationResults;

            // Backsights with a NaN scale-corrected height are excluded, as in the height transfer
            // export.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.TargetHeightScaleCorrected
            result.BacksightResults = tpsSetupObservations.Where(o => !double.IsNaN(o.TargetHeightScaleCorrected)).Select(this.CreateBacksightResultsType).ToArray();
#endif
            return result;
        }
    }
}
