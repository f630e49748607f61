using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        private static void ProcessStyle(IEnumerable<FeatureEntity> features, object displayAttributes)
        {
            // The style object is created only when some attribute actually sets a value, so a
            // display block with nothing usable leaves the features' existing styles untouched.
#if OTHER_DOMAIN_VERSION // FeatureStyle.Create stands in no part
            var lazyStyle = new Lazy<FeatureStyle>(FeatureStyle.Create);
#endif

            if (!string.IsNullOrEmpty(((HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes).lineColor) && Conversion.TryParseColor(((HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes).lineColor, out var lineColor))
            {
#if OTHER_DOMAIN_VERSION // needs lazyStyle (guarded above)
                lazyStyle.Value.StrokeColor = lineColor;
#endif
            }

            // A line style of zero is treated as unset and keeps the default pattern.
            if (((HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes).lineStyle != 0)
            {
#if OTHER_DOMAIN_VERSION // needs lazyStyle (guarded above)
                lazyStyle.Value.StrokePattern = ToStrokePattern(((HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes).lineStyle);
#endif
            }

            // The width must parse as a whole number; a value such as "2.5" is silently ignored
            // rather than rounded.
            if (!string.IsNullOrEmpty(((HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes).lineWidth) && int.TryParse(((HexagonLandXMLAlignmentsAlignmentDisplayAttributes)displayAttributes).lineWidth, out var lineWidth))
            {
#if OTHER_DOMAIN_VERSION // needs lazyStyle (guarded above)
                lazyStyle.Value.SetStrokeThickness7200Dpi(lineWidth);
#endif
            }

            // Checking IsValueCreated first avoids creating an empty style just to test it; all
            // features then share the one instance, so a later change to it shows on every
            // feature.
#if OTHER_DOMAIN_VERSION // needs lazyStyle (guarded above)
            if (lazyStyle.IsValueCreated && lazyStyle.Value.IsValid)
            {
                foreach (var feature in features)
                {
                    feature.Style = lazyStyle.Value;
                }
            }
#endif
        }

        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect, IFacilityPart facilityPart)
        {
            if (facilityPart is Road road)
            {
                ProcessCrossSections(crossSect, road);
            }
        }

        /// <summary>
        /// Sections are read in file order and each is linked to the one read before it, so the
        /// order of CrossSect entries decides which sections get point connections.
        /// </summary>
        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections, Road road)
        {
            CrossSection previousCrossSection = null;

            // Iterate cross sections.
            for (int i = 0; i < hexagonCrossSections.Length; i++)
            {
                var hexagonCrossSection = hexagonCrossSections[i];

                // Matching is by exact station equality, so a station in the file that differs
                // from the road's only by rounding finds no section; the entry is then skipped but
                // still resets previousCrossSection to null.
#if OTHER_DOMAIN_VERSION // ICrossSection.Sta stands in no part
                var crossSection = road.CrossSections.FirstOrDefault(o => o.Sta == hexagonCrossSection.sta) as CrossSection;
#endif

#if OTHER_DOMAIN_VERSION // needs crossSection, crossSectionComponent (guarded above)
                if (crossSection != null)
                {
                    var crossSectionDetails = new List<CrossSectionDetail>();

                    // Iterate cross section details.
                    var details = hexagonCrossSection.CrossSectSurf;
                    // Each surface names a component of the matched section; surfaces that name
                    // none are skipped, and only RRVertexConnections items produce a detail.
                    for (int j = 0; j < details.Length; j++)
                    {
                        var crossSectionSurf = details[j];

                        // Find feature cross section component.
#if OTHER_DOMAIN_VERSION // ICrossSectionComponent.Name stands in no part
                        var crossSectionComponent = crossSection.Components.FirstOrDefault(o => o.Name == crossSectionSurf.crossSectSurf);
#endif
                        if (crossSectionComponent == null)
                        {
                            continue;
                        }

                        // Find RRVertexConnection
                        if (crossSectionComponent.Name == crossSectionSurf.crossSectSurf
                            && crossSectionSurf.Item is HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections rrVertexConnections)
                        {
                            crossSectionDetails.Add(CreateCrossSectionDetail(crossSectionSurf.crossSectSurf, new Dictionary<string, string>
                            {
                                { AttributeNames.RRVertexConnections.Initial, rrVertexConnections.RRVertexConnection },
                                { AttributeNames.RRVertexConnections.Link, rrVertexConnections.RRVertexLink },
                                { AttributeNames.RRVertexConnections.Continue, rrVertexConnections.RRVertexContinue }
                            }));
                        }
                    }

                    // Create cross section point connections
                    CreateCrossSectionPointConnections(crossSectionDetails, crossSection, previousCrossSection);
                }
#endif

                // Assigned even when no section matched, so point connections are only ever built
                // between consecutive file entries that both resolved; a gap breaks the chain
                // rather than linking across it.
#if OTHER_DOMAIN_VERSION // needs crossSection (guarded above)
                previousCrossSection = crossSection;
#endif
            }
        }

        private void ProcessHexagonAlignment(HexagonLandXMLAlignmentsAlignment hexagonAlignment)
        {
            if (Alignments.TryGetValue(hexagonAlignment.name, out var alignments))
            {
                if (hexagonAlignment.DisplayAttributes != null)
                {
                    ProcessStyle(alignments, hexagonAlignment.DisplayAttributes);
                }

                if (hexagonAlignment.CrossSect != null)
                {
                    // Only the first alignment stored under this name receives cross sections,
                    // while every alignment under the name gets the style.
                    var alignment = alignments.FirstOrDefault();

                    if (alignment == null)
                    {
                        return;
                    }

                    if (AlignmentToFacilityPart.TryGetValue(alignment, out var facilityPart))
                    {
                        ProcessCrossSections(hexagonAlignment.CrossSect, facilityPart);
                    }
                }
            }

            // A name can be both an alignment and a string line; the two lookups are independent,
            // so both can be styled from the same display block.
            if (StringLines.TryGetValue(hexagonAlignment.name, out var featureSpatialDataSources))
            {
                if (hexagonAlignment.DisplayAttributes != null)
                {
                    ProcessStyle(featureSpatialDataSources, hexagonAlignment.DisplayAttributes);
                }
            }
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsAlignment[] hexagonAlignments)
        {
            if (hexagonAlignments == null)
            {
                return;
            }

            var namesList = hexagonAlignments.Select(o => o.name).ToHashSet();

            base.ProcessHexagonStringLineLayers(namesList);
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers)
        {
            // The station range is optional; the layer name is needed to process the layer.
            if (string.IsNullOrEmpty(rrStringLineLayers.lineLayerName))
            {
                return;
            }

            // Create cross section component attributes.
            var attributes = new Dictionary<string, List<string>>();

            if (!string.IsNullOrEmpty(rrStringLineLayers.StaRange))
            {
#if OTHER_DOMAIN_VERSION // GeometryFileImport (no part)
                attributes.Add(GeometryFileImport.AttributeNames.RRStringLineLayers.StaRange, new List<string> { rrStringLineLayers.StaRange });
#endif
            }

            if (!string.IsNullOrEmpty(rrStringLineLayers.optInclusions))
            {
#if OTHER_DOMAIN_VERSION // GeometryFileImport (no part)
                attributes.Add(GeometryFileImport.AttributeNames.RRStringLineLayers.OptInclusions, new[] { rrStringLineLayers.optInclusions }.ToList());
#endif
            }

            if (!string.IsNullOrEmpty(rrStringLineLayers.LineLayerStyle))
            {
                // Style and layer names are comma separated; entries are not trimmed, so spaces
                // after commas stay part of each value.
#if OTHER_DOMAIN_VERSION // GeometryFileImport (no part)
                attributes.Add(GeometryFileImport.AttributeNames.RRStringLineLayers.Style, rrStringLineLayers.LineLayerStyle.Split(',').ToList());
#endif
            }

            // Process string line layers.
            ProcessHexagonStringLineLayers(rrStringLineLayers.lineLayerName.Split(','), attributes);
        }

        private void ProcessInfrastructures()
        {
            // With no alignments block, facility parts that were already read still need
            // finishing, so they are handled without any display or cross section data.
            if (rawHexagonLandXml?.Alignments == null)
            {
                if (FacilityParts.Count > 0)
                {
                    ProcessDegeneratedHexagonAlignments();
                }

                return;
            }

            // Process all alignments.
            foreach (var infrastructureAlignments in rawHexagonLandXml.Alignments)
            {
                if (infrastructureAlignments.Alignment != null)
                {
                    foreach (var alignment in infrastructureAlignments.Alignment)
                    {
                        ProcessHexagonAlignment(alignment);
                    }
                }

                // When a group has no explicit string line layers, all alignment names of that
                // group are passed to the base handling instead; a group with neither passes null,
                // which returns early.
                if (infrastructureAlignments.RRStringLineLayers != null)
                {
                    foreach (var rrStringLineLayers in infrastructureAlignments.RRStringLineLayers)
                    {
                        ProcessHexagonStringLineLayers(rrStringLineLayers);
                    }
                }
                else
                {
                    ProcessHexagonStringLineLayers(infrastructureAlignments.Alignment);
                }
            }
        }

        /// <summary>
        /// Any value other than Invalid or Horizontal maps to Vertical.
        /// </summary>
        private static ScanDirection ToScanDirection(ScanDirectionType scanDirection)
        {
            switch (scanDirection)
            {
                case ScanDirectionType.Invalid:
                    return ScanDirection.Invalid;
                case ScanDirectionType.Horizontal:
                    return ScanDirection.Horizontal;
                default:
                    return ScanDirection.Vertical;
            }
        }

        /// <summary>
        /// Unknown area element kinds fall back to a polygon scan area.
        /// </summary>
        private static ScanKind ToScanKind(ItemChoiceType itemElementName)
        {
            switch (itemElementName)
            {
                case ItemChoiceType.ScanAreaFullDome:
                    return ScanKind.ScanAreaFullDome;
                case ItemChoiceType.ScanAreaLine:
                    return ScanKind.ScanAreaLine;
                case ItemChoiceType.ScanAreaPolygon:
                    return ScanKind.ScanAreaPolygon;
                case ItemChoiceType.ScanAreaRectangular:
                    return ScanKind.ScanAreaRectangular;
                default:
                    return ScanKind.ScanAreaPolygon;
            }
        }

        /// <summary>
        /// Any mode other than StopNGo or Invalid is read as continuous.
        /// </summary>
        private static ScanMode ToScanMode(ScanModeType scanMode)
        {
            switch (scanMode)
            {
                case ScanModeType.StopNGo:
                    return ScanMode.StopAndGo;
                case ScanModeType.Invalid:
                    return ScanMode.Invalid;
                default:
                    return ScanMode.Continuous;
            }
        }

        /// <summary>
        /// Rates not listed map to UserDefined, so a new rate type would silently become user
        /// defined.
        /// </summary>
        private static ScanRate ToScanRate(ScanRateType scanRate)
        {
            switch (scanRate)
            {
                case ScanRateType.Full:
                    return ScanRate.Full;
                case ScanRateType.Middle:
                    return ScanRate.Middle;
                case ScanRateType.Low:
                    return ScanRate.Low;
                case ScanRateType.Adaptive:
                    return ScanRate.Adaptive;
                case ScanRateType.Invalid:
                    return ScanRate.Invalid;
                default:
                    return ScanRate.UserDefined;
            }
        }
    }
}
