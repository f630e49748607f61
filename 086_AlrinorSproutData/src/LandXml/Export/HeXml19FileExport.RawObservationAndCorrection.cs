using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        private HexagonLandXMLSurveyInstrumentSetupRawObservation CreateHexagonRawObservation(string key,
            ITPSMeasurement tpsMeasurement, ITechnicalPoint technicalPoint)
        {
            // An empty key is only logged and export continues. A null key skips the correction
            // reference further down.
            if (string.IsNullOrEmpty(key))
            {
                Logger.Debug(CultureInfo.InvariantCulture, "Measurement has no TPS correction key: {0}", key);
            }

            var rawObs = new HexagonLandXMLSurveyInstrumentSetupRawObservation();
            // An explicit technical point takes priority over the measurement's instrument point.
            // Without a unique id there is nothing for pointRef to point at, so the whole
            // observation is dropped.
#if OTHER_DOMAIN_VERSION // ITPSMeasurement.InstrumentPoint
            if (!TryGetUniqueId((ITechnicalPoint)(technicalPoint ?? tpsMeasurement.InstrumentPoint),
                out string uniqueIdInstrumentPoint))
            {
                Logger.Warn("PointId is null for a measurement for point: {0}", tpsMeasurement.InstrumentPoint);
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // uniqueIdInstrumentPoint guarded above
            rawObs.pointRef = uniqueIdInstrumentPoint;
#endif

            // The correction reference is written only when the key, the correction and both
            // dictionary lookups all succeed. Otherwise tpsCorrectionRef stays unset and the
            // observation is still exported.
#if OTHER_DOMAIN_VERSION // ITPSCorrection.Name
            if (tpsMeasurement.Correction != null && key != null &&
                TPSCorrections.TryGetValue(key, out var corrections) &&
                corrections.TryGetValue(tpsMeasurement.Correction.Name, out var uniqueIdCorrection))
            {
                rawObs.tpsCorrectionRef = uniqueIdCorrection.ToString(CultureInfo.InvariantCulture);
            }
#endif

            TPSInstrumentMeasurement instrumentMeasurement = tpsMeasurement as TPSInstrumentMeasurement;
            if (instrumentMeasurement != null)
            {
                // Each "Specified" flag must be set, or the serializer omits the value type even
                // though it was assigned.
                rawObs.edmKindSpecified = true;
                rawObs.edmKind = ToEdmType(instrumentMeasurement.EDMKind);
                rawObs.edmModeSpecified = true;
                rawObs.edmMode = ToEdmMode(instrumentMeasurement.EDMMode);
                rawObs.atrModeSpecified = true;
                rawObs.atrMode = ToAtrMode(instrumentMeasurement.ATRMode);

                if (instrumentMeasurement.Inclination != null)
                {
                    rawObs.inclinationCrossSpecified = true;
                    rawObs.inclinationCross = instrumentMeasurement.Inclination.Cross;
                    rawObs.inclinationLongSpecified = true;
                    rawObs.inclinationLong = instrumentMeasurement.Inclination.Length;
                }

                // Only the second face is written. A face-1 measurement leaves face unspecified,
                // so the serializer omits it.
                if (instrumentMeasurement.FaceKind == FaceKind.Face_2)
                {
                    rawObs.faceSpecified = true;
                    rawObs.face = true;
                }
            }

            ITPSReflector reflector = (tpsMeasurement.Target as TPSTarget)?.Reflector;
            if (!string.IsNullOrEmpty(reflector?.Name))
            {
                rawObs.reflectorName = reflector.Name;
            }

            // A missing reflector yields NaN here, so the same test covers both "no reflector" and
            // "constant not set".
#if OTHER_DOMAIN_VERSION // ITPSReflector.AdditionalConstantCorrection
            if (!double.IsNaN(reflector?.AdditionalConstantCorrection ?? double.NaN))
            {
                rawObs.reflectorConstantSpecified = true;
#if OTHER_DOMAIN_VERSION // ITPSReflector.AdditionalConstantCorrection
                rawObs.reflectorConstant = reflector.AdditionalConstantCorrection.ToDistanceInUnit(LinearUnit);
#endif
            }
#endif

            return rawObs;

        }

        private HexagonLandXMLSurveyTPSCorrection CreateHexagonLandXMLSurveyTPSCorrection(string key,
            int uniqueIdCorrection, ITPSCorrection tpsCorrection)
        {
            // A negative id is treated as invalid, so a null return means this correction gets no
            // record.
            if (string.IsNullOrEmpty(key) || uniqueIdCorrection < 0 || tpsCorrection is null)
            {
                Logger.Warn("Invalid TPS correction {0} with id {1}: {2}", key, uniqueIdCorrection, tpsCorrection);
                return null;
            }

            var correction = new HexagonLandXMLSurveyTPSCorrection
            {
                uniqueID = uniqueIdCorrection.ToString(CultureInfo.InvariantCulture),
                name = key
            };

            // NaN marks a setting that was never measured or entered. Those fields are left
            // unspecified instead of being written as NaN.
            if (!double.IsNaN(tpsCorrection.ReferenceRadius))
            {
                correction.referenceRadiusSpecified = true;
                correction.referenceRadius = tpsCorrection.ReferenceRadius.ToDistanceInUnit(LinearUnit);
            }

#if OTHER_DOMAIN_VERSION // ITPSCorrection.ReferenceHeight
            if (!double.IsNaN(tpsCorrection.ReferenceHeight))
            {
                correction.referenceHeightSpecified = true;
                correction.referenceHeight = tpsCorrection.ReferenceHeight.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(tpsCorrection.ScaleFactorCentralMeridian))
            {
                correction.scaleFactorCentralMeridianSpecified = true;
                correction.scaleFactorCentralMeridian = tpsCorrection.ScaleFactorCentralMeridian;
            }

            if (!double.IsNaN(tpsCorrection.DryTemperature))
            {
                correction.dryTemperatureSpecified = true;
                correction.dryTemperature = tpsCorrection.DryTemperature.ToTemperatureInUnit(TemperatureUnit);
            }

            if (!double.IsNaN(tpsCorrection.WetTemperature))
            {
                correction.wetTemperatureSpecified = true;
                correction.wetTemperature = tpsCorrection.WetTemperature.ToTemperatureInUnit(TemperatureUnit);
            }

            if (!double.IsNaN(tpsCorrection.Pressure))
            {
                correction.pressureSpecified = true;
                correction.pressure = tpsCorrection.Pressure.ToPressureInUnit(PressureUnit);
            }

            if (!double.IsNaN(tpsCorrection.RefractionCoefficient))
            {
                correction.refractionCoefficientSpecified = true;
                // Convert.ToDecimal throws OverflowException if the coefficient is outside the
                // decimal range.
                correction.refractionCoefficient = Convert.ToDecimal(tpsCorrection.RefractionCoefficient);
            }

            if (!double.IsNaN(tpsCorrection.AtmosphericPPM))
            {
                correction.atmosphericPPMSpecified = true;
                correction.atmosphericPPM = tpsCorrection.AtmosphericPPM;
            }

            // When an individual ppm is given, it is written alone: the height-reduction and
            // projection ppm are explicitly reset and flagged as unspecified, so the file never
            // carries both kinds at once.
#if OTHER_DOMAIN_VERSION // ITPSCorrection.IndividualPpm
            if (!double.IsNaN(tpsCorrection.IndividualPpm))
            {
                correction.heightReductionPPMSpecified = false;
                correction.heightReductionPPM = 0d;
                correction.projectionPPMSpecified = false;
                correction.projectionPPM = 0d;
                correction.individualPPMSpecified = true;
                correction.individualPPM = tpsCorrection.IndividualPpm;
            }
#endif

            return correction;
        }

        /// <summary>
        /// Returns null when the backsight point is missing, is not an ITechnicalPoint, or has no
        /// unique id.
        /// </summary>
        private BacksightResultsType CreateBacksightResultsType(ITPSSetupObservation tpsSetupObservation)
        {
            var uniqueId = string.Empty;
            ITechnicalPoint backsightPoint;
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightPoint
            if ((backsightPoint = tpsSetupObservation.BacksightPoint as ITechnicalPoint) == null ||
                !TryGetUniqueId(backsightPoint, out uniqueId))
            {
                return null;
            }
#endif

            var backResult = new BacksightResultsType
            {
                pntRef = uniqueId
            };
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.DeltaDistance
            if (!double.IsNaN(tpsSetupObservation.DeltaDistance))
            {
                backResult.deltaHzDist = tpsSetupObservation.DeltaDistance.ToDistanceInUnit(LinearUnit);
                backResult.deltaHzDistSpecified = true;
            }
#endif

            if (!double.IsNaN(tpsSetupObservation.DeltaHeight))
            {
                backResult.deltaRL = tpsSetupObservation.DeltaHeight.ToDistanceInUnit(LinearUnit);
                backResult.deltaRLSpecified = true;
            }

            if (!double.IsNaN(tpsSetupObservation.DeltaAzimuth))
            {
                backResult.deltaHzAngleSpecified = true;
                backResult.deltaHzAngle =
                    tpsSetupObservation.DeltaAzimuth.ToRawAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(tpsSetupObservation.DeltaSlopeDistance))
            {
                backResult.deltaSlopeDist = tpsSetupObservation.DeltaSlopeDistance.ToDistanceInUnit(LinearUnit);
                backResult.deltaSlopeDistSpecified = true;
            }

            // The enum member name is written as is, so renaming a UseType member changes the file
            // content.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.UseType
            backResult.useType = tpsSetupObservation.UseType.ToString();
#endif

            return backResult;
            
        }

        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults CreateHexagonTPSSetupHeightTransferResults(ITPSSetupApplication tpsSetupApplication)
        {
            List<ITPSSetupObservation> observations = tpsSetupApplication.SetupObservations;
            // Without any observation that has a backsight point, there is nothing to report, so
            // no height-transfer element is produced.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightPoint
            if (!observations.Any(m => m.BacksightPoint != null))
            {
                return null;
            }
#endif

            var results = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults();

            // Height results are written only when a height standard deviation exists.
            if (!double.IsNaN(tpsSetupApplication.SdHeight))
            {
                // This cast throws InvalidCastException if Position is not null and does not
                // implement IPosition.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.Position
                var position = (IPosition)tpsSetupApplication.Position;
#endif
                results.HeightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults
                {
                    stdDevHgt = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture),
#if OTHER_DOMAIN_VERSION // IPosition.TestWarning, IPosition.Warning
                    warning = (position != null && position.TestWarning()) ? position.Warning.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture) :
                    "N/A"
#endif
                };
            }

            // CreateBacksightResultsType returns null for a backsight without a technical point or
            // unique id, so this array can hold null entries.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.BacksightPoint
            results.backResults = observations.Where(m => m.BacksightPoint != null).Select(CreateBacksightResultsType).ToArray();
#endif

            return results;
        }
    }
}
