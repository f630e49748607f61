namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
#if NETFRAMEWORK
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
#endif
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Pcl.Shapes;
    using Alrinor.Sprout.Persistence.Contracts;

    using NLog;

    /// <summary>
    /// To export hexagon 16 version Landxml file
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Writes point cloud of a scan to specified container.
        /// </summary>
        /// <param name="scanAreaName">Name of scan area.</param>
        /// <param name="scan">Scan to be exported.</param>
        /// <param name="folderPath">Export path.</param>
        /// <param name="fileName">Name of the exported file.</param>
        /// <param name="archiveContainer">Archive container.</param>
        /// <param name="result">Operation result.</param>
        /// <param name="acos">Already completed operation as result of call.</param>
        private void ExportScan(string scanAreaName, IScan scan, string folderPath, string fileName, ICatalogOperationUnit archiveContainer, ExportResult result, IAsyncResult acos)
        {
            // container must be writable
            ThrowIf.Null(archiveContainer, "archiveContainer");
            ThrowIf.NotWritable(archiveContainer, "container");

            // get scan module
            var scanModule = this.ApplicationSession.ResolveService<IScanUtils>();
            ThrowIf.Null(scanModule, "scanModule");

            // export scan as scanArea and pointCloud
            var exportResult = scanModule.ExportScan(folderPath, fileName, scanAreaName, archiveContainer, scan);
            if (exportResult.Exception != null)
            {
                result.Exceptions.Add(exportResult.Exception);
            }
        }

        /// <summary>
        /// Exports all scan definition points of a scan to specified space.
        /// </summary>
        /// <param name="scan">Scan to be exported.</param>
        /// <param name="scanElement">Parent scan container.</param>
        /// <param name="result">Export result.</param>
        private void ExportScanDefinitionPoints(IScan scan, HexagonLandXMLSurveyInstrumentSetupScan scanElement, ExportResult result)
        {
            // relative scan definition points
            var scanDefinitionPointRelM = scan.ScanDefinition as ScanDefinitionPointRelM;
            if (scanDefinitionPointRelM != null)
            {
                var scanArea = new ScanArea();
                scanArea.ScanAreaId = "scan_" + Guid.NewGuid().ToString("N");
                scanArea.ScanAreaLabel = "ExportedScan";
                scanArea.ScanDirection = scanDefinitionPointRelM.ScanDirection;
                scanArea.AngleResolutionHz = scanDefinitionPointRelM.HorizontalResolution;
                scanArea.AngleResolutionVt = scanDefinitionPointRelM.VerticalResolution;
                scanArea.ScanRate = ToScanRate(scanDefinitionPointRelM.ScanRate);
                scanArea.ScanVelocity = (scanDefinitionPointRelM.ScanRate == Dom.Scanning.ScanRate.Free || scanDefinitionPointRelM.ScanRate == Dom.Scanning.ScanRate.Detail) ? scanDefinitionPointRelM.ScanVelocity : 0.0;
                var filterDistanceRange = scanDefinitionPointRelM.FilterDistanceRange;
                scanArea.MinDistance = filterDistanceRange != null ? filterDistanceRange.X : 0.0;
                scanArea.MaxDistance = filterDistanceRange != null ? filterDistanceRange.Y : 0.0;
                scanArea.ScanMode = ScanModeType.measured;

                var scanDefinitiionPoints = scanDefinitionPointRelM.ScanDefinitionPoints;
                var scanDefPointList = new List<ScanAreaScanDefPoints>();
                for (int i = 0; i < scanDefinitiionPoints.Count; i++)
                {
                    ScanAreaScanDefPoints scanDefPoint = new ScanAreaScanDefPoints()
                     {
                         id = "P" + (i + 1),
                         angleHz = scanDefinitiionPoints[i].HorizontalAngle,
                         distTarget = scanDefinitiionPoints[i].Distance,
                         zenithAngle = scanDefinitiionPoints[i].VerticalAngle,
                     };

                    scanDefPointList.Add(scanDefPoint);
                }

                scanArea.ScanAreaScanDefPoints = scanDefPointList.ToArray();
                scanArea.RefPointInformation = new ScanAreaRefPoint();
                scanArea.RefPointInformation.NumOfScanRefPoints = 0;
                var scanDefinition = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();
                scanDefinition.Item = scanArea;
                scanDefinition.ItemElementName = ItemChoiceType.ScanArea;
                scanElement.Scan3DAppliedAttitude = null;
                scanElement.ScanRotationTransformation = null;
                scanElement.ScanTransformationsList = null;
                scanElement.ScanToScanTransformations = null;
                scanElement.ScanDefinition = scanDefinition;
            }
        }

        /// <summary>
        /// Exports scan transformation.
        /// </summary>
        /// <param name="scan">Scan to be exported.</param>
        /// <param name="scanElement">Parent scan container.</param>
        /// <param name="container">Catalog operation unit holding the exportable items.</param>
        private void ExportScanTransformation(IScan scan, HexagonLandXMLSurveyInstrumentSetupScan scanElement, ICatalogOperationUnit container)
        {
            var evScanPc = container.ExportableItems.OfType<PointCloud>().FirstOrDefault(pc=> pc.Id == scan.Id);
            if (evScanPc != null
                && evScanPc.RawTransform != scan.Transformation)
            {
                scanElement.Scan3DTransformation = new Scan3DTransformationType
                {
                    transMatrix3D = (evScanPc.RawTransform * scan.Transformation)
                };
            }
        }
        #region Extension Media
        private void ExportMedia(IScan scan, HexagonLandXMLSurveyInstrumentSetupScan scanElement)
        {
            foreach (var extension in Extensions.Where(x => x is HxCodiXvcFileFormat))
            {
                var ext = extension as HxCodiXvcFileFormat;
                var exttransfor= ext.Export(ApplicationSession, scan);
                break;
            }
        }
        #endregion
        #region BackSights

        /// <summary>
        /// Exports known backsights of a setup.
        /// </summary>
        /// <param name="setup">Setup information.</param>
        /// <param name="knownBsAdjustment">Container for known backsights.</param>
        /// <param name="result">Export result.</param>
        private void ExportKnownBacksights(ITPSSetupApplication setup, HexagonLandXMLSurveyInstrumentSetupTPSSetupResult knownBsAdjustment, ExportResult result)
        {
            var kmbs = new List<HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults>();

            if (setup.Observations.Count > 0)
            {
                // add frame to store measurement values
                var kmb = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults()
                {
                    height = setup.SdHeight.ToString("R", CultureInfo.InvariantCulture),
                    stdDevHgt = setup.SdHeight.ToString("R", CultureInfo.InvariantCulture)
                };
                ExportStartupTpsPosition(kmb, setup, result);

                if (setup.Observations.Any(o => o.HasPoint3D))
                {
                    kmb.deltaHzDist = setup.Observations.Where(ob => ob.HasPoint3D).Average(ob => ob.DeltaHorizontalDistance);
                }

                kmbs.Add(kmb);

                knownBsAdjustment.KnownBacksights = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksights()
                {
                    HeightTransferResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults()
                };
                knownBsAdjustment.KnownBacksights.KnownBacksightResults = kmbs.ToArray();
                ExportHeightResults(knownBsAdjustment.KnownBacksights.HeightTransferResults, setup, result);
            }
        }
        #endregion
        #region Observation Traverse
        /// <summary>
        /// Exports the traverse epxression.
        /// </summary>
        /// <param name="traverseInfo">Traverse information from setup</param>
        /// <param name="hexagonSetupApplication">HeXML setup.</param>
        /// <param name="result">Result will be filled with processed info.</param>
        private void ExportTraverseExpression(ExportResult result, ITPSSetupApplication traverseInfo, bspset hexagonSetupApplication)
        {
            var hTraverseResult = traverseInfo.TraverseResult;
            if (hTraverseResult == null)
            {
                return;
            }

            var traverseExpression = (from observation in traverseInfo.Observations
                                      where observation.IsValid && observation.IsUsed && (observation.TargetSource as IGeodeticPosition != null)
                                      select new TemplateExtended { Target = observation.TargetSource as IGeodeticPosition }).ToList();

            if (traverseExpression.Count < 2)
            {
                return;
            }

            var traversenames = string.Join("-", traverseExpression.Select(p => p.Target.Name).ToArray());

            hexagonSetupApplication.ApplicationResults = new HexagonLandXMLApplicationResultsApplication()
            {
                ApplicationTraverse = new HexagonLandXMLApplicationResultsApplicationTraverse(),
            };

            var traverseAppResults = hexagonSetupApplication.ApplicationResults.ApplicationTraverse;
            traverseAppResults.TravClosedDircErrorSpecified = hTraverseResult.AngularMisclosure != 0.0 ? true : false;
            traverseAppResults.TravClosedDircError = hTraverseResult.AngularMisclosure;
            traverseAppResults.TravClosedLengthErrorSpecified = hTraverseResult.LengthOfError > 0 ? true : false;
            traverseAppResults.TravClosedLengthError = hTraverseResult.LengthOfError;
            traverseAppResults.TravClosedEastError = hTraverseResult.EastError;
            traverseAppResults.TravClosedNorthErrorSpecified = (hTraverseResult.NorthError != 0) ? true : false;
            traverseAppResults.TravClosedNorthError = hTraverseResult.NorthError;
            traverseAppResults.TravClosedHeightErrorSpecified = hTraverseResult.HeightError != 0 ? true : false;
            traverseAppResults.TravClosedHeightError = hTraverseResult.HeightError;
            traverseAppResults.TravClosed1DAcc = hTraverseResult.Accuracy1D.ToStringInvariantFormat();
            traverseAppResults.TravClosed2DAcc = hTraverseResult.Accuracy2D.ToStringInvariantFormat();

            var refTraverseParams = traverseInfo.TraverseParameter;
            if (refTraverseParams != null)
            {
                switch (refTraverseParams.AdjustmentMethod)
                {
                    case TPSTraverseAdjustmentMethod.Compass:
                    case TPSTraverseAdjustmentMethod.Transit:
                        traverseAppResults.Trav2DHlmrtRotAngleSpecified = true;
                        traverseAppResults.Trav2DHlmrtRotAngle = hTraverseResult.DirectionOfError;
                        traverseAppResults.Trav2DHlmrtNorthShftSpecified = true;
                        traverseAppResults.Trav2DHlmrtNorthShft = 0.0;
                        traverseAppResults.Trav2DHlmrtEastShftSpecified = true;
                        traverseAppResults.Trav2DHlmrtEastShft = 0.0;
                        traverseAppResults.Trav2DHlmrtScaleFactSpecified = true;
                        traverseAppResults.Trav2DHlmrtScaleFact = 0.0;
                        break;

                    case TPSTraverseAdjustmentMethod.CompassRule:
                    case TPSTraverseAdjustmentMethod.Bowditch:
                    case TPSTraverseAdjustmentMethod.LeastSquares:
                        break;
                }
            }
        }

        #endregion
        /// <summary>
        /// Writes the mapping between reflector and used reflector name in traverse.
        /// </summary>
        /// <param name="observation">Observation to build reflector name from.</param>
        /// <param name="backsights">List of known backsights with their definition.</param>
        /// <param name="exportBackSightResult">Export backSightType.</param>
        private void WriteDefinition(ITPSSetupObservation observation, BackSightDefinition backsights, BacksightResultsType exportBackSightResult)
        {
            exportBackSightResult.deltaHzDist = observation.DeltaHorizontalDistance.ToStringInvariantFormat();
            exportBackSightResult.deltaHgt = observation.DeltaHeight.ToStringInvariantFormat();
            exportBackSightResult.deltaHz = observation.DeltaAzimuth;
            exportBackSightResult.useKind = ToUseKind(backsights.FreeStationTargetUsage);
            exportBackSightResult.id = (observation.TargetSource).TargetName();
        }
        /// <summary>
        /// Exports remaining start up information about known backsights.
        /// </summary>
        /// <param name="kmb">Known backsights adjustment information.</param>
        /// <param name="setup">Setup information.</param>
        /// <param name="result">Export result.</param>
        private void ExportStartupTpsPosition(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults kmb, ITPSSetupApplication setup, ExportResult result)
        {
            if (setup.CoordinateResult == null)
            {
                return;
            }

            // try to write coordinates of startup position
            if (setup.CoordinateResult.StartupPosition.HasZ())
            {
                kmb.coordinateResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResultsCoordinateResults();
                kmb.coordinateResults.North = setup.CoordinateResult.STDXY.YNorth.ToString("R", CultureInfo.InvariantCulture);
                kmb.coordinateResults.East = setup.CoordinateResult.STDXY.XEast.ToString("R", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Exports height result.
        /// </summary>
        /// <param name="heightTransferResults">Height transfer results of the known backsights.</param>
        /// <param name="setup">TPS Setup.</param>
        /// <param name="result">Result log.</param>
        private void ExportHeightResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults, ITPSSetupApplication setup, ExportResult result)
        {
            if (setup.CoordinateResult == null)
            {
                return;
            }

            if (setup.CoordinateResult.StartupPosition.HasZ())
            {
                var heightResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults();
                heightResults.stdDevHgt = setup.SdHeight == 0 ? setup.SdHeight.ToString("R", CultureInfo.InvariantCulture) : "0.5";
                heightTransferResults.HeightResults = heightResults;
            }
        }
    }
}
