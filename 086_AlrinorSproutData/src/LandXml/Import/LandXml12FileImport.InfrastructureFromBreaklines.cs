using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Builds breakline alignments only for surfaces that carry no points in their first
        /// Definition; a surface with a non-empty point list is skipped entirely.
        /// </summary>
        private void CreateInfrastructureFromBreaklines(DataContext context)
        {
#if OTHER_DOMAIN_VERSION
            foreach (Surface item in RawLandXml.Items.OfType<Surfaces>().SelectMany((Surfaces surfaces) => surfaces))
            {
                Definition definition = item.Definition.OfType<Definition>().FirstOrDefault();
                P[] pnts = definition?.Pnts;

                // A null Definition or empty Pnts array falls through, so breaklines are read only
                // from surfaces without point data.
                if (pnts != null && pnts.Length != 0)
                    continue;

                IEnumerable<Breakline> items = item.Items.OfType<SourceData>()
                    .Where((SourceData sourceData) => sourceData.Item != null)
                    .SelectMany((SourceData sourceData) => sourceData.Item)
                    .OfType<Breaklines>()
                    .Where((Breaklines breaklines) => breaklines.Breakline != null)
                    .SelectMany((Breaklines breaklines) => breaklines.Breakline);

                Dictionary<string, List<IAlignment>> dictionary = new Dictionary<string, List<IAlignment>>();
                foreach (Breakline breakline in items)
                {
                    // Only breaklines given as a 3D point list are converted; every other item
                    // kind is ignored.
                    if (breakline.ItemElementName != ItemChoiceType.PntList3D)
                        continue;

                    // The name is the grouping key used to join pieces, so unnamed breaklines are
                    // dropped rather than merged under an empty key.
                    if (string.IsNullOrWhiteSpace(breakline.name))
                        continue;

                    // Points are reduced with a chord tolerance before use; the point count
                    // checked below is the count after this reduction.
                    LineSegmentStrip lineSegmentStrip = LineSegmentStrip.CreateWithMaximalChordTolerance(ParsePntList3D((string)breakline.Item), 0.001, 1.0);

                    // A strip needs at least two points to form a segment; a breakline with zero
                    // or one point is discarded.
                    if (lineSegmentStrip.Points.Count < 2)
                        continue;

                    Alignment alignment = new Alignment
                    {
                        AlignmentFlags = AlignmentFlags.Breakline
                    };

                    alignment.FeatureId = breakline.name;
                    alignment.Description = breakline.desc;
                    alignment.Alignment3D = new Alignment3D(lineSegmentStrip);
                    alignment.Source = DataSource;
                    alignment.CreationTime = DateTime.Now;
                    Alignment value = alignment;
                    // Pieces are grouped by name in arrival order, and only the last piece of a
                    // group is a candidate for joining.
                    List<IAlignment> orAdd = dictionary.GetOrAdd(value.FeatureId, () => new List<IAlignment>());
                    if (orAdd.Count > 0)
                    {
                        IAlignment previousAlignment = orAdd.LastOrDefault();
                        LineSegmentStrip previousStrip = previousAlignment?.GetAlignment3D() as LineSegmentStrip;
                        // Joining requires the new piece to start exactly on the last point of the
                        // previous piece in 3D; a gap, or a match with an earlier piece, starts a
                        // new alignment under the same name.
                        if (previousStrip != null && lineSegmentStrip.GetStartPoint().Equals3D(previousStrip.Points.Last()))
                        {
                            // The first point is skipped because it duplicates the previous
                            // strip's end point. The previous strip is extended in place, and the
                            // new Alignment built above is discarded.
                            previousStrip.AddRange(lineSegmentStrip.Points.Skip(1));
                            continue;
                        }
                    }

                    orAdd.Add(value);
                }

                // Surfaces that yield no named, usable breakline add no infrastructure.
                if (dictionary.Count == 0)
                    continue;

                // All groups are flattened into one list under the surface's name and description,
                // so pieces that could not be joined stay separate alignments.
                AddInfrastructureComponents(context, dictionary.Values.SelectMany((List<IAlignment> list) => list).ToList(), item.name, item.desc);
            }
#endif
        }

        private void CreateRoadElementComponents(List<IAlignment> alignments, List<IAlignment> stringLines, List<V12.Feature> rrStringlineLayersItems, List<ICrossSection> crossSections, out List<IAlignment> newRoadCenterlines, out List<IAlignment> stringLinesByCrossSections, out List<IRoadElement> newRoadElements)
        {
            // Centerlines are collected in an identity set because several string-line layers can
            // reference the same centerline object. Adding it twice keeps one entry.
            IdentitySet<IAlignment> identitySet = new IdentitySet<IAlignment>();
            newRoadElements = new List<IRoadElement>();
            stringLinesByCrossSections = new List<IAlignment>();
            Dictionary<string, IList<Alrinor.Sprout.Dom.Infrastructure.Alignment>> centerlines = new Dictionary<string, IList<Alrinor.Sprout.Dom.Infrastructure.Alignment>>();
            foreach (IAlignment alignment in alignments)
            {
                // The cast assumes every incoming centerline is the concrete Alignment type.
                // Alignments that share a FeatureId are kept together in one list.
#if OTHER_DOMAIN_VERSION
                centerlines.GetOrAdd(alignment.FeatureId, () => new List<Alignment>()).Add((Alignment)alignment);
#endif
            }

            Dictionary<string, IList<Alrinor.Sprout.Dom.Infrastructure.Alignment>> stringlines = new Dictionary<string, IList<Alrinor.Sprout.Dom.Infrastructure.Alignment>>();
            foreach (IAlignment stringLine in stringLines)
            {
#if OTHER_DOMAIN_VERSION
                stringlines.GetOrAdd(stringLine.FeatureId, () => new List<Alignment>()).Add((Alignment)stringLine);
#endif
            }

            // Only layers with the road string-line code define road elements. Their value is a
            // comma-separated list of names, trimmed before splitting.
#if OTHER_DOMAIN_VERSION
            foreach (V12.Feature item in rrStringlineLayersItems.Where((V12.Feature stringlineLayer) => stringlineLayer.code == StringLine.LrStringLineCode))
            {
                CreateRoadElementComponents(item.Value.Trim().Split(','), GetStringLineLayers(item), centerlines, stringlines, crossSections, out List<IAlignment> components, out List<IAlignment> stringLinesComponent, out List<IRoadElement> components2);
                // Each result list may be null, and its entries may be null; both are filtered
                // before merging.
                if (components != null)
                {
                    identitySet.AddRange(components.WhereNotNull());
                }

                if (components2 != null)
                {
                    newRoadElements.AddRange(components2.WhereNotNull());
                }

                if (stringLinesComponent != null)
                {
                    stringLinesByCrossSections.AddRange(stringLinesComponent.WhereNotNull());
                }
            }
#endif

            newRoadCenterlines = identitySet.ToList();
        }

