using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using XmlLandXmlType = Alrinor.Sprout.Data.LandXml.HeXml.V18.LandXmlType;
using XmlSurvey = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurvey;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.IO;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Data.LandXml.Import;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Workspace;
    using NLog;
    /// <summary>
    /// This class exports Sprout projects into LandXML 1.2 files with Hexagon extension.
    /// </summary>
    /// 
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
    #region IFileExport implementation
        private static List<Stream> _doc_streams = new List<Stream>();



        private XmlSerializerNamespaces serializerNamespaces;

        #endregion
        private List<XmlCoordinateSystemHeader18Writer> cs_headers = new List<XmlCoordinateSystemHeader18Writer>();
        /// <summary>
        /// Serializes the parcel geometry into a HexagonLandXMLParcelCoordGeom.
        /// </summary>
        /// <param name="parcelFeature"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLParcelCoordGeom SerializeParcelInfo(Parcel parcelFeature,XmlCoordinateSystemHeaderDecorator decorator)
        {
            if(parcelFeature.Shape==null)
                return null;
            // Even if there's a Geometry node, some of the data could be missing. We call ...
            if (!TrySetMissingXmlPointSupplemental(parcelFeature.Shape, out XmlPointSupplemental supplemental))
                return null;

            var parcel = new HexagonLandXMLParcelCoordGeom
            {
            name = parcelFeature.NumberDescription.ParcelNumber,
            desc = parcelFeature.NumberDescription.ParcelDescription,
            staType = parcelFeature.NumberDescription.StaType.ToString(),
            oID = parcelFeature.Identifier.ToString("B").Substring(1, 36),
            parcelsOID = parcelFeature.ParentFeatureId.ToString("B").Substring(1, 36),
            };
          
            // Items and ItemsElementName are matched by position, so every entry added to list
            // needs its element name added to listChoice at the same index.
            List<object> list = new List<object>();
            List<ItemsChoiceType2> listChoice = new List<ItemsChoiceType2>();
            XmlPointSupplemental curPoint = new XmlPointSupplemental();

            // Only outer boundaries are walked; inner contours of the shape are not exported.
            for (var itrContourIdx = 0; itrContourIdx < parcelFeature.Shape.OuterBoundaryCount; ++itrContourIdx)
            {
                var contour = parcelFeature.Shape[itrContourIdx];
                for (Int32 i = 0; i < contour.Count; i++)
                {
                    if (contour[i] is Line)
                    {
                        #region line

                        var line = contour[i] as Line;

                        HexagonLandXMLParcelCoordGeomCurve tempCurve = new HexagonLandXMLParcelCoordGeomCurve();
                        XmlPointSupplemental start = new XmlPointSupplemental(line.Start);
                        XmlPointSupplemental end = new XmlPointSupplemental(line.End);
                        start.XmlCoord = decorator.Transform(start.Coordinate);
                        end.XmlCoord = decorator.Transform(end.Coordinate);
                        // Only the first segment of a contour emits its start point. Each later
                        // segment contributes only its end, because it begins where the previous
                        // one ended. A contour of three lines therefore gives one Start and three
                        // Point entries.
                        if (i == 0)
                        {
                            list.Add(start.ToPoint());
                            listChoice.Add(ItemsChoiceType2.Start);
                        }
                        list.Add(end.ToPoint());
                        listChoice.Add(ItemsChoiceType2.Point);

                        #endregion
                    }

                    else if (contour[i] is Sprout.Geometry.Shapes.Arc)
                    {
                        #region arc

                        var arc = contour[i] as Sprout.Geometry.Shapes.Arc;

                        HexagonLandXMLParcelCoordGeomBestFitCurve tempCurve = new HexagonLandXMLParcelCoordGeomBestFitCurve();
                        XmlPointSupplemental start = new XmlPointSupplemental(arc.Start);
                        XmlPointSupplemental end = new XmlPointSupplemental(arc.End);
                        XmlPointSupplemental mid = new XmlPointSupplemental(arc.Mid);
                        start.XmlCoord = decorator.Transform(start.Coordinate);
                        mid.XmlCoord = decorator.Transform(mid.Coordinate);
                        end.XmlCoord = decorator.Transform(end.Coordinate);
                        // An arc is written as three best-fit entries in the order start, arc
                        // midpoint, end.
                        tempCurve.Item = PointType.Serialize(start, "start");
                        tempCurve.ItemElementName = ItemChoiceType2.Start;
                        list.Add(tempCurve);

                        tempCurve = new HexagonLandXMLParcelCoordGeomBestFitCurve();
                        tempCurve.Item = PointType.Serialize(mid, "arcMidPoint");
                        tempCurve.ItemElementName = ItemChoiceType2.ArcMidPoint;
                        list.Add(tempCurve);

                        tempCurve = new HexagonLandXMLParcelCoordGeomBestFitCurve();
                        tempCurve.Item = PointType.Serialize(end, "end");
                        tempCurve.ItemElementName = ItemChoiceType2.End;
                        list.Add(tempCurve);

                        #endregion
                    }
                    else
                    {
                        #region line

                        var line = contour[i] as Line;

                        HexagonLandXMLParcelCoordGeomCurve tempCurve = new HexagonLandXMLParcelCoordGeomCurve();
                        XmlPointSupplemental start = new XmlPointSupplemental(line.Start);
                        XmlPointSupplemental end = new XmlPointSupplemental(line.End);
                        start.XmlCoord = decorator.Transform(start.Coordinate);
                        end.XmlCoord = decorator.Transform(end.Coordinate);
                        if (i == 0)
                        {
                            list.Add(start.ToPoint());
                            listChoice.Add(ItemsChoiceType2.Start);
                        }

                        list.Add(end.ToPoint());
                        listChoice.Add(ItemsChoiceType2.Point);

                        #endregion
                    }
                }
            }


            parcel.Items = list.ToArray();
            parcel.ItemsElementName = listChoice.ToArray();

            return parcel;
        }


        /// <summary>
        /// Serializes a linear feature into a parcel spline.
        /// </summary>
        /// <param name="linearFeature"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLParcelCoordGeomSpline SerializeSplineParcelLinearInfo(Linear linearFeature, XmlCoordinateSystemHeaderDecorator decorator)
        {
            HexagonLandXMLParcelCoordGeomSpline spline = new HexagonLandXMLParcelCoordGeomSpline();
            spline.Chain = ExportSplineVseries(linearFeature.Points, decorator);

            return spline;
        }

        /// <summary>
        /// serialize all points in linear
        /// </summary>
        /// <param name="points"></param>
        /// <param name="decorator"></param>
        private static Sprout.Data.LandXml.V12.Chain ExportSplineVseries(IList<ITechnicalPoint> points, XmlCoordinateSystemHeaderDecorator decorator)
        {
            Int32 readingCount = points.Count;

            var chain = new Sprout.Data.LandXml.V12.Chain();
            // The "B" format keeps the braces on the coordinate system reference, unlike the oID
            // fields.
            chain.crdSysRef = decorator.DecoratedObject.CoordinateSystem.Id.ToString("B");
            List<chainCoordGeomLine> list = new List<chainCoordGeomLine>();
            chainCoordGeomLine tempLine;
            for (int pos = 0; pos < readingCount; ++pos)
            {
                TPSPoint tempPoint = new TPSPoint();
                TPSPointHeights tempHeight = new TPSPointHeights();
                TPSPointSupplement tempSupplement = new TPSPointSupplement();
                XmlPointSupplemental supplemental = new XmlPointSupplemental();
                var vertex = points[pos];
                // Only the three point kinds are exported, and other vertex types are skipped. If
                // the supplemental data cannot be filled, a default XmlPointSupplemental is
                // transformed instead.
                if (vertex is TPSPoint)
                {
                    tempPoint = vertex as TPSPoint;
                    if (TrySetMissingXmlPointSupplemental(tempPoint, out XmlPointSupplemental output))
                        supplemental = output;
                }
                else if (vertex is TPSPointHeights)
                {
                    tempHeight = vertex as TPSPointHeights;
                    if (TrySetMissingXmlPointSupplemental(tempHeight, out XmlPointSupplemental output))
                        supplemental = output;

                }
                else if (vertex is TPSPointSupplement)
                {
                    tempSupplement = vertex as TPSPointSupplement;
                    if (TrySetMissingXmlPointSupplemental(tempSupplement, out XmlPointSupplemental output))
                        supplemental = output;

                }
                else
                    continue;
                // The transform has to run before the grid values are read, because XmlNortingGrid
                // and the other grid fields come from XmlCoord.
                supplemental.XmlCoord = decorator.Transform(supplemental.Coordinate);
                tempLine = new chainCoordGeomLine();
                tempLine.n = supplemental.XmlNortingGrid;
                tempLine.e = supplemental.XmlEastingGrid;
                tempLine.z = supplemental.XmlElevationGrid;
                list.Add(tempLine);
            }

            // With no exportable vertices, CoordGeom stays null rather than holding an empty
            // array.
            if (list.Count != 0)
                chain.CoordGeom = list.ToArray();

            return chain;
        }


        /// <summary>
        /// Serializes a linear feature into a plan feature.
        /// </summary>
        /// <param name="linearFeature"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLPlanFeature SerializePlanFeatureLinearInfo(Linear linearFeature, XmlCoordinateSystemHeaderDecorator decorator, IList<ChainReferencingResult> chainRefs)
        {
            var linearProp = linearFeature.ParcelComponent;

            HexagonLandXMLPlanFeature planFeature = new HexagonLandXMLPlanFeature();
            planFeature.name = linearFeature.NumberDescription.LinearNumber;
            
            var lineCodeAndStyle = NamingUtilities.HexagonLineCode2LineNameConverter.GetLineCodeAndStyleFromLineName(linearProp.LineName);

            // An explicit LineName wins over the parsed code, and "NONE" is exported as the known
            // NOTEXTLINE code. Only when LineName is null is the code parsed from the name used.
            if (linearProp.LineName != null)
            {
                if (linearProp.LineName == "NONE")
                    planFeature.LineCode = NamingUtilities.HexagonLineCode2LineNameConverter.HexagonKnownLineCodeFromKnownLineName("NOTEXTLINE");
                else
                    planFeature.LineCode = NamingUtilities.HexagonLineCode2LineNameConverter.HexagonKnownLineCodeFromKnownLineName(linearProp.LineName);
            }
            else
            {
                planFeature.LineCode = lineCodeAndStyle.LineCode;
            }

            if (!string.IsNullOrEmpty(linearProp.ElementColor))
            {
                planFeature.lineColor = linearProp.ElementColor;
                planFeature.lineColorSpecified = true;
            }

            // A style is written only when it is known; each optional attribute needs its
            // Specified flag set, or the serializer omits it.
            if (lineCodeAndStyle.LineStyle != LineStyleType.Unknown)
            {
                planFeature.lineStyle = Convert(lineCodeAndStyle.LineStyle);
                planFeature.lineStyleSpecified = true;
            }

            // A width of zero or less is treated as absent.
            if (linearProp.ElementWidth > 0)
            {
                // The invariant culture keeps the decimal point as '.', whatever the machine
                // locale, so a width of 0.5 is written with a dot.
                planFeature.lineWidth = String.Format(CultureInfo.InvariantCulture,"{0:" + DoubleFormat + "}", linearProp.ElementWidth);
                planFeature.lineWidthSpecified = true;
            }

            planFeature.CoordGeom = SerializeSplineLinearInfo(linearFeature, decorator);

            if (linearProp.OnBoardImages != null)
            {
                List<DocFileRef> onBoardImages = new List<DocFileRef>();
                foreach (var item in linearProp.OnBoardImages)
                {

                    #region
                    // Each image's bytes are added to the static _doc_streams list. The XML itself
                    // carries only a file path built from the image id, for example "<bare
                    // id>.jpg".
                    MemoryStream ms = new MemoryStream(item.Internal);
                    _doc_streams.Add(ms);
                    string path = item.Id.ToString("B").Substring(1, 36) + ".jpg";

                    DocFileRef doc = new DocFileRef();
                    doc.format = "JPG";
                    doc.filePath = path;
                    onBoardImages.Add(doc);
                    #endregion

                }
                // OnboardImages stays null when the image list is empty.
                if (onBoardImages.Count != 0)
                    planFeature.OnboardImages = onBoardImages.ToArray();
            }

            return planFeature;
        }

        /// <summary>
        /// Serializes a linear feature into a plan feature spline.
        /// </summary>
        /// <param name="linearFeature"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLPlanFeatureCoordGeomSpline SerializeSplineLinearInfo(Linear linearFeature, XmlCoordinateSystemHeaderDecorator decorator)
        {
            HexagonLandXMLPlanFeatureCoordGeomSpline spline = new HexagonLandXMLPlanFeatureCoordGeomSpline();
            spline.Chain = ExportSplineVseries(linearFeature.Points, decorator);

            return spline;
        }
        /// <summary>
        /// Serializes the GNSS baselines of a linear feature into a survey.
        /// </summary>
        /// <param name="linearFeature"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurvey SerializmiviLorInfo(Linear linearFeature, XmlCoordinateSystemHeaderDecorator decorator)
        {
            var listColl = linearFeature.MetadataProvider.GetMetadataValueAs<IEnumerable<GNSSBaseline>>();
            // Missing baseline metadata gives no survey at all. An empty collection still gives a
            // survey, with an empty GPSSetup array.
            if (listColl == null)
                return null;

            HexagonLandXMLSurvey survey = new HexagonLandXMLSurvey();
            survey.name = linearFeature.Name;
            List<HexagonLandXMLSurveyGPSSetup> gpsSetups = new List<HexagonLandXMLSurveyGPSSetup>();
            foreach (var gnssBaseline in listColl)
            {
                // Only Baseline entries become setups; FastStatic, Kinematic, Position and any
                // other kind are dropped.
                switch (gnssBaseline.BaselineDataType)
                {
                    case GNSSBaselineDataType.Baseline:
                        gpsSetups.Add(ExportGpsSetupBaseLine(gnssBaseline as GNSSBaseline, decorator));
                        break;
                    case GNSSBaselineDataType.FastStatic:
                        break;
                    case GNSSBaselineDataType.Kinematic:
                        break;
                    case GNSSBaselineDataType.Position:
                        break;
                    default:
                        break;
                }
            }

            survey.GPSSetup = gpsSetups.ToArray();
            survey.Description1 = linearFeature.ParcelComponent.Code;
            survey.Description2 = linearFeature.ParcelComponent.Remark;
            return survey;
        }

        /// <summary>
        /// Serializes the GpsSetupPosition
        /// </summary>
        /// <param name="gnssMeasurement"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurveyGPSSetup ExportGpsSetupPosition(IMeasurement gnssMeasurement, XmlCoordinateSystemHeaderDecorator decorator)
        {
            HexagonLandXMLSurveyGPSSetup gpsSetup = new HexagonLandXMLSurveyGPSSetup();
            HexagonLandXMLSurveyGPSSetupGPSPosition position = new HexagonLandXMLSurveyGPSSetupGPSPosition();
            HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality quality = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();
            HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();

            #region GpsSetup

            gpsSetup.monumentRef = gnssMeasurement.SourceGNSSInstrumentSetup().Id.ToString();
            gpsSetup.antennaHeight = "0";
            #endregion

            #region position

            position.targetPntRef = gnssMeasurement.TargetTechnicalPoint().Id.ToString();
            #endregion

            #region GPSQuality
            quality.GDOP = gnssMeasurement.SourceGNSSInstrumentSetup().GDOP;
            quality.GDOPSpecified = true;
            quality.HDOP = gnssMeasurement.SourceGNSSInstrumentSetup().HDOP;
            quality.HDOPSpecified = true;
            quality.PDOP = gnssMeasurement.SourceGNSSInstrumentSetup().PDOP;
            quality.PDOPSpecified = true;
            quality.TDOP = gnssMeasurement.SourceGNSSInstrumentSetup().TDOP;
            quality.TDOPSpecified = true;
            quality.VDOP = gnssMeasurement.SourceGNSSInstrumentSetup().VDOP;
            quality.VDOPSpecified = true;
            position.GPSQuality = quality;
            #endregion

            #region SatelliteInfo
            // The counts are cast to ulong because the schema fields are unsigned.
            satelliteInfo.GPSSatTracked = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GpsSvInfo.SvAvailableCount;
            satelliteInfo.GPSSatUsed = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GetData().GpsSvInfo.SvUsedCount;
            satelliteInfo.GLONASSSatTracked = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GlonassSvInfo.SvAvailableCount;
            satelliteInfo.GLONASSSatUsed = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GetData().GlonassSvInfo.SvUsedCount;
            satelliteInfo.BEIDOUSatTracked = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().BeidouSvInfo.SvAvailableCount;
            // Only the BeiDou and Galileo counts have Specified flags, so those flags must be set
            // for the values to be serialized.
            satelliteInfo.BEIDOUSatTrackedSpecified = true;
            satelliteInfo.BEIDOUSatUsed = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GetData().BeidouSvInfo.SvUsedCount;
            satelliteInfo.BEIDOUSatUsedSpecified = true;
            satelliteInfo.GALILEOSatTracked = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GalileoSvInfo.SvAvailableCount;
            satelliteInfo.GALILEOSatTrackedSpecified = true;
            satelliteInfo.GALILEOSatUsed = (ulong)gnssMeasurement.SourceGNSSInstrumentSetup().GetData().GalileoSvInfo.SvUsedCount;
            satelliteInfo.GALILEOSatUsedSpecified = true;
            #endregion

            #region RTKInfo
            HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rt_kInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
            var rtkRoverInfo = gnssMeasurement.TargetGNSSInstrumentSetup().RtkRoverInfo;
            // RTKInfo stays empty unless rover info exists and reports at least one position.
            if (rtkRoverInfo != null)
            {
                if (rtkRoverInfo.PositionCount > 0)
                {
                    rt_kInfo.referenceRef = rtkRoverInfo.TechnicalPoint;
                    rt_kInfo.numRTKPositionUsedSpecified = true;
                    rt_kInfo.numRTKPositionUsed = rtkRoverInfo.PositionCount;
                    rt_kInfo.numRefStationUsedSpecified = true;
                    rt_kInfo.numRefStationUsed = rtkRoverInfo.ReferenceStationCount;
                    rt_kInfo.dataFormatSpecified = true;

                    // A network connection means network RTK and fills the connection fields.
                    // Without one, only the correction message format is written.
                    if (rtkRoverInfo.NetworkConnection != null) // NetworkRtk
                    {
                        rt_kInfo.GPUID = rtkRoverInfo.NetworkConnection.GPUID;
                        rt_kInfo.ipAddress = rtkRoverInfo.NetworkConnection.IPAddress;
                        rt_kInfo.mountpoint = rtkRoverInfo.NetworkConnection.MountPoint;
                        rt_kInfo.portSpecified = true;
                        rt_kInfo.port = rtkRoverInfo.NetworkConnection.Port;
                        var networkType = ToGNSSNetworkType(rtkRoverInfo.NetworkConnection.NetworkCorrection);
                        rt_kInfo.networkType = networkType;

                        // Both values are read from flag bits on the source instrument setup, not
                        // on the rover.
                        rt_kInfo.networkSolution = (gnssMeasurement.SourceGNSSInstrumentSetup().BaselineFlags & GNSSBaselineFlags.NetworkSolution) != 0;// check is it network solution
                        rt_kInfo.insideRTKNetworkSpecified = true;
                        rt_kInfo.insideRTKNetwork = (gnssMeasurement.SourceGNSSInstrumentSetup().BaselineFlags & GNSSBaselineFlags.InsideRTKNetwork) != 0;// check is it inside RTK Network

                    }
                    else // OverTheAirRtk
                    {
                        rt_kInfo.dataFormat = ToGNSSRTKFormat(rtkRoverInfo.MessageFormat);
                    }
                }
            }
            #endregion

            // A single position has no correction age to report, so MaxAge is fixed at 0.
            satelliteInfo.MaxAge = 0;
            position.RTKInfo = rt_kInfo;
            position.SatelliteInfo = satelliteInfo;
            gpsSetup.GPSPosition = position;
            gpsSetup.secondaryGPSPosition = null;

            return gpsSetup;
        }

