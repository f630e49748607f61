using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        private void ProcessInfrastructures()
        {
            Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXML hexagonLandXml = this.rawHexagonLandXml;
            Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignments[] hxmInfrastructures = (hexagonLandXml != null ? hexagonLandXml.Alignments : null);
            // A file without an Alignments element may still carry facility parts. In that case
            // those parts are turned into alignments by a separate routine. With no facility
            // parts, there is nothing to do.
            if ((hxmInfrastructures == null))
            {
                if ((FacilityParts.Count() > 0))
                {
                    ProcessDegeneratedHexagonAlignments();
                }

                return;
            }

            for (int i = 0; i < hxmInfrastructures.Length; i++)
            {
                Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignments hexagonInfrastructure = hxmInfrastructures[i];
                if ((hexagonInfrastructure.Items != null))
                {
                    // Items is cast to an alignment array, so every entry is handled as an
                    // alignment.
                    Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsAlignment[] hexagonAlignments = ((Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsAlignment[])(hexagonInfrastructure.Items));
                    for (int i0 = 0; i0 < hexagonAlignments.Length; i0++)
                    {
                        Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsAlignment hexagonAlignment = hexagonAlignments[i0];
                        ProcessHexagonAlignment(hexagonAlignment);
                    }
                }

                // String line layers are processed after all alignments of the same group, so the
                // alignments already exist when the layers are read.
                if ((hexagonInfrastructure.RRStringLineLayer != null))
                {
                    Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsRRStringLineLayer[] hexagonStringLineLayers = ((Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsRRStringLineLayer[])(hexagonInfrastructure.RRStringLineLayer));
                    for (int i0 = 0; i0 < hexagonStringLineLayers.Length; i0++)
                    {
                        Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsRRStringLineLayer hexagonStringLineLayer = hexagonStringLineLayers[i0];
                        ProcessHexagonStringLineLayers(hexagonStringLineLayer);
                    }
                }
                else
                {
                    // When a group has no string line layer element, the overload taking its
                    // alignments is used instead.
                    ProcessHexagonStringLineLayers(((Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLAlignmentsAlignment[])(hexagonInfrastructure.Items)));
                }
            }
        }

        /// <summary>
        /// Values of the file's ATR enum that have no match here, along with its explicit unknown,
        /// become Unknown.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.ATRMode ToAtrMode(Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode hexagonAtrMode)
        {
            switch (hexagonAtrMode)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode.ATRon:
                    {
                        return Alrinor.Sprout.Dom.Tps.ATRMode.On;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode.ATRoff:
                    {
                        return Alrinor.Sprout.Dom.Tps.ATRMode.Off;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode.ATRlock:
                    {
                        return Alrinor.Sprout.Dom.Tps.ATRMode.Lock;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode.unknown:
                    {
                        return Alrinor.Sprout.Dom.Tps.ATRMode.Unknown;
                    }

                default:
                    {
                        return Alrinor.Sprout.Dom.Tps.ATRMode.Unknown;
                    }
            }
        }

        /// <summary>
        /// The file's none and unknown are kept distinct, while unmatched values fall back to
        /// Unknown rather than None.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.EDMKind ToEdmKind(Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType hexagonEdmKind)
        {
            switch (hexagonEdmKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.reflector:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMKind.Reflector;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.reflectorless:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMKind.Reflectorless;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.longRange:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMKind.LongRange;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.unknown:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMKind.Unknown;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMType.none:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMKind.None;
                    }

                default:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMKind.Unknown;
                    }
            }
        }

        /// <summary>
        /// Any EDM mode not listed, including an explicit unknown in the file, becomes Unknown.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.EDMMode ToEdmMode(Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode hexagonEdmMode)
        {
            switch (hexagonEdmMode)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.standard:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.Standard;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.fast:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.Fast;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.tracking:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.Tracking;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.rapidtracking:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.RapidTracking;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.averaging:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.Averaging;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.syncrotrack:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.SynchroTrack;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode.precise:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.Precise;
                    }

                default:
                    {
                        return Alrinor.Sprout.Dom.Tps.EDMMode.Unknown;
                    }
            }
        }

        private static Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            // Item1Distance2 maps to FirstAndLast, and every other value, including Item1Distance,
            // maps to First.
            if ((hexagonHelmertHgtMethod
                        == Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2))
            {
                return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.FirstAndLast;
            }

            if ((hexagonHelmertHgtMethod
                        == Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance))
            {
                return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.First;
            }

            return Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind.First;
        }

        /// <summary>
        /// Any resection type other than Robust, including unlisted ones, is treated as
        /// LeastSquare.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind ToFreeStationSolutionKind(Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType resectionType)
        {
            switch (resectionType)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType.Robust:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind.Robust;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.ResectionType.LeastSqare:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind.LeastSquare;
                    }

                default:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind.LeastSquare;
                    }
            }
        }

        /// <summary>
        /// Item1d maps to NetLevel, Item2d to Horizontal, and Item3d to All. none and unlisted
        /// values become Unknown.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage ToFreeStationTargetUsage(Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind useKind)
        {
            switch (useKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.Item1d:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.NetLevel;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.Item2d:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.Horizontal;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.Item3d:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.All;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.UseKind.none:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.Unknown;
                    }

                default:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage.Unknown;
                    }
            }
        }

        /// <summary>
        /// multipleBacksights maps to RoundsOfAngles and resection to FreeStation. Unlisted values
        /// fall through to Unknown after the switch.
        /// </summary>
        private static Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod ToTpsSetupMethod(Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType hexagonTpsSetupMethod)
        {
            switch (hexagonTpsSetupMethod)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.setOrientation:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.SetOrientation;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.knownBacksight:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.KnownBacksight;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.multipleBacksights:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.RoundsOfAngles;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.heightTransfer:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.HeightTransfer;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.resection:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.FreeStation;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.orientateLine:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.OrientateLine;
                    }

                case Alrinor.Sprout.Data.LandXml.HeXml.V12.TPSSetupMethodType.unknown:
                    {
                        return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.Unknown;
                    }
            }

            return Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod.Unknown;
        }

        private void GetAndProcessProcessTPSInstrumentMeasurement(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation)
        {
            // Observations without a target point reference are skipped silently. Without a target
            // name there would be no key for the TechnicalPoints assignment below.
            if (string.IsNullOrEmpty(hexagonRawObservation.targetPntRef))
            {
                return;
            }

            // The technical point is checked before the measurement lookup, so a missing point is
            // logged with its own message and the measurement dictionary is never consulted.
            if ((GetTechnicalPoint(hexagonRawObservation.reference) == null))
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, "Cannot reference technical point {0}.", hexagonRawObservation.reference);
                return;
            }

            Alrinor.Sprout.Dom.Tps.ITPSInstrumentMeasurement tpsInstrumentMeasurement;
            if (!(ReferencedMeasurements.TryGetValue(hexagonRawObservation.reference, out tpsInstrumentMeasurement)))
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, Resources.LOG_DEFAULT_CANNOT_REFERENCE_MEASUREMENT, hexagonRawObservation, hexagonRawObservation.reference);
                return;
            }

            ProcessTPSInstrumentMeasurement(tpsInstrumentMeasurement, hexagonRawObservation);
            // The target point name is mapped to the technical point of the referenced
            // measurement. This runs only after both lookups succeed, so an observation that fails
            // either check leaves TechnicalPoints unchanged for its target name. An existing entry
            // under that name is overwritten.
