namespace Alrinor.Sprout.Geometry
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using Contracts;
  using Extensions;
  using KdTree;
  using Math;
  using NLog;
  using Shapes;
  using Triangulation;
  using Triangulation.Delaunay;
  using Triangulation.Sets;
  using Utility;
  using Utility.Collections;

  /// <summary>
  /// Permits to work more easily with <see cref="ICurve"/>
  /// </summary>
  public static partial class CurveUtils
  {
    /// <summary>
    /// The <see cref="Logger"/> used by this class.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetLogger(nameof(CurveUtils));

    /// <summary>
    /// Set to 1 once the diagnostic messages are forwarded to <see cref="Logger"/>.
    /// </summary>
    private static int diagnosticMessageSubscribed;

    /// <summary>
    /// Creates a <see cref="TinMesh" /> from a sequences of <see cref="ICurve" /> for the edges and a polygon as boundary
    /// </summary>
    /// <param name="curves">The edges of the triangles to create the mesh</param>
    /// <param name="breaklines">The list of breaklines</param>
    /// <param name="boundary">The boundary of the mesh</param>
    /// <param name="maxError">Max error used for the kd tree lookups</param>
    /// <param name="maxLineSegmentLength">The max length</param>
    /// <param name="maxDeflectionAngle">The max deflection angle</param>
    /// <returns>A new <see cref="TinMesh" /> object</returns>
    public static IShape CreateMesh(IEnumerable<ICurve> curves, IEnumerable<ICurve> breaklines, Polygon boundary, double maxError, double maxLineSegmentLength, double maxDeflectionAngle)
    {
      // A null curve list gives null rather than throwing, unlike the overloads that sample
      // points.
      if (curves == null)
      {
        return null;
      }

      var mesh = new TinMesh(DimensionKind.XYZ);

      foreach (var pointSet in CreatePointSets(curves, maxError, maxLineSegmentLength, maxDeflectionAngle))
      {
        if (breaklines != null)
        {
          foreach (var breakline in breaklines)
          {
            // Breaklines are added to every point set, after CreatePointSets has already
            // triangulated it.
            pointSet.AddBreakline(breakline.GetVertices());
          }
        }

        // Timing is logged around the triangulation. A boundary restricts the triangles to those
        // its ContainsPoint accepts.
        Diagnostics.ExecuteAndLogTime(
          () =>
          {
            if (boundary == null)
            {
              pointSet.Delaunay();
            }
            else
            {
              pointSet.Delaunay(boundary.Vertices, boundary.ContainsPoint);
            }
          },
          "Delaunay computed",
          Logger);

        var outsiders = new ConcurrentBag<TriangulationPoint>();

        // Outsider points are processed in parallel; each one is inserted into the first triangle
        // that contains it.
        Diagnostics.ExecuteAndLogTime(
          () => pointSet.Outsiders.ParallelForEach(point =>
            {
              lock (pointSet)
              foreach (var triangle in pointSet.Triangles)
              {
                if (!triangle.PointInTriangle(point))
                {
                  continue;
                }

                // We found the containing triangle

                var loops = triangle.FindLoops(breaklines, null, false, maxError);

                // Point on breakline?
                if (loops == null || loops.Count == 0)
                {
                  outsiders.Add(point);
                  break;
                }

                // A triangulation point is never just on the edge. It will always be inside a triangle.

                var insertionLoop = loops[0];

                // Prefers the first loop that contains the point; if none does, the first loop is
                // kept.
                foreach (var loop in loops)
                {
                  if (!loop.Contains(point))
                  {
                    continue;
                  }

                  insertionLoop = loop;
                  break;
                }

                // When no containing point is found, the loop's edges are also passed to
                // Triangulate.
                if (triangle.FindContainingPoint(out var startOnEdge, out var containingVertex, point) == null)
                {
                  // The new vertex gets the current vertex count as its index, so it is appended
                  // at the end.
                  triangle.Tin.Vertices.Add(new IndexedPoint3(point.X, point.Y, point.Z, triangle.Tin.Vertices.Count))
                    .Triangulate(insertionLoop.Anchor, insertionLoop, startOnEdge, containingVertex, insertionLoop.Edges);
                }
                else
                {
                  triangle.Tin.Vertices.Add(new IndexedPoint3(point.X, point.Y, point.Z, triangle.Tin.Vertices.Count))
                    .Triangulate(insertionLoop.Anchor, insertionLoop, startOnEdge, containingVertex);
                }

                break;
              }
            }),
          "TINed outsider points",
          Logger);

        // Faces use the point-set indices directly, so they refer to positions in the points added
        // in the same call.
        mesh.Add(
          pointSet.Points.Select(p => (IPoint3)p),
          pointSet.Triangles.Select(triangle => new IndexedTriangle(triangle.Points[0].Index, triangle.Points[1].Index, triangle.Points[2].Index)));
      }

      // Normals are computed once, after every point set has been merged.
      mesh.CalculateNormals(MeshNormalCalculationMethod.Edged);

      // Input that produces no triangles returns null instead of an empty mesh.
      return mesh.FaceCount > 0 ? mesh : null;
    }

    /// <summary>
    /// Creates a <see cref="TinMesh" /> from a sequences of <see cref="ICurve" /> for the edges and a polygon as boundary
    /// </summary>
    /// <param name="points">The points that define the points of the mesh</param>
    /// <param name="breaklines">The list of breaklines</param>
    /// <param name="boundary">The boundary of the mesh</param>
    /// <param name="maxError">Max error used for the kd tree lookups</param>
    /// <returns>A new <see cref="TinMesh" /> object</returns>
    public static IShape CreateMesh(IEnumerable<IPoint3> points, IEnumerable<ICurve> breaklines, Polygon boundary, double maxError)
    {
      // A null point list gives null rather than throwing.
      if (points == null)
      {
        return null;
      }

      var mesh = new TinMesh(DimensionKind.XYZ);

      var pointSet = new ConstrainedPointSet(maxError);

      pointSet.AddPoints(points, -1);

      if (breaklines != null)
      {
        foreach (var breakline in breaklines)
        {
          // Breaklines are added before triangulation here, so Delaunay sees them.
          pointSet.AddBreakline(breakline.GetVertices());
        }
      }

      Diagnostics.ExecuteAndLogTime(
        () =>
        {
          if (boundary == null)
          {
            pointSet.Delaunay();
          }
          else
          {
            pointSet.Delaunay(boundary.Vertices, boundary.ContainsPoint);
          }
        },
        "Delaunay computed",
        Logger);

      var outsiders = new ConcurrentBag<TriangulationPoint>();

      Diagnostics.ExecuteAndLogTime(
        () => pointSet.Outsiders.ParallelForEach(point =>
            {
              lock (pointSet)
              foreach (var triangle in pointSet.Triangles)
              {
                if (!triangle.PointInTriangle(point))
                {
                  continue;
                }

                // We found the containing triangle

                var loops = triangle.FindLoops(breaklines, null, false, maxError);

                // Point on breakline?
                if (loops == null || loops.Count == 0)
                {
                  outsiders.Add(point);
                  break;
                }

                // A triangulation point is never just on the edge. It will always be inside a triangle.

                var insertionLoop = loops[0];

                foreach (var loop in loops)
                {
                  if (!loop.Contains(point))
                  {
                    continue;
                  }

                  insertionLoop = loop;
                  break;
                }

                if (triangle.FindContainingPoint(out var startOnEdge, out var containingVertex, point) == null)
                {
                  triangle.Tin.Vertices.Add(new IndexedPoint3(point.X, point.Y, point.Z, triangle.Tin.Vertices.Count))
                    .Triangulate(insertionLoop.Anchor, insertionLoop, startOnEdge, containingVertex, insertionLoop.Edges);
                }
                else
                {
                  triangle.Tin.Vertices.Add(new IndexedPoint3(point.X, point.Y, point.Z, triangle.Tin.Vertices.Count))
                    .Triangulate(insertionLoop.Anchor, insertionLoop, startOnEdge, containingVertex);
                }

                break;
              }
            }),
        "TINed outsider points",
        Logger);

      // Uses the same mesh assembly as the curve overload, with a single point set.
      mesh.Add(
        pointSet.Points.Select(p => (IPoint3)p),
        pointSet.Triangles.Select(triangle => new IndexedTriangle(triangle.Points[0].Index, triangle.Points[1].Index, triangle.Points[2].Index)));

      mesh.CalculateNormals(MeshNormalCalculationMethod.Edged);

      return mesh.FaceCount > 0 ? mesh : null;
    }

    /// <summary>
    /// Create a TIN mesh from the given edges. If a set of edges forms a triangle, it will yield a triangle in the resulting mesh.
    /// </summary>
    /// <param name="triangleEdges">The edges of the triangles</param>
    /// <param name="maxError">The tolerance on the kd tree</param>
    /// <returns>A TIN mesh</returns>
    public static IShape CreateMesh(IEnumerable<LineSegment> triangleEdges, double maxError)
    {
      if (triangleEdges == null)
      {
        return null;
      }

      var index = 0;

      var graph = new Point2KdTree<(IPoint3 coordinate, int index, List<int> edges)>(maxError);

      foreach (var triangleEdge in triangleEdges)
      {
        var start = graph.GetOrAdd(triangleEdge.Start, p => (new Point3(p[0], p[1], p[2]), index++, new List<int>()));
        var end = graph.GetOrAdd(triangleEdge.End, p => (new Point3(p[0], p[1], p[2]), index++, new List<int>()));

        // Adjacency is stored both ways by vertex index. An edge given twice adds its neighbour
        // twice, which later only produces repeated candidate triangles.
        start.edges.Add(end.index);
        end.edges.Add(start.index);
      }

      // The comparer passed here decides which vertex orderings count as the same triangle. Add
      // returns false for a triangle already present, and the workers below rely on that.
      var triangles = new ConcurrentHashSet<IndexedTriangle>(new IndexedTriangle.SymmetricComparer());

      // Sort by index so they are now in the order of the inserted coordinates
      var vertices = graph.Values.OrderBy(x => x.index).ToList();

      // Expansion and uncertainty sizes passed to every per-candidate Delaunay run below.
      const int Expansion = 45;
      const int Uncertainty = 45;

      // At most four queue workers process vertices at the same time, and all of them share the
      // triangles set.
      var maxDegreeOfParallelism = 4;

      var slims = new SlimBlockingQueue<(IPoint3 coordinate, int index, List<int> edges)>(vertices);

      var workers = slims.Run(maxDegreeOfParallelism, tuple =>
        {
          foreach (var edgeIndex in tuple.edges)
          {
            // This lookup is valid only because vertices is sorted by index and the indices are
            // dense. Position edgeIndex in the list therefore holds the vertex with that index.
            var edge = vertices[edgeIndex];

            // Neighbours shared by the current vertex and its neighbour close a triangle of three
            // given edges. Each one is a candidate face.
            var sharedEdges = tuple.edges.Where(edge.edges.Contains);

            foreach (var other in sharedEdges)
            {
              var vertex = vertices[other];

              // A triangle is reached from each of its three vertices and each edge direction.
              // Skipping ones already recorded avoids triangulating it again.
              if (triangles.Any(x => x.ContainsVertices(tuple.index, edgeIndex, other)))
              {
                continue;
              }

              // start, end, containing
              var indices = new List<int> { tuple.index, edgeIndex, other };

              for (var i = 0; i < indices.Count; i++)
              {
                var vertexIndex = indices[i];

                // The candidate list is reversed on every pass. The vertex read above at position
                // i therefore alternates between the two ends of the triple.
                indices.Reverse();

                if (!vertices[tuple.index].coordinate.Equals(tuple.coordinate) || !edge.coordinate.Equals(vertices[edgeIndex].coordinate) || !vertex.coordinate.Equals(vertices[other].coordinate))
                {
                  Debugger.Break(); // should not happen since indices are a copy
                }

                var cdt = new ConstrainedPointSet(maxError);

                // The whole vertex set is retriangulated for every candidate. The pass number i is
                // handed to AddPoints alongside the points.
                cdt.AddPoints(vertices.Select(pair => (IPoint3)pair.coordinate), i);

                cdt.Delaunay(expansionSizeAt: Expansion, uncertaintyRangeAt: Uncertainty);

                foreach (var triangle in cdt.Triangles)
                {
                  // Inner scan stops at the first triangle that is newly added and also touches
                  // the current vertex. Triangles added before that stay in the set.
                  if (triangles.Add(new IndexedTriangle(triangle.Points[0].Index, triangle.Points[1].Index, triangle.Points[2].Index)) && triangle.Points.Any(t => t.Index == vertexIndex))
                  {
                    break;
                  }
                }
              }
            }
          }
        });

      // The queue must be closed and every worker finished before triangles is read. Otherwise the
      // mesh could be built from a partial set.
      slims.AddingCompletedAndWaitAll(workers);

      var mesh = new TinMesh(DimensionKind.XYZ);

      mesh.Add(vertices.Select(p => p.coordinate), triangles, 0);

      var normal = Vector3D.UnitZ;
      var dot = 0D;

      // Orients every face upward: a face whose unit normal has a negative dot product with +Z
      // gets B and C swapped, which reverses its winding. Vertical faces, where the dot is 0, keep
      // their order.
      foreach (var face in mesh.Faces)
      {
        var faceNormal = Triangle.FromIndexedTriangle(face, mesh.Vertices).Normal;
        faceNormal.Normalize();
        Vector3D.Dot(ref faceNormal, ref normal, ref dot);
        if (dot < 0D)
        {
          var tmp = face.C;
          face.C = face.B;
          face.B = tmp;
        }
      }

      // Normals are recalculated after the winding flips, so they follow the corrected
      // orientation.
      mesh.CalculateNormals(MeshNormalCalculationMethod.Edged);

      // An edge set that closes no triangle yields null rather than an empty mesh.
      return mesh.FaceCount > 0 ? mesh : null;
    }

    /// <summary>
    /// Generates a sequence of <see cref="PointAlongCurve"/> for the given arguments.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/></param>
    /// <param name="vertical">The vertical <see cref="ICurve"/></param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal and vertical geometries</param>
    /// <param name="distanceAlongFrom">The start value for the distance along operation</param>
    /// <param name="distanceAlongTo">Upper bound for the Curve.</param>
    /// <param name="distanceStep">The distance step.</param>
    /// <param name="verticalOffset">The vertical offset</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length</param>
    /// <returns>A sequence of <see cref="PointAlongCurve"/> that represents distance along on the given curves.</returns>
    /// <exception cref="ArgumentNullException">horizontal is null.</exception>
    public static IEnumerable<PointAlongCurve> CreatePoints(ICurve horizontal, ICurve vertical, double startDistanceAlong, double distanceAlongFrom, double distanceAlongTo, double distanceStep, double verticalOffset, double minimalHorizontalLength)
    {
      if (horizontal == null)
      {
        throw new ArgumentNullException(nameof(horizontal));
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      using (var vIter = vertical?.Decompose().GetEnumerator())
      {
        // Shift-and-Align:
        if (vIter?.MoveNext() == true)
        {
          // Both bounds are shifted to local distance once. Every sample below is therefore local,
          // and CreatePoint works in that frame.
          distanceAlongFrom -= startDistanceAlong;
          distanceAlongTo -= startDistanceAlong;

          {
            ICurve first = null;
            var firstOffset = 0.0;
            var firstFactor = 0.0;
            var done = true;
            ForwardHorizontalIteratorTo(
              hIter, distanceAlongFrom, ref done, ref first, ref firstOffset, ref firstFactor, true, minimalHorizontalLength);
            if (done)
            {
              LinearRing.Segment<double> fromRemappedHIterCurrent = null;
              var fromRemappedHIterCurrentOffset = 0.0;
              LinearRing.Segment<double> fromRemappedVIterCurrent = null;
              var fromRemappedVIterCurrentOffset = 0.0;
              var fromCurve = first;
              var fromOffset = firstOffset;
              var fromFactor = firstFactor;

              // And run:
              var fromV = vIter.Current;
              var endpointX = fromV.GetEndPoint().GetX();
              var startpointX = fromV.GetStartPoint().GetX();
              // The bound is inclusive, so a span of 0 to 10 with step 5 yields 0, 5 and 10.
              // distanceStep must be positive, or the measure never passes the bound.
              for (var distAlongMeasure = distanceAlongFrom; distAlongMeasure <= distanceAlongTo; distAlongMeasure += distanceStep)
              {
                // The iterators and the from-state passed by ref carry progress from sample to
                // sample. Samples must therefore come in increasing order.
                var item = CreatePoint(distAlongMeasure, false, false, false, vIter, distanceAlongTo, startDistanceAlong, ref done, ref fromRemappedVIterCurrent, ref fromRemappedVIterCurrentOffset, 0.0, hIter, ref fromOffset, ref fromFactor, ref fromCurve, ref fromRemappedHIterCurrent, ref fromRemappedHIterCurrentOffset, 0.0, ref verticalOffset, ref endpointX, ref startpointX, minimalHorizontalLength);
                // Stops at the first sample past the end of the horizontal instead of yielding a
                // default point.
                if (!done)
                {
                  break;
                }

                yield return item;
              }
            }
          }
        }
        else
        {
          // Reached only when the vertical has no elements; the samples then carry NaN as their
          // height.
          Debug.Assert(vertical == null, "(vertical == null)");

          // Simplified.
          foreach (var entry in CreatePoints(horizontal, startDistanceAlong, distanceAlongFrom, distanceAlongTo, distanceStep, double.NaN, minimalHorizontalLength))
          {
            yield return entry;
          }
        }
      }
    }

    /// <summary>
    /// Creates a sequence of <see cref="PointAlongCurve"/> for the given arguments.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal.</param>
    /// <param name="distanceAlongFrom">The start value for the distance along operation.</param>
    /// <param name="distanceAlongTo">Upper bound for the Curve.</param>
    /// <param name="distanceStep">The distance step.</param>
    /// <param name="elevation">The vertical offset.</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <returns>A sequence of <see cref="PointAlongCurve"/> that represents distance along on the given curves.</returns>
    /// <exception cref="ArgumentNullException">horizontal is null</exception>
    public static IEnumerable<PointAlongCurve> CreatePoints(ICurve horizontal, double startDistanceAlong, double distanceAlongFrom, double distanceAlongTo, double distanceStep, double elevation, double minimalHorizontalLength)
    {
      if (horizontal == null)
      {
        throw new ArgumentNullException(nameof(horizontal));
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      {
        // Shift-and-Align:
        {
          // Same local shift as the overload with a vertical; the loop bound is inclusive.
          distanceAlongFrom -= startDistanceAlong;
          distanceAlongTo -= startDistanceAlong;

          ICurve first = null;
          var firstOffset = 0.0;
          var firstFactor = 0.0;
          var done = true;
          ForwardHorizontalIteratorTo(
            hIter, distanceAlongFrom, ref done, ref first, ref firstOffset, ref firstFactor, true, minimalHorizontalLength);
          if (done)
          {
            LinearRing.Segment<double> fromRemappedHIterCurrent = null;
            var fromRemappedHIterCurrentOffset = 0.0;
            var fromCurve = first;
            var fromOffset = firstOffset;
            var fromFactor = firstFactor;

            // And run:
            for (var distAlongMeasure = distanceAlongFrom; distAlongMeasure <= distanceAlongTo; distAlongMeasure += distanceStep)
            {
              var item = CreatePoint(distAlongMeasure, false, hIter, ref done, ref fromOffset, ref fromFactor, ref fromCurve, ref fromRemappedHIterCurrent, ref fromRemappedHIterCurrentOffset, 0.0, minimalHorizontalLength, false, elevation);
              // Ends the sequence once the horizontal is exhausted.
              if (!done)
              {
                break;
              }

              yield return item;
            }
          }
        }
      }
    }

    /// <summary>
    /// Generates a sequence of <see cref="IPoint3"/> from the given arguments.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="vertical">The vertical <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal and vertical curves.</param>
    /// <param name="distanceOffset">The distance offset.</param>
    /// <param name="verticalOffset">The vertical offset.</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <returns>A sequence of <see cref="IPoint3"/>.</returns>
    /// <exception cref="ArgumentNullException">If the horizontal curve is null.</exception>
    public static IEnumerable<IPoint3> CreatePoints(ICurve horizontal, ICurve vertical, double startDistanceAlong, double distanceOffset, double verticalOffset, double minimalHorizontalLength)
    {
      if (horizontal == null)
      {
        throw new ArgumentNullException(nameof(horizontal));
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      using (var vIter = vertical?.Decompose().GetEnumerator())
      {
        // Align:
        {
          LinearRing.Segment<double> fromRemappedHIterCurrent = null;
          var fromRemappedHIterCurrentOffset = 0.0;
          LinearRing.Segment<double> fromRemappedVIterCurrent = null;
          var fromRemappedVIterCurrentOffset = 0.0;
          ICurve fromCurve = null;
          var fromOffset = 0.0;
          var fromFactor = 0.0;
          bool done;

          // And run:
          var fromV = vIter?.Current;
          // Without a vertical, both endpoints default to 0.
          var endpointX = fromV?.GetEndPoint().GetX() ?? 0.0;
          var startpointX = fromV?.GetStartPoint().GetX() ?? 0.0;
          while (true)
          {
            done = true;
            // Each call continues from distanceOffset and the ref state left by the previous call.
            // done is reset to true before each call, and false ends the sequence.
            var item = CreatePoint(distanceOffset, true, false, false, vIter, 0.0, 0.0, ref done, ref fromRemappedVIterCurrent, ref fromRemappedVIterCurrentOffset, startDistanceAlong, hIter, ref fromOffset, ref fromFactor, ref fromCurve, ref fromRemappedHIterCurrent, ref fromRemappedHIterCurrentOffset, startDistanceAlong, ref verticalOffset, ref endpointX, ref startpointX, minimalHorizontalLength);
            if (!done)
            {
              break;
            }

            yield return new Point3(item.Position.GetX(), item.Position.GetY(), item.Position.GetZ());
            // The next step resumes from the returned point, turned back into a local distance by
            // removing startDistanceAlong.
            distanceOffset = item.DistanceAlong - startDistanceAlong;
          }
        }
      }
    }

    /// <summary>
    /// Generates a sequence of <see cref="IPoint3"/> from the given arguments.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="elevation">The elevation</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <returns>A sequence of <see cref="IPoint3"/>.</returns>
    public static IEnumerable<IPoint3> CreatePoints(ICurve horizontal, double elevation, double minimalHorizontalLength)
    {
      bool done;

      LinearRing.Segment<double> fromRemappedHIterCurrent = null;
      var fromRemappedHIterCurrentOffset = 0.0;
      LinearRing.Segment<double> fromRemappedVIterCurrent = null;
      var fromRemappedVIterCurrentOffset = 0.0;
      ICurve fromCurve = null;
      var fromOffset = 0.0;
      var fromFactor = 0.0;
      var elev = elevation;
      // With no vertical, positive and negative infinity stand in for the vertical element's end
      // and start X.
      double inf = float.PositiveInfinity, neginf = double.NegativeInfinity;

      // And run:
      var distanceAlong = 0.0;

      while (true)
      {
        done = true;
        // A fresh enumerator over the horizontal is passed on every call. Progress carries over
        // only through the ref from-state and distanceAlong.
        var item = CreatePoint(distanceAlong, true, true, false, null, 0, 0, ref done, ref fromRemappedVIterCurrent, ref fromRemappedVIterCurrentOffset, 0.0, horizontal.Decompose().GetEnumerator(), ref fromOffset, ref fromFactor, ref fromCurve, ref fromRemappedHIterCurrent, ref fromRemappedHIterCurrentOffset, 0.0, ref elev, ref inf, ref neginf, minimalHorizontalLength);
        if (!done)
        {
          break;
        }

        yield return new Point3(item.Position.GetX(), item.Position.GetY(), item.Position.GetZ());
        // Resumes from the distance reached by the previous point; the start here is 0, so no
        // shift is needed.
        distanceAlong = item.DistanceAlong;
      }
    }

    /// <summary>
    /// Create point sets from a set of <see cref="ICurve" />
    /// </summary>
    /// <param name="curves">The list of curves</param>
    /// <param name="maxError">Max error in the <c>Kdtree</c></param>
    /// <param name="maxLineSegmentLength">The maximum allowed length of the line segments to use in the calculation</param>
    /// <param name="maxDeflectionAngle">The maximum allowed deflection angle of each line segments in the calculation</param>
    /// <returns>A collection of <see cref="ConstrainedPointSet" /> for all the curve</returns>
    public static IEnumerable<ConstrainedPointSet> CreatePointSets(IEnumerable<ICurve> curves, double maxError, double maxLineSegmentLength, double maxDeflectionAngle)
    {
      // Evaluated lazily: each point set is built and triangulated only when the caller asks for
      // it.
      foreach (var curve in curves)
      {
        var pointSet = new ConstrainedPointSet(maxError);
        // Running vertex index within this curve, matching the order in which points are added.
        var index = 0;

        foreach (var triple in curve.WithPreviousAndNext())
        {
          var current = triple.Value;
          var next = triple.Next;

          // Long portion, introduce new vertices
          if (next != null && ((maxLineSegmentLength > 0 && current.GetLength(DimensionKind.XY) > maxLineSegmentLength) ||
                              (maxDeflectionAngle > 0 && current.GetDeflectionAngle() > maxDeflectionAngle)))
          {
            // Fallbacks used when only one limit is set: a length of 1 and an angle of π/4.
            var length = 1.0D;
            var angle = System.Math.PI / 4;

            if (maxLineSegmentLength > 0)
            {
              length = maxLineSegmentLength;
            }

            if (maxDeflectionAngle > 0)
            {
              angle = maxDeflectionAngle;
            }

            // The element's end point takes the next index. Its start is not added here, so the
            // previous element must already have supplied it.
            pointSet.AddPointsWithLongEdgesAndSmallDeflectionAngle(current, length, angle, new IndexedPoint3(current.GetEnd().GetX(), current.GetEnd().GetY(), current.GetEnd().GetZ(), index + 1));
            index++;
            continue;
          }

          var indexablePoint = new IndexedPoint3(current.GetStart().GetX(), current.GetStart().GetY(), current.GetStart().GetZ(), index);

          index++;

          // Nothing more to do if no next curve
          if (next == null)
          {
            // The last element adds both its start and its end, taking two consecutive indices.
            pointSet.AddPoint(indexablePoint);
            pointSet.AddPoint(new IndexedPoint3(current.GetEnd().GetX(), current.GetEnd().GetY(), current.GetEnd().GetZ(), index));
            index++;
            break;
          }

          var next2D = next.GetStartPoint().ToPoint2();

          // The start of the next element is passed along with the current point.
          pointSet.AddPoint(indexablePoint, next2D);
          pointSet.Points.Head.Next.Next.Index = index; // since repeated are ignored.
        }

        // The progress handler returns true only when the sender is that triangulation context
        // type.
        pointSet.Delaunay(new ProgressInterruptedEventHandler<int>((sender, origin, step, count, elapsed) =>
        {
          return sender is TriangulationContext<int, VertexP2<int>>;
        }));

        if (System.Threading.Interlocked.Exchange(ref diagnosticMessageSubscribed, 1) == 0)
        {
          ConstrainedPointSet.DiagnosticMessage += (sender, e) => { Logger.Debug(e.Message); };
        }

        yield return pointSet;
      }
    }

    /// <summary>
    /// Generates a sequence of <see cref="TangencyIntersectionPoint"/> if both the given vertical and horizontal curves are not null, else empty
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="vertical">The vertical <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal and vertical geometries</param>
    /// <param name="distanceOffset">The distance offset.</param>
    /// <param name="verticalOffset">The vertical offset.</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <returns>A sequence of <see cref="TangencyIntersectionPoint"/>.</returns>
    public static IEnumerable<TangencyIntersectionPoint> CreateTangencyIntersectionPoints(ICurve horizontal, ICurve vertical, double startDistanceAlong, double distanceOffset, double verticalOffset, double minimalHorizontalLength)
    {
      // Yields nothing unless both curves are given.
      if (vertical == null || horizontal == null)
      {
        yield break;
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      using (var vIter = vertical?.Decompose().GetEnumerator())
      {
        // Align:
        {
          LinearRing.Segment<double> fromRemappedHIterCurrent = null;
          var fromRemappedHIterCurrentOffset = 0.0;
          LinearRing.Segment<double> fromRemappedVIterCurrent = null;
          var fromRemappedVIterCurrentOffset = 0.0;
          ICurve fromCurve = null;
          var fromOffset = 0.0;
          var fromFactor = 0.0;
          bool done;

          // And run:
          var fromV = vIter?.Current;
          var endpointX = fromV?.GetEndPoint().GetX() ?? 0.0;
          var startpointX = fromV?.GetStartPoint().GetX() ?? 0.0;
          while (true)
          {
            done = true;
            foreach (
              var item in
              CreateTangencyIntersectionPoints(
                distanceOffset, true, true, false, vIter, 0.0, 0.0, ref done,
                ref fromRemappedVIterCurrent, ref fromRemappedVIterCurrentOffset,
                startDistanceAlong, hIter, ref fromOffset, ref fromFactor, ref fromCurve, ref fromRemappedHIterCurrent,
                ref fromRemappedHIterCurrentOffset, startDistanceAlong, ref verticalOffset, ref endpointX, ref startpointX, minimalHorizontalLength))
            {
              yield return item;
            }

            // Runs until the inner call leaves done true; each pass continues from the ref state.
            if (done)
            {
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Create a sequence of <see cref="TangencyPoint" /> from the given arguments
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve" /> to use for the sampling of points.</param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal geometry</param>
    /// <param name="verticalOffset">The elevation offset.</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <param name="minimalDeflectionAngle">The deflection angle.</param>
    /// <returns>A sequence of <see cref="TangencyPoint" />.</returns>
    public static IEnumerable<TangencyPoint> CreateTangencyPoints(ICurve horizontal, double startDistanceAlong, double verticalOffset, double minimalHorizontalLength, double minimalDeflectionAngle)
    {
      // A null horizontal yields nothing instead of throwing.
      if (horizontal == null)
      {
        yield break;
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      {
        // Align:
        {
          LinearRing.Segment<double> fromRemappedHIterCurrent = null;
          var fromRemappedHIterCurrentOffset = 0.0;
          ICurve fromCurve = null;
          var fromOffset = 0.0;
          var fromFactor = 0.0;
          bool done;

          // And run:
          while (true)
          {
            done = true;
            foreach (
              var item in
              CreateTangencyPoints(
                offsetAlong: 0.0, extentFrom: true, extentTo: false, errorIfAfterToIter: false, vertIter: null, vertOffset: 0.0, endpointX: 0.0, done: ref done,
                vertFromRHICurrent: ref fromRemappedHIterCurrent, vertFromRHICurrentOffset: ref fromRemappedHIterCurrentOffset,
                horizAlong: startDistanceAlong, hIter: hIter, fromOffset: ref fromOffset, fromFactor: ref fromFactor, fromCurve: ref fromCurve, fromRHICurrent: ref fromRemappedHIterCurrent,
                fromRHICurrentOffset: ref fromRemappedHIterCurrentOffset, hOffset: 0.0, elevationOffset: ref verticalOffset, minimalHorizontalLength: minimalHorizontalLength, minimalDeflectionAngle: minimalDeflectionAngle))
            {
              yield return item;
            }

            if (done)
            {
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Generates a sequence of <see cref="PointAlongCurve"/> on the given vertical curve.
    /// </summary>
    /// <param name="vertical">The vertical <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="startDistanceAlong">The start distance along of the given vertical geometry.</param>
    /// <param name="distanceAlongFrom">The start value for the distance along operation.</param>
    /// <param name="distanceAlongTo">Upper bound for the Curve.</param>
    /// <param name="distanceStep">The distance step.</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <returns>A sequence of <see cref="PointAlongCurve"/> that represents distance along on the given curve.</returns>
    /// <exception cref="ArgumentNullException">vertical is null</exception>
    public static IEnumerable<PointAlongCurve> CreateVerticalPoints(ICurve vertical, double startDistanceAlong, double distanceAlongFrom, double distanceAlongTo, double distanceStep, double minimalHorizontalLength)
    {
      if (vertical == null)
      {
        throw new ArgumentNullException(nameof(vertical));
      }

      // Iterate:
      using (var vIter = vertical.Decompose().GetEnumerator())
      {
        // A vertical with no elements yields no points.
        var hasVertical = vIter.MoveNext();
        if (!hasVertical)
        {
          yield break;
        }

        // Shift-and-Align:
        distanceAlongFrom -= startDistanceAlong;
        // The bounds are shifted to local distance, and the loop below includes distanceAlongTo.
        distanceAlongTo -= startDistanceAlong;

        var fromV = vIter.Current;
        var endpointX = fromV.GetEndPoint().GetX();
        var startpointX = fromV.GetStartPoint().GetX();

        // And run:
        for (var distAlongMeasure = distanceAlongFrom; distAlongMeasure <= distanceAlongTo; distAlongMeasure += distanceStep)
        {
          // The vertical iterator only moves forward, so each sample must lie at or beyond the
          // previous one.
          ForwardVerticalIteratorTo(
            vIter, startDistanceAlong, distAlongMeasure, ref hasVertical, ref fromV, ref endpointX, ref startpointX, false, minimalHorizontalLength);

          yield return new PointAlongCurve
                         {
                           Position = new Point3(double.NaN, double.NaN, EvaluateAtX(fromV, startDistanceAlong, distAlongMeasure - startpointX, minimalHorizontalLength), DimensionKind.XYH),
                           DistanceAlong = startDistanceAlong + distAlongMeasure
                         };
        }
      }
    }

    /// <summary>
    /// Create a sequence of <see cref="TangencyPoint" /> from the given arguments
    /// </summary>
    /// <param name="vertical">The vertical <see cref="ICurve" /> to use for the sampling of points.</param>
    /// <param name="startDistanceAlong">The start distance along of the given vertical geometries</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length.</param>
    /// <param name="minimalDeflectionAngle">The deflection angle.</param>
    /// <returns>A sequence of <see cref="TangencyPoint" />.</returns>
    public static IEnumerable<TangencyPoint> CreateVerticalTangencyPoints(ICurve vertical, double startDistanceAlong, double minimalHorizontalLength, double minimalDeflectionAngle)
    {
      // A null vertical yields nothing instead of throwing.
      if (vertical == null)
      {
        yield break;
      }

      // Iterate:
      using (var vIter = vertical?.Decompose().GetEnumerator())
      {
        // Align:
        {
          LinearRing.Segment<double> fromRemappedVIterCurrent = null;
          var fromRemappedVIterCurrentOffset = 0.0;
          ICurve fromCurve = null;
          var fromOffset = 0.0;
          var fromFactor = 0.0;
          var elevation = double.NaN;
          bool done;

          // And run:
          while (true)
          {
            done = true;
            foreach (
              var item in
              CreateTangencyPoints(
                alongIter: vIter, alongIterOffset: startDistanceAlong, distanceAlongTo: 0.0, errorIfAfterToIter: true, distanceStep: minimalDeflectionAngle, horizIter: null, vertOffset: 0.0,
                endpointX: 0.0, distDenominator: 0.0, distanceAlongFrom: 100.0001, isVert: true, done: ref done, fromFRHIterCurrent: ref fromRemappedVIterCurrent, fromFRHIterCurrentOffset: ref fromRemappedVIterCurrentOffset,
                fromHOffset: startDistanceAlong, hIter: vIter, fromOffset: ref fromOffset, fromFactor: ref fromFactor, fromCurve: ref fromCurve, fromRHICurrent: ref fromRemappedVIterCurrent,
                fromRHICurrentOffset: ref fromRemappedVIterCurrentOffset, hOffset: 0.0, elevationOffset: ref elevation, dataSetTag: null, minimalHorizontalLength: 0.0, minimalDeflectionAngle: 0.0))
            {
              yield return item;
            }

            if (done)
            {
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Create a <see cref="ICurve" /> which is representing collinear end points <see cref="IPoint3" />.
    /// </summary>
    /// <param name="curve">The input <see cref="ICurve" />.</param>
    /// <param name="maxError">The maximum allowed error between two points to consider them equal.</param>
    /// <param name="maximumCollinearityError">The maximum allowed difference between points to consider them collinear.</param>
    /// <param name="maximumLengthForCollinearityCheck">The minimum allowed length between two points to check for collinearity.</param>
    /// <returns>A <see cref="ICurve" /> which is representing collinear end points <see cref="IPoint3" />.</returns>
    /// <exception cref="ArgumentNullException">curve is null.</exception>
    public static ICurve DistinctCollinear(ICurve curve, double maxError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
    {
      if (curve == null)
      {
        throw new ArgumentNullException(nameof(curve));
      }

      // A strip is replaced by a new strip with the reduced points, and the input strip is left as
      // it was.
      if (curve is LineSegmentStrip cas)
      {
        return new LineSegmentStrip(ShapeUtils.DistinctCollinear(cas.Points, maxError, maximumCollinearityError, maximumLengthForCollinearityCheck), cas.GetDimension());
      }

      if (curve is Polyline cline)
      {
        // A polyline is changed in place: each strip element is replaced and the same instance is
        // returned. Elements that are not strips are kept as they are.
        for (var i = 0; i < cline.Count; i++)
        {
          if (cline[i] is LineSegmentStrip polylineSegment)
          {
            cline[i] = new LineSegmentStrip(ShapeUtils.DistinctCollinear(polylineSegment.Points, maxError, maximumCollinearityError, maximumLengthForCollinearityCheck), polylineSegment.GetDimension());
          }
        }
      }

      // Curves of any other type are returned unchanged.
      return curve;
    }
  }
}
