using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Media;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        private static void ProcessStyle(IEnumerable<FeatureEntity> features, HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributes)
        {
            // Lazy so that a FeatureStyle is only built when some attribute actually sets a value;
            // one instance is shared by every feature passed in.
            var style = new Lazy<FeatureStyle>(() =>
            {
                var result = new FeatureStyle();
#if OTHER_DOMAIN_VERSION
                result.Securable.NewGuid();
#endif
#if OTHER_DOMAIN_VERSION
                result.IsExclusive = false;
#endif
#if OTHER_DOMAIN_VERSION
                result.Securable.IsReadOnly = false;
#endif
                return result;
            });
            
            if (!string.IsNullOrEmpty(displayAttributes.lineColor) &&
                Conversion.TryParseColor(displayAttributes.lineColor, out Color color))
            {
                style.Value.StrokeColor = color;
            }

            // The standard pattern is left unset, so it alone never forces a style to be created.
#if OTHER_DOMAIN_VERSION
            if (displayAttributes.lineStyle != HexagonLandXMLSymbologyStyle.standard)
            {
                style.Value.StrokePattern = ToStrokePattern(displayAttributes.lineStyle);
            }
#endif

            if (!string.IsNullOrEmpty(displayAttributes.lineWidth) &&
                int.TryParse(displayAttributes.lineWidth, out int lineWidth))
            {
                // The width is read as an integer in 7200 dpi units; a value that does not parse
                // as an int is ignored rather than defaulted.
                style.Value.SetStrokeThickness7200Dpi(lineWidth);
            }

            // Nothing is assigned unless at least one display attribute produced a value; a style
            // that was created but is not valid is dropped too, leaving the features' existing
            // style untouched.
            if (!style.IsValueCreated || !style.Value.IsValid)
            {
                return;
            }

            foreach (var feature in features)
            {
                feature.Style = style.Value;
            }
        }

        private void ProcessCrossSections(HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSect,
            IFacilityPart facilityPart)
        {
            if (facilityPart is Road road)
            {
                ProcessCrossSections(crossSect, road);
            }
        }

        /// <summary>
        /// Walks cross-sections in file order and links each to the one before it, so the order of
        /// the input array decides which sections are joined.
        /// </summary>
        private void ProcessCrossSections(
            HexagonLandXMLAlignmentsAlignmentCrossSect[] hexagonCrossSections, Road road)
        {
            CrossSection previousCrossSection = null;

            HexagonLandXMLAlignmentsAlignmentCrossSect[] sortedCrossSections = hexagonCrossSections;

            for (int i = 0; i < sortedCrossSections.Length; i++)
            {
                var hexagonCrossSection = sortedCrossSections[i];
                var crossSection = road.CrossSections
                        .FirstOrDefault(_ => string.Equals(_.Name, hexagonCrossSection.name, StringComparison.Ordinal)) as
                    CrossSection;

                if (crossSection != null)
                {
                    List<CrossSectionDetail> rrVertexDetail = new List<CrossSectionDetail>();
                    // Items is cast to the surface array type; an Items array holding any other
                    // element type makes this cast throw.
#if OTHER_DOMAIN_VERSION
                    var crossSectSurfs = (HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[])
                        hexagonCrossSection.Items;
#endif

#if OTHER_DOMAIN_VERSION
                    for (var j = 0; j < crossSectSurfs.Length; j++)
                    {
                        var crossSectSurf = crossSectSurfs[j];

#if OTHER_DOMAIN_VERSION
                        var rrVertex = crossSection.Components
                            .FirstOrDefault(x => x.IsTheComponent(crossSectSurf.name));
#endif
#if OTHER_DOMAIN_VERSION
                        if (rrVertex == null)
                        {
                            continue;
                        }
#endif

                        // A surface is used only when both its own name and its RRVertexName
                        // identify the same component; otherwise it is skipped.
                        var name = crossSectSurf.RRVertexName;
#if OTHER_DOMAIN_VERSION
                        if (!rrVertex.IsTheComponent(name))
                        {
                            continue;
                        }
#endif

                        var connections = crossSectSurf.RRVertexConnections;
                        // Surfaces without connection data add no detail, so a section where none
                        // have it passes an empty list on.
                        if (connections == null)
                        {
                            continue;
                        }

                        // The keys are the connection member names, so the detail carries
                        // elevationMain, elevationOverlap and elevationUnder under those exact
                        // names.
                        rrVertexDetail.Add(CreateCrossSectionDetail(crossSectSurf.name, new Dictionary<string, string>
                        {
                            { nameof(connections.elevationMain), connections.elevationMain },
                            { nameof(connections.elevationOverlap), connections.elevationOverlap },
                            { nameof(connections.elevationUnder), connections.elevationUnder }
                        }));
                    }
#endif

                    // Called for every matched section, even with an empty detail list.
                    CreateCrossSectionPointConnections(rrVertexDetail, crossSection, previousCrossSection);
                }

                // Set even when no matching section was found, so a name missing from the road
                // passes null as the previous section to the next one instead of skipping back to
                // an older match.
                previousCrossSection = crossSection;
            }
        }

        /// <summary>
        /// Styles and cross-sections are applied to alignments found by name, then the same display
        /// attributes are applied again to string lines found by station name.
        /// </summary>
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
                    // Cross-sections are resolved through the first alignment with this name only.
                    var alignment = alignments.FirstOrDefault();
                    if (alignment == null)
                    {
                        // Returning here also skips the string line styling below.
                        return;
                    }

                    if (AlignmentToFacilityPart.TryGetValue(alignment, out var facilityPart))
                    {
                        ProcessCrossSections(hexagonAlignment.CrossSect, facilityPart);
                    }
                }
            }

            // Runs even when no alignment matched the name, so string lines can be styled on their
            // own.
            if (!StringLines.TryGetValue(hexagonAlignment.staName, out var stringLineAlignments))
            {
                return;
            }

            if (hexagonAlignment.DisplayAttributes == null)
            {
                return;
            }

            ProcessStyle(stringLineAlignments, hexagonAlignment.DisplayAttributes);
        }

        private void ProcessHexagonStringLineLayers(HexagonLandXMLAlignmentsAlignment[] hexagonAlignments)
        {
            if (hexagonAlignments == null)
            {
                return;
            }

            // Entries without a layer fall back to the base layer; the set removes duplicate layer
            // names before they are registered.
#if OTHER_DOMAIN_VERSION
            base.ProcessHexagonStringLineLayers(
                hexagonAlignments.Select(_ => string.IsNullOrEmpty(_.layer) ? BaseLayerName : _.layer).ToHashSet());
#endif
        }

        private void ProcessInfrastructures()
        {
            HexagonLandXMLAlignments[] hexagonAlignments = rawHexagonLandXml?.Alignments;

            // Without an Alignments element, already collected facility parts are still handled by
            // the degenerated path; with none, nothing happens.
            if (hexagonAlignments == null)
            {
                if (FacilityParts.Count > 0)
                {
                    ProcessDegeneratedHexagonAlignments();
                }

                return;
            }

            foreach (var hexagonAlignment in hexagonAlignments)
            {
                var alignments = hexagonAlignment.Items;

                if (alignments != null)
                {
                    for (var i = 0; i < alignments.Length; i++)
                    {
                        var alignment = alignments[i];
                        ProcessHexagonAlignment(alignment);
                    }
                }

                // Called for every Alignments element, including ones whose Items is null, which
                // the callee ignores.
                ProcessHexagonStringLineLayers(alignments);
            }
        }

        /// <summary>
        /// Any value not listed, including unknown, maps to UNKNOWN.
        /// </summary>
        private static Dom.Tps.ATRMode ToAtrMode(HeXml.V11.ATRMode hexagonAtrMode)
        {
            switch (hexagonAtrMode)
            {
                case HeXml.V11.ATRMode.ATRon:
                    return Dom.Tps.ATRMode.On;
                case HeXml.V11.ATRMode.ATRoff:
                    return Dom.Tps.ATRMode.Off;
                case HeXml.V11.ATRMode.ATRlock:
                    return Dom.Tps.ATRMode.Lock;
                case HeXml.V11.ATRMode.unknown:
                default:
                    return Dom.Tps.ATRMode.Unknown;
            }
        }

        /// <summary>
        /// Unlisted values fall back to UNKNOWN, the same as the explicit unknown case; none keeps
        /// its own NONE value.
        /// </summary>
        private static EDMKind ToEdmKind(EDMType hexagonEdmKind)
        {
            switch (hexagonEdmKind)
            {
                case EDMType.reflector:
                    return EDMKind.Reflector;
                case EDMType.reflectorless:
                    return EDMKind.Reflectorless;
                case EDMType.longRange:
                    return EDMKind.LongRange;
                case EDMType.unknown:
                    return EDMKind.Unknown;
                case EDMType.none:
                    return EDMKind.None;
                default:
                    return EDMKind.Unknown;
            }
        }

        /// <summary>
        /// Each mode maps one to one; any value not listed becomes UNKNOWN.
        /// </summary>
        private static Dom.Tps.EDMMode ToEdmMode(HeXml.V11.EDMMode hexagonEdmMode)
        {
            switch (hexagonEdmMode)
            {
                case HeXml.V11.EDMMode.standard:
                    return Dom.Tps.EDMMode.Standard;
                case HeXml.V11.EDMMode.fast:
                    return Dom.Tps.EDMMode.Fast;
                case HeXml.V11.EDMMode.tracking:
                    return Dom.Tps.EDMMode.Tracking;
                case HeXml.V11.EDMMode.rapidtracking:
                    return Dom.Tps.EDMMode.RapidTracking;
                case HeXml.V11.EDMMode.averaging:
                    return Dom.Tps.EDMMode.Averaging;
                case HeXml.V11.EDMMode.syncrotrack:
                    return Dom.Tps.EDMMode.SynchroTrack;
                case HeXml.V11.EDMMode.precise:
                    return Dom.Tps.EDMMode.Precise;
                default:
                    return Dom.Tps.EDMMode.Unknown;
            }
        }

        /// <summary>
        /// Item1Distance maps to weighting by distance and Item1Distance2 to weighting by target;
        /// any other value falls back to distance.
        /// </summary>
        private static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(
            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            switch (hexagonHelmertHgtMethod)
            {
                case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance:
                    return FreeStationHeightWeightingKind.ByDistance;
                case HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod.Item1Distance2:
                    return FreeStationHeightWeightingKind.BY_TARGET;
                default:
                    return FreeStationHeightWeightingKind.ByDistance;
            }
        }

        /// <summary>
        /// Standard resection is solved as Helmert and Robust as robust; any other value falls back
        /// to Helmert.
        /// </summary>
        private static FreeStationSolutionKind ToFreeStationSolutionKind(ResectionType resectionType)
        {
            switch (resectionType)
            {
                case ResectionType.Standard:
                    return FreeStationSolutionKind.HELMERT;
                case ResectionType.Robust:
                    return FreeStationSolutionKind.Robust;
                default:
                    return FreeStationSolutionKind.HELMERT;
            }
        }

        /// <summary>
        /// The 1d, 2d and 3d usages map to height, position, and position with height; none and any
        /// unlisted value become UNKNOWN.
        /// </summary>
        private static Dom.Tps.Applications.FreeStationTargetUsage ToFreeStationTargetUsage(UseKind useKind)
        {
            switch (useKind)
            {
                case UseKind.Item1d:
                    return Dom.Tps.Applications.FreeStationTargetUsage.Height;
                case UseKind.Item2d:
                    return Dom.Tps.Applications.FreeStationTargetUsage.Position;
                case UseKind.Item3d:
                    return Dom.Tps.Applications.FreeStationTargetUsage.PositionAndHeight;
                default:
                case UseKind.none:
                    return Dom.Tps.Applications.FreeStationTargetUsage.Unknown;
            }
        }

        /// <summary>
        /// A resection becomes a free station, a single known backsight a reference point and
        /// multiple backsights extended reference points; orientateLine is mapped to Leveling.
        /// Anything else is Unknown.
        /// </summary>
        private static TPSSetupMethod ToTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
        {
            switch (hexagonTpsSetupMethod)
            {
                case TPSSetupMethodType.setOrientation:
                    return TPSSetupMethod.OrientationSet;
                case TPSSetupMethodType.knownBacksight:
                    return TPSSetupMethod.RefPoint;
                case TPSSetupMethodType.multipleBacksights:
                    return TPSSetupMethod.ExtendedRefPoints;
                case TPSSetupMethodType.heightTransfer:
                    return TPSSetupMethod.HeightTransfer;
                case TPSSetupMethodType.resection:
                    return TPSSetupMethod.FreeStation;
                case TPSSetupMethodType.orientateLine:
                    return TPSSetupMethod.Leveling;
                case TPSSetupMethodType.unknown:
                default:
                    return TPSSetupMethod.Unknown;
            }
        }

    }
}