#if OTHER_VERSION // another version of ToGNSSRTKFormat; the fuller one is built from HeXml18FileExport.LinesAndGnssSurveys.cs
        /// <summary>
        /// Maps CorrectionMessageFormat to GNSSRTKFormat
        /// </summary>
        /// <param name="correctionMessageFormat"></param>
        /// <returns></returns>
        private static GNSSRTKFormat ToGNSSRTKFormat(CorrectionMessageFormat correctionMessageFormat)
        {
            switch (correctionMessageFormat)
            {
                case CorrectionMessageFormat.CMR: return GNSSRTKFormat.CMR;
                // CMR+ has no matching target value and is exported as Other.
                case CorrectionMessageFormat.CMRPlus: return GNSSRTKFormat.Other;
                case CorrectionMessageFormat.RTCM2: return GNSSRTKFormat.RTCMv2;
                case CorrectionMessageFormat.RTCM3: return GNSSRTKFormat.RTCMv3;
                default: return GNSSRTKFormat.Other;
            }
        }
#endif

#if OTHER_VERSION // another version of ToGNSSNetworkType; the fuller one is built from HeXml18FileExport.LinesAndGnssSurveys.cs
        /// <summary>
        /// Maps NetworkCorrectionKind to GNSSNetworkType
        /// </summary>
        /// <param name="networkCorrectionKind"></param>
        /// <returns></returns>
        private static GNSSNetworkType ToGNSSNetworkType(NetworkCorrectionKind networkCorrectionKind)
        {
            switch (networkCorrectionKind)
            {
                case NetworkCorrectionKind.FKP: return GNSSNetworkType.FKP;
                case NetworkCorrectionKind.MAC: return GNSSNetworkType.MAC;
                // Unknown and any value not listed map to Other.
                case NetworkCorrectionKind.Unknown: return GNSSNetworkType.Other;
                case NetworkCorrectionKind.VRS: return GNSSNetworkType.VRS_Network;
                default: return GNSSNetworkType.Other;
            }
        }
