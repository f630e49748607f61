using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Data.LandXml.V12;
using Interiors = Alrinor.Sprout.Data.LandXml.HeXml.V19;

using LandXmlTypes = Alrinor.Sprout.Data.LandXml.HeXml.V19;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        private HexagonLandXMLAlignmentsRRStringLineLayer CreateHexagonRoadRunnerStringlineLayer(IRoadElement roadElement)
        {
            // A null element gives no layer, so callers must allow for a null result.
            if (null == roadElement)
                return null;

            var stringlineLayer = new HexagonLandXMLAlignmentsRRStringLineLayer
            {
#if OTHER_DOMAIN_VERSION // IRoadElement.FeatureId
                name = string.IsNullOrEmpty(roadElement.FeatureId) ? GetUniqueId() : roadElement.FeatureId,
#endif
                sorted = false
            };

            stringlineLayer.Active = true;

            var alignmentNames = new List<String>();

            var attributeChains = new List<String>();

            // The located-by alignment is added first, so it leads the Union list and also sets
            // TopWidth.
            if (null != ((ISurfaceElement)roadElement).LocatedBy)
            {
#if OTHER_DOMAIN_VERSION // LandXml12FileExport.GetOrAddAlignmentName stands nowhere built
                var surfaceAlignmentName = GetOrAddAlignmentName(((ISurfaceElement)roadElement).LocatedBy);
#endif

#if OTHER_DOMAIN_VERSION // surfaceAlignmentName guarded above
                alignmentNames.Add(surfaceAlignmentName);
#endif
#if OTHER_DOMAIN_VERSION // surfaceAlignmentName guarded above
                stringlineLayer.TopWidth = surfaceAlignmentName;
#endif
            }

            foreach (var roadElementComponent in roadElement.Components)
            {
#if OTHER_DOMAIN_VERSION // IRoadElementComponent.Element
                var attributeAlignmentName = GetOrAddAlignmentName((IFeature)roadElementComponent.Element);
#endif

#if OTHER_DOMAIN_VERSION // attributeAlignmentName guarded above
                alignmentNames.Add(attributeAlignmentName);
#endif

                // An attribute chain also stays in the union, so its name appears in both lists.
#if OTHER_DOMAIN_VERSION // IRoadElementComponent.IsAttributeChain
                if (roadElementComponent.IsAttributeChain)
                    attributeChains.Add(attributeAlignmentName);
#endif
            }

            // The order of the union is the surface alignment first, then the components in their
            // given order. An empty list gives an empty string.
#if OTHER_DOMAIN_VERSION // Separator missing
            stringlineLayer.Union = string.Join(Separator, alignmentNames);
#endif
#if OTHER_DOMAIN_VERSION // Separator missing
            stringlineLayer.AttributeChains = string.Join(Separator, attributeChains);
#endif

            return stringlineLayer;
        }

        private List<HexagonLandXMLAlignments> CreateHexagonXmlAlignments()
        {
            var hexagonXmlAlignments = new List<HexagonLandXMLAlignments>();

#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.IncludeInfrastructures
            if (Options.IncludeInfrastructures)
            {
                var hexagonRoad = CreateRoads();

                if(null != hexagonRoad)
                    hexagonXmlAlignments.AddRange(hexagonRoad.Where(s => s != null));
            }
#endif

#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.IncludeAlignments
            if (Options.IncludeAlignments)
            {
                var hexagonAlignments = CreateAlignments();

                // An alignments group with no alignments is left out rather than written as an
                // empty element.
                if (null != hexagonAlignments && hexagonAlignments.Alignment.Length > 0)
                    hexagonXmlAlignments.Add(hexagonAlignments);
            }
#endif

            return hexagonXmlAlignments;
        }

        private IEnumerable<HexagonLandXMLAlignments> CreateRoads()
        {
            var highwayInfrastructure = DataContext.GetFiltered(DataContext.QueryCache.Roads);
            var roads = new List<HexagonLandXMLAlignments>();

            foreach (var highway in highwayInfrastructure)
                roads.AddIfNotNull(CreateHexagonAlignments(highway));

            return roads;
        }

#if OTHER_VERSION // another version of CreateTranformationMatrix; the fuller one is built from HeXml19FileExport.OtherVersionImageAndAlignmentWriters.cs
        private static Scan3DTransformationType CreateTranformationMatrix(Matrix4D transformationMatrix)
        {
            var scanTransformation = new Scan3DTransformationType
            {
                scaleX = 1, scaleY = 1, scaleZ = 1,

            } ;
        
            return scanTransformation;
        }
