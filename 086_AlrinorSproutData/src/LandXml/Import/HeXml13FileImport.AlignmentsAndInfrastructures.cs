namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V13;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;

    /// <summary>
    ///     This class provides the functionality to import a Hexagon LandXML document.
    /// </summary>
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
        /// <summary>
        /// This methods gets the object tagged with the reference id if it was already created.
        /// If it was not it collects all of its data and builds the Image object.
        /// </summary>
        /// <param name="hexagonImageReference">An instance of the Hexagon image reference which holds the reference to the image.</param>
        /// <returns> The Image object associated with the reference.</returns>
        private Image GetOrCreateImage(DocFileRef hexagonImageReference)
        {
            var image = default(Image);
            // A null, empty or whitespace fileId returns null without touching the cache. The loop
            // always exits on its first pass.
            while (string.IsNullOrWhiteSpace(hexagonImageReference.fileId) == false)
            {
                image = this.GetImage(hexagonImageReference.fileId);
                if (image != null)
                {
                    break;
                }

                image = this.CreateImage(hexagonImageReference);
                // The new image is cached under its fileId so later references to the same fileId
                // reuse this instance.
                this.Images.AddChecked(hexagonImageReference.fileId, image);
                break;
            }

            return image;
        }

        /// <inheritdoc cref="LandXml12FileImport.GetCenterlineDefinition" />
        protected override StringIdSet GetCenterlineDefinition()
        {
            var centerlineDefinition = new StringIdSet();

            var alignments = default(HexagonLandXMLAlignments[]);
            if (this.rawHexagonLandXml != null)
            {
                alignments = this.rawHexagonLandXml.Alignments;
            }

            if (alignments != null)
            {
                for (int i = 0; i < alignments.Length; i++)
                {
                    HexagonLandXMLAlignments hexagonLandXmlAlignments = alignments[i];
                    // Groups without string line layers contribute no centerline references.
                    if (hexagonLandXmlAlignments.RRStringLineLayers is null)
                    {
                        continue;
                    }

                    for (int j = 0; j < hexagonLandXmlAlignments.RRStringLineLayers.Length; j++)
                    {
                        HexagonLandXMLAlignmentsRRStringLineLayer hexagonLandXmlAlignmentsRRStringLineLayer = hexagonLandXmlAlignments.RRStringLineLayers[j];
                        // Layers with a blank AlignmentRef are not treated as centerlines.
                        if (string.IsNullOrWhiteSpace(hexagonLandXmlAlignmentsRRStringLineLayer.AlignmentRef) == false)
                        {
                            centerlineDefinition.Add(hexagonLandXmlAlignmentsRRStringLineLayer.AlignmentRef);
                        }
                    }
                }

                // An empty set is returned when there is no document or no alignments.
                return centerlineDefinition;
            }

            return centerlineDefinition;
        }

        /// <summary>
        /// This method processes the style of the given feature based on the information provided.
        /// </summary>
        /// <param name="features">An enumerable collection of the feature entity to be altered.</param>
        /// <param name="displayAttributes">An instance of the Hexagon feature display attribute for HeXml1.3.</param>
        private static void ProcessStyle(IEnumerable<FeatureEntity> features, HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributes)
        {
            // The style is created lazily, so if no attribute applies, no FeatureStyle is built
            // and the features keep their current style.
            var style = new Lazy<FeatureStyle>(() => new FeatureStyle());

            Color color;
            if (!string.IsNullOrEmpty(displayAttributes.lineColor) && Conversion.TryParseColor(displayAttributes.lineColor, out color))
            {
                style.Value.StrokeColor = color;
            }

            // The value "other" has no stroke pattern mapping, so the pattern is left unset for
            // it.
#if OTHER_DOMAIN_VERSION
            if (displayAttributes.lineStyle != HexagonLandXMLAlignmentsAlignmentDisplayAttributesLineStyle.other)
            {
                style.Value.StrokePattern = ToStrokePattern(displayAttributes.lineStyle);
            }
#endif

            int width;
            // Widths that are not integers are ignored. A parsed width such as 3 is passed as a
            // 7200 DPI thickness value.
            if (!string.IsNullOrEmpty(displayAttributes.lineWidth) && int.TryParse(displayAttributes.lineWidth, out width))
            {
                style.Value.SetStrokeThickness7200Dpi(width);
            }

            // One style instance is assigned to every feature, so all of them share it. Nothing is
            // assigned when the style is invalid.
            if (style.IsValueCreated && style.Value.IsValid)
            {
                foreach (FeatureEntity feature in features)
                {
                    feature.Style = style.Value;
                }
            }
        }

        /// <summary>
        /// This method will process the cross sections based on the provided data.
        /// </summary>
        /// <param name="crossSect">An instance of the Hexagon LandXML cross section.</param>
        /// <param name="facilityPart">An instance of a component whose cross sections is being processed.</param>
        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect, IFacilityPart facilityPart)
        {
            // Only Road parts carry cross sections here. Any other facility part is ignored.
            var road = facilityPart as Road;
            while (road != null)
            {
                this.ProcessCrossSections(crossSect, road);
                break;
            }
        }

        /// <summary>
        /// This method will process the cross sections based on the provided data.
        /// </summary>
        /// <param name="hexagonCrossSections">An array of Hexagon LandXML cross section.</param>
        /// <param name="road">An instance of component whose cross sections are being processed.</param>
        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections, Road road)
        {
            CrossSection previousCrossSection = default;
            for (var i = 0; i < hexagonCrossSections.Length; i++)
            {
                var hexagonCrossSection = hexagonCrossSections[i];
                // Cross sections are matched by name ignoring case, and the first match wins.
                var crossSection = road.CrossSections.FirstOrDefault(m => m.Name.EqualsByUpper(hexagonCrossSection.name)) as CrossSection;

                while (crossSection != null)
                {
                    var detail = new List<CrossSectionDetail>();
                    // This cast expects every item to be a CrossSectSurf array. Any other item
                    // type throws InvalidCastException.
                    var crossSectSurfs = (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[])hexagonCrossSection.Items;
                    for (var j = 0; crossSectSurfs != null && j < crossSectSurfs.Length; j++)
                    {
                        var crossSectSurf = crossSectSurfs[j];
                        // The component is matched by name prefix, so vertex name "A" also matches
                        // a component named "AB". The first such component is used.
#if OTHER_DOMAIN_VERSION
                        var crossSectionComponent = crossSection.Components.FirstOrDefault(m => m.Name.StartsWith(crossSectSurf.RRVertexName));
#endif
#if OTHER_DOMAIN_VERSION
                        while (crossSectionComponent != null)
                        {
                            var hexagonVertexConnections = crossSectSurf.RRVertexConnections;
                            // A surface without vertex connections adds no detail, but the cross
                            // section is still processed.
                            if (hexagonVertexConnections == null)
                            {
                                break;
                            }

                            detail.Add(this.CreateCrossSectionDetail(crossSectSurf.name, new Dictionary<string, string>
                            {
                                { LandXmlImportConstants.VertexOrder, hexagonVertexConnections.ToString() },
                                { LandXmlImportConstants.RrVertexLink, hexagonVertexConnections.RRVertexLink },
                                { LandXmlImportConstants.RrVertexContinue, hexagonVertexConnections.RRVertexContinue },
                            }));

                            break;
                        }
#endif
                    }

                    // This runs even when detail is empty, and it links points to the previous
                    // cross section, which may be null.
                    LandXmlFileImport.CreateCrossSectionPointConnections(detail, crossSection, previousCrossSection);
                    break;
                }

                // This is set even when no cross section matched, so a cross section that follows
                // an unmatched one gets a null previous and is not linked back.
                previousCrossSection = crossSection;
            }
        }

        /// <summary>
        /// This method will process the Hexagon LandXML alignments and create a compatible object.
        /// </summary>
        /// <param name="hexagonAlignment">An instance of the Hexagon LandXML alignment.</param>
        private void ProcessHexagonAlignment(HexagonLandXMLAlignmentsAlignment hexagonAlignment)
        {
            if (this.Alignments.TryGetValue(hexagonAlignment.name, out var alignments))
            {
                if (hexagonAlignment.DisplayAttributes != null)
                {
                    ProcessStyle(alignments, (HexagonLandXMLAlignmentsAlignmentDisplayAttributes)hexagonAlignment.DisplayAttributes);
                }

                if (hexagonAlignment.CrossSect != null)
                {
                    // Only the first alignment registered under this name drives cross section
                    // processing.
                    var alignment = alignments.FirstOrDefault();
                    if (alignment == null)
                    {
                        // Returning here also skips the string line styling below for this
                        // alignment.
                        return;
                    }

                    if (this.AlignmentToFacilityPart.TryGetValue(alignment, out var facilityPart))
                    {
                        this.ProcessCrossSections(hexagonAlignment.CrossSect, facilityPart);
                    }
                }
            }

            // String lines are styled by name whether or not an alignment with that name was
            // found.
            if (hexagonAlignment.DisplayAttributes != null)
            {
                if (this.StringLines.TryGetValue(hexagonAlignment.name, out var strings))
                {
                    ProcessStyle(strings, (HexagonLandXMLAlignmentsAlignmentDisplayAttributes)hexagonAlignment.DisplayAttributes);
                }
            }
        }

        /// <summary>
        /// This method will process the Hexagon type string line layers with the provided data.
        /// </summary>
        /// <param name="hexagonAlignments">An instance of the Hexagon LandXML alignments.</param>
        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsAlignment[] hexagonAlignments)
        {
            if (hexagonAlignments == null)
            {
                return;
            }

            // When no string line layers are given, the layers are derived from the alignment
            // names. Duplicate names collapse in the set.
            base.ProcessHexagonStringLineLayers(hexagonAlignments.Select(m => m.name).ToHashSet());
        }

        /// <summary>
        /// This method will process the Hexagon type string line layers with the provided data.
        /// </summary>
        /// <param name="rrStringLineLayers">An instance of the Hexagon LandXML string line layers.</param>
        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsRRStringLineLayer rrStringLineLayers)
        {
            var mapper = new Dictionary<string, List<string>>();
            // A layer without a name is skipped entirely. Each key is added at most once, so Add
            // cannot hit a duplicate.
            while (string.IsNullOrWhiteSpace(rrStringLineLayers.name) == false)
            {
                mapper.Add(LandXmlImportConstants.StringLineLayerIdMapperPrimary, new List<string> { rrStringLineLayers.name });
                while (string.IsNullOrWhiteSpace(rrStringLineLayers.AlignmentRef) == false)
                {
                    mapper.Add(LandXmlImportConstants.StringLineLayerIdMapperAlignment, new List<string> { rrStringLineLayers.AlignmentRef });
                    break;
                }

                while (string.IsNullOrWhiteSpace(rrStringLineLayers.excluded) == false)
                {
                    // The list is split on commas without trimming, so "a, b" yields "a" and " b".
                    mapper.Add(LandXmlImportConstants.StringLineLayerIdMapperExcluded, rrStringLineLayers.excluded.Split(',').ToList());
                    break;
                }

                while (string.IsNullOrWhiteSpace(rrStringLineLayers.info) == false)
                {
                    // The info entries are processed with the mapper built above, so the primary,
                    // alignment and excluded keys must be added before this call.
                    this.ProcessHexagonStringLineLayers(rrStringLineLayers.info.Split(','), mapper);
                    break;
                }

                break;
            }
        }

        /// <summary>
        /// This method will build up the infrastructure based on the provided data.
        /// </summary>
        private void ProcessInfrastructures()
        {
            HexagonLandXMLAlignments[] alignments = default;
            if (this.rawHexagonLandXml != null)
            {
                alignments = this.rawHexagonLandXml.Alignments;
            }

            // Without alignments, degenerate processing runs only if facility parts already exist.
            if (alignments == null)
            {
                while (this.FacilityParts.Count > 0)
                {
                    this.ProcessDegeneratedHexagonAlignments();
                    break;
                }

                return;
            }

            for (int i = 0; i < alignments.Length; i++)
            {
                HexagonLandXMLAlignments hexagonAlignments = alignments[i];
                if (hexagonAlignments.Alignment != null)
                {
                    // This cast expects the Alignment items to be
                    // HexagonLandXMLAlignmentsAlignment instances, otherwise it throws.
                    var hexagonAlignment = (HexagonLandXMLAlignmentsAlignment[])hexagonAlignments.Alignment;
                    for (int j = 0; j < hexagonAlignment.Length; j++)
                    {
                        HexagonLandXMLAlignmentsAlignment hexagonAlignmentsAlignment = hexagonAlignment[j];
                        // Alignments are processed before string line layers so styles and cross
                        // sections are applied to objects that already exist.
                        this.ProcessHexagonAlignment(hexagonAlignmentsAlignment);
                    }
                }

                if (hexagonAlignments.RRStringLineLayers != null)
                {
                    HexagonLandXMLAlignmentsRRStringLineLayer[] rrStringLineLayers = hexagonAlignments.RRStringLineLayers;
                    for (int k = 0; k < rrStringLineLayers.Length; k++)
                    {
                        HexagonLandXMLAlignmentsRRStringLineLayer hexagonAlignmentsRRStringLineLayers = rrStringLineLayers[k];
                        this.ProcessHexagonStringLineLayers(hexagonAlignmentsRRStringLineLayers);
                    }
                }
                else
                {
                    // When this group has no string line layers, layers are derived from its
                    // alignments. A null Alignment array makes this call return without effect.
                    this.ProcessHexagonStringLineLayers(hexagonAlignments.Alignment);
                }
            }
        }
    }
}
