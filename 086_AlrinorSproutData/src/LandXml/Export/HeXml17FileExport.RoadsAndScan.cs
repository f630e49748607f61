using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        #region Roads

        private HexagonLandXMLAlignmentsRRStringLineLayer CreateHexagonRoadRunnerStringlineLayer(IRoadElement roadElement)
        {
            // A null road element yields no layer, and callers receive null.
            if (roadElement is null) return null;
            var alignmentNames = new List<string>();
            var exclude = new List<string>();
            if (roadElement.LocatedBy is not null)
            {
#if OTHER_DOMAIN_VERSION // needs GetOrAddAlignmentName (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
                var alignmentName = GetOrAddAlignmentName(roadElement.LocatedBy);
#endif
#if OTHER_DOMAIN_VERSION // needs alignmentName (guarded above)
                alignmentNames.Add(alignmentName);
#endif
            }
            foreach (var component in roadElement.Components)
            {
                // Every component contributes an alignment name, and the same name can also be
                // listed as an exclusion. The order follows the locating alignment first, then the
                // components.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1929)
                var name = GetOrAddAlignmentName(component.OfType<IFeature>());
#endif
#if OTHER_DOMAIN_VERSION // needs name (guarded above)
                alignmentNames.Add(name);
#endif
#if OTHER_DOMAIN_VERSION // needs name (guarded above)
                if (component.ExcludeFromSurface()) { exclude.Add(name); }
#endif
            }
            // A road without a name gets a generated unique id, so the layer always has a name.
            // The design surface and side-slope exclusion sources are space-separated lists of
            // alignment names.
            var stringLineLayer = new HexagonLandXMLAlignmentsRRStringLineLayer {
                name = string.IsNullOrEmpty(roadElement.Name) ? GetUniqueId() : roadElement.Name,
                includeDesignSurface = false,
                includeSideSlopes = true,
                designSurfaceSource = string.Join(" ",alignmentNames),
                excludeSideslopesSource = string.Join(" ",exclude),
            };
            return stringLineLayer;
        }

        private List<HexagonLandXMLAlignments> CreateHexagonXmlAlignments()
        {
            var list = new List<HexagonLandXMLAlignments>();
            // Roads and alignment groups are controlled by separate options. Roads come first in
            // the list when both are enabled.
            if (Options.IncludeInfrastructures)
            {
                var roads = CreateRoads();
                // Roads whose alignment array is null or empty are dropped, so no empty alignment
                // group is exported.
                if(roads != null) list.AddRange(roads.Where(a => a.Alignment != null && a.Alignment.Length > 0));
            }
            if (Options.IncludeAlignments)
            {
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS7036)
                var alignments = CreateAlignments();
#endif
                // The project alignment group is added only when it contains at least one
                // alignment.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503)
                if (alignments is not null && alignments.Alignment.Length > 0) { list.Add(alignments); }
#endif
            }
            return list;
        }

        private IEnumerable<HexagonLandXMLAlignments> CreateRoads()
        {
            IEnumerable<Road> roads = DataContext.GetFiltered(DataContext.QueryCache.Roads);
            List<HexagonLandXMLAlignments> result = new();
            // Roads for which CreateHexagonAlignments returns null are skipped.
            foreach (var road in roads) result.AddIfNotNull(CreateHexagonAlignments(road));
            return result;
        }
        #endregion
        #region Scans
        private static Scan3DTransformationType CreateTranformationMatrix(Matrix4D transformationMatrix)
        {
            var scan3DTransformation = new Scan3DTransformationType();
            scan3DTransformation.rotationX = 1.0;
            scan3DTransformation.rotationY = 1.0;
            scan3DTransformation.rotationZ = 1.0;
            return scan3DTransformation;
        }

        private static ScanDirectionType ToScanDirection(ScanDirection scanDirection)
        {
            // Every value other than Horizontal maps to Vertical.
            return scanDirection == ScanDirection.Horizontal
              ? ScanDirectionType.Horizontal
              : ScanDirectionType.Vertical;
        }

        private static ScanModeType ToScanMode(ScanMode scanMode)
        {
            // Every value other than StopNGo maps to Continuous.
            return scanMode == ScanMode.StopAndGo
              ? ScanModeType.StopNGo
              : ScanModeType.Continuous;
        }

        private static ScanRateType ToScanRate(ScanRate scanRate)
        {
            // Any rate not listed here maps to Invalid rather than throwing.
            return scanRate switch
            {
                ScanRate.Full => ScanRateType.Full,
                ScanRate.Middle => ScanRateType.Middle,
                ScanRate.Low => ScanRateType.Low,
                ScanRate.Adaptive => ScanRateType.Adaptive,
                _ => ScanRateType.Invalid
            };
        }

