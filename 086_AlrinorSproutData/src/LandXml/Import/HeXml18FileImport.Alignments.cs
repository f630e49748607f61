using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using CrossSection = Alrinor.Sprout.Dom.Infrastructure.Road.CrossSection;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        
        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect, IFacilityPart facilityPart)
        {
            var road = facilityPart as Road;
            if (road != null)
            {
                ProcessCrossSections(crossSect, road);
            }
        }

        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections, Road road)
        {
            // Point connections link each cross section to the one before it. The chain is broken
            // whenever a cross section cannot be matched by id, so no links span a gap.
            CrossSection previousCrossSection = null;
            var crossSectionsLength = hexagonCrossSections.Length;
            for (var crossSectionsIndex = 0; crossSectionsIndex < crossSectionsLength; crossSectionsIndex++)
            {
                var hexagonCrossSection = hexagonCrossSections[crossSectionsIndex];
                var crossSection = road.CrossSections.FirstOrDefault(s => s.Id == hexagonCrossSection.id) as CrossSection;

                // Cross sections without a matching id on the road are skipped, and the next match
                // starts a new chain.
                if (crossSection == null)
                {
                    previousCrossSection = null;
                    continue;
                }

                var crossSectionPointDetails = new List<CrossSectionDetail>();
                var crossSectSurfs = (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[])hexagonCrossSection.Items;
                var crossSectSurfsLength = crossSectSurfs?.Length ?? 0;
                for (var crossSectSurfsIndex = 0; crossSectSurfsIndex < crossSectSurfsLength; crossSectSurfsIndex++)
                {
                    var crossSectSurf = crossSectSurfs[crossSectSurfsIndex];
#if OTHER_DOMAIN_VERSION
                    var component = crossSection.Components.FirstOrDefault(s => s.Name == crossSectSurf.name);
                    if (component == null)
                    {
                        continue;
                    }
#endif

                    var roadName = crossSectSurf.roadName;
                    // A component whose points cannot be renamed contributes no connection detail.
#if OTHER_DOMAIN_VERSION
                    if (!TryRenameCrossSectionPoints(component, roadName))
                    {
                        continue;
                    }
#endif

                    var vertexConnections = (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)crossSectSurf.Item;
                    
                    if (vertexConnections == null)
                    {
                        continue;
                    }

                    crossSectionPointDetails.Add(CreateCrossSectionDetail(crossSectSurf.name, new Dictionary<string, string>
                    {
                        { "VertexAssembly", vertexConnections.RRVertexAssembly },
                        { "VertexLink", vertexConnections.RRVertexLink },
                        { "VertexPoint", vertexConnections.RRVertexPoint } 
                    }));
                }

                // This runs even when no detail was collected, and the cross section still becomes
                // the predecessor for the next one.
                CreateCrossSectionPointConnections(crossSectionPointDetails, crossSection, previousCrossSection);
                previousCrossSection = crossSection;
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

                if (hexagonAlignment.Items != null)
                {
                    // Only the first alignment registered under this name is used to find the
                    // facility part for the cross sections. If the list is empty, string-line
                    // styles are not applied either, because the method returns early.
                    var lastAlignment = alignments.FirstOrDefault();
                    if (lastAlignment == null)
                    {
                        return;
                    }
                    
                    if (AlignmentToFacilityPart.TryGetValue(lastAlignment, out var facilityPart))
                    {
                        ProcessCrossSections((HexagonLandXMLAlignmentsAlignmentCrossSect[])hexagonAlignment.Items, facilityPart);
                    }
                }
            }

            // The same display attributes are applied to any string lines registered under the
            // alignment name.
            if (StringLines.TryGetValue(hexagonAlignment.name, out var stringLines))
            {
                if (hexagonAlignment.DisplayAttributes != null)
                {
                    ProcessStyle(stringLines, hexagonAlignment.DisplayAttributes);
                }
            }
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsAlignment[] hexagonAlignments)
        {
            if (hexagonAlignments == null)
            {
                return;
            }

            // Without explicit string-line layer records, the alignment names alone are passed on
            // as a set, so duplicate names collapse into one entry.
            base.ProcessHexagonStringLineLayers(hexagonAlignments.Select(s => s.name).ToHashSet());
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers)
        {
            // A layer record without a name is ignored, since the names select the targets.
            if (string.IsNullOrEmpty(rrStringLineLayers.name))
            {
                return;
            }

            var stringLineLayers = new Dictionary<string, List<string>>();

            if (!string.IsNullOrEmpty(rrStringLineLayers.VertexName))
            {
                stringLineLayers.Add("VertexName", new List<string> { rrStringLineLayers.VertexName });
            }

            if (!string.IsNullOrEmpty(rrStringLineLayers.Item as string))
            {
                stringLineLayers.Add(":StringName", new List<string> { rrStringLineLayers.Item as string });
            }

            if (!string.IsNullOrEmpty(rrStringLineLayers.VertexNames)) {
                // "a,b" becomes ["a","b"]. Only the whole string is trimmed, so " a, b " yields
                // "a" and " b".
                stringLineLayers.Add(":VertexPoint", rrStringLineLayers.VertexNames.Trim().Split(',').ToList());
            }

            // The name may list several targets separated by commas, and each one gets the same
            // layer mapping.
            ProcessHexagonStringLineLayers(rrStringLineLayers.name.Trim().Split(','), stringLineLayers);
        }

        private void ProcessInfrastructures()
        {
            var hexagonLandXmlAlignments = rawHexagonLandXml?.Alignments;
            // With no alignments section, facility parts that already exist are still handled by
            // the degenerated-alignment path.
            if (hexagonLandXmlAlignments == null)
            {
                if (FacilityParts.Count() > 0)
                {
                    ProcessDegeneratedHexagonAlignments();
                }

                return;
            }

            if (hexagonLandXmlAlignments != null)
            {
                var alignmentsLength = hexagonLandXmlAlignments.Length;
                for (var alignmentsIndex = 0; alignmentsIndex < alignmentsLength; alignmentsIndex++)
                {
                    var hexagonLandXmlAlignment = hexagonLandXmlAlignments[alignmentsIndex];
                    if (hexagonLandXmlAlignment.Items != null)
                    {
                        var hexagonAlignments = (HexagonLandXMLAlignmentsAlignment[])hexagonLandXmlAlignment.Items;
                        var hexagonAlighnmentsLength = hexagonAlignments.Length;
                        for (var hexagonAlignmentsIndex = 0; hexagonAlignmentsIndex < hexagonAlighnmentsLength; hexagonAlignmentsIndex++)
                        {
                            var hexagonAlignment = hexagonAlignments[hexagonAlignmentsIndex];
                            ProcessHexagonAlignment(hexagonAlignment);
                        }
                    }

                    // The layer records are only read from Items1 when the RRStringLineLayers
                    // marker is present. Otherwise the names of the Alignment elements are used.
                    if (hexagonLandXmlAlignment.RRStringLineLayers == null)
                    {
                        ProcessHexagonStringLineLayers(hexagonLandXmlAlignment.Alignment);
                        continue;
                    }

                    var hexagonStringLineLayers = (HexagonLandXMLAlignmentsRRStringLineLayer[])hexagonLandXmlAlignment.Items1;
                    if (hexagonStringLineLayers != null)
                    {
                        var stringLineLayersLength = hexagonStringLineLayers.Length;
                        for (var stringLineLayersIndex = 0; stringLineLayersIndex < stringLineLayersLength; stringLineLayersIndex++)
                        {
                            var hexagonStringLineLayer = hexagonStringLineLayers[stringLineLayersIndex];
                            ProcessHexagonStringLineLayers(hexagonStringLineLayer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts each setup's readings into backsights and foresights and processes them setup by
        /// setup. Readings that are neither kind are ignored. A null application or one without
        /// setups is left untouched.
        /// </summary>
        private static void ProcessLevelLineApplication(object levelLineApplication)
        {
            if (levelLineApplication == null)
            {
                return;
            }

            if (((ILevelLineApplication)levelLineApplication).LevelSetups.Count == 0)
            {
                return;
            }

            var adjustmentMeasurements = new List<ILevelMeasurement>();

            for (var i = 0; i < ((ILevelLineApplication) levelLineApplication).LevelSetups.Count; i++)
            {
                var levelSetup = ((ILevelLineApplication)levelLineApplication).LevelSetups[i];
                var backSightMeasurements = new List<ILevelMeasurement>();
                var foreSightMeasurements = new List<ILevelMeasurement>();

                foreach (var measurement in levelSetup.Measurements)
                {
                    if (measurement.IsBacksightMeasurement())
                    {
                        backSightMeasurements.Add(measurement);
                        continue;
                    }

                    if (measurement.IsForesightMeasurement())
                    {
                        foreSightMeasurements.Add(measurement);
                    }
                }
                
                // The first setup's backsights are fixed by the line's start point; its foresights
                // are carried forward to be processed together with the next setup's backsights.
                if (i == 0)
                {
                    adjustmentMeasurements.AddRange(foreSightMeasurements);
                    ProcessLevelMeasurements(backSightMeasurements, ((ILevelLineApplication)levelLineApplication).StartPoint);
                }
                else if (i == ((ILevelLineApplication)levelLineApplication).LevelSetups.Count - 1)
                {
                    // Last setup: the foresights carried from the previous setup are processed
                    // with this setup's backsights, then its own foresights are tied to the line's
                    // end point. A line with a single setup never reaches this branch, so its
                    // foresights stay carried and are not processed here.
                    ProcessLevelMeasurements(backSightMeasurements.Concat(adjustmentMeasurements).ToList(), null);
                    adjustmentMeasurements.Clear();
                    ProcessLevelMeasurements(foreSightMeasurements, ((ILevelLineApplication)levelLineApplication).EndPoint);
                }
                else
                {
                    // Middle setups process their backsights together with the previous setup's
                    // foresights, then carry their own foresights on to the next setup.
                    ProcessLevelMeasurements(backSightMeasurements.Concat(adjustmentMeasurements).ToList(), null);
                    adjustmentMeasurements.Clear();
                    adjustmentMeasurements.AddRange(foreSightMeasurements);
                }

                // Heights are calculated per setup only when adjustment is disabled; the line
                // adjustment below runs in either case.
#if OTHER_DOMAIN_VERSION
                if (!((ILevelLineApplication)levelLineApplication).Settings.IsAdjustmentEnabled())
                {
                    levelSetup.CalculateHeights();
                }
#endif
            }

            new LevelLineAdjustment((ILevelLineApplication)levelLineApplication).TryCalculate();
        }
    }
}
