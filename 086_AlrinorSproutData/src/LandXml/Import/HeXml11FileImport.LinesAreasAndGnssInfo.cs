using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using EnumerableExtensions = Alrinor.Sprout.Extensions.EnumerableExtensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        private void CreateLines()
        {
            // Plan features with a blank description are skipped and never become lines.
            foreach (var planFeature in RawLandXml.Items.OfType<V12.PlanFeatures>().SelectMany(c => c.PlanFeature).Where(c=> !string.IsNullOrWhiteSpace(c.desc)))
            {
                // Geometry elements that yield no shape are dropped, so the polyline holds only
                // usable 2D segments.
#if OTHER_DOMAIN_VERSION
                var polyline = new Polyline(EnumerableExtensions.WhereNotNull(planFeature.Items.OfType<V12.CoordGeom>()
                                                                                         .SelectMany(c => HandleCoordGeom(c))
                                                                                         .Select(c => c.Geometry)),
                                            DimensionKind.D2);
#endif
#if OTHER_DOMAIN_VERSION
                if (polyline.Count <= 0)
                {
                    continue;
                }
#endif

                // A single segment is stored as the segment itself rather than a one-element
                // polyline.
                var line = new Line
                {
#if OTHER_DOMAIN_VERSION
                    Shape = polyline.Count <= 1 ? polyline[0] : (ICurve)polyline,
#endif
                    FeatureId = planFeature.name
                };

                // Only the first feature carrying a nonempty code supplies the line codes.
                ProcessLineCodes(line, LandXmlFileExtensions.ToDictionary(planFeature.Items.OfType<V12.Feature>().FirstOrDefault(f => !string.IsNullOrEmpty(f.code))));

                // Lines without a name are still built and validated but not registered, so
                // ProcessLines can never find them by id.
                if (!string.IsNullOrEmpty(line.FeatureId))
                {
                    Lines.TryAddChecked(line.FeatureId, line);
                }

                // An invalid line aborts the whole import, after it may already have been added to
                // Lines.
                if (!line.IsValid)
                {
                    throw new InvalidDataException("Invalid line.");
                }
            }
        }

        private void ProcessAreas()
        {
            if (rawHexagonLandXml == null)
            {
                return;
            }
            var parcels = rawHexagonLandXml.Parcel;
            if (parcels == null)
            {
                return;
            }
            for (var index = 0; index < parcels.Length; index++)
            {
                var p = parcels[index];
                // get the previous generated area
                if (!Areas.TryGetValue(p.name, out var area))
                {
                    continue;
                }

                var images = p.OnboardImages?.FirstOrDefault();
                if (images != null)
                {
                    // try to find image referred by this area
                    var image = GetOrCreateImage(p.OnboardImages.FirstOrDefault());
                    if (image != null)
                    {
#if OTHER_DOMAIN_VERSION
                        image.AddFeature(area);
#endif
                    }
                }

                var code = p.AreaCode;
                // Codes are applied only if there is a code, a group paired with a description, or
                // a nonzero area type; a group or description alone is ignored.
                if (code != null &&
                    (!string.IsNullOrEmpty(code.Code) ||
                     !string.IsNullOrEmpty(code.Group) && !string.IsNullOrEmpty(code.Description) ||
                     code.AreaType != 0))
                {
                    ProcessAreaCodes(area, code);
                }
            }
        }

        private void ProcessLines()
        {
            if (rawHexagonLandXml == null)
            {
                return;
            }

            var features = rawHexagonLandXml.PlanFeature;
            if (features == null)
            {
                return;
            }

            for (var index = 0; index < features.Length; index++)
            {
                var p = features[index];
                // get the matching preexisting line through the PlanId
                if (!Lines.TryGetValue(p.id, out var line))
                {
                    continue;
                }

                var images = p.OnboardImages?.FirstOrDefault();
                if (images != null)
                {
                    // try to find image referred by the line
                    var image = GetOrCreateImage(p.OnboardImages.FirstOrDefault());
                    if (image != null)
                    {
#if OTHER_DOMAIN_VERSION
                        image.AddFeature(line);
#endif
                    }
                }

                // The item is cast directly, so an item of another type throws here instead of
                // being skipped.
                var code = (HexagonLandXMLPlanFeatureLineCode)p.Item;
                // Same rule as for areas: a code, a group with a description, or a nonzero line
                // type.
                if (code != null &&
                    (!string.IsNullOrEmpty(code.Code) ||
                     !string.IsNullOrEmpty(code.Group) && !string.IsNullOrEmpty(code.Description) ||
                     code.LineType != 0))
                {
                    ProcessLineCodes(line, code);
                }
            }
        }

        private static void ProcessGNSSSatelliteInfo(IGNSSBaseline gnssBaseline,
                                                     HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo hexagonGNSSSatelliteInfo)
        {
            // Lazy holders mean a GLONASS or Galileo info object exists only if at least one of
            // its counts is above zero, so the baseline keeps those properties unset when the file
            // reports nothing for that constellation.
            var galileoSvInfo = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());
            var glonassSvInfo = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());

            // GPS info is always assigned, even when both counts are zero. Counts are unsigned in
            // the file, and the unchecked int cast wraps values above int.MaxValue to negative
            // numbers.
            gnssBaseline.GpsSvInfo = new GNSSSvInfo
            {
                SvAvailableCount = (int)hexagonGNSSSatelliteInfo.GPSSatTracked,
                SvUsedCount = (int)hexagonGNSSSatelliteInfo.GPSSatUsed
            };

            if (hexagonGNSSSatelliteInfo.GLONASSSatTracked > 0ul)
            {
                glonassSvInfo.Value.SvAvailableCount = (int)hexagonGNSSSatelliteInfo.GLONASSSatTracked;
            }

            if (hexagonGNSSSatelliteInfo.GLONASSSatUsed > 0ul)
            {
                glonassSvInfo.Value.SvUsedCount = (int)hexagonGNSSSatelliteInfo.GLONASSSatUsed;
            }

            if (hexagonGNSSSatelliteInfo.GALILEOSatTracked > 0ul)
            {
                galileoSvInfo.Value.SvAvailableCount = (int)hexagonGNSSSatelliteInfo.GALILEOSatTracked;
            }

            if (hexagonGNSSSatelliteInfo.GALILEOSatUsed > 0ul)
            {
                galileoSvInfo.Value.SvUsedCount = (int)hexagonGNSSSatelliteInfo.GALILEOSatUsed;
            }

            // IsValueCreated is true only if one of the branches above touched Value, so a zero
            // tracked and zero used count leave the baseline property untouched.
            if (glonassSvInfo.IsValueCreated)
            {
                gnssBaseline.GlonassSvInfo = glonassSvInfo.Value;
            }

            if (galileoSvInfo.IsValueCreated)
            {
                gnssBaseline.GalileoSvInfo = galileoSvInfo.Value;
            }
        }

        private static GNSSBaselineFlags ToBaseLineFlags(HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo hexagonRtkInfo)
        {
            var flags = default(GNSSBaselineFlags);

            if (hexagonRtkInfo.networkSolutionSpecified && hexagonRtkInfo.networkSolution)
            {
                flags |= GNSSBaselineFlags.IsNetworkSolution;
            }

            // A network flag counts only when the file marks it as specified; an absent attribute
            // leaves the flag clear rather than defaulting to network off.
            if (hexagonRtkInfo.insideRTKNetworkSpecified && hexagonRtkInfo.insideRTKNetwork == 0)
            {
                // Only an insideRTKNetwork value of zero sets IsNetworkOff; any nonzero value
                // leaves it clear.
                flags |= GNSSBaselineFlags.IsNetworkOff;
            }

            return flags;
        }

        /// <summary>
        /// Conversion of LandXML file GNSS correction format to the domain correction message format
        /// </summary>
        /// <param name="dataFormat">LandXML file GNSSCorrectionMessageFormat format</param>
        private static CorrectionMessageFormat ToCorrectionMessageFormat(GNSSRTKFormat dataFormat)
        {
            switch (dataFormat)
            {
                case GNSSRTKFormat.Alrinor4G:
                    return CorrectionMessageFormat.ALRINOR4G;
                case GNSSRTKFormat.Alrinor:
                    return CorrectionMessageFormat.ALRINOR;
                case GNSSRTKFormat.RTCMv3:
                    return CorrectionMessageFormat.RTCM_V3;
                case GNSSRTKFormat.CMRCMR:
                    return CorrectionMessageFormat.CMRCMR;
                case GNSSRTKFormat.RTCMv212:
                    return CorrectionMessageFormat.RTCM_V2_1_2;
                case GNSSRTKFormat.RTCMv292:
                    return CorrectionMessageFormat.RTCM_V2_9_2;
                case GNSSRTKFormat.RTCMv21819:
                    return CorrectionMessageFormat.RTCM_V2_18_19;
                case GNSSRTKFormat.RTCMv22021:
                    return CorrectionMessageFormat.RTCM_V2_20_21;
                case GNSSRTKFormat.SBAS:
                    return CorrectionMessageFormat.SBAS;
                // Any format without a domain counterpart maps to Unknown instead of throwing, so
                // new file values never stop the import.
                default:
                    return CorrectionMessageFormat.Unknown;
            }
        }

        private static IGNSSDOP ToGNSSDOP(HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality hexagonGpsQuality)
        {
            // Only DOP values flagged as specified are copied; the rest keep the GNSSDOP defaults,
            // so a missing value is not read as zero from the file.
            var dop = new GNSSDOP();
            if (hexagonGpsQuality.GDOPSpecified)
            {
                dop.GDOP = hexagonGpsQuality.GDOP;
            }

            if (hexagonGpsQuality.HDOPSpecified)
            {
                dop.HDOP = hexagonGpsQuality.HDOP;
            }

            if (hexagonGpsQuality.PDOPSpecified)
            {
                dop.PDOP = hexagonGpsQuality.PDOP;
            }

            if (hexagonGpsQuality.TDOPSpecified)
            {
                dop.TDOP = hexagonGpsQuality.TDOP;
            }

            if (hexagonGpsQuality.VDOPSpecified)
            {
                dop.VDOP = hexagonGpsQuality.VDOP;
            }

            return dop;
        }
    }
}
