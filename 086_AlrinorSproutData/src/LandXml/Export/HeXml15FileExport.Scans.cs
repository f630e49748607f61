using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Scans registered by CreateScan, keyed by their XML name, and consumed later by
        /// CreateScans, so every CreateScan call must finish before CreateScans runs.
        /// Dictionary.Add throws on a repeated name.
        /// </summary>
        private readonly Dictionary<string, IScan> scans = new Dictionary<string, IScan>();

        private static Scan3DTransformationType CreateTranformationMatrix(Matrix4D transformationMatrix)
        {
            var tranformationMatrix = new Scan3DTransformationType();
            tranformationMatrix.m11 = 1;
            tranformationMatrix.m22 = 1;
            tranformationMatrix.m33 = 1;

            return tranformationMatrix;
        }

        /// <summary>
        /// Every value other than HORIZONTAL, including ones added later, is written as Vertical.
        /// </summary>
        private static ScanDirectionType ToScanDirection(ScanDirection scanDirection)
        {
            switch (scanDirection)
            {
                case ScanDirection.Horizontal:
                    return ScanDirectionType.Horizontal;

                default:
                    return ScanDirectionType.Vertical;
            }
        }

        /// <summary>
        /// Every value other than STOP_N_GO is written as Continuous.
        /// </summary>
        private static ScanModeType ToScanMode(ScanMode scanMode)
        {
            switch (scanMode)
            {
                case ScanMode.StopNGo:
                    return ScanModeType.StopNGo;

                default:
                    return ScanModeType.Continuous;
            }
        }

        /// <summary>
        /// Both the invalid member and any unmapped value are written as Invalid.
        /// </summary>
        private static ScanRateType ToScanRate(ScanRate scanRate)
        {
            switch (scanRate)
            {
                case ScanRate.Full:
                    return ScanRateType.Full;
                case ScanRate.Middle:
                    return ScanRateType.Middle;
                case ScanRate.Low:
                    return ScanRateType.Low;
                case ScanRate.Adaptive:
                    return ScanRateType.Adaptive;
                case ScanRate.Invalid:
                default:
                    return ScanRateType.Invalid;
            }
        }

        /// <summary>
        /// Returns null for a scan without a name. Such a scan is neither written nor registered,
        /// so it also gets no raw export.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupScan CreateScan(IScan scan)
        {
#if OTHER_DOMAIN_VERSION // IScan.Name
            if (string.IsNullOrEmpty(scan.Name))
            {
                return null;
            }
#endif

            var xmlScan = new HexagonLandXMLSurveyInstrumentSetupScan
            {
#if OTHER_DOMAIN_VERSION // IScan.Name
                name = scan.Name
#endif
            };

#if OTHER_DOMAIN_VERSION // IScan.State
            if (!string.IsNullOrEmpty(scan.State))
            {
                xmlScan.State = scan.State;
            }
#endif

            // DateTime.MinValue counts as "not set", and the element is then left out instead of
            // carrying that date.
            if (scan.DateTime != DateTime.MinValue)
            {
                xmlScan.scanstart = scan.DateTime;
            }

            if (scan.StartDateTime != DateTime.MinValue)
            {
                xmlScan.TimeStarted = scan.StartDateTime;
            }

            if (scan.EndDateTime != DateTime.MinValue)
            {
                xmlScan.TimeModified = scan.EndDateTime;
            }

            xmlScan.DocFileRef = ToDocFileRef(scan);

#if OTHER_DOMAIN_VERSION // IScan.ScanDefinition
            if (scan.ScanDefinition != null)
            {
                xmlScan.ScanDefinition = CreateScanDefinition(scan.ScanDefinition);
            }
#endif

#if OTHER_DOMAIN_VERSION // CS0039
            var pointCloud = scan as PointCloud;
#endif
#if OTHER_DOMAIN_VERSION // pointCloud (guarded above)
            if (pointCloud != null)
            {
                // The reduced and source counts are both set from the same raw count.
                xmlScan.NbReducedPointInside = pointCloud.RawPointDataCount;
                xmlScan.NbSourcePointInside = pointCloud.RawPointDataCount;
                // The cast truncates toward zero, so an intensity of 12.9 is written as 12.
                xmlScan.MinIntensity = (long)pointCloud.MinIntensity;
                xmlScan.MaxIntensity = (long)pointCloud.MaxIntensity;

                var boundBox = pointCloud.BoundingBox;
                // Extents are written only when the whole box is numeric. A single NaN coordinate
                // drops all six values.
                if (!boundBox.IsNaN && !boundBox.Min.IsPartialNaN && !boundBox.Max.IsPartialNaN)
                {
                    var min = boundBox.Min;
                    xmlScan.MinLocalX = min.X.ToDistanceInUnit(LinearUnit);
                    xmlScan.MinLocalY = min.Y.ToDistanceInUnit(LinearUnit);

                    var max = boundBox.Max;
                    xmlScan.MaxLocalX = max.X.ToDistanceInUnit(LinearUnit);
                    xmlScan.MaxLocalY = max.Y.ToDistanceInUnit(LinearUnit);
                    xmlScan.MinElevation = min.Z.ToDistanceInUnit(LinearUnit);
                    xmlScan.MaxElevation = max.Z.ToDistanceInUnit(LinearUnit);
                }

                // Axes are swapped on the raw transform so X and Y follow the order used for the
                // extents above.
                var transformationMatrix = (Matrix4D.SwapXY(pointCloud.RawTransform));
                xmlScan.Scan3DTransformationType = Alrinor.Sprout.Geomatics.Tps.MatrixConverter.ToStringSpacer(transformationMatrix);
            }
#endif

            // Only the first linked panorama is referenced, even when the scan has several.
            var panorama = DataContext.QueryCache.ScanToPanorama[scan].FirstOrDefault();
            if (panorama != null)
            {
                var imageElement = GetOrCreatePanorama(panorama);
                // No link is added when the panorama element could not be produced.
                if (imageElement != null)
                {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLSurveyInstrumentSetupScan.Add_Item
                    xmlScan.Add_Item(imageElement.href);
#endif
                }
            }

            // Registered last, so a duplicate name throws only after the panorama element has
            // already been created.
            scans.Add(xmlScan.name, scan);

            return xmlScan;
        }

        /// <summary>
        /// Each optional value that is NaN leaves its attribute unset rather than writing NaN.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition CreateScanDefinition(IScanParameters scanParameters)
        {
            var scanDefinition = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();

            var rangeLines = new ScanArea();

#if OTHER_DOMAIN_VERSION // IScanParameters.ScanDefinitionOrigin
            if (!scanParameters.ScanDefinitionOrigin.IsPartialNaN)
            {
                rangeLines.originPointX = scanParameters.ScanDefinitionOrigin.X.ToDistanceInUnit(LinearUnit);
                rangeLines.originPointY = scanParameters.ScanDefinitionOrigin.Y.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!LandXmlMath.IsNaN(scanParameters.HorizontalResolution))
            {
                rangeLines.horizontalSpacingAngle = scanParameters.HorizontalResolution.ToAngleInUnit(AngularUnit);
            }

            if (!LandXmlMath.IsNaN(scanParameters.VerticalResolution))
            {
                rangeLines.verticalSpacingAngle = scanParameters.VerticalResolution.ToAngleInUnit(AngularUnit);
            }

            rangeLines.ScanDirection = ToScanDirection(scanParameters.ScanDirection);
            rangeLines.ScanMode = ToScanMode(scanParameters.ScanMode);
            rangeLines.ScanRate = ToScanRate(scanParameters.ScanRate);

#if OTHER_DOMAIN_VERSION // IScanParameters.MeasurementRate
            if (!LandXmlMath.IsNaN(scanParameters.MeasurementRate))
            {
                rangeLines.ScanVelocity = scanParameters.MeasurementRate;
            }
#endif

            // A null point list leaves ScanDefPoints unset. An empty list gives an empty array.
            if (scanParameters.ScanDefinitionPoints != null)
            {
                rangeLines.ScanDefPoints = new ScanAreaScanDefPoints[scanParameters.ScanDefinitionPoints.Count];
                for (int i = 0; i < scanParameters.ScanDefinitionPoints.Count; i++)
                {
                    ((ScanAreaScanDefPoints[])rangeLines.ScanDefPoints)[i] = ToScanDefPoint(scanParameters.ScanDefinitionPoints[i]);
                }
            }

            var scanKind = scanParameters.ScanKind;
            switch (scanKind)
            {
                case ScanKind.Polygon:
                    {
                        scanDefinition.ItemElementName = ItemChoiceType.ScanAreaPolygon;
                        break;
                    }
                case ScanKind.FullDome:
                    {
                        scanDefinition.ItemElementName = ItemChoiceType.ScanAreaFullDome;
                        break;
                    }
                case ScanKind.Line:
                    {
                        scanDefinition.ItemElementName = ItemChoiceType.ScanAreaLine;
                        break;
                    }
                // Square, rectangle and any unknown kind all go out as a rectangular area. The
                // area data itself is the same for every kind; only the element name differs.
                case ScanKind.SQUARE:
                case ScanKind.RECTANGLE:
                default:
                    {
                        scanDefinition.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                        break;
                    }
            }

            scanDefinition.Item = rangeLines;

            return scanDefinition;
        }

        private void CreateScans(ICatalogOperationUnit workUnit)
        {
            // Raw files go into a fixed subfolder under the export path.
#if OTHER_DOMAIN_VERSION // Resource (guarded above)
            var path = System.IO.Path.Combine(Path, Resource.ScanFolderName);
#endif
#if OTHER_DOMAIN_VERSION // path (guarded above)
            var directory = new DirectoryInfo(path);
#endif
#if OTHER_DOMAIN_VERSION // CS0120
            var scanUtils = ServiceLocator.GetExport<IScanUtils>().Value;
#endif

            foreach (var scan in scans)
            {
                // The folder is created on the first registered scan, even when that scan is not a
                // point cloud. With no registered scans, no folder is created.
#if OTHER_DOMAIN_VERSION // directory (guarded above)
                if (!directory.Exists)
                {
                    directory.Create();
                }
#endif

                // Only point clouds have a raw form. Other scans appear only in the XML.
                if (!(scan.Value is PointCloud))
                {
                    continue;
                }

                // The file name comes from the scan's XML name, so it matches the name written in
                // the document.
#if OTHER_DOMAIN_VERSION // IScanUtils.ExportRawFormat, Resource (guarded above)
                var exportResult = (ExportResult)scanUtils.ExportRawFormat(scan.Key, path, string.Format(CultureInfo.InvariantCulture, Resource.RawFormatPattern, Resource.RawFormatExtension), workUnit, scan.Value);
#endif
                // A failed export is logged and the loop moves on, so one bad scan does not stop
                // the others.
#if OTHER_DOMAIN_VERSION // exportResult (guarded above)
                if (exportResult.Exception != null)
                {
                    LandXmlFileExport.Logger.Error(exportResult.Exception, Resource.ScanExportFailedPrefix + scan.Value.Name + Resource.ScanExportFailedSuffix);
                }
#endif
            }
        }

        private ScanAreaScanDefPoints ToScanDefPoint(IScanDefinitionPoint scanDefinitionPoint)
        {
            var rangePoints = new ScanAreaScanDefPoints();
            if (!LandXmlMath.IsNaN(scanDefinitionPoint.Distance))
            {
                rangePoints.horizDistance = scanDefinitionPoint.Distance.ToDistanceInUnit(LinearUnit);
            }
            if (!LandXmlMath.IsNaN(scanDefinitionPoint.HorizontalAngle))
            {
                rangePoints.horizAngle = scanDefinitionPoint.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }
            if (!double.IsNaN(scanDefinitionPoint.VerticalAngle))
            {
                rangePoints.vertAngle = scanDefinitionPoint.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            return rangePoints;
        }
    }
}
