namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Pcl.Shapes;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility.Comparer;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Corrections = Alrinor.Sprout.Data.LandXml.V12.Corrections;

    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        private HexagonLandXMLSurveyInstrumentSetupScan CreateScan(IScan scan)
        {
            // Scans without an Id produce no record and are never queued for file export.
            if (string.IsNullOrEmpty(scan.Id()))
            {
                return null;
            }

            var heScan = new HexagonLandXMLSurveyInstrumentSetupScan() { name = scan.FeatureId };

            if (!string.IsNullOrEmpty(scan.Description))
            {
                heScan.description = scan.Description;
            }

            // DateTime.MinValue marks an unset time; the matching Specified flag stays false so
            // the element is omitted.
#if OTHER_DOMAIN_VERSION
            if (scan.CreationDateTime != DateTime.MinValue)
            {
                heScan.TimeCreated = scan.CreationDateTime;
                heScan.TimeCreatedSpecified = true;
            }
#endif

            if (scan.StartDateTime != DateTime.MinValue)
            {
                heScan.TimeStarted = scan.StartDateTime;
                heScan.TimeStartedSpecified = true;
            }

            if (scan.EndDateTime != DateTime.MinValue)
            {
                heScan.TimeEnded = scan.EndDateTime;
                heScan.TimeEndedSpecified = true;
            }

            // Unlike the other times, the modification time is assigned unconditionally with no
            // Specified flag.
            heScan.TimeModified = scan.LastModified();

            if (scan.Parameters != null)
            {
                heScan.ScanDefinition = CreateScanDefinition(scan.Parameters);
            }

            // Only the first linked panorama is referenced, even if the cache links several.
            var panorama = ((IQueryCache)DataContext.QueryCache).ScanToPanorama[scan].FirstOrDefault();
            if (panorama != null)
            {
                var panoramaImage = GetOrCreatePanorama(panorama);
                if (panoramaImage != null)
                {
                    heScan.PanoramaImageRef = panoramaImage.name;
                }
            }

            heScan.DocFileRef = ToDocFileRef(scan);
            // Records the scan under its document file reference name so CreateScans can export
            // its file later; Dictionary.Add throws if two scans yield the same name.
            scans.Add(heScan.DocFileRef.name, scan);

            // Non-point-cloud shapes get no counts, ranges, box or transformation.
            var cloud = scan.Shape as PointCloud;
            if (cloud == null)
            {
                return heScan;
            }

#if OTHER_DOMAIN_VERSION
            heScan.NoPts = cloud.NumPoints;
#endif
            heScan.NoPtsSpecified = true;

#if OTHER_DOMAIN_VERSION
            if (cloud.Header.HasSNR)
            {
                // Casting to long truncates any fractional part of the header ranges.
                heScan.MaxSNR = (long)cloud.Header.MaxSNR;
                heScan.MaxSNRSpecified = true;
                heScan.MinSNR = (long)cloud.Header.MinSNR;
                heScan.MinSNRSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (cloud.Header.HasIntensity)
            {
                heScan.MaxIntensity = (long)cloud.Header.MaxIntensity;
                heScan.MaxIntensitySpecified = true;
                heScan.MinIntensity = (long)cloud.Header.MinIntensity;
                heScan.MinIntensitySpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var bbox = cloud.GetBounds();
#endif
            // The box is written only when every corner coordinate is a number; one NaN component
            // skips all six values.
#if OTHER_DOMAIN_VERSION
            if (!bbox.IsNaN)
            {
                var min = bbox.Min;
                var max = bbox.Max;
                if (!min.IsPartialNaN && !max.IsPartialNaN)
                {
                    // Easting is taken from Y and northing from X, so the bounding box is written
                    // in the northing/easting order of the exchange format rather than the cloud's
                    // X/Y order.
                    heScan.MinEasting = min.Y.ToDistanceInUnit(LinearUnit);
                    heScan.MinEastingSpecified = true;
                    heScan.MinNorthing = min.X.ToDistanceInUnit(LinearUnit);
                    heScan.MinNorthingSpecified = true;
                    heScan.MinElevation = min.Z.ToDistanceInUnit(LinearUnit);
                    heScan.MinElevationSpecified = true;

                    heScan.MaxEasting = max.Y.ToDistanceInUnit(LinearUnit);
                    heScan.MaxEastingSpecified = true;
                    heScan.MaxNorthing = max.X.ToDistanceInUnit(LinearUnit);
                    heScan.MaxNorthingSpecified = true;
                    heScan.MaxElevation = max.Z.ToDistanceInUnit(LinearUnit);
                    heScan.MaxElevationSpecified = true;
                }
            }
#endif

            // Cloud transform applied after the header transformation, then X and Y swapped to
            // match the easting/northing swap used for the bounding box.
#if OTHER_DOMAIN_VERSION
            var transformation = cloud.Transform * cloud.Header.Transformation;
#endif
#if OTHER_DOMAIN_VERSION
            var transform = Matrix4D.SwapXY(transformation);
#endif
#if OTHER_DOMAIN_VERSION
            heScan.TransformationMatrix = CreateTranformationMatrix(transform);
#endif

            return heScan;
        }

        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition CreateScanDefinition(IScanParameters scanParameters)
        {
            var heScanDefinition = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();
            var scanArea = new ScanArea();
            heScanDefinition.Item = scanArea;

            // Any scan kind not listed falls back to a rectangular scan area.
            switch (scanParameters.ScanKind)
            {
                case ScanKind.ScanFullDome:
                    heScanDefinition.ItemElementName = ItemChoiceType.ScanAreaFullDome;
                    break;
                case ScanKind.ScanCustomized:
                    heScanDefinition.ItemElementName = ItemChoiceType.ScanAreaPolygon;
                    break;
                case ScanKind.ScanLines:
                    heScanDefinition.ItemElementName = ItemChoiceType.ScanAreaLine;
                    break;
                default:
                    heScanDefinition.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                    break;
            }

            if (!double.IsNaN(scanParameters.HorizontalResolution))
            {
                scanArea.AngleResolutionH = scanParameters.HorizontalResolution.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(scanParameters.VerticalResolution))
            {
                scanArea.AngleResolutionV = scanParameters.VerticalResolution.ToAngleInUnit(AngularUnit);
            }

            scanArea.ScanDirection = ToScanDirection(scanParameters.ScanDirection);
            scanArea.ScanMode = ToScanMode(scanParameters.ScanMode);
            // Convert.ToInt32 rounds to the nearest integer and throws OverflowException when the
            // rate is outside the Int32 range.
            scanArea.ScanRate = (ScanRateType)Convert.ToInt32(scanParameters.ScanRate);

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(scanParameters.Duration))
            {
                scanArea.Duration = scanParameters.Duration;
            }
#endif

#if OTHER_DOMAIN_VERSION
            var firstPoint = scanParameters.FirstPoint;
#endif
            // X and Y are written together only when no component is NaN.
#if OTHER_DOMAIN_VERSION
            if (!firstPoint.IsPartialNaN)
            {
                scanArea.FirstPointX = firstPoint.X.ToDistanceInUnit(LinearUnit);
                scanArea.FirstPointY = firstPoint.Y.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (scanParameters.ScanDefinitionPoints != null)
            {
                // The array is sized from the same count the loop runs to, so every slot is
                // filled.
                scanArea.ScanDefPoints = new ScanAreaScanDefPoints[scanParameters.ScanDefinitionPoints.Count()];
                for (int i = 0; i < scanParameters.ScanDefinitionPoints.Count(); ++i)
                {
                    scanArea.ScanDefPoints[i] = ToScanDefPoint(scanParameters.ScanDefinitionPoints[i]);
                }
            }

            return heScanDefinition;
        }

        private void CreateScans(ICatalogOperationUnit workUnit)
        {
#if OTHER_DOMAIN_VERSION // hidden-string table of the obfuscator, which stands nowhere in 086
            var scanDir = Path + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5360);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            var targetDir = new DirectoryInfo(scanDir);
#endif
            var scanUtils = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IScanUtils>().Value;
            foreach (var scan in scans)
            {
                // Checked per scan, so the folder is created only when at least one scan is
                // queued.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                if (!targetDir.Exists)
                {
                    targetDir.Create();
                }
#endif

                // Only point-cloud scans have files exported; other queued scans are skipped.
                if (scan.Value.Shape is PointCloud)
                {
#if OTHER_DOMAIN_VERSION
                    var exportResult = scanUtils.Export(scan.Key, scanDir, String.Format(CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13704), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5350)), workUnit, scan.Value);
#endif
                    // A failed file export is logged as a warning and the remaining scans are
                    // still exported.
#if OTHER_DOMAIN_VERSION
                    if (exportResult.Exception != null)
                    {
                        LandXmlFileExport.Logger.Warn(exportResult.Exception, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13716) + scan.Value.Id() + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13738));
                    }
