using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// HeXml16FileExport implementation
    /// </summary>
    internal sealed partial class HeXml16FileExport
    {
        /// <summary>
        /// Builds one correction record for the given key and id. Each optional value is written
        /// only when set, and its matching "Specified" flag is raised with it, so an unset value
        /// leaves no attribute in the file.
        /// </summary>
        private HexagonLandXMLSurveyTPSCorrection CreateHexagonLandXMLSurveyTPSCorrection(string key, int uniqueIdCorrection, ITPSCorrection tpsCorrection)
        {
            // A missing key, a negative id or a missing correction logs a warning and returns
            // null. The caller must skip null results.
            if (string.IsNullOrEmpty(key) || uniqueIdCorrection < 0 || tpsCorrection == null)
            {
                LandXmlFileExport.Logger.Warn("The TPS correction {0} is not exported since is missing mandatory properties UniqueID= {1} or Name={2}", key, uniqueIdCorrection, tpsCorrection);
                return null;
            }

            var hexagonTpsCorrection = new HexagonLandXMLSurveyTPSCorrection
            {
                uniqueID = uniqueIdCorrection.ToString(CultureInfo.InvariantCulture),
                name = key
            };

            // MinimumUandZero marks a value as unset. Only values that pass that check are
            // converted to LinearUnit and written.
            if (!tpsCorrection.ReferenceRadius.MinimumUandZero())
            {
                hexagonTpsCorrection.referenceRadiusSpecified = true;
                hexagonTpsCorrection.referenceRadius = tpsCorrection.ReferenceRadius.ToDistanceInUnit(LinearUnit);
            }

            if (!tpsCorrection.OffsetCentralMeridian.MinimumUandZero())
            {
                hexagonTpsCorrection.offsetCentralMeridianSpecified = true;
                hexagonTpsCorrection.offsetCentralMeridian = tpsCorrection.OffsetCentralMeridian.ToDistanceInUnit(LinearUnit);
            }

            // Humidity, temperatures and pressure use NaN to mean "not measured", so a real
            // reading of 0 is still exported.
#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.ReferenceHumidity))
            {
                hexagonTpsCorrection.relativeHumiditySpecified = true;
                hexagonTpsCorrection.relativeHumidity = tpsCorrection.ReferenceHumidity;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.ReferenceTemperature))
            {
                hexagonTpsCorrection.dryTemperatureSpecified = true;
                hexagonTpsCorrection.dryTemperature = tpsCorrection.ReferenceTemperature.ToTemperatureInUnit(TemperatureUnit);
            }
#endif

            if (!double.IsNaN(tpsCorrection.WetTemperature))
            {
                hexagonTpsCorrection.wetTemperatureSpecified = true;
                hexagonTpsCorrection.wetTemperature = tpsCorrection.WetTemperature.ToTemperatureInUnit(TemperatureUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(tpsCorrection.ReferencePressure))
            {
                hexagonTpsCorrection.atmosphericPressureSpecified = true;
                hexagonTpsCorrection.atmosphericPressure = tpsCorrection.ReferencePressure.ToPressureInUnit(PressureUnit);
            }
#endif

            if (!tpsCorrection.RefractionCoefficient.MinimumUandZero())
            {
                hexagonTpsCorrection.refractionCoefficientSpecified = true;
                hexagonTpsCorrection.refractionCoefficient = (decimal)tpsCorrection.RefractionCoefficient;
            }

#if OTHER_DOMAIN_VERSION
            if (!tpsCorrection.PartialVaporPressure.MinimumUandZero())
            {
                hexagonTpsCorrection.partialWaterVaporPressureSpecified = true;
                hexagonTpsCorrection.partialWaterVaporPressure = tpsCorrection.PartialVaporPressure;
            }
#endif

            // A set ellipsoid ppm goes to heightReductionPPM. projectionPPM is written as 0 with
            // its flag raised, and individualPPM stays omitted.
#if OTHER_DOMAIN_VERSION
            if (!tpsCorrection.PpmEllipsoid.MinimumUandZero())
            {
                hexagonTpsCorrection.heightReductionPPMSpecified = true;
                hexagonTpsCorrection.individualPPM = 0;
                hexagonTpsCorrection.individualPPMSpecified = false;
                hexagonTpsCorrection.projectionPPM = 0;
                hexagonTpsCorrection.projectionPPMSpecified = true;
                hexagonTpsCorrection.heightReductionPPM = tpsCorrection.PpmEllipsoid;
            }
#endif

            return hexagonTpsCorrection;
        }

        /// <summary>
        /// Builds a raw observation whose forward id comes from the technical point when there is
        /// one, and from the measurement otherwise. Returns null when neither has a unique id.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupRawObservation CreateHexagonRawObservation(string key, ITPSMeasurement tpsMeasurement, ITechnicalPoint technicalPoint)
        {
            HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonLandXmlSurveyInstrumentSetupRawObservation = null;
            string forwardId = null;
            Dictionary<string, int> pairDictionary = null;

            // An empty key only logs a warning. The observation is still built, just without a
            // correction reference.
            if (string.IsNullOrEmpty(key))
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "The TPS correction {0} can not be exported", key);
            }

            hexagonLandXmlSurveyInstrumentSetupRawObservation = new HexagonLandXMLSurveyInstrumentSetupRawObservation();

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (!TryGetUniqueId(technicalPoint ?? tpsMeasurement, out forwardId))
            {
                LandXmlFileExport.Logger.Warn("The TPSMeasurement {0} is not exported since the TPS Correction for it is not defined", tpsMeasurement);
                return null;
            }
#endif

            hexagonLandXmlSurveyInstrumentSetupRawObservation.forwardID = forwardId;

            // The correction reference is written only when the key maps to a set of corrections
            // that holds this measurement's metadata id. The stored index becomes the "correction"
            // attribute.