#endif

        private static ScanDirectionType ToScanDirection(ScanDirection scanDirection)
        {
            if (scanDirection == ScanDirection.Horizontal)
                return ScanDirectionType.Horizontal;

            // Every direction other than Horizontal, including unknown values, is exported as
            // Vertical.
            return ScanDirectionType.Vertical;
        }

        private static ScanModeType ToScanMode(ScanMode scanMode)
        {
            // Every mode other than StopGo is exported as Continuous.
            return scanMode == ScanMode.StopGo
                ? ScanModeType.StopNGo
                : ScanModeType.Continuous;
        }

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
                    return ScanRateType.Invalid;
                // Unmapped rate values fall back to Invalid, the same as an explicit Invalid.
                default:
                    return ScanRateType.Invalid;
            }
        }

        private HexagonLandXMLSurveyInstrumentSetupScan CreateScan(IScan scan)
        {
            // A scan without a FeatureId is not exported, and null is returned for it.
            if (string.IsNullOrEmpty(((IFeature)scan).FeatureId))
                return null;

            var xmlScan = new HexagonLandXMLSurveyInstrumentSetupScan
            {
#if OTHER_DOMAIN_VERSION // GetOrAddFileReference missing
                name = GetOrAddFileReference(scan)
#endif
            };

            if (!string.IsNullOrEmpty(scan.Description))
                xmlScan.surveyName = scan.Description;

            // DateTime.MinValue means the date is unset. Each Specified flag must be set with its
            // value, or XmlSerializer leaves the optional element out.
#if OTHER_DOMAIN_VERSION // IScan.Created
            if (scan.Created != DateTime.MinValue)
            {
                xmlScan.Created = scan.Created;
                xmlScan.createdSpecified = true;
            }
#endif

            if (scan.StartDateTime != DateTime.MinValue)
            {
                xmlScan.StartDateTime = scan.StartDateTime;
                xmlScan.StartDateTimeSpecified = true;
            }

            if (scan.EndDateTime != DateTime.MinValue)
            {
                xmlScan.EndDateTime = scan.EndDateTime;
                xmlScan.EndDateTimeSpecified = true;
            }

            // Modified is written with no unset check, unlike the three dates above.
            xmlScan.TimeModified = scan.LastModified();

            if (null != scan.Parameters)
            {
                xmlScan.ScanDefinition = CreateScanDefinition((IScanParameters)scan.Parameters);
            }

            // Only the first linked panorama is exported, even when a scan has several.
            var panorama = DataContext.QueryCache.ScanToPanorama[scan].FirstOrDefault();

            if (null != panorama)
            {
                var imageFileRef = GetOrCreatePanorama(panorama);

                if (null != imageFileRef)
                {
                    xmlScan.PanoramaImage = imageFileRef.name;
                }
            }

            // The colour image reference is set for every exported scan, with or without a
            // panorama.
            xmlScan.ColorImg = ToDocFileRef(scan);

            // The key is the file reference name from line 160, so it must be taken after that
            // name is assigned.
#if OTHER_DOMAIN_VERSION // CS0030 Cannot convert type 'string' to 'DocFileRef'
            scans.Add(((DocFileRef)xmlScan.name).name, scan);
#endif

            var machinePointCloud = scan.Shape as PointCloud;

            if (null != machinePointCloud)
            {
                // The reference inclination is written only when the shape is a PointCloud. Other
                // shapes get none of the values below.
#if OTHER_DOMAIN_VERSION // PointCloud.MinInclination
                xmlScan.RefInclination = machinePointCloud.MinInclination;
#endif
                xmlScan.RefInclinationSpecified = true;

                if (machinePointCloud.HasSnr)
                {
                    // Casting to long drops the fractional part. For example, 41.9 is written as
                    // 41.
                    xmlScan.MaxSNR = (long)machinePointCloud.MaxSnr;
                    xmlScan.MaxSNRSpecified = true;

                    xmlScan.MinSNR = (long)machinePointCloud.MinSnr;
                    xmlScan.MinSNRSpecified = true;
                }

                if (machinePointCloud.HasIntensity)
                {
                    xmlScan.MaxIntensity = (long)machinePointCloud.MaxIntensity;
                    xmlScan.MaxIntensitySpecified = true;

                    xmlScan.MinIntensity = (long)machinePointCloud.MinIntensity;
                    xmlScan.MinIntensitySpecified = true;
                }

#if OTHER_DOMAIN_VERSION // PointCloud.Bounds
                var dimension = machinePointCloud.Bounds.ToAxisAlignedBox();
#endif

#if OTHER_DOMAIN_VERSION // dimension guarded above
                if (!dimension.IsNaN)
                {
                    var min = dimension.Min;
                    var max = dimension.Max;

                    // If any component of either corner is NaN, all six bounds are left out. This
                    // way the minimum and maximum corners are always written together or not at
                    // all.
                    if (!min.IsPartialNaN && !max.IsPartialNaN)
                    {
                        // Northing comes from Y and easting from X, so the axes are swapped
                        // against the X/Y order.
                        xmlScan.RefNorthing = (min.Y).ToDistanceInUnit(LinearUnit);
                        xmlScan.RefNorthingSpecified = true;

                        xmlScan.RefEasting = (min.X).ToDistanceInUnit(LinearUnit);
                        xmlScan.RefEastingSpecified = true;

                        xmlScan.RefElevation = (min.Z).ToDistanceInUnit(LinearUnit);
                        xmlScan.RefElevationSpecified = true;

                        xmlScan.MaxNorthing = (max.Y).ToDistanceInUnit(LinearUnit);
                        xmlScan.MaxNorthingSpecified = true;

                        xmlScan.MaxEasting = (max.X).ToDistanceInUnit(LinearUnit);
                        xmlScan.MaxEastingSpecified = true;

                        xmlScan.MaxElevation = (max.Z).ToDistanceInUnit(LinearUnit);
                        xmlScan.MaxElevationSpecified = true;
                    }
                }
#endif

                // The raw transform is applied before the transformation matrix, and the product
                // is transposed after multiplying. Swapping the operands gives a different matrix.
#if OTHER_DOMAIN_VERSION // PointCloud.TransformationMatrix
                var transformationMatrix = (machinePointCloud.TransformationMatrix * machinePointCloud.RawTransform).Transpose();
#endif

#if OTHER_DOMAIN_VERSION // transformationMatrix guarded above
                xmlScan.TransMatrix = CreateTranformationMatrix(transformationMatrix);
#endif
            }

            return xmlScan;
        }
    }
}
