namespace Alrinor.Sprout.Data.LandXml.Import;

using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Utility.Collections;

using System;
using System.Collections.Generic;
using System.Linq;

using Road = Alrinor.Sprout.Dom.Infrastructure.Road;

/// <summary>
/// Import the Hexagon version 1.9 flavors LandXml files.
/// </summary>
internal sealed partial class HeXml19FileImport : LandXml12FileImport
{
    protected override StringIdSet? GetCenterlineDefinition()
    {
        // Returns an empty set, never null, when the file has no alignments.
        var stringIds = new StringIdSet();
        HexagonLandXMLAlignments[]? hexagonAlignments = rawHexagonLandXml?.Alignments;
        if (hexagonAlignments is null)
        {
            return stringIds;
        }

        for (int index = 0; index < hexagonAlignments.Length; index++)
        {
            HexagonLandXMLAlignments hexagonAlignment = hexagonAlignments[index];
            if (hexagonAlignment.RRStringLineLayers is null)
            {
                continue;
            }

            for (int index2 = 0; index2 < hexagonAlignment.RRStringLineLayers.Length; index2++)
            {
                HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayer = hexagonAlignment.RRStringLineLayers[index2];
                // Layers without a centreline name add nothing; duplicates are left to the set.
                if (Utils.IsNotNullOrEmpty(rrStringLineLayer.centreLine))
                {
                    stringIds.Add(rrStringLineLayer.centreLine);
                }
            }
        }

        return stringIds;
    }

    private static void ProcessStyle(IEnumerable<FeatureEntity> features, HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributes)
    {
        // Lazy so that the style exists only if at least one attribute was applied; a file with
        // solid lines and no colour or width leaves the existing feature style untouched.
        var featureStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());

        if (!string.IsNullOrEmpty(displayAttributes.lineColor)
            && Conversion.TryParseColor(displayAttributes.lineColor, out Alrinor.Sprout.Media.Color color))
        {
            featureStyle.Value.StrokeColor = color;
        }

        // Solid is treated as the default and sets no pattern, so it alone never creates a style.
        if (displayAttributes.lineStyle != LineStyleType.Solid)
        {
            featureStyle.Value.StrokePattern = ToStrokePattern(displayAttributes.lineStyle);
        }

        // A width that is not an integer is ignored rather than failing the import.
        if (!string.IsNullOrEmpty(displayAttributes.lineWidth)
            && int.TryParse(displayAttributes.lineWidth, out int strokeThickness))
        {
            featureStyle.Value.SetStrokeThickness7200Dpi(strokeThickness);
        }

