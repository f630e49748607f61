using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region HeXml specific objects

        /// <summary>
        /// Create a HeXml raw observation
        /// </summary>
        /// <param name="key">TPS Correction key</param>
        /// <param name="tpsMeasurement">TPS measurement</param>
        /// <param name="technicalPoint">Technical point</param>
        /// <returns>HeXml raw observation</returns>
        private HexagonLandXMLSurveyInstrumentSetupRawObservation CreateHexagonRawObservation(string key, ITPSMeasurement tpsMeasurement, ITechnicalPoint technicalPoint)
        {
            // An empty key is only logged here; execution continues, and the correction lookup
            // below is skipped because TryGetValue never runs for a null key.
            if (string.IsNullOrEmpty(key))
            {
                LandXmlFileExport.Logger.Info(Info, "Setup Raw observations {0} could not find the respective TPS corrections in its dictionary.", key);
            }

            HexagonLandXMLSurveyInstrumentSetupRawObservation rawObservation = new HexagonLandXMLSurveyInstrumentSetupRawObservation();

            // A raw observation is returned only when the point has a unique ID; otherwise the
            // method returns null, so callers have to handle a null observation.
            string targetPntRef;
            // Set the UniqueId of the point as the targetPntRef. Without a unique ID no raw observation is created.
#if OTHER_DOMAIN_VERSION
            if (TryGetUniqueId(technicalPoint ?? tpsMeasurement.TechnicalPoint, out targetPntRef))
            {
                rawObservation.targetPntRef = targetPntRef;
            }
            else
            {
                LandXmlFileExport.Logger.Warn("The point has no unique ID (is not in a networkbook). Using the PointId instead of a PntRef (pointer to the unique PntRef). Exported LandXML may not be conform. Point = {0}", tpsMeasurement.TechnicalPoint);
                return null;
            }
#endif

            // If we had a correction, attach its reference to the raw observation
            Dictionary<string, int> list;
            int value;
            // The correction reference is set only when the measurement has a correction, the key
            // maps to an entry in TPSCorrections, and that entry holds the owner instrument's
            // identifying code. In every other case tpsCorrectionRef stays unset.
            if (tpsMeasurement.Correction != null && key != null && TPSCorrections.TryGetValue(key, out list))
            {
#if OTHER_DOMAIN_VERSION
                if (list.TryGetValue(tpsMeasurement.OwnerInstrument.IdentifyingCode, out value))
                {
                    rawObservation.tpsCorrectionRef = value.ToString(Info);
                }
#endif
            }

            // Target type, EDM mode, ATR mode, atmosphere and face information exist only on
            // TPSInstrumentMeasurement. Other measurement kinds get only the point and correction
            // references.
            TPSInstrumentMeasurement instrumentMeasurement = tpsMeasurement as TPSInstrumentMeasurement;
            if (instrumentMeasurement != null)
            {
                // Each optional value type needs its Specified flag set to true, or the XML
                // serializer leaves the attribute out.
                rawObservation.targetTypeSpecified = true;
#if OTHER_DOMAIN_VERSION
                rawObservation.targetType = XML.StringTargetType(instrumentMeasurement.TargetType);
#endif

                rawObservation.edmModeSpecified = true;
#if OTHER_DOMAIN_VERSION
                rawObservation.edmMode = XML.StringDistanceMode(instrumentMeasurement.EdmMode);
#endif

                rawObservation.atrModeSpecified = true;
#if OTHER_DOMAIN_VERSION
                rawObservation.atrMode = XML.StringATRMode(instrumentMeasurement.AtrMode);
#endif

                // export the atmosphere parameters
#if OTHER_DOMAIN_VERSION
                if (instrumentMeasurement.AtmosphericParameters != null)
                {
                    rawObservation.pressureSpecified = true;
                    rawObservation.pressure = instrumentMeasurement.AtmosphericParameters.Pressure;
                    rawObservation.temperatureSpecified = true;
                    rawObservation.temperature = instrumentMeasurement.AtmosphericParameters.Temperature;
                }
#endif

                // Only a mean face writes meanFace; for any other face the attribute is left out
                // instead of being written as false.
                if (instrumentMeasurement.FaceKind == FaceKind.Mean)
                {
                    rawObservation.meanFaceSpecified = true;
                    rawObservation.meanFace = true;
                }
            }

            // If our target was a prism (reflector) complete the prism information
            TPSTarget target = tpsMeasurement.Target as TPSTarget;
            // A missing reflector, or a target that is not a TPSTarget, counts as a reflectorless
            // shot, so the observation is returned without prism data.
            ITPSReflector reflector = target != null ? target.Reflector : null;
            if (reflector == null)
                return rawObservation;

            if (!string.IsNullOrEmpty(reflector.Name))
            {
                rawObservation.prismType = reflector.Name;
            }

            // A NaN or infinite additive constant is left out so that no invalid number is
            // written.
#if OTHER_DOMAIN_VERSION
            if (!reflector.AdditiveConstant.IsInfinityOrNaN())
            {
                rawObservation.prismConstantSpecified = true;
                rawObservation.prismConstant = reflector.AdditiveConstant.ToDistanceInUnit(LinearUnit);
            }
#endif

            return rawObservation;
        }

        private object CreateHexagonTPSSetupHeightTransferResults(ITPSSetupApplication tpsSetupApplication)
        {
            // return null if there are no height transfer setup observations
            IList<ITPSSetupObservation> observations = tpsSetupApplication.SetupObservations;
#if OTHER_DOMAIN_VERSION
            if (!observations.Any(x => x.IsHeightTransfer)) return null;
#endif

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults result =
              new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults();
            IPosition leftSide;
            // Height results are added only for a finite station height. When the source position
            // is missing or has no height, "infinity" is written in place of a number.
            if (!tpsSetupApplication.SdHeight.IsInfinityOrNaN())
            {
                leftSide = tpsSetupApplication.SourcePosition();

                // the height information of the known source position in the height transfer
                result.HeightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
                {
                    calcHeight = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(Info),
#if OTHER_DOMAIN_VERSION
                    calcHgt = leftSide != null && leftSide.HasHeight ? leftSide.Z.ToDistanceInUnit(LinearUnit).ToString(Info) : "infinity"
#endif
                };
            }

            // Only height-transfer observations become backsight results here; the
            // multiple-backsight results take the rest.
#if OTHER_DOMAIN_VERSION
            result.BacksightResults = observations.Where(x => x.IsHeightTransfer).Select(CreateBacksightResultsType).ToArray();
#endif

            return result;
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults CreateHexagonTPSSetupKnownBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {
            IList<ITPSSetupObservation> observations = tpsSetupApplication.SetupObservations;
            if (observations.Any())
            {
                // obs is null when no setup observation is a height transfer; then no known
                // backsight results are written.
#if OTHER_DOMAIN_VERSION
                var obs = observations.FirstOrDefault(x => x.IsHeightTransfer); // Height transfer
                if (obs == null) return null;
#endif
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults result =
                    new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults();

                // Every delta is written only when it is not NaN. deltaSlopeDist is the only one
                // with a Specified flag to set.
#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(obs.DeltaHorizontalDistance))
                {
                    result.deltaHorDist = obs.DeltaHorizontalDistance.ToDistanceInUnit(LinearUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(obs.DeltaHeight))
                {
                    result.deltaStationHeight = obs.DeltaHeight.ToDistanceInUnit(LinearUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!double.IsNaN(obs.DeltaSlopeDistance))
                {
                    result.deltaSlopeDist = obs.DeltaSlopeDistance.ToDistanceInUnit(LinearUnit);
                    result.deltaSlopeDistSpecified = true;
                }
#endif

                return result;
            }

            return null;
        }

        /// <summary>
        /// Create the HeXml multiple backsight results of a TPS setup application
        /// </summary>
        /// <param name="tpsSetupApplication">TPS setup application</param>
        /// <returns>HeXml multiple backsight results, or null if there are no setup observations</returns>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults CreateHexagonTPSSetupMultipleBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {
            IList<ITPSSetupObservation> observations = tpsSetupApplication.SetupObservations;
            if (observations.Any())
            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults result = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults();

#if OTHER_DOMAIN_VERSION
                if (!tpsSetupApplication.AdjustedScale.IsInfinityOrNaN())
                {
                    result.calcScaleSpecified = true;
                    result.calcScale = tpsSetupApplication.AdjustedScale;
                    // scaleCalculated is true only when the Scale flag is set in the computation
                    // options; a finite scale is written either way.
                    result.scaleCalculated = (tpsSetupApplication.ComputationOptions & TPSSetupComputationOptions.Scale) == TPSSetupComputationOptions.Scale;
                }
#endif

                // This checks only for NaN, so an infinite SdHeight still writes station height
                // results, unlike the finite check used for the height transfer.
                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    IPosition sourcePosition = tpsSetupApplication.SourcePosition();
                    result.stationHeightSpecified = true;
                    result.StationHeightResults = new HeightResultsType
                    {
                        calcHeight = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(Info),
#if OTHER_DOMAIN_VERSION
                        refPosRef = sourcePosition != null && sourcePosition.HasHeight ? sourcePosition.Z.ToDistanceInUnit(LinearUnit).ToString(Info) : "infinity"
#endif
                    };
                }

                // export the common and classic backsight results
                result.OrientationResults = new OrientationResultsType
                {
#if OTHER_DOMAIN_VERSION
                    orientationAngle = !tpsSetupApplication.SdHorizontalAngle.IsInfinityOrNaN() ? tpsSetupApplication.ApproximateBackPointAzimuth.ToAngleInUnit(AngularUnit) : 0d
#endif
                };

                // Backsight Results
#if OTHER_DOMAIN_VERSION
                result.BacksightResults = observations.Where(x => !x.IsHeightTransfer).Select(CreateBacksightResultsType).ToArray();
#endif
                return result;
            }

            return null;
        }

        #endregion
    }
}
