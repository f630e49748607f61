using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Triangulation.Delaunay;

namespace Alrinor.Sprout.Geometry.Triangulation.Sets
{
    /// <summary>
    /// Constrained point set for triangulation, basically a collection of indexed line segments
    /// for the triangles to use as constraints.
    /// </summary>
    public sealed class ConstrainedPointSet : PointSet
    {
        /// <summary>
        /// The edges.
        /// </summary>
        private readonly HashSet<IndexedLineSegment> edges;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstrainedPointSet"/> class.
        /// </summary>
        /// <param name="maximumError">
        /// The maximum error.
        /// </param>
        public ConstrainedPointSet(double maximumError = 1e-12)
            : base(maximumError)
        {
            // The symmetric comparer treats (a, b) and (b, a) as the same edge, so a segment added
            // in either direction is stored once and found by lookups in either direction.
            this.edges = new HashSet<IndexedLineSegment>(new IndexedLineSegment.SymmetricComparer());
        }
        
        /// <summary>
        /// Gets the constrained edges.
        /// </summary>
        public IEnumerable<IndexedLineSegment> ConstrainedEdges
        {
            get
            {
                return this.edges;
            }
        }

        /// <summary>
        /// Gets the triangulation mode.
        /// </summary>
        public override TriangulationMode TriangulationMode
        {
            get
            {
                return TriangulationMode.Constrained;
            }
        }

        /// <summary>
        /// Adds a breakline.
        /// Organizes polyline vertices into constrained triangulation points.
        /// </summary>
        /// <param name="vertices">
        /// The polyline vertices. Note that points may be duplicated for smooth joints.
        /// </param>
        public void AddBreakline(IEnumerable<IPoint3> vertices)
        {
            // A null sequence is rejected, while an empty sequence adds no edges.
            if (vertices == null) throw new ArgumentNullException(nameof(vertices));

            TriangulationPoint lastPointIn = null;
            foreach (var vertex in vertices)
            {
                // A vertex not already in the point set breaks the chain, so no edge is made
                // across the gap between the vertices before and after it.
                if (!this.DistinctPointSet.TryGetValue(vertex, out var pointIn))
                {
                    lastPointIn = null;
                    continue;
                }

                if (lastPointIn != null)
                {
                    // Combine last and current points into an edge.
                    this.edges.Add(new IndexedLineSegment(lastPointIn.Index, pointIn.Index));
                }

                lastPointIn = pointIn;
            }
        }

        /// <summary>
        /// Add all of the control curve vertices to the <see cref="ConstrainedPointSet"/>.
        /// Organizes the control curve vertices into <see cref="TriangulationPoint"/> instances.
        /// </summary>
        /// <param name="vertices"></param>
        /// <param name="group">Contributions to the constrained point set that have the same group are considered part of the same feature when trimming. If a group is not explicitly defined then each group is initialized with the order of addition.</param>
        public void AddCurve(IEnumerable<IPoint3> vertices, int group = -1)
        {
            if (vertices == null) throw new ArgumentNullException(nameof(vertices));

            var vertexList = vertices.ToList();
            // New points are numbered from the current count. For example, with 10 points already
            // present, three new distinct vertices get indices 10, 11 and 12. An entry still
            // marked -1 is new, and any other index is kept, so a repeated vertex reuses its
            // earlier index.
            var index = this.DistinctPointSet.Count;
            this.DistinctPointSet.AddRange(vertexList
                .Select(point => new KeyValuePair<Contracts.IPoint2, TriangulationPoint>(point, new TriangulationPoint(point) { Index = -1, Group = group })));

            var controlVertices = vertexList
                .Select(point =>
                {
                    var pointOut = this.DistinctPointSet[point];
                    if (pointOut.Index < 0)
                    {
                        pointOut.Index = index++;
                    }
                    else if (!ReferenceEquals(pointOut.Point, point) && !double.IsNaN(point.GetZ()))
                    {
                        // Replace original point if existing point is not 3d for us to obtain elevation
                        if (!(pointOut.Point is IPoint3 point3) ||
                            double.IsNaN(point3.GetZ()))
                        {
                            pointOut.Point = point;
                            pointOut.Group = group;
                        }
                    }

                    return pointOut;
                })
                .ToList();

            // Only consecutive vertices are joined, and the last vertex is not joined back to the
            // first. A curve with fewer than two vertices adds no edges.
            for (var i = 0; i < controlVertices.Count - 1; ++i)
            {
                var currentVertexIndex = controlVertices[i];
                var nextVertexIndex = controlVertices[i + 1];
                this.edges.Add(new IndexedLineSegment(currentVertexIndex.Index, nextVertexIndex.Index));
            }
        }

        /// <summary>
        /// The is constrained.
        /// </summary>
        /// <param name="edge">
        /// The edge.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsConstrained(IndexedLineSegment edge)
        {
            // The lookup uses the symmetric comparer, so the edge's direction does not matter.
            return this.edges.Contains(edge);
        }