        // The style is applied only when something was set and the resulting style reports itself
        // valid; the same instance is shared by every feature in the set.
        if (featureStyle.IsValueCreated && featureStyle.Value.IsValid)
        {
            foreach (FeatureEntity feature in features)
            {
                feature.Style = featureStyle.Value;
            }
        }
    }

    /// <summary>
    /// Only roads carry cross sections; other facility parts are ignored.
    /// </summary>
    private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect, IFacilityPart facilityPart)
    {
        if (facilityPart is Road.Road consturctionValues)
        {
            ProcessCrossSections(crossSect, consturctionValues);
        }
    }

    private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections, Road.Road road)
    {
        // Reset to null whenever a cross section is not found, so point connections only ever
        // chain between consecutive matched sections, never across a gap.
        Road.CrossSection previousCrossSection = null;
        for (int crossSectionIndex = 0; crossSectionIndex < hexagonCrossSections.Length; crossSectionIndex++)
        {
            var hexagonCrossSection = hexagonCrossSections[crossSectionIndex];
            // Cross sections are matched by name against idRef; the first match wins, and one not
            // found is skipped.
            var crossSection = road.CrossSections.FirstOrDefault(existingCrossSection =>
                existingCrossSection.Name == $"{hexagonCrossSection.idRef}") as Road.CrossSection;

            if (crossSection is null)
            {
                previousCrossSection = null;
                continue;
            }

            var crossSectionDetails = new List<CrossSectionDetail>();
            var crossSectSurfaces = hexagonCrossSection.CrossSectSurf;
            for (int crossSectSurfaceIndex = 0; crossSectSurfaces is not null && crossSectSurfaceIndex < crossSectSurfaces.Length; crossSectSurfaceIndex++)
            {
                var crossSectSurf = crossSectSurfaces[crossSectSurfaceIndex];
                // A vertex is used only if a component with its name exists and that component
                // contains the vertex.
#if OTHER_DOMAIN_VERSION // ICrossSectionComponent.Name
                var component = crossSection.Components.FirstOrDefault(component => component.Name == $"{crossSectSurf.RRVertexName}");
#endif
#if OTHER_DOMAIN_VERSION // component guarded above
                if (component == null)
                {
                    continue;
                }
#endif

#if OTHER_DOMAIN_VERSION // component guarded above
                if (!component.ContainsVertex(crossSectSurf.RRVertexName))
                {
                    continue;
                }
#endif

                var connections = crossSectSurf.RRVertexConnections;
                // Vertices without connection data add no detail.
                if (connections is not null)
                {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections.Offset, HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConn
                    crossSectionDetails.Add(CreateCrossSectionDetail(crossSectSurf.name, new Dictionary<string, string>
                    {
                        { "SurveyName", connections.SurveyName },
                        { "ProjectName", connections.ProjectName },
                        { "Offset", connections.Offset },
                    }));
#endif
                }
            }

            // Called even when no details were collected, so every matched section is passed on
            // with its predecessor; the previous section is updated only after this call.
            LandXmlFileImport.CreateCrossSectionPointConnections(crossSectionDetails, crossSection, previousCrossSection);
            previousCrossSection = crossSection;
        }
    }

    private void ProcessHexagonAlignment(HexagonLandXMLAlignmentsAlignment hexagonAlignment)
    {
        // An alignment that is matched by name but has no cross sections, or no mapped facility
        // part, falls through to the string-line lookup below.
        if (Alignments.TryGetValue(hexagonAlignment.name, out var alignments))
        {
            if (hexagonAlignment.DisplayAttributes is not null)
            {
                ProcessStyle(alignments, hexagonAlignment.DisplayAttributes);
            }

            if (hexagonAlignment.CrossSect is not null)
            {
                // Only the first alignment registered under this name is used to find the facility
                // part.
                var alignment = alignments.FirstOrDefault();
                if (alignment is null)
                {
                    return;
                }

                if (AlignmentToFacilityPart.TryGetValue(alignment, out var facilityPart))
                {
                    ProcessCrossSections(hexagonAlignment.CrossSect, facilityPart);
                    // Once cross sections are handled through a facility part, string-line styling
                    // is skipped.
                    return;
                }
            }
        }

#if OTHER_DOMAIN_VERSION // GetCenterlineName missing
        if (!StringLines.TryGetValue(GetCenterlineName(hexagonAlignment), out var stringAlignments))
        {
            return;
        }
#endif

        if (hexagonAlignment.DisplayAttributes is not null)
        {
#if OTHER_DOMAIN_VERSION // stringAlignments guarded above
            ProcessStyle(stringAlignments, hexagonAlignment.DisplayAttributes);
#endif
        }
    }

    private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsAlignment[]? hexagonAlignments)
    {
        if (hexagonAlignments is not null)
        {
#if OTHER_DOMAIN_VERSION // GetCenterlineName missing
            base.ProcessHexagonStringLineLayers(
                hexagonAlignments.Select(hexagonAlignment => GetCenterlineName(hexagonAlignment)).ToHashSet());
#endif
        }
    }

    private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers)
    {
        // A layer without a name is skipped entirely, so the name check further down always
        // passes.
        if (string.IsNullOrEmpty(rrStringLineLayers.name))
        {
            return;
        }

        var kwargs = new Dictionary<string, List<string>>();
        if (Utils.IsNotNullOrEmpty(rrStringLineLayers.name))
        {
            kwargs.Add("name", new List<string> { rrStringLineLayers.name });
        }

        if (Utils.IsNotNullOrEmpty(rrStringLineLayers.centreLine))
        {
            kwargs.Add("centreLine", new List<string> { rrStringLineLayers.centreLine });
        }

        if (Utils.IsNotNullOrEmpty(rrStringLineLayers.excluded))
        {
            // The excluded list is comma separated; surrounding whitespace is trimmed, but each
            // entry keeps its own spacing.
            kwargs.Add("excluded", rrStringLineLayers.excluded.Trim().Split(',').ToList());
        }

        // The layer attribute is split on commas in the same way as the excluded list.
        ProcessHexagonStringLineLayers(rrStringLineLayers.layer.Trim().Split(','), kwargs);
    }

    private void ProcessInfrastructures()
    {
        var alignments = rawHexagonLandXml?.Alignments;
        if (alignments is null)
        {
            // With no alignment block, degenerated alignments are processed only when facility
            // parts were already imported.
            if (FacilityParts.Count > 0)
            {
                ProcessDegeneratedHexagonAlignments();
            }

            return;
        }

        for (int index = 0; index < alignments.Length; index++)
        {
            var alignmentLayers = alignments[index];
            var hexagonAlignments = alignmentLayers.Alignment;
            if (hexagonAlignments is not null)
            {
                for (int hexagonAlignmnetIndex = 0; hexagonAlignmnetIndex < hexagonAlignments.Length; hexagonAlignmnetIndex++)
                {
                    var hexagonAlignment = hexagonAlignments[hexagonAlignmnetIndex];
                    ProcessHexagonAlignment(hexagonAlignment);
                }
            }

            // When a group has no string-line layers of its own, its alignments' centreline names
            // are used as the layer set instead.
            if (alignmentLayers.RRStringLineLayers is not null)
            {
                for (int rrIndex = 0; rrIndex < alignmentLayers.RRStringLineLayers.Length; rrIndex++)
                {
                    var layer = alignmentLayers.RRStringLineLayers[rrIndex];
                    ProcessHexagonStringLineLayers(layer);
                }
            }
            else
            {
                ProcessHexagonStringLineLayers(hexagonAlignments);
            }
        }
    }
}
