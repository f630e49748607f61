using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Exports the specific HeXml 1.2 dialect in version 18.
    /// </summary>
    internal sealed partial class HeXml18FileExport
        : LandXml12FileExport
    {
        /// <summary>
        /// Creates the scan.
        /// </summary>
        /// <param name="scan">The scan.</param>
        /// <returns>
        /// The new scan, or <c>null</c> if the scan has no feature id.
        /// </returns>
        private HexagonLandXMLSurveyInstrumentSetupScan CreateScan(IScan scan)
        {
            // A scan without a feature id has no name to export under, so it is dropped and never
            // registered for point cloud export.
            if (string.IsNullOrEmpty(scan.FeatureId))
            {
                return null;
            }

            var result = new HexagonLandXMLSurveyInstrumentSetupScan
            {
                name = scan.FeatureId
            };

            if (!string.IsNullOrEmpty(scan.Description))
            {
                result.description = scan.Description;
            }

            // DateTime.MinValue marks an unset time; the matching Specified flag stays false, so
            // the element is left out of the XML.
            if (scan.DateTime != DateTime.MinValue)
            {
                result.date = scan.DateTime;
                result.dateSpecified = true;
            }

            if (scan.StartDateTime != DateTime.MinValue)
            {
                result.StartTime = scan.StartDateTime;
                result.StartTimeSpecified = true;
            }

            if (scan.EndDateTime != DateTime.MinValue)
            {
                result.EndTime = scan.EndDateTime;
                result.EndTimeSpecified = true;
            }

            // The modification time is written without a MinValue check, unlike the other times.
#if OTHER_DOMAIN_VERSION
            result.TimeModified = scan.ModificationDateTime;
#endif

#if OTHER_DOMAIN_VERSION
            if (scan.ScanParameters != null)
            {
                result.ScanDefinition = CreateScanDefinition((IScanParameters)scan.ScanParameters);
            }
#endif

            // Only the first panorama linked to the scan is referenced, even when several are
            // linked.
            Panorama panorama = ((IQueryCache)DataContext.QueryCache).ScanToPanorama[scan].FirstOrDefault();
            if (panorama != null)
            {
                HexagonLandXMLSurveyInstrumentSetupPanoramaImage image = GetOrCreatePanorama(panorama);
                if (image != null)
                {
                    result.PanoramaImage = image.Name;
                }
            }

            result.DocFileRef = ToDocFileRef(scan);

            // The doc file name is the dictionary key; a second scan with the same name throws,
            // because Add rejects duplicate keys. The point cloud files written later are named by
            // this key.
            scans.Add(result.DocFileRef.name, scan);

            PointCloud pointCloud = scan.Shape as PointCloud;
            if (pointCloud != null)
            {
                result.NoOfPoints = pointCloud.PointCount;
                result.NoOfPointsSpecified = true;

                if (pointCloud.HasSnr)
                {
                    // The casts to long drop any fractional part of the SNR and intensity
                    // statistics.
                    result.MaxSNR = (long)pointCloud.MaxSnr;
                    result.MaxSNRSpecified = true;
                    result.MinSNR = (long)pointCloud.MinSnr;
                    result.MinSNRSpecified = true;
                }

                if (pointCloud.HasIntensity)
                {
                    result.MaxIntensity = (long)pointCloud.MaxIntensity;
                    result.MaxIntensitySpecified = true;
                    result.MinIntensity = (long)pointCloud.MinIntensity;
                    result.MinIntensitySpecified = true;
                }

#if OTHER_DOMAIN_VERSION
                AxisAlignedBox bounds = pointCloud.GetLocalBounds();
#endif

                // The bounds are written only when every coordinate of both corners is a number,
                // so all six values appear together or none do.
#if OTHER_DOMAIN_VERSION
                if (!bounds.IsNaN)
                {
                    Vector3D min = bounds.Min;
                    Vector3D max = bounds.Max;

                    if (!min.IsPartialNaN && !max.IsPartialNaN)
                    {
                        // Easting is taken from Y and northing from X, so the local X axis maps to
                        // northing and Y to easting.
                        result.MinEasting = min.Y.ToDistanceInUnit(LinearUnit);
                        result.MinEastingSpecified = true;
                        result.MinNorthing = min.X.ToDistanceInUnit(LinearUnit);
                        result.MinNorthingSpecified = true;
                        result.MinElevation = min.Z.ToDistanceInUnit(LinearUnit);
                        result.MinElevationSpecified = true;

                        result.MaxEasting = max.Y.ToDistanceInUnit(LinearUnit);
                        result.MaxEastingSpecified = true;
                        result.MaxNorthing = max.X.ToDistanceInUnit(LinearUnit);
                        result.MaxNorthingSpecified = true;
                        result.MaxElevation = max.Z.ToDistanceInUnit(LinearUnit);
                        result.MaxElevationSpecified = true;
                    }
                }
#endif

                // The combined point cloud transform is transposed before writing, so the matrix
                // is written in the transposed layout of the in-memory one.
                Matrix4D transformation = Matrix4D.Transpose(pointCloud.Transform * pointCloud.RawTransform);
                result.TransformationMatrix = CreateTranformationMatrix(transformation);
            }

            return result;
        }

        /// <summary>
        /// Creates the scan definition.
        /// </summary>
        /// <param name="scanParameters">The scan parameters.</param>
        /// <returns>
        /// The new scan definition.
        /// </returns>
        private HexagonLandXMLSurveyInstrumentSetupScanScanDefinition CreateScanDefinition(IScanParameters scanParameters)
        {
            Contract.Assume(scanParameters != null);

            var result = new HexagonLandXMLSurveyInstrumentSetupScanScanDefinition();

            var area = new ScanArea();

            switch (scanParameters.ScanKind)
            {
                case ScanKind.Rectangular:
                    result.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                    break;
                case ScanKind.Polygonal:
                    result.ItemElementName = ItemChoiceType.ScanAreaPolygon;
                    break;
                case ScanKind.FullDome:
                    result.ItemElementName = ItemChoiceType.ScanAreaFullDome;
                    break;
                case ScanKind.Line:
                    result.ItemElementName = ItemChoiceType.ScanAreaLine;
                    break;
                // An unknown or unexpected kind falls back to the rectangular area element.
                case ScanKind.Unknown:
                default:
                    result.ItemElementName = ItemChoiceType.ScanAreaRectangular;
                    break;
            }

            // A NaN resolution, velocity or angle marks an unset value; the field keeps its
            // default and is not converted.
            if (!double.IsNaN(scanParameters.HorizontalResolution))
            {
                area.AngleResolutionHz = scanParameters.HorizontalResolution.ToAngleInUnit(AngularUnit);
            }

            if (!double.IsNaN(scanParameters.VerticalResolution))
            {
                area.AngleResolutionV = scanParameters.VerticalResolution.ToAngleInUnit(AngularUnit);
            }

#if OTHER_DOMAIN_VERSION
            area.ScanDirection = scanParameters.ScanDirection.ToDescription();
            area.ScanMode = scanParameters.ScanMode.ToDescription();
            area.ScanRate = scanParameters.ScanSpeed.ToDescription();
#endif

            if (!double.IsNaN(scanParameters.ScanVelocity))
            {
                area.ScanVelocity = scanParameters.ScanVelocity;
            }

            Vector2D distanceRange = scanParameters.FilterDistanceRange;
            // The range is written only when both ends are numbers; X is the minimum and Y the
            // maximum.
            if (!distanceRange.IsPartialNaN)
            {
                area.MinDistance = scanParameters.FilterDistanceRange.X.ToDistanceInUnit(LinearUnit);
                area.MaxDistance = scanParameters.FilterDistanceRange.Y.ToDistanceInUnit(LinearUnit);
            }

            if (scanParameters.ScanDefinitionPoints != null)
            {
                // A null list leaves ScanDefPoints unset, while an empty list gives an empty
                // array.
                area.ScanDefPoints = new ScanAreaScanDefPoints[scanParameters.ScanDefinitionPoints.Count];
                for (int i = 0; i < scanParameters.ScanDefinitionPoints.Count; i++)
                {
                    area.ScanDefPoints[i] = ToScanDefPoint(scanParameters.ScanDefinitionPoints[i]);
                }
            }

            result.Item = area;
            return result;
        }

        /// <summary>
        /// Creates the scans.
        /// </summary>
        /// <param name="workUnit">
        /// The work unit.
        /// </param>
        private void CreateScans(ICatalogOperationUnit workUnit)
        {
            string scansPath = System.IO.Path.Combine(Path, "Scans");

            var directory = new DirectoryInfo(scansPath);
#if OTHER_DOMAIN_VERSION
            var scanUtils = ServiceLocator.Current.GetExport<IScanUtils>().Value;
#endif

            foreach (var scan in scans)
            {
                // The Scans folder is checked on every pass but only created when there is at
                // least one scan, so an export without scans leaves no empty folder.
                if (!directory.Exists)
                {
                    directory.Create();
                }

                // Only point cloud shapes are converted; other scan shapes get no file beside the
                // XML.
                if (scan.Value.Shape is PointCloud)
                {
#if OTHER_DOMAIN_VERSION
                    ExportResult scanResult = scanUtils.SafeToGmFormat(scan.Key, scansPath, string.Format(CultureInfo.InvariantCulture, "*{0}", ".pts"), workUnit, scan.Value);
#endif
                    // A failed conversion is logged as a warning and the loop moves on, so one bad
                    // scan does not stop the export of the rest.
#if OTHER_DOMAIN_VERSION
                    if (scanResult.Exception != null)
                    {
                        LandXmlFileExport.Logger.Warn(scanResult.Exception, $"Conversion to Global Mapper format failed for scan with Id: { scan.Value.FeatureId }.");
                    }
#endif
                }
            }
        }

        /// <summary>
        /// Converts the scan definition point.
        /// </summary>
        /// <param name="scanDefinitionPoint">The scan definition point.</param>
        /// <returns>The new scan definition point.</returns>
        private ScanAreaScanDefPoints ToScanDefPoint(IScanDefinitionPoint scanDefinitionPoint)
        {
            Contract.Ensures(Contract.Result<ScanAreaScanDefPoints>() != null);
            Contract.Assume(scanDefinitionPoint != null);

            var result = new ScanAreaScanDefPoints();
            if (!double.IsNaN(scanDefinitionPoint.HorizontalAngle))
            {
                result.horizAngle = scanDefinitionPoint.HorizontalAngle.ToAngleInUnit(AngularUnit);
            }

#if OTHER_DOMAIN_VERSION
            if (!double.IsNaN(scanDefinitionPoint.HorizontalDistance))
            {
                result.horizDistance = scanDefinitionPoint.HorizontalDistance.ToDistanceInUnit(LinearUnit);
            }
#endif

            if (!double.IsNaN(scanDefinitionPoint.VerticalAngle))
            {
                result.vertAngle = scanDefinitionPoint.VerticalAngle.ToAngleInUnit(AngularUnit);
            }

            return result;
        }

        /// <summary>
        /// Creates the corrections.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="tpsMeasurements">The TPS measurements.</param>
        /// <param name="parent">The parent.</param>
        /// <returns>The new corrections.</returns>
        protected override V12.Corrections CreateCorrections(string key, IEnumerable<TPSMeasurement> tpsMeasurements, object parent)
        {
            var survey = parent as HexagonLandXMLSurvey;
            // Only a Hexagon survey can carry the correction array; any other parent is logged and
            // yields null rather than an empty result.
            if (survey is null)
            {
                LandXmlFileExport.Logger.Warn(CultureInfo.InvariantCulture, "Unexpected parent <{0}>", parent);
                return null;
            }

            var correctionCollection = new List<HexagonLandXMLSurveyTPSCorrection>();

            // Distinct uses the identity comparer, so a correction shared by several measurements
            // is written only once.
#if OTHER_DOMAIN_VERSION
            IEnumerable<ITPSCorrection> corrections = tpsMeasurements
                .Where(item => !(item.TpsCorrection is null))
                .Select(item => item.TpsCorrection)
                .Distinct(new IdentityComparer<ITPSCorrection>());
#endif

            var sequenceNumber = 0;

            if (TPSCorrections.Count > 0)
            {
                // Continues numbering after the highest number handed out so far across every key,
                // so entries for a new key never reuse a number. Example: numbers 1, 2 and 5
                // already assigned gives a start of 5 and the next entry 6.
                sequenceNumber = TPSCorrections.Values
                    .SelectMany(item => item.Values)
                    .OrderBy(item => item)
                    .LastOrDefault();
            }

            Dictionary<string, int> sequenceNumbers;
            if (!TPSCorrections.TryGetValue(key, out sequenceNumbers))
            {
                sequenceNumbers = new Dictionary<string, int>();
                TPSCorrections.Add(key, sequenceNumbers);
            }

            // Corrections already numbered under this key are skipped, so a repeated call for the
            // same key neither duplicates an entry nor advances the counter.
#if OTHER_DOMAIN_VERSION
            foreach (var correction in corrections.Where(item => !sequenceNumbers.ContainsKey(item.Id())))
            {
                sequenceNumber++;
                correctionCollection.Add(CreateHexagonLandXMLSurveyTPSCorrection(key, sequenceNumber, correction));
                sequenceNumbers.Add(correction.Id(), sequenceNumber);
            }
#endif

            // The survey's existing correction array is replaced only when this call produced new
            // entries; otherwise it is left as it was.
            if (correctionCollection.Count > 0)
            {
                survey.TPSCorrection = correctionCollection.ToArray();
            }

            // The entries live on the survey element, so the returned base corrections object is
            // always empty.
            return new V12.Corrections();
        }
    }
}
