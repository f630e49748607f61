using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Properties;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Resources = Alrinor.Sprout.Workspace.Properties.Resources;
using ICrossSection = Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXmlFileImport : LandXmlFile
    {
        /// <summary>
        /// Pairs the horizontal geometry of an alignment with its vertical alignments. The result
        /// is null when alignment is null. It holds only the original alignment, untouched, when
        /// there are no vertical alignments. Otherwise it holds one pair per name group, or one
        /// pair per piece of the horizontal alignment when splitting works.
        /// </summary>
        protected static List<Alignment> AssignVerticalAlignments(Alignment alignment, IReadOnlyCollection<IVerticalAlignment> verticalAlignments)
        {
            if (alignment == null)
                return null;

            var alignments = new List<Alignment>();

            if ((verticalAlignments != null) && (verticalAlignments.Count > 0))
            {
                // Cluster the vertical alignments by name because there may be more than one horizontal or vertical element with the same name...
                var dictionary = new StringIdDictionary<IdentitySet<IVerticalAlignment>>();
                foreach (var verticalAlignment in verticalAlignments)
                {
                    // A null name is grouped under the empty string, so every unnamed vertical
                    // alignment falls into one group.
                    var alignmentSet = dictionary.GetOrAdd(verticalAlignment.Name ?? string.Empty, key => new IdentitySet<IVerticalAlignment>());

                    // Only attempt merging if there is a unique vertical alignment (i.e., Vertical and Profile element Tags match).
                    if ((alignmentSet.Count == 0) || (alignmentSet.Count > 1) || !TryMergeVerticalAlignments(alignmentSet.FirstOrDefault(), verticalAlignment))
                        alignmentSet.AddIfNotNull(verticalAlignment);
                }

                // This checks the input count, not the number of groups, so a single vertical
                // alignment never triggers partitioning.
                if (verticalAlignments.Count == 1)
                {
                    // We are only dealing with the default vertical alignment...
                    dictionary.Values.ForEach(alignmentSet => alignments.Add(CreateAlignment(alignment, alignmentSet.FirstOrDefault())));
                }
                else
                {
                    // Split the horizontal alignment into segments by PI's (simple curves and/or compound curves are OK)...
                    var horizontalSubAlignments = alignment.Horizontal.Partition().ToList();
                    // With fewer than two pieces there is nothing to split, so each name group is
                    // paired with the whole horizontal alignment.
                    if (horizontalSubAlignments.Count < 2)
                        dictionary.Values.ForEach(alignmentSet => alignments.Add(CreateAlignment(alignment, alignmentSet.FirstOrDefault())));
                    else
                    {
                        // If any vertical alignment cannot be placed on a piece, every split pair
                        // built so far is discarded. This keeps the result from mixing split pairs
                        // with whole-alignment pairs.
                        var success = true;
                        var separatedAlignments = new List<Alignment>();
                        foreach (var alignmentSet in dictionary.Values)
                        {
                            foreach (var alignmentMember in alignmentSet)
                            {
                                // Only the start distance of the first vertical segment is used to
                                // choose the piece. A vertical alignment that spans several pieces
                                // is paired with the piece where it begins.
                                var segmentDetail = alignmentMember.Segments.FirstOrDefault();
                                // Vertical alignments with no geometry or no start distance are
                                // skipped. They do not cause a fallback, so they are simply
                                // dropped from the split result.
                                if (segmentDetail?.Geometry == null)
                                    continue;

                                var distanceAlong = segmentDetail.Geometry.StartDistanceAlong;
                                if (double.IsNaN(distanceAlong))
                                    continue;

                                // Both ends of the range are inclusive, so a start exactly on a
                                // boundary matches the earlier piece. For example, with pieces at
                                // 0..100 and 100..250, a start of 100 picks the first piece.
#if OTHER_DOMAIN_VERSION
                                var partition = horizontalSubAlignments.FirstOrDefault(p => { return (distanceAlong >= p.First) && (distanceAlong <= (p.First + p.Second.Length)); });
#endif
#if OTHER_DOMAIN_VERSION
                                if ((partition == null) || (partition.Second.Segments.Count <= 0))
                                {
                                    success = false;
                                    break;
                                }
#endif

                                // The piece is copied so the shared partition is not changed. It
                                // keeps the parent's name, description, time and state.
#if OTHER_DOMAIN_VERSION
                                var verticalPI = new HorizontalAlignment((HorizontalAlignment)partition.Second) { Name = alignment.Horizontal.Name, Description = alignment.Horizontal.Description, DateTime = alignment.Horizontal.DateTime, State = alignment.Horizontal.State };
#endif
                                // The first segment's offset becomes the new alignment's start
                                // distance, and then every offset is cleared. The station is
                                // therefore carried by the alignment, not by the segments.
#if OTHER_DOMAIN_VERSION
                                var startDistanceAlong = verticalPI.Segments[0].DeltaStartDistanceAlong;
#endif
#if OTHER_DOMAIN_VERSION
                                verticalPI.Segments.ForEach(p => ((HorizontalAlignmentSegment)p).DeltaStartDistanceAlong = 0.0);
#endif

                                // Make sure the PI is closed (update its shape)...
#if OTHER_DOMAIN_VERSION
                                verticalPI.Shape = ShapeBuilder.CreateCurve(verticalPI);
#endif
#if OTHER_DOMAIN_VERSION
                                separatedAlignments.Add(CreateAlignment(new Alignment(alignment) { StartDistanceAlong = startDistanceAlong, Horizontal = verticalPI }, alignmentMember)); // Create the new alignment pair...
#endif
                            }
                        }

                        if (success)
                            alignments.AddRange(separatedAlignments);
                        else
                            dictionary.Values.ForEach(alignmentSet => alignments.Add(CreateAlignment(alignment, alignmentSet.FirstOrDefault()))); // We are only dealing with the default vertical alignment...
                    }
                }
            }
            else
                alignments.Add(alignment);

            return alignments;
        }

        /// <summary>
        /// This is rise over run between two stations. Equal stations give infinity or NaN, and
        /// nothing here guards against that. For example, (0, 10) to (100, 12) gives 0.02.
        /// </summary>
        protected static double CalculateGrade(double stationIn, double elevationIn, double stationOut, double elevationOut)
        {
            return (elevationOut - elevationIn) / (stationOut - stationIn);
        }

        /// <summary>
        /// Links points of matching components, by component name and point name. "Previous"
        /// connections go from the earlier section's point to this section's point. "Next"
        /// connections have no target and are added to this section's points. Afterwards, redundant
        /// links on the previous section are cleared.
        /// </summary>
        protected static void CreateCrossSectionPointConnections(IReadOnlyCollection<CrossSectionDetail> crossSectionDetails, ICrossSection crossSection, ICrossSection previousCrossSection)
        {
            if ((crossSectionDetails == null) || (crossSectionDetails.Count == 0))
                return;

            if (crossSection == null)
                return;

#if OTHER_DOMAIN_VERSION
            foreach (var crossSectionDetail in crossSectionDetails.Where(p => p.HasPointConnections))
            {
                var crossSectionComponent = crossSection.Components.FirstOrDefault(p => string.Equals(p.Name, crossSectionDetail.Name));
                if (crossSectionComponent?.Points == null || crossSectionComponent.Points.Count == 0)
                    continue;

                // Build list of cross-section points
                var namedPoints = new Dictionary<string, ICrossSectionPoint>();
                foreach (var point in crossSectionComponent.Points)
                    namedPoints.TryAdd(point.Name, point);

                var previousNamedPoints = new Dictionary<string, ICrossSectionPoint>();
                if (previousCrossSection != null)
                {
                    var previousCrossSectionComponent = previousCrossSection.Components.FirstOrDefault(p => string.Equals(p.Name, crossSectionDetail.Name));
                    if (previousCrossSectionComponent?.Points != null && previousCrossSectionComponent.Points.Count > 0)
                        foreach (var point in previousCrossSectionComponent.Points)
                            previousNamedPoints.TryAdd(point.Name, point);
                }

                foreach (var vertexConnection in crossSectionDetail.CrossSectionVertexConnections)
                {
                    switch (vertexConnection.ConnectionKind)
                    {
                        case CrossSectionPointConnectionKind.PreviousCrossSection:
                            // Either side having no named points means no link can be resolved, so
                            // the whole connection is skipped.
                            if (previousNamedPoints.Count != 0 && namedPoints.Count != 0)
                            {
                                var vertices = vertexConnection.GetVertexConnections();
                                if (vertices != null)
                                {
                                    foreach (var vertex in vertices)
                                    {
                                        if (previousNamedPoints.TryGetValue(vertex.First, out var fromPoint) && namedPoints.TryGetValue(vertex.Second, out var toPoint))
                                        {
                                            if (fromPoint.Connections == null)
                                                fromPoint.Connections = new List<ICrossSectionPointConnection>();

                                            fromPoint.Connections.Add(new CrossSectionPointConnection() { ConnectionKind = vertexConnection.ConnectionKind, To = toPoint });
                                        }
                                    }
                                }
                            }

                            break;
                        case CrossSectionPointConnectionKind.NextCrossSection:
                            var verticies = vertexConnection.GetVertexConnections();
                            if (verticies != null)
                            {
                                foreach (var vertex in verticies)
                                {
                                    if (namedPoints.TryGetValue(vertex.First, out var point))
                                    {
                                        if (point.Connections == null)
                                            point.Connections = new List<ICrossSectionPointConnection>();

                                        // The target is left unset here. It is resolved from the
                                        // next section as a "previous" link when that section is
                                        // processed.
                                        point.Connections.Add(new CrossSectionPointConnection() { ConnectionKind = vertexConnection.ConnectionKind });
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
#endif

            // If all vertex connections of a connection kind (next cross-section) from the previous cross-sections are connected to a vertex in this cross-section with the same name, remove the extraneous "next" connections...
            if (previousCrossSection != null)
            {
#if OTHER_DOMAIN_VERSION
                foreach (var previousCrossSectionComponent in previousCrossSection.Components.Where(p => p.HasPointConnections))
                {
                    var totalConnections = 0;
                    var nextConnections = 0;
                    // A point counts as redundant when it has exactly one link and that link
                    // targets a point with the same name. If every point in the component
                    // qualifies, the links are implied by name and are all cleared.
                    foreach (var point in previousCrossSectionComponent.Points.WhereNotNull())
                    {
                        if ((point.Connections != null) && (point.Connections.Count == 1) && (point.Connections[0].To != null) && string.Equals(point.Name, point.Connections[0].To.Name))
                            nextConnections++;

                        totalConnections++;
                    }

                    // An empty point list gives 0 == 0, which also clears the links, although
                    // there are none.
                    if (totalConnections == nextConnections)
                        foreach (var point in previousCrossSectionComponent.Points.WhereNotNull())
                            point.Connections = null;
                }
#endif
            }
        }

        protected static IHorizontalAlignmentSegment CreateHorizontalAlignmentSegment(ICurve curve)
        {
            if (curve != null)
            {
               // Each curve becomes one segment with zero offset. Collinear vertices are reduced
               // first.
#if OTHER_DOMAIN_VERSION
               return new HorizontalAlignmentSegment() { DeltaStartDistanceAlong = 0.0, Geometry = new HorizontalCurveSegment() { Curve = ShapeBuilder.ReduceCollinearityCurve(curve) } };
#endif
            }
            return null;
        }

        protected static IVerticalAlignment CreateVerticalAlignment(string name, string description, AlignmentState alignmentState, List<IVerticalCurveSegment> verticalCurveSegments)
        {
            // An empty name falls back to the generic vertical alignment label. The timestamp is
            // the local time of import.
            var verticalAlignment = new VerticalAlignment() { Name = !string.IsNullOrEmpty(name) ? name : Resources.EntityLabel_VerticalAlignment, Description = description, State = alignmentState, DateTime = DateTime.Now };
#if OTHER_DOMAIN_VERSION
            verticalAlignment.Segments.AddRange(VerticalAlignmentSegmentBuilder.Assemble(verticalCurveSegments.Select(p => new VerticalAlignmentSegment() { DeltaStartDistanceAlong = 0.0, Geometry = p })));
#endif

            // Make sure the vertical alignment is closed (update its shape)...
            if (verticalAlignment.Segments.Count > 0)
                verticalAlignment.Shape = ShapeBuilder.CreateCurve(verticalAlignment);

            return verticalAlignment;
        }

        /// <summary>
        /// Returns the feature whose curve is longest, or null when there are no curves or all have
        /// zero length. On equal lengths the first one wins because the comparison is strict.
        /// </summary>
        protected static IFeature GetCenterline(IEnumerable<IFeature> alignments)
        {
            IFeature centerlineFeature = null;
            double maxLen = 0.0;
            foreach (var alignment in alignments)
            {
                var curve = alignment.Shape as ICurve;
                if (curve != null)
                {
                    var len = curve.GetLength();
                    if (len > maxLen)
                    {
                        maxLen = len;
                        centerlineFeature = alignment;
                    }
                }
            }

            return centerlineFeature;
        }

        protected static List<string> GetCenterlineDefinition(Dictionary<string, List<string>> featureCodes)
        {
            var centerLineFeatureCode = RoadRunnerFields.GetCenterLineName(featureCodes.Keys.ToList());
            List<string> centerLine;
            // Returns null when no centerline code is recognised or the code has no list.
            return string.IsNullOrEmpty(centerLineFeatureCode) || !featureCodes.TryGetValue(centerLineFeatureCode, out centerLine) ? null : centerLine;
        }

        /// <summary>
        /// Fills in the grade and length of the preceding line only when they are missing (NaN),
        /// using the start of the next curve as the end point. Values that are already set are
        /// kept.
        /// </summary>
        protected static void ProcessVerticalLineSegment(VerticalLineSegment predecessorVerticalLineSegment, VerticalCurveSegment verticalCurveSegment)
        {
            if (predecessorVerticalLineSegment == null)
                return;

            // The line is read through its curve base type for its start station and height.
#if OTHER_DOMAIN_VERSION
            if (double.IsNaN(predecessorVerticalLineSegment.Grade))
                predecessorVerticalLineSegment.Grade = CalculateGrade(((VerticalCurveSegment)predecessorVerticalLineSegment).StartDistanceAlong, ((VerticalCurveSegment)predecessorVerticalLineSegment).StartHeight, verticalCurveSegment.StartDistanceAlong, verticalCurveSegment.StartHeight);
#endif
            if (double.IsNaN(((VerticalCurveSegment)predecessorVerticalLineSegment).HorizontalLength))
                predecessorVerticalLineSegment.HorizontalLength = verticalCurveSegment.StartDistanceAlong - predecessorVerticalLineSegment.StartDistanceAlong;
        }

        /// <summary>
        /// Renames points from a comma-separated list. The list count must equal the point count,
        /// and the component must be a template; otherwise nothing is changed and false is
        /// returned.
        /// </summary>
        protected static bool TryRenameCrossSectionPoints(ICrossSectionComponent crossSectionComponent, string rrVertexNames)
        {
            // The set holds only "0", so only a supplied name of "0" gets a generated sequential
            // name. All other names are used as given, including duplicates.
            var nameSet = new StringIdSet { "0" };
            List<string> rrVertexNameList;

            if ((rrVertexNames == null) || ((rrVertexNameList = rrVertexNames.Split(',').ToList()).Count != crossSectionComponent.Points.Count))
                return false;

            var crossSectionComponentTemplate = crossSectionComponent as ICrossSectionComponentTemplate;
            if (crossSectionComponentTemplate == null)
                return false;

            // Reset the point names (if there is no name, the point will not be persisted)...
            for (var i = 0; i < crossSectionComponent.Points.Count; i++)
                crossSectionComponent.Points[i].Name = ".0";

            // Rename points that are connected to vertices named in the rrVertexNames element...
            for (var j = 0; j < rrVertexNameList.Count; j++)
                crossSectionComponentTemplate.Points[j].Name = nameSet.Contains(rrVertexNameList[j]) ? NumberedNameBuilder.GetSequentialNameWithPrefix(rrVertexNameList[j], (ISet<string>)nameSet) : rrVertexNameList[j];

            return true;
        }
    }
}