#if OTHER_DOMAIN_VERSION
        private IVerticalAlignment CreateVerticalAlignment(ProfAlign profAlign)
        {
            if (profAlign?.Items == null || profAlign.Items.Length == 0)
            {
                return null;
            }

            List<IVerticalCurveSegment> list = new List<IVerticalCurveSegment>();
            // The running station values start as NaN, meaning no segment has been placed yet.
            // They are threaded by ref so each element continues from the previous one.
            double segmentStation = double.NaN;
            double numStation = double.NaN;
            for (int i = 0; i < profAlign.Items.Length; i++)
            {
                object obj = profAlign.Items[i];
                if (obj is PVI pVI)
                {
                    AddVerticalLineSegment(pVI.Text, list, ref segmentStation, ref numStation);
                }
                else if (obj is CircCurve circCurve)
                {
                    // A curve whose intersection text cannot be parsed is skipped without adding a
                    // segment.
                    if (TryParsePointOfVerticalIntersectionValue(circCurve.Text, out double pviStation, out double pviElevation))
                    {
                        // Curves are passed the following item, or null when they are last, so the
                        // segment can be sized toward the next intersection.
#if OTHER_DOMAIN_VERSION
                        AddVerticalArcSegment(circCurve.radius.ToDistance(LinearUnit), circCurve.length.ToDistance(LinearUnit), pviStation, pviElevation, (profAlign.Items.length > i + 1) ? profAlign.Items[i + 1] : null, list, ref segmentStation, ref numStation);
#endif
                    }
                }
                else if (obj is ParaCurve paraCurve)
                {
                    if (TryParsePointOfVerticalIntersectionValue(paraCurve.Text, out double pviStation, out double pviElevation))
                    {
#if OTHER_DOMAIN_VERSION
                        AddVerticalParabolicArcSegment(paraCurve.length.ToDistance(LinearUnit), pviStation, pviElevation, (profAlign.Items.length > i + 1) ? profAlign.Items[i + 1] : null, list, ref segmentStation, ref numStation);
#endif
                    }
                }
                else if (obj is UnsymParaCurve unsymParaCurve)
                {
                    if (TryParsePointOfVerticalIntersectionValue(unsymParaCurve.Text, out double pviStation, out double pviElevation))
                    {
                        AddVerticalParabolicArcSegment(unsymParaCurve.lengthIn.ToDistance(LinearUnit), unsymParaCurve.lengthOut.ToDistance(LinearUnit), pviStation, pviElevation, (profAlign.Items.Length > i + 1) ? profAlign.Items[i + 1] : null, list, ref segmentStation, ref numStation);
                    }
                }
            }

            // The state defaults to Normal when the file does not specify one.
#if OTHER_DOMAIN_VERSION
            return CreateVerticalAlignment(profAlign.name, profAlign.desc, profAlign.stateSpecified ? MapAlignmentState(profAlign.state) : AlignmentState.Normal, list);
#endif
        }
#endif

        private StringIdSet GetCenterlineDefinition(List<V12.Feature> rrStringlineLayersItems)
        {
            // Starts from the default centerline definition, then adds names from each road
            // string-line layer. A null feature list returns the default alone.
            StringIdSet stringIdSet = GetCenterlineDefinition();
            if (rrStringlineLayersItems != null)
            {
#if OTHER_DOMAIN_VERSION
                foreach (V12.Feature item in rrStringlineLayersItems.Where((V12.Feature stringlineLayer) => stringlineLayer.code == StringLine.LrStringLineCode))
                {
                    List<string> centerlineDefinition = GetCenterlineDefinition(GetStringLineLayers(item));
                    if (centerlineDefinition != null)
                    {
                        stringIdSet.AddRange(centerlineDefinition);
                    }
                }
#endif
            }

            return stringIdSet;
        }
    }
}
