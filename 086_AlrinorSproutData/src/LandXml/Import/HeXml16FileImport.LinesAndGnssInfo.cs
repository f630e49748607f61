namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;

    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds one line per plan feature that has at least one curve, keyed by feature name for
        /// later lookup.
        /// </summary>
        private void CreateLines()
        {
            foreach (var planFeature in RawLandXml.Items.OfType<PlanFeatures>().SelectMany(x => x.PlanFeature).Where(x => x != null))
            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                var geometry = new Polyline(
                    planFeature.Items.OfType<CoordGeom>().SelectMany(x => this.GetComponents(x)).Select(x => x.Curve).WhereNotNull(),
                    DimensionKind.ThreeD);
#endif
                // Features without any curve produce no line and are never registered.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                if (geometry.Count == 0)
                {
                    continue;
                }
#endif

                var line = new Alrinor.Sprout.Dom.Features.Line
                {
#if OTHER_DOMAIN_VERSION
                    Geometry = geometry.Count > 1 ? (ICurve)geometry : geometry.First(),
#endif
                    FeatureId = planFeature.name,
                };

                // FirstOrDefault yields null when the feature has no LandXML feature element, so
                // ToDictionary receives null in that case.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                this.ProcessLineCodes(line, planFeature.Feature.OfType<Alrinor.Sprout.Data.LandXml.V12.Feature>().FirstOrDefault().ToDictionary());
#endif
                // Lines with an empty name are still validated but cannot be found later by
                // ProcessLines.
                if (!string.IsNullOrEmpty(line.FeatureId))
                {
                    this.Lines.TryAddChecked(line.FeatureId, line);
                }

                // Validation runs after registration, so an invalid line is already in Lines when
                // the exception aborts the import.
                if (!line.IsValid)
                {
                    throw new InvalidDataException("Cannot process the plan feature.");
                }
            }
        }

        private void ProcessLines()
        {
            var planFeatures = this.rawHexagonLandXml?.PlanFeature;
            if (planFeatures == null)
            {
                return;
            }

            foreach (var planFeature in planFeatures)
            {
                // Matches against lines built by CreateLines under their feature id; plan features
                // with no such line get neither images nor codes.
                if (!this.Lines.TryGetValue(planFeature.Feature, out var line))
                {
                    continue;
                }

                if (planFeature.DocFileRef?.Any() is true)
                {
                    for (var i = 0; i < planFeature.DocFileRef.Length; i++)
                    {
                        var docFileRef = planFeature.DocFileRef[i];
                        // Unresolvable image references are skipped so one bad reference does not
                        // stop the remaining images from attaching.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                        if (this.GetOrCreateImage(docFileRef) is not { } image)
                        {
                            continue;
                        }
#endif

#if OTHER_DOMAIN_VERSION
                        image.LoadToLine(line);
#endif
                    }
                }

                var lineCode = planFeature.Code;
                if (lineCode == null)
                {
                    continue;
                }

                // Skip codes that carry nothing: no code, style or colour incomplete, and line
                // type zero. A style without a colour, or the reverse, counts as empty.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                if (string.IsNullOrEmpty(lineCode.Code)
                    && (string.IsNullOrEmpty(lineCode.LineStyle) || string.IsNullOrEmpty(lineCode.LineColor))
                    && lineCode.LineType == 0)
                {
                    continue;
                }
#endif

                ProcessLineCodes(line, lineCode);
            }
        }

        /// <summary>
        /// Only constellations with at least one specified field get an info object; the lazies
        /// stay uncreated otherwise, so baselines without GLONASS, Galileo or BeiDou data keep
        /// those properties untouched.
        /// </summary>
        private static void ProcessGNSSSatelliteInfo(object gnssBaseline, object hexagonGNSSSatelliteInfo)
        {
            Lazy<GNSSSvInfo> galileoSvInfo = new(() => new GNSSSvInfo());
            Lazy<GNSSSvInfo> glonassSvInfo = new(() => new GNSSSvInfo());
            Lazy<GNSSSvInfo> beidouSvInfo = new(() => new GNSSSvInfo());
            var geoSatelliteInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo;
            var baseline = (IGNSSBaseline)gnssBaseline;

            // GPS counts are always assigned, with no Specified check, so a missing GPS element
            // yields zero tracked and zero used.
            baseline.GpsSvInfo = new GNSSSvInfo
            {
#if OTHER_DOMAIN_VERSION
                SvTrackedCount = (int)geoSatelliteInfo.GPSSatTracked,
#endif
                SvUsedCount = (int)geoSatelliteInfo.GPSSatUsed,
            };

            if (geoSatelliteInfo.GLONASSSatTrackedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                glonassSvInfo.Value.SvTrackedCount = (int)geoSatelliteInfo.GLONASSSatTracked;
#endif
            }

            if (geoSatelliteInfo.GLONASSSatUsedSpecified)
            {
                glonassSvInfo.Value.SvUsedCount = (int)geoSatelliteInfo.GLONASSSatUsed;
            }

            if (geoSatelliteInfo.GALILEOSatTrackedSpecified)
            {
#if OTHER_DOMAIN_VERSION
                galileoSvInfo.Value.SvTrackedCount = (int)geoSatelliteInfo.GALILEOSatTracked;
#endif
            }

            if (geoSatelliteInfo.GALILEOSatUsedSpecified)
            {
                galileoSvInfo.Value.SvUsedCount = (int)geoSatelliteInfo.GALILEOSatUsed;
            }

            if (geoSatelliteInfo.BEIDOUSatTrackedSpecified)
            {
                // BeiDou tracked count goes into SvAvailableCount, unlike GLONASS and Galileo
                // which fill SvTrackedCount.
                beidouSvInfo.Value.SvAvailableCount = (int)geoSatelliteInfo.BEIDOUSatTracked;
            }

            if (geoSatelliteInfo.BEIDOUSatUsedSpecified)
            {
                beidouSvInfo.Value.SvUsedCount = (int)geoSatelliteInfo.BEIDOUSatUsed;
            }

            // IsValueCreated is true only if some branch above touched Value, so a baseline never
            // receives an empty info object.
            if (glonassSvInfo.IsValueCreated)
            {
                baseline.GlonassSvInfo = glonassSvInfo.Value;
            }

            if (galileoSvInfo.IsValueCreated)
            {
                baseline.GalileoSvInfo = galileoSvInfo.Value;
            }

            if (beidouSvInfo.IsValueCreated)
            {
                baseline.BeidouSvInfo = beidouSvInfo.Value;
            }
        }

        /// <summary>
        /// Converged maps to a fixed solution; solution type zero maps to localization. Unspecified
        /// fields add no flag.
        /// </summary>
        private static GNSSBaselineFlags ToBaseLineFlags(object hexagonRtkInfo)
        {
            var baseLineFlags = GNSSBaselineFlags.None;
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var info = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKProcessInfo)hexagonRtkInfo;
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (info.ConvergedSpecified && info.Converged)
            {
                baseLineFlags |= GNSSBaselineFlags.FixedSolution;
            }
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (info.SolutionTypeSpecified && info.SolutionType == 0)
            {
                baseLineFlags |= GNSSBaselineFlags.Localization;
            }
