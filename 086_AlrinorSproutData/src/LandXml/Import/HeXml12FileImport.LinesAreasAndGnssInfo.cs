using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Line = Alrinor.Sprout.Dom.Features.Line;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;


namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        #region Protected Methods


        /// <summary>
        /// Processes line features and creates corresponding line entities from V1.2 XML data.
        /// Extracts line geometry and attributes, then stores them in the Lines dictionary.
        /// </summary>
        /// <remarks>
        /// This method processes plan features containing line data, extracts coordinate geometry
        /// and feature codes using LINQ to reduce nested iterations. It handles multiple line segments
        /// by creating either simple Line or complex Polyline objects based on the number of segments found.
        /// </remarks>
        private void CreateLines()
        {
#if OTHER_DOMAIN_VERSION
            foreach (PlanFeature planFeature in RawLandXml.Items.OfType<PlanFeatures>().SelectMany(p => p.PlanFeature)
                .Where(planFeature => planFeature.PlanFeatureSource == "Line"))
            {
                // Extract coordinate geometry using LINQ to reduce nested iterations
#if OTHER_DOMAIN_VERSION
                List<ICurve> planLineCurveList = planFeature.CoordGeom.OfType<CoordGeom>()
                    .SelectMany(coordGeom => ExtractSupportedCurves(coordGeom.Item))
                    .WhereNotNull().ToList();
#endif

                // Early exit if no curves found
#if OTHER_DOMAIN_VERSION
                if (planLineCurveList.Count <= 0)
                {
                    continue;
                }
#endif

                Line planLine;
                // Several curves from one plan feature become a single Polyline shape; a single
                // curve is used directly as the shape.
#if OTHER_DOMAIN_VERSION
                if (planLineCurveList.Count > 1)
                {
                    var planLinePolyline = new Polyline(planLineCurveList);
                    planLine = new Line();
                    ((FeatureEntity)planLine).Shape = planLinePolyline;

#if OTHER_DOMAIN_VERSION
                    this.PreProcessHasPointCodesAndAttributes(planLine, planFeature.Code);
#endif
                }
                else
                {
                    planLine = new Line();
                    ((FeatureEntity)planLine).Shape = planLineCurveList.Count <= 1 ? planLineCurveList[0] : (IShape)planLineCurveList;
#if OTHER_DOMAIN_VERSION
                    PreProcessHasPointCodesAndAttributes(planLine, planFeature.Code);
#endif
                }
#endif

                // Process line codes and feature codes using LINQ
#if OTHER_DOMAIN_VERSION
                Line p = planLine;
#endif
                // The feature dictionary entry is matched on FeatDictCode; when none matches,
                // ProcessLineCodes receives null.
#if OTHER_DOMAIN_VERSION
                ProcessLineCodes(p, RawLandXml.FeatureDictionary.OfType<Feature>()
                        .FirstOrDefault(x => x.Code == planFeature.FeatDictCode)
                        ?.ToDictionary());
#endif

                // Lines without a FeatureId are dropped here, so the Hexagon plan features
                // processed later cannot find them by LineId.
#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(((FeatureEntity)planLine).FeatureId))
                {
                    // TryAddChecked's result is discarded, so a duplicate FeatureId does not
                    // replace the first line stored under it.
                    _ = Lines.TryAddChecked(((FeatureEntity)planLine).FeatureId, planLine);
                }
#endif

            }
#endif
        }

        /// <summary>
        /// Processes parcel areas from Hexagon parcel data.
        /// </summary>
        /// <remarks>
        /// This method takes the Hexagon LandXML structure, validates its presence,
        /// and iterates through its parcels to link the referenced image to the associated area
        /// and to process the parcel's area codes.
        /// </remarks>
        private void ProcessAreas()
        {
            // The Hexagon-specific block is optional; without it areas and lines keep only what
            // the standard import gave them.
            HexagonLandXML? hexagonLandXml = rawHexagonLandXml;
            if (hexagonLandXml is null)
            {
                return;
            }

            HexagonLandXMLParcel[]? hexagonLandXmlParcels = hexagonLandXml.Parcel;
            if (hexagonLandXmlParcels is null)
            {
                return;
            }
            foreach (HexagonLandXMLParcel hexagonLandXmlParcel in hexagonLandXmlParcels)
            {
                // Parcels only enrich areas that already exist, so this must run after the areas
                // dictionary is filled; unknown AreaIds are skipped.
                if (!Areas.TryGetValue(hexagonLandXmlParcel.AreaId, out Area area))
                {
                    continue;
                }
                // Only the first document reference is linked; any further references on the same
                // parcel are ignored.
                DocFileRef? docFileRef = hexagonLandXmlParcel.DocFileRef?.FirstOrDefault();
                if (docFileRef is not null)
                {
                    Image? image = GetOrCreateImage(docFileRef);
                    if (image is not null)
                    {
#if OTHER_DOMAIN_VERSION
                        image.AddFeature(area);
#endif
                    }
                }
                HexagonLandXMLParcelAreaCode? parcelElementCodeAssociation = hexagonLandXmlParcel.AreaCode;
                if (parcelElementCodeAssociation is null)
                {
                    continue;
                }
                // Codes are processed when there is a code, a name together with a group, or at
                // least one attribute; a name without a group alone is not enough.
                if (!string.IsNullOrEmpty(parcelElementCodeAssociation.code)
                    || (!string.IsNullOrEmpty(parcelElementCodeAssociation.codeName) && !string.IsNullOrEmpty(parcelElementCodeAssociation.codeGroup))
                    || parcelElementCodeAssociation.attributeCount != 0)
                {
                    this.ProcessAreaCodes(area, parcelElementCodeAssociation);
                }
            }
        }

        private void ProcessLines()
        {
            HexagonLandXML? hexagonLandXml = rawHexagonLandXml;
            if (hexagonLandXml is null)
            {
                return;
            }

            HexagonLandXMLPlanFeature[]? hexagonLandXmlPlanFeatures = hexagonLandXml.PlanFeature;
            if (hexagonLandXmlPlanFeatures is null)
            {
                return;
            }
            foreach (HexagonLandXMLPlanFeature hexagonLandXmlPlanFeature in hexagonLandXmlPlanFeatures)
            {
                // As with areas, this depends on CreateLines having filled Lines first, since
                // unmatched LineIds are skipped.
                if (!Lines.TryGetValue(hexagonLandXmlPlanFeature.LineId, out Line line))
                {
                    continue;
                }
                DocFileRef? docFileRef = hexagonLandXmlPlanFeature.DocFileRef?.FirstOrDefault();
                if (docFileRef is not null)
                {
                    Image? image = GetOrCreateImage(docFileRef);
                    if (image is not null)
                    {
#if OTHER_DOMAIN_VERSION
                        image.AddFeature(line);
#endif
                    }
                }
                HexagonLandXMLPlanFeatureLineCode? planFeatureLineCode = hexagonLandXmlPlanFeature.LineCode;
                if (planFeatureLineCode is null)
                {
                    continue;
                }
                // Uses the same condition as areas, so a line with an empty code block keeps the
                // codes already taken from the feature dictionary.
                if (!string.IsNullOrEmpty(planFeatureLineCode.code)
                    || (!string.IsNullOrEmpty(planFeatureLineCode.codeName) && !string.IsNullOrEmpty(planFeatureLineCode.codeGroup))
                    || planFeatureLineCode.attributeCount != 0)
                {
                    ProcessLineCodes(line, planFeatureLineCode);
                }
            }
        }

        /// <summary>
        /// Both parameters are typed object and cast on every use, so the caller must pass an
        /// IGNSSBaseline and a HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo; any other type
        /// throws InvalidCastException.
        /// </summary>
        private static void ProcessGNSSSatelliteInfo(object gnssBaseline, object hexagonGNSSSatelliteInfo)
        {
            var galileoSvInfoLazy = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());
            var glonassSvInfoLazy = new Lazy<GNSSSvInfo>(() => new GNSSSvInfo());

            // GPS counts are copied unconditionally; unlike GLONASS and Galileo there is no
            // Specified check, so an absent value arrives as the type's default.
            var gpsSvInfo = new GNSSSvInfo
            {
                SvAvailableCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo)
                    .GPSSatTracked
            };
            gpsSvInfo.SvUsedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo)
                .GPSSatUsed;
            ((IGNSSBaseline)gnssBaseline).GpsSvInfo = gpsSvInfo;

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GLONASSSatTrackedSpecified)
            {
                glonassSvInfoLazy.Value
                    .SvAvailableCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo)
                        .GLONASSSatTracked;
            }

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GLONASSSatUsedSpecified)
            {
                glonassSvInfoLazy.Value
                    .SvUsedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo)
                        .GLONASSSatUsed;
            }

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatTrackedSpecified)
            {
                galileoSvInfoLazy.Value
                    .SvAvailableCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo)
                        .GALILEOSatTracked;
            }

            if (((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo).GALILEOSatUsedSpecified)
            {
                galileoSvInfoLazy.Value
                    .SvUsedCount = (int)((HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo)hexagonGNSSSatelliteInfo)
                        .GALILEOSatUsed;
            }

            // The GLONASS and Galileo infos are assigned only when one of their Specified flags
            // forced creation, so an export without those elements leaves the baseline's existing
            // values unchanged rather than writing empty infos.
            if (glonassSvInfoLazy.IsValueCreated)
            {
                ((IGNSSBaseline)gnssBaseline).GlonassSvInfo = glonassSvInfoLazy.Value;
            }

            if (galileoSvInfoLazy.IsValueCreated)
            {
                ((IGNSSBaseline)gnssBaseline).GalileoSvInfo = galileoSvInfoLazy.Value;
            }
        }

        /// <summary>
        /// The object parameter must be a HexagonLandXMLSurveyRTKSetupRTKBaseInfo. Each flag needs
        /// both its Specified marker and its value, so an omitted element leaves that flag cleared.
        /// </summary>
        private static GNSSBaselineFlags ToBaseLineFlags(object hexagonRtkInfo)
        {
            var gnssBaselineFlags = default(GNSSBaselineFlags);
            if (((HexagonLandXMLSurveyRTKSetupRTKBaseInfo)hexagonRtkInfo).LBLEnabledSpecified
                && ((HexagonLandXMLSurveyRTKSetupRTKBaseInfo)hexagonRtkInfo).LBLEnabled)
            {
                gnssBaselineFlags |= GNSSBaselineFlags.EnableLBL;
            }

            // The MSAS flag is set when the raw value equals 0, not when it is nonzero; keep this
            // comparison as is unless the exporter's encoding is confirmed, since inverting it
            // changes every imported baseline.
            if (((HexagonLandXMLSurveyRTKSetupRTKBaseInfo)hexagonRtkInfo).MSASEnabledSpecified
                && ((HexagonLandXMLSurveyRTKSetupRTKBaseInfo)hexagonRtkInfo).MSASEnabled == 0)
            {
                gnssBaselineFlags |= GNSSBaselineFlags.EnableMsas;
            }

            return gnssBaselineFlags;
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
                    return CorrectionMessageFormat.CMR;
                case GNSSRTKFormat.RTCMv212:
                    return CorrectionMessageFormat.Rtcm21;
                case GNSSRTKFormat.RTCMv292:
                    return CorrectionMessageFormat.Rtcm22;
                case GNSSRTKFormat.RTCMv21819:
                    return CorrectionMessageFormat.Alrinor1218;
                case GNSSRTKFormat.RTCMv22021:
                    return CorrectionMessageFormat.Alrinor20_21_V32;
                case GNSSRTKFormat.SBAS:
                    return CorrectionMessageFormat.SBAS;
                // Formats without a mapping fall back to None instead of throwing, so a new
                // GNSSRTKFormat member imports silently as no correction format until a case is
                // added here.
                default:
                    return CorrectionMessageFormat.None;
            }
        }
        #endregion

    }
}