#if OTHER_DOMAIN_VERSION
            TechnicalPoints[hexagonRawObservation.targetPntRef] = tpsInstrumentMeasurement.TechnicalPoint;
#endif
        }

        /// <summary>
        /// Returns null for a missing element or an empty ID, otherwise the shared correction after
        /// applying this element's values.
        /// </summary>
        private Alrinor.Sprout.Dom.Tps.TPSCorrection GetAndProcessTPSCorrection(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            if ((hexagonTpsCorrection == null))
            {
                return null;
            }

            // Without an ID the correction cannot be registered or shared, so null is returned and
            // nothing is created.
            if (string.IsNullOrEmpty(hexagonTpsCorrection.uniqueID))
            {
                return null;
            }

            Alrinor.Sprout.Dom.Tps.TPSCorrection tpsCorrection;
            // Corrections are shared by uniqueID. The first occurrence creates and registers one,
            // and later occurrences reuse it. Because ProcessTPSCorrection writes only the fields
            // marked as specified, a repeated ID layers its values onto the earlier ones, and
            // fields it omits keep their previous values.
            if (!(TPSCorrections.TryGetValue(hexagonTpsCorrection.uniqueID, out tpsCorrection)))
            {
                tpsCorrection = new Alrinor.Sprout.Dom.Tps.TPSCorrection();
                TPSCorrections.AddChecked(hexagonTpsCorrection.uniqueID, tpsCorrection);
            }

            ProcessTPSCorrection(tpsCorrection, hexagonTpsCorrection);
            return tpsCorrection;
        }

        private void GetAndProcessTPSInstrumentSetup(Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetup hexagonInstrumentSetup)
        {
            if (string.IsNullOrEmpty(hexagonInstrumentSetup.uniqueID))
            {
                return;
            }

            Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup tpsInstrumentSetup;
            // Setups are not created here. They must already be registered under the same
            // uniqueID, otherwise the setup is only logged and skipped.
            if (!(TPSInstrumentSetups.TryGetValue(hexagonInstrumentSetup.uniqueID, out tpsInstrumentSetup)))
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, Resources.LOG_DEFAULT_CANNOT_REFERENCE_TPS_SETUP, hexagonInstrumentSetup, hexagonInstrumentSetup.uniqueID);
                return;
            }

            ProcessTPSInstrumentSetup(tpsInstrumentSetup, hexagonInstrumentSetup);
        }

        /// <summary>
        /// A null element leaves the correction untouched.
        /// </summary>
        private void ProcessTPSCorrection(Alrinor.Sprout.Dom.Tps.ITPSCorrection tpsCorrection, Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection)
        {
            if ((hexagonTpsCorrection == null))
            {
                return;
            }

            // Each field is assigned only when its Specified flag is set, so values absent from
            // the file never overwrite what the correction already holds.
            if (hexagonTpsCorrection.referenceRadiusSpecified)
            {
                // Lengths, temperatures and pressure are converted using the file's declared
                // units, while humidity and PPM values are copied without conversion.
                tpsCorrection.ReferenceRadius = hexagonTpsCorrection.referenceRadius.ToDistance(LinearUnit);
            }

            if (hexagonTpsCorrection.heightSpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.Height = hexagonTpsCorrection.height.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTpsCorrection.relativeHumiditySpecified)
            {
#if OTHER_DOMAIN_VERSION
                tpsCorrection.RelativeHumidity = hexagonTpsCorrection.relativeHumidity;
#endif
            }

            if (hexagonTpsCorrection.dryTemperatureSpecified)
            {
                tpsCorrection.DryTemperature = hexagonTpsCorrection.dryTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.wetTemperatureSpecified)
            {
                tpsCorrection.WetTemperature = hexagonTpsCorrection.wetTemperature.ToTemperature(TemperatureUnit);
            }

            if (hexagonTpsCorrection.pressureSpecified)
            {
                tpsCorrection.Pressure = hexagonTpsCorrection.pressure.ToPressure(PressureUnit);
            }

            if (hexagonTpsCorrection.RefractionCoefficientSpecified)
            {
                tpsCorrection.RefractionCoefficient = (double)(hexagonTpsCorrection.RefractionCoefficient);
            }

            // AtmosphericPPM is taken as given and kept separate from the geometric parts
            // collected below.
            if (hexagonTpsCorrection.atmosphericPPMSpecified)
            {
                tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.atmosphericPPM;
            }

            // Only the partial values present in the file are combined. When none of altitude, sea
            // level or individual PPM is given, GeometricPPM is left as it was instead of being
            // set from an empty list. With only altitudePPM present, a single value is passed to
            // Combine.
            System.Collections.Generic.List<double> partialPpms = new System.Collections.Generic.List<double>();
            if (hexagonTpsCorrection.altitudePPMSpecified)
            {
                partialPpms.Add(hexagonTpsCorrection.altitudePPM);
            }

            if (hexagonTpsCorrection.seaLevelPPMSpecified)
            {
                partialPpms.Add(hexagonTpsCorrection.seaLevelPPM);
            }

            if (hexagonTpsCorrection.individualPPMSpecified)
            {
                partialPpms.Add(hexagonTpsCorrection.individualPPM);
            }

            if ((partialPpms.Count > 0))
            {
                tpsCorrection.GeometricPPM = Alrinor.Sprout.Math.PPM.Combine(partialPpms.ToArray());
            }
        }
    }
}