#endif


        /// <summary>
        /// Serializes the GpsSetupBaseline 
        /// </summary>
        /// <param name="gnssBaseline"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurveyGPSSetup ExportGpsSetupBaseLine(GNSSBaseline gnssBaseline, XmlCoordinateSystemHeaderDecorator decorator)
        {
            // Only accepted baselines with both technical points set produce a setup. Otherwise
            // the result is null, and SerializmiviLorInfo adds it to its list as it is.
            if (!string.IsNullOrEmpty(gnssBaseline.SourceTechnicalPoint) && 
                !string.IsNullOrEmpty(gnssBaseline.TargetTechnicalPoint) && 
                gnssBaseline.Data.State == GnssBaselineState.Accepted) // Has SourceTechnicalPoint and TargetTechnicalPoint
            {

                HexagonLandXMLSurveyGPSSetup gpsSetup = new HexagonLandXMLSurveyGPSSetup();
                gpsSetup.monumentRef = gnssBaseline.Id.ToString();
                gpsSetup.antennaHeight = "0";

                HexagonLandXMLSurveyGPSSetupGPSPosition position = new HexagonLandXMLSurveyGPSSetupGPSPosition();

                // A network-solution baseline refers to its target point, and every other baseline
                // refers to its source point.
                if ((gnssBaseline.BaselineFlags & GNSSBaselineFlags.NetworkSolution) != 0)
                    position.targetPntRef = gnssBaseline.TargetTechnicalPoint;// Network baseline
                else
                    position.targetPntRef = gnssBaseline.SourceTechnicalPoint;// Normal baseline


                HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality quality = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();

                // GPSQuality is attached only when a solution exists. Without one, the position
                // carries no quality element.
                if (gnssBaseline.Solution != null)
                {
                    quality.GDOP = gnssBaseline.Solution.GDOP;
                    quality.GDOPSpecified = true;
                    quality.HDOP = gnssBaseline.Solution.HDOP;
                    quality.HDOPSpecified = true;
                    quality.PDOP = gnssBaseline.Solution.PDOP;
                    quality.PDOPSpecified = true;
                    quality.TDOP = gnssBaseline.Solution.TDOP;
                    quality.TDOPSpecified = true;
                    quality.VDOP = gnssBaseline.Solution.VDOP;
                    quality.VDOPSpecified = true;
                    position.GPSQuality = quality;
                }

                HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();
                satelliteInfo.GPSSatTracked = (ulong)gnssBaseline.GpsSvInfo.SvAvailableCount;
                satelliteInfo.GPSSatUsed = (ulong)gnssBaseline.Data.GpsSvInfo.SvUsedCount;
                satelliteInfo.GLONASSSatTracked = (ulong)gnssBaseline.GlonassSvInfo.SvAvailableCount;
                satelliteInfo.GLONASSSatUsed = (ulong)gnssBaseline.Data.GlonassSvInfo.SvUsedCount;
                satelliteInfo.BEIDOUSatTracked = (ulong)gnssBaseline.BeidouSvInfo.SvAvailableCount;
                satelliteInfo.BEIDOUSatTrackedSpecified = true;
                satelliteInfo.BEIDOUSatUsed = (ulong)gnssBaseline.Data.BeidouSvInfo.SvUsedCount;
                satelliteInfo.BEIDOUSatUsedSpecified = true;
                satelliteInfo.GALILEOSatTracked = (ulong)gnssBaseline.GalileoSvInfo.SvAvailableCount;
                satelliteInfo.GALILEOSatTrackedSpecified = true;
                satelliteInfo.GALILEOSatUsed = (ulong)gnssBaseline.Data.GalileoSvInfo.SvUsedCount;
                satelliteInfo.GALILEOSatUsedSpecified = true;

                // MaxAge falls back to 1 when there is no solution or its update rate is 0;
                // otherwise it is the rate, so an UpdateRate of 5 gives 5.
                satelliteInfo.MaxAge = gnssBaseline.Solution == null || gnssBaseline.Solution.UpdateRate == 0 ? (uint)1 : (uint)gnssBaseline.Solution.UpdateRate;
                // Baselines always get an empty RTKInfo element.
                position.RTKInfo = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
                position.SatelliteInfo = satelliteInfo;
                gpsSetup.GPSPosition = position;
                return gpsSetup;
            }
            else
                return null;
        }


        /// <summary>
        /// Serializes the camera calibration into a HexagonLandXMLSurveyTPSCalibrationCameraInfo.
        /// </summary>
        /// <param name="cameraCalibration"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurveyTPSCalibrationCameraInfo SerializeCameraCalibration(ICameraCalibration cameraCalibration, XmlCoordinateSystemHeaderDecorator decorator)
        {
            var info = new HexagonLandXMLSurveyTPSCalibrationCameraInfo();
            info.uniqueID = cameraCalibration.Id.ToString();
            info.PixelScale = cameraCalibration.YPixelScale;
            info.ChipDimensionHeight = cameraCalibration.Height.ToDistanceString();
            info.ChipDimensionWidth = cameraCalibration.Width.ToDistanceString();
            info.CameraDistanceConstant = cameraCalibration.K1.ToDistanceString();
            info.DistortionK2 = cameraCalibration.K2;
            // The doubled braces are escapes, so the id is written with literal braces around it.
            info.ChipWindow = String.Format("{{{0:d}}}", cameraCalibration.ChipWindow.Id);
            info.ExteriorOrientation = SerializeTPSImageOrientation(cameraCalibration.ExteriorOrientation, decorator);
            info.ProjectionCenterX =  cameraCalibration.ExteriorOrientation.PrincipalPoint.x;
            info.ProjectionCenterY = cameraCalibration.ExteriorOrientation.PrincipalPoint.y;
            info.ProjectionCenterZ = cameraCalibration.ExteriorOrientation.PrincipalPoint.z;
            info.Phi = cameraCalibration.ExteriorOrientation.Phi;
            info.Theta = cameraCalibration.ExteriorOrientation.Theta;
            info.Kappa = cameraCalibration.ExteriorOrientation.Kappa;

            return info;
        }
        /// <summary>
        /// Serializes the chip window into a HexagonLandXMLSurveyTPSCalibrationChipWindow.
        /// </summary>
        /// <param name="chipWindow"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurveyTPSCalibrationChipWindow SerializeChipWindow(IChipWindow chipWindow, XmlCoordinateSystemHeaderDecorator decorator)
        {

            var info = new HexagonLandXMLSurveyTPSCalibrationChipWindow();
            info.uniqueID = String.Format("{{{0:d}}}", chipWindow.Id);

            info.Xposition = chipWindow.Position.x.ToString(CultureInfo.InvariantCulture);
            info.Yposition = chipWindow.Position.y.ToString(CultureInfo.InvariantCulture);
            info.ChipWindowHeight = chipWindow.Height.ToDistanceString();
            info.ChipWindowWidth = chipWindow.Width.ToDistanceString();

            return info;
        }

        /// <summary>
        /// Maps ExteriorOrientation into HexagonLandXMLSurveyTPSCalibrationExteriorOrientation
        /// </summary>
        /// <param name="exteriorOrientation"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurveyTPSCalibrationExteriorOrientation SerializeTPSImageOrientation(IExteriorOrientation exteriorOrientation, XmlCoordinateSystemHeaderDecorator decorator)
        {
            var info = new HexagonLandXMLSurveyTPSCalibrationExteriorOrientation();
            info.Kappa = exteriorOrientation.Kappa;
            info.Phi = exteriorOrientation.Phi;
            info.Theta = exteriorOrientation.Theta;
            info.ProjectionCenterX = exteriorOrientation.PrincipalPoint.x;
            info.ProjectionCenterY = exteriorOrientation.PrincipalPoint.y;
            info.ProjectionCenterZ = exteriorOrientation.PrincipalPoint.z;

            return info;
        }

        /// <summary>
        /// Serializes the image into a HexagonLandXMLImageImage.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLImageImage SerializeImageImage(IImage image, XmlCoordinateSystemHeaderDecorator decorator)
        {
            HexagonLandXMLImageImage img = new HexagonLandXMLImageImage();

            img.docFileRef = LandXml12FileExport.ToDocFileRef(image);
            img.name = image.Name;
            img.uniqueID=image.Id.ToString();


            img.gPSCoord = CoordinateDecoratorHelper.TPSPointToCoord(new TPSPoint(image.ImageCoordinate.X, image.ImageCoordinate.Y, image.ImageCoordinate.Z), decorator);


            img.switch_rotate = image.Rotate;


            img.dateTimeStamp = image.CaptureTimestamp;

            img.interiorOrientation = SerializeTPSCalibration(image.InteriorOrientation, decorator);



            List<TPSImageExteriorOrientation> exteriorOrientationList = new List<TPSImageExteriorOrientation>();
            TPSImageExteriorOrientation exteriorOrientation = new TPSImageExteriorOrientation();

            // Exterior orientation is exported only when present. Only Phi, Theta and the X and Y
            // projection centre are copied here.
            if (image.ExteriorOrientation != null)
            {
                exteriorOrientation.Phi = image.ExteriorOrientation.Phi;
                exteriorOrientation.Theta = image.ExteriorOrientation.Theta;
                exteriorOrientation.ProjectionCenterX = image.ExteriorOrientation.PrincipalPoint.x;
                exteriorOrientation.ProjectionCenterY = image.ExteriorOrientation.PrincipalPoint.y;
                exteriorOrientationList.Add(exteriorOrientation);
                img.TPSImageExteriorOrientation = exteriorOrientationList.ToArray();
            }


            return img;
        }

        /// <summary>
        /// Serializes the calibration into a HexagonLandXMLSurveyTPSCalibrationInteriorOrientation.
        /// </summary>
        /// <param name="calibration"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        protected static HexagonLandXMLSurveyTPSCalibrationInteriorOrientation SerializeTPSCalibration(ICameraCalibration calibration, XmlCoordinateSystemHeaderDecorator decorator)
        {
            HexagonLandXMLSurveyTPSCalibrationInteriorOrientation ori = new HexagonLandXMLSurveyTPSCalibrationInteriorOrientation();
            ori.uniqueID = calibration.Id.ToString();

            ori.cameraInfo = SerializeCameraCalibration(calibration, decorator);

            HexagonLandXMLSurveyTPSCalibrationChipWindow chipWindow = new HexagonLandXMLSurveyTPSCalibrationChipWindow();
            chipWindow.uniqueID = calibration.ChipWindow.Id.ToString();
            chipWindow.Xposition = calibration.ChipWindow.Position.x.ToString(CultureInfo.InvariantCulture);
            chipWindow.Yposition = calibration.ChipWindow.Position.y.ToString(CultureInfo.InvariantCulture);

            chipWindow.ChipWindowHeight = calibration.ChipWindow.Height.ToDistanceString();

            chipWindow.ChipWindowWidth = calibration.ChipWindow.Width.ToDistanceString();

            ori.chipWindow = chipWindow;
            // pixelSize is serialized only because pixelSizeSpecified is set.
            ori.pixelSizeSpecified = true;
            ori.pixelSize = calibration.ChipWindow.Pixels;

            return ori;
        }
        /// <summary>
        /// Does not catch errors on Export because callng method exports other data.
        /// Some properties may need fixing to work with Surfer properly (cr 4007210)
        /// </summary>
        /// <param name="pcInfrastructure"></param>
        /// <param name="lxXml"></param>
        /// <param name="decorator"></param>
        /// <returns></returns>
        internal static XmlLandXmlType SerializePcInfrastructure(IPcInfrastructureModel pcInfrastructure, XmlLandXmlType lxXml, XmlCoordinateSystemHeaderDecorator decorator)
        {
            Sprout.Data.LandXml.V12.PcVseries importedVseries = GetImportPciInfoXmlLandXmlType();

            TargetProject targetPrj = new TargetProject();
            targetPrj.targetProjectID = 70;

            targetPrj.LandBoundary = GetLandBoundaryDataFromPCI(importedVseries, pcInfrastructure.Boundary.GetVertexList());

            // At most the first nine navigation nodes are exported; with fewer nodes the array
            // matches their count.
            NavigationPoints[] navPoints = new NavigationPoints[System.Math.Min(pcInfrastructure.NavigationPointManage.Nodes.Count, 9)];
            for (int i = 0; i < navPoints.Length; i++)
            {
                PcCoordinatePoint tmpP = pcInfrastructure.NavigationPointManage.Nodes[i];
                navPoints[i] = new NavigationPoints { N = tmpP.Northing, E = tmpP.Easting, Z = tmpP.Height };
            }
            targetPrj.NavigationPoints = navPoints;

            Add3DGridSiteData(pcInfrastructure, targetPrj);

            lxXml.Project.Add(targetPrj);
            return lxXml;
        }

        /// <summary>
        /// Get default boundaty data if not import from imported VSeries.
        /// </summary>
        /// <param name="vseries"></param>
        /// <param name="modellist"></param>
        /// <returns></returns>
        private static LandBoundary GetLandBoundaryDataFromPCI(Sprout.Data.LandXml.V12.PcVseries vseries, List<PcVertex> modellist)
        {
            LandBoundary circleData = new LandBoundary();
            // These are the default circle values that are returned whenever no matching imported
            // boundary is found.
            circleData.CenterPoint = new Sprout.Data.LandXml.V12.CenterPoint { N = 30, E = 30 };
            circleData.radius = 35;

            List<PcVertex> vertices = new List<PcVertex>();
            circleData.IsCircle = true;
            // The extremes start at the opposite limits so the first vertex always replaces them.
            // With an empty vertex list they stay at double.MaxValue and double.MinValue and are
            // written out that way as circle corners.
            double sE = double.MaxValue;
            double sN = double.MaxValue;
            double nW = double.MinValue;
            double nN = double.MinValue;

            if (modellist.Count != 0)
            {

                if (vseries != null && vseries.geomData != null && vseries.geomData.CoordGeom != null
                    && vseries.geomData.CoordGeom.Length == modellist.Count + 4)
                {
                    int i = 0;
                    foreach (var vertex in modellist)
                    {
                        // 1.POINTS
                        vertices.Add(new PcVertex
                        {
                            Northing = vertex.Northing + vseries.geomData.thingStart.n,
                            Easting = vertex.Easting + vseries.geomData.thingStart.e,
                            Height = vertex.Height
                        });
                        i++;
                        // Corners calc
                        if (vertex.Northing < sN)
                            sN = vertex.Northing;
                        if (vertex.Easting < sE)
                            sE = vertex.Easting;
                        if (vertex.Northing > nN)
                            nN = vertex.Northing;
                        if (vertex.Easting > nW)
                            nW = vertex.Easting;
                    }
                    circleData.BoundaryVertex = vertices.ToArray();
                    circleData.IsCircle = false;
                }
                else
                {
                    foreach (var vertex in modellist)
                    {
                        if ((sN - vertex.Northing) > 0.00001)
                            sN = vertex.Northing;
                        if ((sE - vertex.Easting) > 0.00001)
                            sE = vertex.Easting;
                        if ((vertex.Northing - nN) > 0.00001)
                            nN = vertex.Northing;
                        if ((vertex.Easting - nW) > 0.00001)
                            nW = vertex.Easting;
                    }
                }


            }
            // Corner values are stored only for the circle form. When BoundaryVertex is filled,
            // the extremes computed in the loop are not written.
            if (circleData.IsCircle)//初始化默认值
            {
                circleData.supECorner = sE;
                circleData.supNCorner = sN;
                circleData.infECorner = nW;
                circleData.infNCorner = nN;
            }

            return circleData;
        }
        /// <summary>
        /// Add3DGridSiteData for TargetProject.
        /// </summary>
        /// <param name="pcInfrastructure"></param>
        /// <param name="targetPrj"></param>
        private static void Add3DGridSiteData(IPcInfrastructureModel pcInfrastructure, TargetProject targetPrj)
        {
            var points = pcInfrastructure.HorizontalDatum.SeedPoints;

            var Gridsites = new DGridSiteData[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                DGridSiteData dgrid = new DGridSiteData();
                dgrid.pntID = "hiii^ " + i;

                MeasurementPositions2 m = new MeasurementPositions2();
                // Planimetric seed points are marked "fixed" and all others "floating".
                m.staType = points[i].IsPlanimetricPoint ? "fixed" : "floating";
                // Reading .Value on StandartDeviationEasting and StandartDeviationNorthing throws
                // if either is null. Unlike the height branch below, this step does not check for
                // null first.
                m.HorizontalError = StandardDeviationBasedVector.CreateWithStdDev(points[i].StandartDeviationEasting.Value, points[i].StandartDeviationNorthing.Value).Magnitude();
                m.Easting = points[i].Easting;
                m.Northing = points[i].Northing;
                m.UnitEasting = 1;
                m.UnitNorthing = 1;

                dgrid.CommonMasked = m;

                // Vertical data is added only for height points that also have a height standard
                // deviation; otherwise CompMeasured stays unset.
                if (points[i].IsHeightPoint && points[i].StandartDeviationHeight != null)
                {
                    CompMeasurementPositions2 n = new CompMeasurementPositions2();
                    n.VerticalError = StandardDeviationBasedVector.CreateWithStdDev(points[i].StandartDeviationHeight.Value, points[i].StandartDeviationHeight.Value).Magnitude();
                    // Elevation becomes -1 when HeightOrigin is null.
                    n.Elevation = points[i].HeightOrigin??-1;
                    dgrid.CompMeasured = n;
                }
                Gridsites[i] = dgrid;
            }
            targetPrj.DGridSiteData = Gridsites;
        }
    }
}
