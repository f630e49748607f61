/*
 * Checks whether a cross-section's components connect consistently to the neighbouring
 * cross-sections. For each component of the current section it finds a matching component in the
 * previous and next sections. It then draws a 2D segment from each point to the point it links to,
 * using the point's explicit Connections or, when those are null, a point with the same Name in
 * the next component. Any proper crossing among these segments is an error, as is any point with
 * neither an outgoing link nor an incoming link from the previous component. The first error found
 * ends the check with true.
 */
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Provides extension methods to the CrossSection Implementation 
    /// </summary>
    public static class CrossSectionExtensions
    {
        /// <summary>
        /// Shared tolerance for the parallel test and for deciding that two segment end points
        /// coincide.
        /// </summary>
        private const double Tolerance = 1e-12;

        /// <summary>
        /// Determines whether the current <paramref name="current"/> has connection errors with the given previous <paramref name="previous"/> and next <paramref name="next"/> cross-section.
        /// </summary>
        /// <param name="current">the current cross-section.</param>
        /// <param name="previous">the previous cross-section.</param>
        /// <param name="next">the next cross-section.</param>
        /// <returns>true, if the current <paramref name="current"/> has connection errors with the given previous <paramref name="previous"/> and next <paramref name="next"/> cross-section.</returns>
        public static bool HasConnectionErrors(this ICrossSection current, ICrossSection previous, ICrossSection next)
        {
            // A missing section has nothing to check and reports no errors.
            if (current is null)
            {
                return false;
            }

            // With no neighbour on either side there is nothing to connect to, so the check
            // passes.
            if (previous is null && next is null)
            {
                return false;
            }

            for (int index = 0; index < current.Components.Count; index++)
            {
                var currentComponent = current.Components[index];

                ICrossSectionComponent? previousComponent;
                ICrossSectionComponent? nextComponent;
                // Components with the default side are paired by index; for example, index 2 pairs
                // with next's component at index 2, or with null when next has only two
                // components.
                if (currentComponent.Side == default(SideOfAlignment))
                {
                    nextComponent = next is null
                        ? null
                        : next.Components.Count > index
                            ? next.Components[index]
                            : null;

                    previousComponent = previous is null
                        ? null
                        : previous.Components.Count > index
                            ? previous.Components[index]
                            : null;
                }
                else
                {
                    // Other components are paired by equal Side, SidePosition and RoadElement,
                    // taking the first match in each neighbour, or null when none matches.
                    nextComponent = next is null
                        ? null
                        : next.Components.FirstOrDefault(c => c.Side == currentComponent.Side && c.SidePosition == currentComponent.SidePosition && c.RoadElement == currentComponent.RoadElement);

                    previousComponent = previous is null
                        ? null
                        : previous.Components.FirstOrDefault(c => c.Side == currentComponent.Side && c.SidePosition == currentComponent.SidePosition && c.RoadElement == currentComponent.RoadElement);
                }

                // Segments accepted so far for this component, each new segment being tested
                // against all of them; the list is rebuilt per component, so links of different
                // components are never compared.
                List<Segment2> segments = new();

                // Part 1)
                // All points of Components[i] must always have some output to next CrossSection
                var pointSet = currentComponent.Points
                    .ToHashSet();

                foreach (var point in currentComponent.Points)
                {
                    // A non-null Connections list takes precedence over name matching, and a point
                    // with an empty list stays unconnected unless Part 2 reaches it.
                    if (point.Connections is not null)
                    {
                        if (point.Connections.Any())
                        {
                            pointSet.Remove(point);
                        }

                        // Each connection gives a segment from the point to its target; the cast
                        // to IPoint2 throws if either point does not implement it.
                        foreach (var connection in point.Connections)
                        {
                            var segment1 = new Segment2((IPoint2)point, (IPoint2)connection.To);

                            // Connection segments must not cross any segment found before
                            foreach (var segment2 in segments)
                            {
                                if (!Segment2.Intersects(segment1, segment2))
                                {
                                    continue;
                                }

                                // No parallel segments allowed
                                var dir1 = segment1.Direction;
                                var dir2 = segment2.Direction;
                                // Parallel segments, including overlapping collinear ones, are not
                                // counted as crossings.
                                if (Vector2D.AreParallel(ref dir1, ref dir2, Tolerance))
                                {
                                    continue;
                                }

                                // Segments sharing an end point do not cross
                                if (Vector2D.AlmostEqual(segment1.P0, segment2.P0, Tolerance)
                                    || Vector2D.AlmostEqual(segment1.P0, segment2.P1, Tolerance)
                                    || Vector2D.AlmostEqual(segment1.P1, segment2.P0, Tolerance)
                                    || Vector2D.AlmostEqual(segment1.P1, segment2.P1, Tolerance))
                                {
                                    // Touching at a shared end point within Tolerance is allowed,
                                    // so several links leaving one point or meeting at one target
                                    // pass.
                                    continue;
                                }

                                // Only a proper crossing reaches here, for example (0,0)-(1,1)
                                // against (0,1)-(1,0), which meet at (0.5,0.5).
                                return true;
                            }

                            segments.Add(segment1);
                        }

                        // Skips the name-based lookup below for points that carry explicit
                        // connections.
                        continue;
                    }

                    // Without a next component the point has no outgoing link and can only be
                    // cleared by Part 2.
                    if (nextComponent is null)
                    {
                        continue;
                    }

                    // Without explicit connections, a point links to the first point in the next
                    // component with the same Name.
                    var connectedPointInNextComponent = nextComponent.Points.FirstOrDefault(n => n.Name == point.Name);
                    if (connectedPointInNextComponent is null)
                    {
                        // When no name matches, the whole method returns at once: true if the two
                        // components have different point counts, false if they have the same
                        // count, with no later points or components checked.
                        return nextComponent.Points.Count != currentComponent.Points.Count;
                    }

                    // Same crossing test as for explicit connections, against all segments
                    // gathered so far.
                    var segment = new Segment2((IPoint2)point, (IPoint2)connectedPointInNextComponent);

                    // Test for intersecting segments
                    foreach (var other in segments)
                    {
                        if (!Segment2.Intersects(segment, other))
                        {
                            continue;
                        }

                        // No parallel segments allowed
                        var dir1 = segment.Direction;
                        var dir2 = other.Direction;
                        if (Vector2D.AreParallel(ref dir1, ref dir2, Tolerance))
                        {
                            continue;
                        }

                        // Segments sharing an end point do not cross
                        if (Vector2D.AlmostEqual(segment.P0, other.P0, Tolerance)
                            || Vector2D.AlmostEqual(segment.P0, other.P1, Tolerance)
                            || Vector2D.AlmostEqual(segment.P1, other.P0, Tolerance)
                            || Vector2D.AlmostEqual(segment.P1, other.P1, Tolerance))
                        {
                            continue;
                        }

                        return true;
                    }

                    // Only after passing the crossing test is the point marked connected and its
                    // segment kept for later comparisons.
                    pointSet.Remove(point);
                    segments.Add(segment);
                }

                // Part 2)
                // Points reached from the previous cross-section count as connected
                if (previousComponent is not null)
                {
                    // Clears points of the current component that the previous component links
                    // into, through explicit Connections targets or by equal Name.
                    foreach (var point in previousComponent.Points)
                    {
                        if (point.Connections is not null)
                        {
                            foreach (var connection in point.Connections)
                            {
                                // Removal relies on targets comparing equal to objects in the
                                // current point set; any other target leaves the set unchanged.
                                pointSet.Remove(connection.To);
                            }
                        }
                        else
                        {
                            var connectedPointInCurrentComponent = currentComponent.Points.FirstOrDefault(n => n.Name == point.Name);
                            if (connectedPointInCurrentComponent is not null)
                            {
                                pointSet.Remove(connectedPointInCurrentComponent);
                            }
                        }
                    }
                }

                // A point still in the set has neither an outgoing nor an incoming link, so the
                // section is reported as faulty.
                if (pointSet.Count > 0)
                {
                    return true;
                }
            }
            // Every component passed both parts.
            return false;
        }
    }
}
