namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.IO;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Pcl.Shapes;

    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds one scan definition from scan settings. A setting that is NaN is left unset on
        /// the scan area, so that value is omitted rather than written as NaN.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition CreateScanDefinition(IScanParameters scanParameters)
        {
            var scanDefinition = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();
            var scanDefinitionScanArea = new ScanArea();

            if (!double.IsNaN(scanParameters.VerticalResolution))
            {
                scanDefinitionScanArea.AngleResolutionV = scanParameters.VerticalResolution.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(scanParameters.HorizontalResolution))
            {
                scanDefinitionScanArea.AngleResolutionHz = scanParameters.HorizontalResolution.ToAngleInUnit(AngularUnit);
            }

#if OTHER_DOMAIN_VERSION // ScanMode.ToLandXmlEnum
            scanDefinitionScanArea.ScanType = scanParameters.ScanMode.ToLandXmlEnum();
#endif

#if OTHER_DOMAIN_VERSION // IScanParameters.ProfileName
            scanDefinitionScanArea.ScannerSelected = scanParameters.ProfileName.ProfileNameToLandXmlEnum();
#endif

#if OTHER_DOMAIN_VERSION // IScanParameters.ScanDistanceMax
            if (!double.IsNaN(scanParameters.ScanDistanceMax))
            {
                scanDefinitionScanArea.ScanDistanceMax = scanParameters.ScanDistanceMax;
            }
#endif

            scanDefinitionScanArea.ScanDirection = ToScanDirection(scanParameters.ScanDirection);

            var filterDistanceRange = scanParameters.FilterDistanceRange;

            // Min and max distances are written only as a pair. If either end of the range is NaN,
            // neither is set.
            if (!filterDistanceRange.IsPartialNaN)
            {
                // X of the filter range is the minimum distance and Y is the maximum. Both are
                // converted to the export's linear unit.
                scanDefinitionScanArea.MinDistance = scanParameters.FilterDistanceRange.X.ToDistanceInUnit(LinearUnit);
                scanDefinitionScanArea.MaxDistance = scanParameters.FilterDistanceRange.Y.ToDistanceInUnit(LinearUnit);
            }

            // A null point list leaves ScanDefPoints unset. An empty list gives an empty array.
            if (scanParameters.ScanDefinitionPoints != null)
            {
#if OTHER_DOMAIN_VERSION // IScanDefinitionPoint>.Length
                scanDefinitionScanArea.ScanDefPoints = new ScanAreaScanDefPoints[scanParameters.ScanDefinitionPoints.Length];
#endif

#if OTHER_DOMAIN_VERSION // IScanDefinitionPoint>.Length
                for (var index = 0; index < scanParameters.ScanDefinitionPoints.Length; index++)
                {
                    scanDefinitionScanArea.ScanDefPoints[index] = ToScanDefPoint(scanParameters.ScanDefinitionPoints[index]);
                }
#endif
            }

#if OTHER_DOMAIN_VERSION // IScanParameters.GetScanKind
            var scanKind = scanParameters.GetScanKind();
#endif

            // The element name selects which scan-area element the shared ScanArea object is
            // written as. Simple, QuickScan and any unlisted kind all fall back to a rectangular
            // area.
#if OTHER_DOMAIN_VERSION // scanKind guarded above
            switch (scanKind)
            {
                case ScanKind.Simple:
                    scanDefinition.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                    break;
                case ScanKind.QuickScan:
                    scanDefinition.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                    break;
                case ScanKind.Polygon:
                    scanDefinition.ItemElementName = ItemChoiceType.ScanAreaPolygon;
                    break;
                case ScanKind.Line:
                    scanDefinition.ItemElementName = ItemChoiceType.ScanAreaLine;
                    break;
                case ScanKind.FullDome:
                    scanDefinition.ItemElementName = ItemChoiceType.ScanAreaFullDome;
                    break;
                default:
                    scanDefinition.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                    break;
            }
#endif

            scanDefinition.Item = scanDefinitionScanArea;
            return scanDefinition;
        }

        /// <summary>
        /// Writes each point-cloud scan as a file in the scan folder beside the export. A failed
        /// scan is logged and the loop moves on to the next one.
        /// </summary>
        private void CreateScans(ICatalogOperationUnit workUnit)
        {
#if OTHER_DOMAIN_VERSION // Bootstrapper missing
            var scanUtils = Bootstrapper.ServiceLocator.GetExport<IScanUtils>().Value;
#endif

#if OTHER_DOMAIN_VERSION // Text missing
            var scanFolder = Path + Properties.Text.ScanFolderName;
#endif

#if OTHER_DOMAIN_VERSION // scanFolder guarded above
            var scanFolderInfo = new DirectoryInfo(scanFolder);
#endif

            foreach (var featureScan in scans)
            {
                // The folder is created inside the loop, so it appears as soon as there is any
                // scan, even when none of the scans is a point cloud.
#if OTHER_DOMAIN_VERSION // scanFolderInfo guarded above
                if (!scanFolderInfo.Exists)
                {
                    scanFolderInfo.Create();
                }
#endif

                // Scans whose shape is not a point cloud have no file to export and are skipped.
                if (!(featureScan.Value.Shape is PointCloud))
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION // Text missing
                var exportResult = scanUtils.ExportPointCloud(featureScan.Key, scanFolder, Properties.Text.ScanFileNamePrefix + Text.ScanFileNameSeparator + Properties.Text.ScanFileExtension, workUnit, featureScan.Value);
#endif

                // Failures are reported through the result rather than thrown, so one bad scan
                // does not stop the rest of the export.
#if OTHER_DOMAIN_VERSION // exportResult guarded above
                if (exportResult.Exception != null)
                {
#if OTHER_DOMAIN_VERSION // Text missing
                    LandXmlFileExport.Logger.Error(exportResult.Exception, Properties.Text.ScanExportFailedPrefix + featureScan.Value.FeatureId + Properties.Text.ScanExportFailedSuffix);
#endif
                }
#endif
            }
        }

        /// <summary>
        /// Converts a definition point to the export's units. Components that are NaN stay unset on
        /// the output point.
        /// </summary>
        private ScanAreaScanDefPoints ToScanDefPoint(IScanDefinitionPoint scanDefinitionPoint)
        {
            var scanDefPoints = new ScanAreaScanDefPoints();

            if (!double.IsNaN(scanDefinitionPoint.Distance))
            {
                scanDefPoints.horizDistance = scanDefinitionPoint.Distance.ToDistanceInUnit(LinearUnit);
            }

            if (!double.IsNaN(scanDefinitionPoint.HorizontalAngle))
            {
                scanDefPoints.horizAngle = scanDefinitionPoint.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(scanDefinitionPoint.VerticalAngle))
            {
                scanDefPoints.zenithAngle = scanDefinitionPoint.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            return scanDefPoints;
        }
    }
}