#endif
                }
            }
        }

        private ScanAreaScanDefPoints ToScanDefPoint(IScanDefinitionPoint scanDefinitionPoint)
        {
            var scanDefPoint = new ScanAreaScanDefPoints();
            // NaN fields stay unassigned and keep the record's default values.
            if (!double.IsNaN(scanDefinitionPoint.Distance))
            {
                scanDefPoint.horizDistance = scanDefinitionPoint.Distance.ToDistanceInUnit(LinearUnit);
            }
            if (!double.IsNaN(scanDefinitionPoint.HorizontalAngle))
            {
                scanDefPoint.horizAngle = scanDefinitionPoint.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }
            if (!double.IsNaN(scanDefinitionPoint.VerticalAngle))
            {
                scanDefPoint.vertAngle = scanDefinitionPoint.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            return scanDefPoint;
        }

        protected override Corrections CreateCorrections(string key, IEnumerable<TPSMeasurement> tpsMeasurements, object parent)
        {
            // Corrections can only be attached to a HexagonLandXMLSurvey parent; any other parent
            // is logged and yields null.
            var heVer5Parent = parent as HexagonLandXMLSurvey;
            if (heVer5Parent == null)
            {
#if OTHER_DOMAIN_VERSION // hidden-string table of the obfuscator, which stands nowhere in 086
                LandXmlFileExport.Logger.Warn(System.Globalization.CultureInfo.InvariantCulture, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13788), parent);
#endif
                return null;
            }

            var heVer5TPSCorrections = new List<HexagonLandXMLSurveyTPSCorrection>();
            // Distinct compares by identity via IdentityComparer, so each correction object shared
            // by several measurements is emitted once.
#if OTHER_DOMAIN_VERSION
            var tpsCorrections = tpsMeasurements.Where(m => m.Correction != null).Select(m => m.TPSCorrection as ITPSCorrection)
                .Distinct(new IdentityComparer<ITPSCorrection>());
#endif

            int correctionID = 0;
            if (TPSCorrections.Count > 0)
            {
                // Continues numbering after the highest ID already issued for any key, so IDs stay
                // unique across calls; ordering ascending and taking the last gives the maximum,
                // e.g. issued IDs 1, 2, 5 make the next one 6.
                correctionID = TPSCorrections.Values.SelectMany(dict => dict.Values).OrderBy(v => v).LastOrDefault();
            }

            Dictionary<string, int> correctionsForKey;
            if (!TPSCorrections.TryGetValue(key, out correctionsForKey))
            {
                correctionsForKey = new Dictionary<string, int>();
                TPSCorrections.Add(key, correctionsForKey);
            }

            // The `as` cast above yields null for corrections not implementing ITPSCorrection;
            // those are dropped here and consume no ID.
#if OTHER_DOMAIN_VERSION
            foreach (var tpsCorrection in tpsCorrections.Where(t => t != null))
            {
                ++correctionID;
                heVer5TPSCorrections.Add(CreateHexagonLandXMLSurveyTPSCorrection(key, correctionID, tpsCorrection));
                // Maps the correction's Id to its number for this key; Add throws if the same Id
                // arrives twice, which the identity-based Distinct above does not rule out for two
                // objects sharing an Id.
                correctionsForKey.Add(tpsCorrection.Id(), correctionID);
            }
#endif

            if (heVer5TPSCorrections.Count > 0)
            {
                // Only set when at least one correction was created, so an empty set leaves the
                // element off rather than writing an empty array.
                heVer5Parent.TPSCorrection = heVer5TPSCorrections.ToArray();
            }

            // Corrections are written onto the parent survey instead, so the returned object is
            // empty.
            return new Corrections();
        }
    }
}