#endif

            return baseLineFlags;
        }

        /// <summary>
        /// Formats without a matching entry map to None.
        /// </summary>
        private static CorrectionMessageFormat ToCorrectionMessageFormat(GNSSRTKFormat dataFormat)
        {
            return dataFormat switch
            {
                GNSSRTKFormat.Alrinor4G => CorrectionMessageFormat.ALRINOR4G,
                GNSSRTKFormat.Alrinor => CorrectionMessageFormat.ALRINOR,
                GNSSRTKFormat.RTCMv3 => CorrectionMessageFormat.RTCMv30,
                GNSSRTKFormat.CMRCMR => CorrectionMessageFormat.CMRCMR,
                GNSSRTKFormat.RTCMv212 => CorrectionMessageFormat.RTCM_V2_1_2,
                GNSSRTKFormat.RTCMv292 => CorrectionMessageFormat.RTCM_V2_9_2,
                GNSSRTKFormat.RTCMv21819 => CorrectionMessageFormat.RTCM_V2_18_19,
                GNSSRTKFormat.RTCMv22021 => CorrectionMessageFormat.RTCM_V2_20_21,
                GNSSRTKFormat.SBAS => CorrectionMessageFormat.SBAS,
                _ => CorrectionMessageFormat.None
            };
        }

        /// <summary>
        /// Only DOP values marked as specified are copied; the rest keep the GNSSDOP defaults.
        /// </summary>
        private static IGNSSDOP ToGNSSDOP(object hexagonGpsQuality)
        {
            var geoDop = new GNSSDOP();
            var quality = (HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality)hexagonGpsQuality;
            if (quality.GDOPSpecified)
            {
                geoDop.GDOP = quality.GDOP;
            }

            if (quality.PDOPSpecified)
            {
                geoDop.PDOP = quality.PDOP;
            }

            if (quality.HDOPSpecified)
            {
                geoDop.HDOP = quality.HDOP;
            }

            if (quality.VDOPSpecified)
            {
                geoDop.VDOP = quality.VDOP;
            }

            if (quality.TDOPSpecified)
            {
                geoDop.TDOP = quality.TDOP;
            }

            return geoDop;
        }
    }
}