#if OTHER_DOMAIN_VERSION
            if (tpsMeasurement.Correction != null && key != null && TPSCorrections.TryGetValue(key, out pairDictionary)
                && pairDictionary.TryGetValue(tpsMeasurement.MetadataProvider.Id(), out var correctionIndex))
            {
                hexagonLandXmlSurveyInstrumentSetupRawObservation.correction = correctionIndex.ToString(CultureInfo.InvariantCulture);
            }
#endif

            // Target type, EDM mode and ATR mode exist only on instrument measurements. Other
            // measurement types leave these attributes out.
            var tpsObservation = tpsMeasurement as TPSInstrumentMeasurement;
            if (tpsObservation != null)
            {
                hexagonLandXmlSurveyInstrumentSetupRawObservation.targetTypeSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlSurveyInstrumentSetupRawObservation.targetType = tpsObservation.TargetType.ToTargetTypeKind();
#endif
                hexagonLandXmlSurveyInstrumentSetupRawObservation.edmModeSpecified = true;
                hexagonLandXmlSurveyInstrumentSetupRawObservation.edmMode = ToEdmMode(tpsObservation.EDMMode);
                hexagonLandXmlSurveyInstrumentSetupRawObservation.atrModeSpecified = true;
#if OTHER_DOMAIN_VERSION
                hexagonLandXmlSurveyInstrumentSetupRawObservation.atrMode = tpsObservation.ATRMode.ToAtrModeKind();
#endif

#if OTHER_DOMAIN_VERSION
                if (tpsObservation.EdmType != null)
                {
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.edmTypeSpecified = true;
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.edmType = tpsObservation.EdmType.ToEdmTypeKind();
                    // The repetition count is taken from the number of inclination readings, and
                    // it is written only together with the EDM type.
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.numberOfRepetitionsSpecified = true;
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.numberOfRepetitions = tpsObservation.Inclination.Length;
                }
#endif

                // An unknown face means the observation is flagged as uncertain. A known face
                // leaves the attribute out.
                if (tpsObservation.FaceKind == FaceKind.Unknown)
                {
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.uncertainSpecified = true;
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.uncertain = true;
                }
            }

            // Reflector details need a TPSTarget that has a reflector. Any other target type gives
            // an observation without reflector data.
            var tpsTarget = tpsMeasurement.Target as TPSTarget;
            ITPSReflector tpsReflector = tpsTarget?.Reflector;
            if (tpsReflector != null)
            {
#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(tpsReflector.ConstantName))
                {
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.reflectorName = tpsReflector.ConstantName;
                }
#endif

                if (!tpsReflector.Constant.MinimumUandZero())
                {
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.reflectorConstantSpecified = true;
                    hexagonLandXmlSurveyInstrumentSetupRawObservation.reflectorConstant = tpsReflector.Constant.ToDistanceInUnit(LinearUnit);
                }
            }

            return hexagonLandXmlSurveyInstrumentSetupRawObservation;
        }

        /// <summary>
        /// Height-transfer results are produced only when at least one distance observation carries
        /// a correction, either on the observation or on its target. Otherwise this returns null.
        /// </summary>
        private object CreateHexagonTPSSetupHeightTransferResults(ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
#if OTHER_DOMAIN_VERSION
            if (setupObservations.Any(o =>
                    o.IsDistanceMeasurement() && (o.TPSObservation?.Correction != null || o.TargetObservation?.Target.Correction != null)))
            {
                var heXmlHeightTransferResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults();
                // A NaN height difference skips the height block, but backsight results are still
                // written.
                if (!double.IsNaN(tpsSetupApplication.CreatedHeightDifference))
                {
                    var sourcePosition = tpsSetupApplication.SourcePosition();
                    var heightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
                    {
                        heightDifference = tpsSetupApplication.CreatedHeightDifference.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture)
                    };
                    // calcHgt falls back to an empty string when the source position is missing or
                    // has no height, so the attribute is present but empty.
                    heightResults.calcHgt = sourcePosition != null && sourcePosition.HasHeight
                        ? sourcePosition.Height.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture)
                        : string.Empty;
                    heXmlHeightTransferResults.HeightResults = heightResults;
                }

                // Only setup observations with a TPS observation produce backsight entries.
                heXmlHeightTransferResults.BacksightResults = setupObservations.Where(o => o.TPSObservation != null).Select(CreateBacksightResultsType).ToArray();

                return heXmlHeightTransferResults;
            }
#endif

            return null;
        }

        /// <summary>
        /// Returns null for a setup with no observations. Otherwise it reports the heights of the
        /// first known backsight.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults CreateHexagonTPSSetupKnownBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {
            var setupObservations = tpsSetupApplication.SetupObservations;
            if (setupObservations.Any())
            {
                // knownBS is null when observations exist but none is a known backsight. Each
                // height is written only when it passes the MinimumUandZero check.
#if OTHER_DOMAIN_VERSION
                var knownBS = setupObservations.FirstOrDefault(o => o.IsKnownBacksight());
#endif
                var knownBacksightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults();
#if OTHER_DOMAIN_VERSION
                if (knownBS != null && !knownBS.KnownBacksightZObservedHeight.MinimumUandZero())
                {
                    knownBacksightResults.observedheight = knownBS.KnownBacksightZObservedHeight.ToDistanceInUnit(LinearUnit);
                }
#endif
#if OTHER_DOMAIN_VERSION
                if (knownBS != null && !knownBS.KnownBacksightZHeight.MinimumUandZero())
                {
                    knownBacksightResults.theoreticalheight = knownBS.KnownBacksightZHeight.ToDistanceInUnit(LinearUnit);
                }
#endif
                return knownBacksightResults;
            }
            return null;
        }
    }
}