        /// <summary>
        /// The prepare.
        /// </summary>
        /// <param name="tcx">
        /// The tcx.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public override void Prepare(TriangulationContext tcx)
        {
            if (tcx == null) throw new ArgumentNullException(nameof(tcx));
            // The base preparation runs first, so that Points is filled before the edge indices
            // are resolved against it.
            base.Prepare(tcx);

            // Add constraints
            foreach (var edge in this.edges)
            {
                tcx.NewConstraint(this.Points[edge.Start], this.Points[edge.End]);
            }
        }

        /// <summary>
        /// Trim boundary separated <see cref="DelaunayTriangle"/> that have edges within proximity but without complete connection between breaklines.
        /// </summary>
        public override void Trim()
        {
            // First pass: a hull triangle is removed if one of its hull edges joins two points of
            // the same group without being a constrained edge, because that edge bridges a feature
            // instead of following it.
            Trim(Triangles, t =>
            {
                // Identifies hull with unconstrained edges within the same group
                var trim = false;

                if (t.IsHull())
                {
                    foreach (var lineSegment in t.GetHullEdges())
                    {
                        var p1 = this.Points[lineSegment.Start];
                        var p2 = this.Points[lineSegment.End];
                        var group1 = p1.Group;
                        var group2 = p2.Group;
                        if (group1 == group2 &&
                            !this.edges.Contains(lineSegment))
                        {
                            trim = true;
                            break;
                        }
                    }
                }

                return trim;
            });

            // Keyed by group pair with the symmetric comparer, so (g1, g2) and (g2, g1) share one
            // longest cross-group length.
            var maxCrossGroupEdgeLength = new Dictionary<IndexedLineSegment, double>(new IndexedLineSegment.SymmetricComparer());

            var maxCircumRadius = 0.0;
            var maxArea = 0.0;
            // Only interior triangles that pass the shape test set the reference sizes. These
            // bounds are used below for hull triangles whose group pair has no recorded length.
            foreach (var t in Triangles.Where(t => t.IsInterior))
            {
                if (MatchTriangle(null, t, 1.605702911834783))
                {
                    // Disregard huge triangles with continguous points
                    maxCircumRadius = System.Math.Max(maxCircumRadius, t.CircumRadius());
                    maxArea = System.Math.Max(maxArea, t.Area());

                    var p1 = t.Points[0];
                    var p2 = t.Points[1];
                    var p3 = t.Points[2];

                    if (p1.Group != p2.Group)
                    {
                        maxCrossGroupEdgeLength.AddOrUpdate(new IndexedLineSegment(p1.Group, p2.Group), p1.DistanceTo(p2), System.Math.Max);
                    }

                    if (p2.Group != p3.Group)
                    {
                        maxCrossGroupEdgeLength.AddOrUpdate(new IndexedLineSegment(p2.Group, p3.Group), p2.DistanceTo(p3), System.Math.Max);
                    }

                    if (p3.Group != p1.Group)
                    {
                        maxCrossGroupEdgeLength.AddOrUpdate(new IndexedLineSegment(p3.Group, p1.Group), p3.DistanceTo(p1), System.Math.Max);
                    }
                }
            }

            // Inflate max circumference and area as they can be generated by 3 points floating just proximity tolerance away from each other.
            maxCircumRadius = maxCircumRadius * 2;
            maxArea = maxArea * 2;

            // Second pass: it runs after the reference sizes are known, because it compares hull
            // triangles against them.
            Trim(Triangles, t =>
            {
                var trim = false;

                if (t.IsHull())
                {
                    bool skipCheck = false;

                    foreach (var lineSegment in t.GetHullEdges())
                    {
                        var p1 = this.Points[lineSegment.Start];
                        var p2 = this.Points[lineSegment.End];
                        var group1 = p1.Group;
                        var group2 = p2.Group;
                        // A same-group hull edge that is constrained follows a measured line. Such
                        // a triangle is kept without the cross-group length and size checks.
                        if (group1 == group2)
                        {
                            if (!this.edges.Contains(lineSegment))
                            {
                                // Has a edge that should be constrained but wasn't (probably left over from last fill)
                                trim = true;
                                break;
                            }

                            skipCheck = true;
                        }
                    }

                    if (!skipCheck)
                    {
                        foreach (var lineSegment in t.GetHullEdges())
                        {
                            var p1 = this.Points[lineSegment.Start];
                            var p2 = this.Points[lineSegment.End];
                            var group1 = p1.Group;
                            var group2 = p2.Group;
                            if (group1 != group2)
                            {
                                // A cross-group hull edge longer than the longest interior edge
                                // seen between the same two groups spans too wide a gap, so the
                                // triangle is trimmed.
                                if (maxCrossGroupEdgeLength.TryGetValue(new IndexedLineSegment(group1, group2), out var maxLength))
                                {
                                    if (p1.DistanceTo(p2) > maxLength)
                                    {
                                        trim = true;
                                        break;
                                    }
                                }
                                else if (!MatchTriangle(null, t, 1.605702911834783, maxCircumRadius, maxArea))
                                {
                                    // Has cross-group edges and is too big, this means that no constrained edges were added (probably just two points)
                                    trim = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                return trim;
            });

            // This runs once, after both trimming passes have marked their triangles.
            FinalizeTrim();
        }
    }
}