#if OTHER_DOMAIN_VERSION // whole CreateScan(IScan): its result needs statements guarded for missing domain members
        private HexagonLandXMLSurveyInstrumentSetupScan CreateScan(IScan scan)
        {
            // A null scan yields null, which is the default for this reference type.
            if (scan is null) return default;

            // The start station is always written, converted to the export's linear unit.
#if OTHER_DOMAIN_VERSION // IScan.ToStationInUnit stands in no part
            HexagonLandXMLSurveyInstrumentSetupScan result = new() { staStart = scan.ToStationInUnit(LinearUnit) };
#endif

            if (scan.Parameters is not null)
            {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.ScanDefinition = CreateScanDefinition(scan.Parameters);
#endif
            }
            // DateTime.MinValue marks a missing time. In that case the Specified flag stays false
            // and the time attribute is omitted.
            if (scan.StartDateTime != DateTime.MinValue) {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.TimeStarted = scan.StartDateTime;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.TimeStartedSpecified = true;
#endif
            }
            if (scan.EndDateTime != DateTime.MinValue)
            {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.TimeModified = scan.EndDateTime;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.TimeModifiedSpecified = true;
#endif
            }
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
            result.FileRef = ToDocFileRef(scan);
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
            scans.Add(((DocFileRef)result.FileRef).name, scan);
#endif
            // Only the first panorama linked to the scan is referenced. With no linked image,
            // panoramaImage is left unset.
            var imageId = DataContext.QueryCache.ScanToPanorama[scan].FirstOrDefault();
            var panorama = imageId is null ? null : GetOrCreatePanorama(imageId);
            if ((panorama is not null) == true) {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.panoramaImage = panorama.uid;
#endif
            }
            if (scan is PointCloud pointCloud) {
#if OTHER_DOMAIN_VERSION // PointCloud.Count stands in no part
                result.NumberPoints = pointCloud.Count;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.NumberPointsSpecified = true;
#endif
                
                // Each statistic is written only when its value, cast to uint, is below
                // uint.MaxValue. A value that casts to uint.MaxValue counts as unset, and its
                // element and Specified flag stay out of the output. The same rule applies to
                // MaxIntensity, MinSNR and MaxSNR below.
                if ((uint)pointCloud.MinIntensity < uint.MaxValue)
                {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MinIntensity = (long)pointCloud.MinIntensity;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MinIntensitySpecified = true;
#endif
                }
                if ((uint)pointCloud.MaxIntensity < uint.MaxValue)
                {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MaxIntensity = (long)pointCloud.MaxIntensity;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MaxIntensitySpecified = true;
#endif
                }
                if ((uint)pointCloud.MinSnr < uint.MaxValue)
                {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MinSNR = (long)pointCloud.MinSnr;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MinSNRSpecified = true;
#endif
                }
                if ((uint)pointCloud.MaxSnr < uint.MaxValue)
                {
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MaxSNR = (long)pointCloud.MaxSnr;
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                    result.MaxSNRSpecified = true;
#endif
                }
#if OTHER_DOMAIN_VERSION // PointCloud.Pose stands in no part
                var transformedPointCloud = pointCloud.Transform * pointCloud.Pose.DisplayMatrix;
#endif
#if OTHER_DOMAIN_VERSION // PointCloud.TransformedBox stands in no part
                var axAl = pointCloud.TransformedBox;
#endif
#if OTHER_DOMAIN_VERSION // needs axAl, result (guarded above)
                if (!axAl.IsNaN)
                {
                    var min = axAl.Min;
                    var max = axAl.Max;
                    // The bounding box is written only when both corners are fully numeric, so all
                    // six extents appear together or none do. X goes to northing and Y to easting,
                    // with each value converted to the export's linear unit.
                    if (!min.IsPartialNaN && !max.IsPartialNaN)
                    {
                        result.MinElevation = min.Z.ToDistanceInUnit(LinearUnit);
                        result.MinElevationSpecified = true;
                        result.MinNorthing = min.X.ToDistanceInUnit(LinearUnit);
                        result.MinNorthingSpecified = true;
                        result.MinEasting = min.Y.ToDistanceInUnit(LinearUnit);
                        result.MinEastingSpecified = true;
                        result.MaxElevation = max.Z.ToDistanceInUnit(LinearUnit);
                        result.MaxElevationSpecified = true;
                        result.MaxNorthing = max.X.ToDistanceInUnit(LinearUnit);
                        result.MaxNorthingSpecified = true;
                        result.MaxEasting = max.Y.ToDistanceInUnit(LinearUnit);
                        result.MaxEastingSpecified = true;
                    }
                }
#endif
                // The point cloud's transform is combined with the pose display matrix and reduced
                // to a non-skewed matrix before it is written.
#if OTHER_DOMAIN_VERSION // needs transformedPointCloud (guarded above)
                var matrix = transformedPointCloud.CoerceToNonSkewedMatrix();
#endif
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
                result.TransformationMatrix = CreateTranformationMatrix(matrix);
#endif
            }
#if OTHER_DOMAIN_VERSION // needs result (guarded above)
            return result;
#endif
        }
#endif
        #endregion
    }
}
