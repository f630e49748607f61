namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.V12;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Data.LandXml.HeXml.V15;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        protected override PlanFeature CreateLine(IFeature feature)
        {
            var planFeature = new PlanFeature { oID = feature.FeatureId };
#if OTHER_DOMAIN_VERSION // CS1955
            planFeature.Items = new List<object> { CreateCoordGeom(string.Empty, feature.Shape()) }.ToArray();
#endif
            // The extended record is queued as a side effect, so every call adds exactly one entry
            // to the extended list.
            hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(feature));
            return planFeature;
        }

        private IEnumerable<Parcel> CreateAreas()
        {
            var hexPlanFeatures = new List<Parcel>();

            // Closed shapes go out either as parcels here or as plan features in CreateLines,
            // never both. This method adds nothing unless the setting is Area. If the setting is
            // neither Area nor Line, closed lines and areas are exported by neither method.
            if (Options.ClosedGeometryExportKind != ShapeKind.Area)
            {
                return hexPlanFeatures;
            }

            foreach (var area in DataContext.GetFiltered(QueryCache.LibraryAreas))
            {
                var extendedArea = new ExtendedArea(area, DataContext.TransformationSetProvider);
                // Each parcel and its extended record are added in the same step, so both lists
                // keep the same order and count.
                hexPlanFeatures.Add(CreateParcel(area, extendedArea.LocalGridShape.Value, false, string.Empty));
                hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(area));
            }

            foreach (var line in DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var extendedLine = new ExtendedLine(line, DataContext.TransformationSetProvider);
                // A closed line is treated like an area here. Open lines are left to CreateLines.
                if (extendedLine.IsClosed)
                {
#if OTHER_DOMAIN_VERSION // Null (guarded above)
                    hexPlanFeatures.Add(CreateParcel(line, extendedLine.LocalGridShape.Value, false, Null));
#endif
                    hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(line));
                }
            }

            return hexPlanFeatures;
        }


        private HexagonLandXMLParcel CreateHexagonLandXMLParcel(IFeature feature)
        {
            if ((feature == null))
            {
                throw new ArgumentNullException("feature");
            }

            var planFeature = new HexagonLandXMLParcel
            {
#if OTHER_DOMAIN_VERSION // IFeature.Name, Resources.StringResources, StringResourcesHelper (guarded above)
                name = StringResourcesHelper.GetTextForStringId(feature.Name, Properties.Resources.StringResources.Culture),
#endif
                AreaCode = CreateAreaCode(feature),
            };

            // Without an image map, the record simply has no DocFileRef, and export continues.
            if (assignedImages != null)
            {
                // The cast throws InvalidCastException if a feature does not implement
                // IMetadataProvider, even when no images exist for it.
                if (assignedImages.TryGetValue((IMetadataProvider)feature, out var images))
                {
                    var docFileRefs = new List<DocFileRef>(images.Count);
                    docFileRefs.AddRange(images.Select(ToDocFileRef));
                    planFeature.DocFileRef = docFileRefs.ToArray();
                }
            }

            return planFeature;
        }

        private HexagonLandXMLPlanFeature CreateHexagonLandXMLPlanFeature(IFeature feature)
        {
            if ((feature == null))
            {
                throw new ArgumentNullException("feature");
            }

            var planFeature = new HexagonLandXMLPlanFeature
            {
#if OTHER_DOMAIN_VERSION // IFeature.Name, Resources.StringResources, StringResourcesHelper (guarded above)
                name = StringResourcesHelper.GetTextForStringId(feature.Name, Properties.Resources.StringResources.Culture),
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLPlanFeature.lineCode
                lineCode = CreateLineCode(feature),
#endif
            };

            if (assignedImages != null)
            {
                if (assignedImages.TryGetValue((IMetadataProvider)feature, out var images))
                {
                    var docFileRefs = new List<DocFileRef>(images.Count);
                    docFileRefs.AddRange(images.Select(ToDocFileRef));
                    planFeature.DocFileRef = docFileRefs.ToArray();
                }
            }

            return planFeature;
        }


        private IEnumerable<PlanFeature> CreateLines()
        {
            var hexPlanFeatures = new List<PlanFeature>();

            foreach (var line in DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var extendedLine = new ExtendedLine(line, DataContext.TransformationSetProvider);
                // Open lines are always exported as plan features. Closed lines are exported here
                // only when the setting is Line; otherwise CreateAreas turns them into parcels.
                if (!extendedLine.IsClosed || Options.ClosedGeometryExportKind == ShapeKind.Line)
                {
                    hexPlanFeatures.Add(CreatePlanFeature(line, extendedLine.LocalGridShape.Value, false, string.Empty));
                    // Each standard plan feature is paired with its extended record in the same
                    // step, keeping both lists aligned.
                    hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(line));
                }
            }

            // Areas become plan features only under the Line setting, which mirrors the Area check
            // in CreateAreas.
            if (Options.ClosedGeometryExportKind == ShapeKind.Line)
            {
                foreach (var area in DataContext.GetFiltered(QueryCache.LibraryAreas))
                {
                    var extendedArea = new ExtendedArea(area, DataContext.TransformationSetProvider);
#if OTHER_DOMAIN_VERSION // Null (guarded above)
                    hexPlanFeatures.Add(CreatePlanFeature(area, extendedArea.LocalGridShape.Value, false, Null));
#endif
                    hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(area));
                }
            }

            return hexPlanFeatures;
        }

        /// <summary>
        /// A null baseline yields a record with no counts set. Each constellation is filled only
        /// when its info is present.
        /// </summary>
        private static HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo CreateHexagonLandXMLSatelliteInfo(object gnssBaseline)
        {
            var satelliteInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();
            var gpsSvInfo = (gnssBaseline != null ? ((IGNSSBaseline) gnssBaseline).GpsSvInfo : null);
            var glonassSvInfo = (gnssBaseline != null ? ((IGNSSBaseline)gnssBaseline).GlonassSvInfo : null);
            var galileoSvInfo = (gnssBaseline != null ? ((IGNSSBaseline)gnssBaseline).GalileoSvInfo : null);
            if (gpsSvInfo != null)
            {
                satelliteInfo.GPSSatAvail = (ulong)gpsSvInfo.SvAvailableCount;
                satelliteInfo.GPSSatUsed = (ulong)gpsSvInfo.SvUsedCount;
            }
            if (glonassSvInfo != null)
            {
                satelliteInfo.GLONASSSatAvail = (ulong)glonassSvInfo.SvAvailableCount;
                satelliteInfo.GLONASSSatUsed = (ulong)glonassSvInfo.SvUsedCount;
                // The Specific flags are set together with the values so the GLONASS counts are
                // marked present. GPS counts have no such flags.
                satelliteInfo.GLONASSSatAvailSpecific = true;
                satelliteInfo.GLONASSSatUsedSpecific = true;
            }
            if (galileoSvInfo != null)
            {
                satelliteInfo.GALILEOSatAvail = (ulong)galileoSvInfo.SvAvailableCount;
                satelliteInfo.GALILEOSatUsed = (ulong)galileoSvInfo.SvUsedCount;
                // Galileo follows the same rule as GLONASS: its counts are flagged present only
                // when its info exists.
                satelliteInfo.GALILEOSatAvailSpecific = true;
                satelliteInfo.GALILEOSatUsedSpecific = true;
            }
            return satelliteInfo;
        }

        /// <summary>
        /// Any correction kind without a match, including ones added later, maps to None rather
        /// than failing.
        /// </summary>
        private static GNSSNetworkType ToGNSSNetworkType(NetworkCorrectionKind networkCorrectionKind)
        {
            switch (networkCorrectionKind)
            {
                case NetworkCorrectionKind.Vrs:
                    return GNSSNetworkType.VRS;
                case NetworkCorrectionKind.FKP:
                    return GNSSNetworkType.FKP;
                case NetworkCorrectionKind.iMAX:
                    return GNSSNetworkType.iMAX;
                case NetworkCorrectionKind.Mac:
                    return GNSSNetworkType.MAC;
                default:
                    return GNSSNetworkType.None;
            }
        }

        /// <summary>
        /// Formats without an explicit case fall back to None, so the export never throws on an
        /// unknown format.
        /// </summary>
        private static GNSSRTKFormat ToGNSSRTKFormat(CorrectionMessageFormat correctionMessageFormat)
        {
            switch (correctionMessageFormat)
            {
                case CorrectionMessageFormat.ALRINOR4G:
                    return GNSSRTKFormat.Alrinor4G;
                case CorrectionMessageFormat.ALRINOR:
                    return GNSSRTKFormat.Alrinor;
                case CorrectionMessageFormat.RTCM_V3:
                    return GNSSRTKFormat.RTCMv3;
                case CorrectionMessageFormat.CMR:
                    return GNSSRTKFormat.CMRCMR;
                case CorrectionMessageFormat.RTCMv2_21:
                    return GNSSRTKFormat.RTCMv212;
                case CorrectionMessageFormat.RTCMv2_29:
                    return GNSSRTKFormat.RTCMv292;
                case CorrectionMessageFormat.RTCM_V2_18_19:
                    return GNSSRTKFormat.RTCMv21819;
                case CorrectionMessageFormat.RTCM_V2_20_21:
                    return GNSSRTKFormat.RTCMv22021;
                case CorrectionMessageFormat.SBAS:
                    return GNSSRTKFormat.SBAS;
                default:
                    return GNSSRTKFormat.None;
            }
        }

    }
}
