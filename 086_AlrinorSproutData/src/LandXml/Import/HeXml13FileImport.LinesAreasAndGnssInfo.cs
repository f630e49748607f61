using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Line = Alrinor.Sprout.Dom.Features.Line;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        #region Process

        #region Features

        #region Areas

        private void ProcessAreas()
        {
            var parcels = rawHexagonLandXml?.Parcel;
            if (parcels == null)
            {
                return;
            }

            HexagonLandXMLParcelAreaCode areaCode;

            foreach (var parcel in parcels)
            {
                // Parcels whose refPntRef has no matching area are skipped entirely, including
                // their images.
                if (!Areas.TryGetValue(parcel.refPntRef, out var area))
                {
                    continue;
                }

                // Only the first onboard image is linked to the feature; any others are ignored.
                var onboardImage = parcel.OnboardImages?.FirstOrDefault();
                if (onboardImage != null)
                {
                    var image = GetOrCreateImage(onboardImage);
                    if (image != null)
                    {
#if OTHER_DOMAIN_VERSION
                        image.AddFeature(area);
#endif
                    }
                }

                // A direct cast: an Item of another type throws InvalidCastException rather than
                // being skipped.
                areaCode = (HexagonLandXMLParcelAreaCode)parcel.Item;
                if (areaCode == null)
                {
                    continue;
                }

                // A code whose colour is blank, whose hatch pattern or hatch name is missing, and
                // whose style is zero carries nothing to apply, so the area keeps its defaults.
                // Note the pattern test uses IsNullOrEmpty while the name test uses
                // IsNullOrWhiteSpace.
                if (string.IsNullOrWhiteSpace(areaCode.color)
                    && (string.IsNullOrEmpty(areaCode.hatchPattern) || string.IsNullOrWhiteSpace(areaCode.hatchPatternName))
                    && areaCode.style == 0)
                {
                    continue;
                }

                ProcessAreaCodes(area, areaCode);
            }
        }

        #endregion

        #region Lines

        private void ProcessLines()
        {
            var planFeatures = rawHexagonLandXml?.PlanFeature;
            if (planFeatures == null)
            {
                return;
            }

            HexagonLandXMLPlanFeatureLineCode lineCode;
            foreach (var planFeature in planFeatures)
            {
                if (!Lines.TryGetValue(planFeature.refPntRef, out var line))
                {
                    continue;
                }

                var onboardImage = planFeature.OnboardImages?.FirstOrDefault();
                if (onboardImage != null)
                {
                    var image = GetOrCreateImage(onboardImage);
                    if (image != null)
                    {
#if OTHER_DOMAIN_VERSION
                        image.AddFeature(line);
#endif
                    }
                }

                lineCode = (HexagonLandXMLPlanFeatureLineCode)planFeature.Item;
                if (lineCode == null)
                {
                    continue;
                }

                // Same rule as for areas: blank colour, missing line type or type name, and zero
                // style means there is nothing to apply to the line.
                if (string.IsNullOrWhiteSpace(lineCode.color)
                    && (string.IsNullOrEmpty(lineCode.lineType) || string.IsNullOrWhiteSpace(lineCode.lineTypeName))
                    && lineCode.style == 0)
                {
                    continue;
                }

                ProcessLineCodes(line, lineCode);
            }
        }

        #endregion

        #endregion

        private void CreateLines()
        {
            using (var planFeatures = RawLandXml.Items
                                                .OfType<PlanFeatures>()
                                                .SelectMany(features => features.PlanFeature)
                                                .Where(planFeature => planFeature.Items != null)
                                                .GetEnumerator())
            {
                while (planFeatures.MoveNext())
                {
                    var planFeature = planFeatures.Current;
                    // Each CoordGeom is expanded into curve infos and converted to curves;
                    // conversions that return null are dropped, so the polyline may end up empty.
#if OTHER_DOMAIN_VERSION
                    var coordGeom = planFeature.Items.OfType<CoordGeom>().SelectMany(GetCurveInfo).Select(CurveInfoToICurve).WhereNotNull();
#endif
#if OTHER_DOMAIN_VERSION
                    var polyLine = new Polyline(coordGeom, DimensionKind.SpatialCurve);
#endif
                    // A plan feature with no usable curves produces no line and is not registered.
#if OTHER_DOMAIN_VERSION
                    if (polyLine.Count <= 0)
                    {
                        continue;
                    }
#endif

                    // A single curve is stored on its own instead of inside a one-element
                    // polyline.
#if OTHER_DOMAIN_VERSION
                    var line = new Line { Geometry = (polyLine.Count > 1) ? polyLine : polyLine[0], Name = planFeature.name };
#endif

                    // Only the first Feature child that has items supplies the line codes.
#if OTHER_DOMAIN_VERSION
                    ProcessLineCodes(line, planFeature.Items.OfType<Feature>().FirstOrDefault(feature => feature.Items != null).ToDictionary());
#endif

                    // Unnamed lines are not put in Lines, so ProcessLines, which looks up by
                    // refPntRef, can never reach them.
#if OTHER_DOMAIN_VERSION
                    if (!string.IsNullOrWhiteSpace(line.Name))
                    {
                        Lines.TryAddChecked(line.Name, line);
                    }
#endif

#if OTHER_DOMAIN_VERSION
                    if (!line.IsValid)
                    {
                        // The line has already been added to Lines before this check, so an
                        // invalid line is registered and then the whole import fails.
                        throw new InvalidDataException("COGO cannot have multiple Coordinate Geometry returning more than one line.");
                    }
#endif
                }
            }
        }

        #region Create GNSS

        private static void ProcessGNSSSatelliteInfo(object gnssBaseline, object hexagonGNSSSatelliteInfo)
        {
            // Lazy instances let the specified checks create an info object on first use, so an
            // unspecified system leaves nothing behind.
            Lazy<GNSSSvInfo> glonassSvInfo = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());
            Lazy<GNSSSvInfo> svInfo = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());

            var satelliteInfo = (HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo;
            var baseline = (IGNSSBaseline)gnssBaseline;

            // GPS counts are always written, even when the file gives none; the casts to int take
            // the deserialised values as they are.
            baseline.GpsSvInfo = new GNSSSvInfo
            {
                SvAvailableCount = (int)satelliteInfo.GPSSatTracked,
                SvUsedCount = (int)satelliteInfo.GPSSatUsed
            };

            if (satelliteInfo.GLONASSSatTrackedSpecified)
            {
                glonassSvInfo.Value.SvAvailableCount = (int)satelliteInfo.GLONASSSatTracked;
            }

            if (satelliteInfo.GLONASSSatUsedSpecified)
            {
                glonassSvInfo.Value.SvUsedCount = (int)satelliteInfo.GLONASSSatUsed;
            }

            if (satelliteInfo.GALILEOSatTrackedSpecified)
            {
                svInfo.Value.SvAvailableCount = (int)satelliteInfo.GALILEOSatTracked;
            }

            if (satelliteInfo.GALILEOSatUsedSpecified)
            {
                svInfo.Value.SvUsedCount = (int)satelliteInfo.GALILEOSatUsed;
            }

            // GLONASS info is attached only if a tracked or used count was specified, so baselines
            // from GPS-only files keep no empty GLONASS entry.
            if (glonassSvInfo.IsValueCreated)
            {
                baseline.GlonassSvInfo = glonassSvInfo.Value;
            }

            // Galileo counts are attached only when the file specified at least one of them;
            // touching Value is what marks the Lazy as created.
            if (!svInfo.IsValueCreated)
            {
                return;
            }

            baseline.GalileoSvInfo = svInfo.Value;
        }

        private static GNSSBaselineFlags ToBaseLineFlags(object hexagonRtkInfo)
        {
            var baselineFlags = GNSSBaselineFlags.None;

            // PositiveGlonass needs both the Specified flag and a non-default value, because the
            // deserialiser leaves GlonassUsed at its default when the attribute is absent.
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).GlonassUsedSpecified && ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).GlonassUsed != default)
            {
                baselineFlags |= GNSSBaselineFlags.PositiveGlonass;
            }

            // The Single flag is set only when insideRTKNetwork is present and false; an absent
            // value adds no flag.
            if (((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).insideRTKNetworkSpecified
                && ((HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)hexagonRtkInfo).insideRTKNetwork == default)
            {
                baselineFlags |= GNSSBaselineFlags.Single;
            }

            return baselineFlags;
        }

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
                    return CorrectionMessageFormat.CMR_CMRPlus;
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
            }

            // Any format not listed here, including values added to GNSSRTKFormat later, maps to
            // Undefined rather than throwing.
            return CorrectionMessageFormat.Undefined;
        }

        #endregion

        #endregion
    }
}
