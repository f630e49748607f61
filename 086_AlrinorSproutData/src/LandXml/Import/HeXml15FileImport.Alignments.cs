using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using CrossSection = Alrinor.Sprout.Dom.Infrastructure.Road.CrossSection;
using RRVertexConnections = Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        #region Private Methods

        /// <summary>
        /// Sections are visited in file order, and each is connected to the one before it, so that
        /// order decides the neighbour links.
        /// </summary>
        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections, Road road)
        {
            CrossSection previousCrossSection = null;
            foreach (HexagonLandXMLAlignmentsAlignmentCrossSect hexagonCrossSection in hexagonCrossSections)
            {
#if OTHER_DOMAIN_VERSION // ICrossSection.Location
                var foundCrossSection = road.CrossSections.FirstOrDefault(
                    crossection => System.Math.Abs(crossection.Location.Station - (double)hexagonCrossSection.lSta) < 0.0003) as CrossSection;
#endif
#if OTHER_DOMAIN_VERSION // foundCrossSection (guarded above), point (guarded above)
                if (foundCrossSection != null)
                {
                    List<LandXmlFileImport.CrossSectionDetail> crossSectionDetails = new List<LandXmlFileImport.CrossSectionDetail>();
                    foreach (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf crossSectSurf in hexagonCrossSection.CrossSectSurf)
                    {
                        ICrossSectionComponent point = foundCrossSection.Components.FirstOrDefault(
                            component => component.Name?.Equals((string)crossSectSurf.name) ?? false);
                        // Surfaces whose name matches no component of the section are skipped;
                        // names are compared with case-sensitive equality.
                        if (point == null) continue;
                        // The cast throws if Item holds a different element type; a null Item is
                        // skipped on the next line.
                        var rrVertexConnections = (RRVertexConnections)crossSectSurf.Item;
                        if (rrVertexConnections == null) continue;
                        var attributes = new Dictionary<string, string>()
                        {
                            {Strings.AttributesCrossSectionSurfRrVertexConnectionsToeTo, rrVertexConnections.toeTo},
                            {Strings.AttributesCrossSectionSurfRrVertexConnectionShoulderTo, rrVertexConnections.shoulderTo},
                            {Strings.AttributesCrossSectionSurfRrVertexConnectionDitchTo, rrVertexConnections.ditchTo}
                        };
                        crossSectionDetails.Add(CreateCrossSectionDetail((string)crossSectSurf.name, attributes));
                    }
                    // Runs even with an empty detail list, so every matched section still gets its
                    // link to the previous one.
                    LandXmlFileImport.CreateCrossSectionPointConnections(crossSectionDetails, foundCrossSection, previousCrossSection);
                }
#endif
                // Set even when no section matched, so a cross-section with no counterpart breaks
                // the chain and the next one is linked to null rather than to an older section.
#if OTHER_DOMAIN_VERSION // foundCrossSection (guarded above)
                previousCrossSection = foundCrossSection;
#endif
            }
        }

        private void ProcessHexagonAlignment(HexagonLandXMLAlignmentsAlignment hexagonAlignment)
        {
            if (Alignments.TryGetValue(hexagonAlignment.name, out var alignments))
            {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLAlignmentsAlignment.Style
                if (hexagonAlignment.Style != null) ProcessStyle(alignments, hexagonAlignment.Style);
#endif
                if (hexagonAlignment.CrossSect != null)
                {
                    // Cross-sections are applied only to the first alignment registered under this
                    // name, and only if it maps to a facility part, which is cast to Road and
                    // throws if it is another kind.
                    Alignment alignment = alignments.FirstOrDefault();
                    if (alignment == null) return;
                    if (AlignmentToFacilityPart.TryGetValue(alignment, out IFacilityPart facilityPart))
                    {
                        ProcessCrossSections(hexagonAlignment.CrossSect, (Road)facilityPart);
                    }
                }
            }
            // A name may appear both as an alignment and as a string line; both get the style
            // independently.
            if (StringLines.TryGetValue(hexagonAlignment.name, out var stringLines))
            {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLAlignmentsAlignment.Style
                if (hexagonAlignment.Style != null) ProcessStyle(stringLines, hexagonAlignment.Style);
#endif
            }
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsAlignment[] hexagonAlignments)
        {
            // A null alignment array is ignored; duplicate names collapse in the set.
            if ((hexagonAlignments != null))
                base.ProcessHexagonStringLineLayers(hexagonAlignments.Select(a => a.name).ToHashSet());
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers)
        {
            // With no primary layer the whole element is ignored, even if the second or limits
            // layers are set.
            if (rrStringLineLayers.HStringLineLayer.IsNullOrEmpty()) return;

            Dictionary<string, List<string>> stringLayers = new Dictionary<string, List<string>>();

            if (!rrStringLineLayers.HStringLineLayer.IsNullOrEmpty()) stringLayers.Add("HStringLineLayer", new List<string>() {rrStringLineLayers.HStringLineLayer});
            if (!rrStringLineLayers.HStringLineLayer2.IsNullOrEmpty()) stringLayers.Add("HStringLineLayer2", new List<string>() {rrStringLineLayers.HStringLineLayer2});
            // The limits value is a comma-separated list; entries are not trimmed, so spaces after
            // commas stay part of the names.
            if (!rrStringLineLayers.HLimitsStringLineLayers.IsNullOrEmpty()) stringLayers.Add("HLimitsStringLineLayers", rrStringLineLayers.HLimitsStringLineLayers.Split(',').ToList());

            // The string lines are split on commas as well; a null StringLines value throws here.
            ProcessHexagonStringLineLayers(rrStringLineLayers.StringLines.Split(','), stringLayers);
        }

        private void ProcessInfrastructures()
        {
            var alignments = rawHexagonLandXml?.Alignments ?? null;
            if (alignments != null)
            {
                foreach (HexagonLandXMLAlignments alignmentElements in alignments)
                {
                    if (alignmentElements.Alignment != null)
                    {
                        HexagonLandXMLAlignmentsAlignment[] alignmentElementsAlignments = alignmentElements.Alignment;
                        foreach (var alignmentElementsAlignment in alignmentElementsAlignments)
                        {
                            this.ProcessHexagonAlignment(alignmentElementsAlignment);
                        }
                    }
                    if (alignmentElements.RRStringLineLayers != null)
                    {
                        HexagonLandXMLAlignmentsRRStringLineLayer[] rrStrings = alignmentElements.RRStringLineLayers;
                        foreach (HexagonLandXMLAlignmentsRRStringLineLayer rrString in rrStrings)
                        {
                            ProcessHexagonStringLineLayers(rrString);
                        }
                    }
                    else
                    {
                        // Without explicit layer elements, the alignment names themselves are used
                        // as the string-line set.
                        ProcessHexagonStringLineLayers(alignmentElements.Alignment);
                    }
                }
            }
            else if (FacilityParts.Count > 0) ProcessDegeneratedHexagonAlignments();
        }

        /// <summary>
        /// Unknown direction values map to Undefined rather than failing.
        /// </summary>
        private static ScanDirection ToScanDirection(ScanDirectionType scanDirection)
        {
            switch (scanDirection)
            {
                case ScanDirectionType.Vertical: return ScanDirection.Vertical;
                case ScanDirectionType.Horizontal: return ScanDirection.Horizontal;
                default: return ScanDirection.Undefined;
            }
        }

        /// <summary>
        /// Polygon areas and any unlisted area kind are imported as HzV, so HzV is also the
        /// fallback for unknown element names.
        /// </summary>
        private static ScanKind ToScanKind(ItemChoiceType itemElementName)
        {
            switch (itemElementName)
            {
                case ItemChoiceType.ScanAreaRectangular: return ScanKind.Rectangular;
                case ItemChoiceType.ScanAreaPolygon: return ScanKind.HzV;
                case ItemChoiceType.ScanAreaFullDome: return ScanKind.FullDome;
                case ItemChoiceType.ScanAreaLine: return ScanKind.Line;
                case ItemChoiceType.ScanAreaHzV: return ScanKind.HzV;
                default: return ScanKind.HzV;
            }
        }

        private static ScanMode ToScanMode(ScanModeType scanMode)
        {
            switch (scanMode)
            {
                case ScanModeType.StaticMode: return ScanMode.StaticMode;
                case ScanModeType.StopNGo: return ScanMode.StopNGo;
                default: return ScanMode.Undefined;
            }
        }

        /// <summary>
        /// Invalid is kept distinct from Undefined: only values outside the listed ones become
        /// Undefined.
        /// </summary>
        private static ScanRate ToScanRate(ScanRateType scanRate)
        {
            switch (scanRate)
            {
                case ScanRateType.Full: return ScanRate.Full;
                case ScanRateType.Middle: return ScanRate.Middle;
                case ScanRateType.Low: return ScanRate.Low;
                case ScanRateType.Adaptive: return ScanRate.Adaptive;
                case ScanRateType.Invalid: return ScanRate.Invalid;
                default: return ScanRate.Undefined;
            }
        }


        #endregion Methods
    }
}
