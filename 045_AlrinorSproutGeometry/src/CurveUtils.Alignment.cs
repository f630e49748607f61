namespace Alrinor.Sprout.Geometry
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using Contracts;
  using Math;
  using Shapes;
  using Triangulation;
  using Triangulation.Sets;

  /// <summary>
  /// Points along an alignment, vertical profiles and meshes from curves.
  /// </summary>
  public static partial class CurveUtils
  {
    /// <summary>
    /// Create a <see cref="PointAlongCurve"/> from the given arguments.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/></param>
    /// <param name="vertical">The vertical <see cref="ICurve"/></param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal and vertical geometries</param>
    /// <param name="distanceAlong">The distance along the curve</param>
    /// <param name="verticalOffset">The vertical offset</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length</param>
    /// <returns>A <see cref="PointAlongCurve"/> that represents the distance along on the given curves.</returns>
    /// <exception cref="ArgumentNullException">horizontal is null.</exception>
    public static PointAlongCurve CreatePoint(ICurve horizontal, ICurve vertical, double startDistanceAlong, double distanceAlong, double verticalOffset, double minimalHorizontalLength)
    {
      if (horizontal == null)
      {
        throw new ArgumentNullException(nameof(horizontal));
      }

      // Positions before the alignment start have no geometry and yield the default point.
      if (distanceAlong < startDistanceAlong)
      {
        return default(PointAlongCurve);
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      using (var vIter = vertical?.Decompose().GetEnumerator())
      {
        var hasVertical = vIter?.MoveNext() == true;

        // Shift-and-Align:
        if (hasVertical)
        {
          // From here distanceAlong is local to the start. For example, start 100 and distance 130
          // give a local 30, and DistanceAlong is rebuilt as 100 + 30 = 130.
          distanceAlong -= startDistanceAlong;

          ICurve first = null;
          var firstOffset = 0.0;
          var firstFactor = 0.0;
          var done = true;
          ForwardHorizontalIteratorTo(
            hIter, distanceAlong, ref done, ref first, ref firstFactor, ref firstOffset, true, minimalHorizontalLength);
          // done is false when the horizontal elements end before the requested distance, so the
          // default point is returned.
          if (!done)
          {
            return default(PointAlongCurve);
          }

          var fromV = vIter.Current;
          var endpointX = fromV.GetEndPoint().GetX();
          var startpointX = fromV.GetStartPoint().GetX();
          // The vertical iterator is advanced to the same local distance. fromV, startpointX and
          // endpointX then describe the profile element that covers it.
          ForwardVerticalIteratorTo(
            vIter, startDistanceAlong, distanceAlong, ref hasVertical, ref fromV, ref endpointX, ref startpointX, false, minimalHorizontalLength);

          // Fetch:
          var linearPt = first.GetPointAtLength(distanceAlong - firstOffset, DimensionKind.XY);
          // The height is the profile value at the offset into the current vertical element plus
          // verticalOffset. X and Y come from the horizontal element at the remaining length
          // inside it.
          return new PointAlongCurve
                   {
                     Position = new Point3(linearPt.GetX(), linearPt.GetY(), (verticalOffset + EvaluateAtX(fromV, startDistanceAlong, distanceAlong - startpointX, minimalHorizontalLength)), DimensionKind.XYH),
                     Tangent = first.GetTangentAtLength(distanceAlong - firstOffset, DimensionKind.XY),
                     DistanceAlong = startDistanceAlong + distanceAlong
                   };
        }

        // Reached only when the vertical has no elements. Debug builds expect that to mean no
        // vertical was given.
        Debug.Assert(vertical == null, "(vertical == null)");

        // Simplified.
        return CreatePoint(horizontal, startDistanceAlong, distanceAlong, double.NaN, minimalHorizontalLength);
      }
    }

    /// <summary>
    /// Create a <see cref="PointAlongCurve"/> from the given arguments.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/></param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal and vertical geometries</param>
    /// <param name="distanceAlong">The distance along the curve</param>
    /// <param name="elevation">The vertical offset</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length</param>
    /// <returns>A <see cref="PointAlongCurve"/> that represents the distance along on <paramref name="horizontal"/>.</returns>
    /// <exception cref="ArgumentNullException">horizontal is null.</exception>
    public static PointAlongCurve CreatePoint(ICurve horizontal, double startDistanceAlong, double distanceAlong, double elevation, double minimalHorizontalLength)
    {
      if (horizontal == null)
      {
        throw new ArgumentNullException(nameof(horizontal));
      }

      if (distanceAlong < startDistanceAlong)
      {
        return default(PointAlongCurve);
      }

      // Iterate:
      using (var hIter = horizontal.Decompose().GetEnumerator())
      {
        // Shift-and-Align:
        {
          // Shifted to local distance as in the overload above; the returned DistanceAlong adds
          // startDistanceAlong back.
          distanceAlong -= startDistanceAlong;

          ICurve first = null;
          var firstOffset = 0.0;
          var firstFactor = 0.0;
          var done = true;
          ForwardHorizontalIteratorTo(
            hIter, distanceAlong, ref done, ref first, ref firstFactor, ref firstOffset, true, minimalHorizontalLength);
          // When the horizontal ends before the distance, control falls through to the default
          // result below.
          if (done)
          {
            // Fetch:
            var linearPt = first.GetPointAtLength(distanceAlong - firstOffset, DimensionKind.XY);
            return new PointAlongCurve
                     {
                       Position = new Point3(linearPt.GetX(), linearPt.GetY(), elevation, DimensionKind.XYH),
                       Tangent = first.GetTangentAtLength(distanceAlong - firstOffset, DimensionKind.XY),
                       DistanceAlong = startDistanceAlong + distanceAlong
                     };
          }
        }
      }

      return default(PointAlongCurve);
    }

    /// <summary>
    /// Create a <see cref="ICurve" /> based on a vertical profile.
    /// </summary>
    /// <param name="startDistance">The starting horizontal start distance measured from the beginning of <paramref name="curve" />.</param>
    /// <param name="curve">The input <see cref="ICurve" />.</param>
    /// <param name="continueOnGaps">The boolean value that denotes the behavior of the profile in case of horizontal gaps.</param>
    /// <param name="maxError">The maximum positional difference between start and end coordinates to include the segment.</param>
    /// <returns>A <see cref="ICurve" /> that represents the profile.</returns>
    public static ICurve CreateVerticalProfile(double startDistance, ICurve curve, bool continueOnGaps, double maxError)
    {
      if (curve == null)
      {
        throw new ArgumentNullException(nameof(curve));
      }

      var result = new Polyline(DimensionKind.XY);

      // Only curves with heights produce a profile; any other dimension gives null.
      if (curve.GetDimension() == DimensionKind.XYH || curve.GetDimension() == DimensionKind.XYZ)
      {
        // Distances are compared squared to avoid a square root. For example, maxError 0.01 is
        // compared as 0.0001.
        var maxError2 = maxError * maxError;
        LineSegmentStrip currentSegment = null;
        IPoint3 gapEnd = null;
        var offsetAlong = startDistance;
        LineSegment gapSegment;
        foreach (var line in curve.GetLineSegments())
        {
          // Detect gaps:
          if (gapEnd != null && Point2.DistanceSquared(line.Start, gapEnd) > maxError2)
          {
            // Without continueOnGaps, the profile ends at the first gap, and the flush below still
            // runs.
            if (!continueOnGaps)
            {
              break;
            }

            // Flush:
            if (currentSegment != null && currentSegment.Count > 1)
            {
              result.Add(currentSegment);
            }

            gapSegment = new LineSegment(line.Start, gapEnd, DimensionKind.XYZ);
            // The plan length of the jump is added to the station, so later profile points keep
            // their true horizontal distance. A 5 m gap after station 120 moves the next start to
            // 125.
            offsetAlong += gapSegment.GetLength(DimensionKind.XY);
            currentSegment = null;
            gapEnd = null;
          }

          // Build curve:
          var length = line.GetLength(DimensionKind.XY);
          if (currentSegment == null)
          {
            // Requires altitude at begin:
            var altitude = line.Start.GetZ();
            // A profile piece can only start at a point with a known height. Lines without one are
            // skipped, but gapEnd is not updated by them.
            if (double.IsNaN(altitude) || (line.Start.GetDimension() != DimensionKind.XYH && line.Start.GetDimension() != DimensionKind.XYZ))
            {
              continue;
            }

            // Profile points are (station, height), with X as the distance along the curve.
            currentSegment = new LineSegmentStrip(DimensionKind.XY) { new Point3(offsetAlong, altitude) };
          }

          // Requires end altitude:
          offsetAlong += length;
          double endAltitude;
          // A missing end height closes the current piece, and the next line starts a new one.
          if ((double.IsNaN(endAltitude = line.End.GetZ()) || (line.End.GetDimension() != DimensionKind.XYH && line.End.GetDimension() != DimensionKind.XYZ)) == false)
          {
            currentSegment.Add(new Point3(offsetAlong, endAltitude));
          }
          else
          {
            result.Add(currentSegment);
            currentSegment = null;
          }

          // Recorded so the next line can be checked for a gap.
          gapEnd = line.End;
        }

        // Flush:
        if (currentSegment != null && currentSegment.Count > 1)
        {
          result.Add(currentSegment);
        }
      }

      // One piece is returned unwrapped, and no pieces gives null.
      return result.Count <= 1 ? (result.Count == 1 ? result[0] : null) : result;
    }

    /// <summary>
    /// Generates a sequence of <see cref="TangencyIntersectionPoint"/> for the given vertical curve.
    /// </summary>
    /// <param name="vertical">The vertical <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <returns>A sequence of <see cref="TangencyIntersectionPoint"/>.</returns>
    public static IEnumerable<TangencyIntersectionPoint> CreateVerticalTangencyIntersectionPoints(ICurve vertical)
    {
      // Forwards to the horizontal-only overload, so the result is always empty.
      return CreateTangencyIntersectionPoints(vertical);
    }


    /// <summary>
    /// The largest distance along between two points that <see cref="CreatePoints(ICurve, ICurve, double, double, double, double)"/> generates.
    /// </summary>
    private const double AlignmentSamplingStep = 1.0;

    /// <summary>
    /// Generates a sequence of <see cref="PointAlongCurve"/> every <paramref name="distanceStep"/> from
    /// <paramref name="distanceAlongFrom"/> up to <paramref name="distanceAlongTo"/> (both included), ending
    /// at the end of the horizontal.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/></param>
    /// <param name="vertical">The vertical <see cref="ICurve"/> (can be null: heights are then NaN)</param>
    /// <param name="startDistanceAlong">The start distance along of the given horizontal and vertical geometries</param>
    /// <param name="distanceAlongFrom">The first distance along</param>
    /// <param name="distanceAlongTo">The last distance along</param>
    /// <param name="distanceStep">The distance step (positive)</param>
    /// <param name="verticalOffset">The vertical offset</param>
    /// <param name="minimalHorizontalLength">The minimal horizontal length</param>
    /// <returns>The points along the given curves.</returns>
    /// <exception cref="ArgumentNullException">horizontal is null.</exception>
    public static IEnumerable<PointAlongCurve> CreatePoints(ICurve horizontal, ICurve vertical, double startDistanceAlong, double distanceAlongFrom, double distanceAlongTo, double distanceStep, double verticalOffset, double minimalHorizontalLength)
    {
      if (horizontal == null)
      {
        throw new ArgumentNullException(nameof(horizontal));
      }

      return CreatePointsIterator(horizontal, vertical, startDistanceAlong, distanceAlongFrom, distanceAlongTo, distanceStep, verticalOffset, minimalHorizontalLength);
    }

    /// <summary>
    /// Generates the points of <paramref name="horizontal"/> with their heights on <paramref name="vertical"/>,
    /// from <paramref name="distanceOffset"/> (measured from the start of the horizontal) to its end, at every
    /// element start and end and at most <see cref="AlignmentSamplingStep"/> apart.
    /// </summary>
    /// <param name="horizontal">The horizontal <see cref="ICurve"/> to use for the sampling of points.</param>
    /// <param name="vertical">The vertical <see cref="ICurve"/> (can be null: heights are then NaN).</param>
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

      var stations = new SortedSet<double> { distanceOffset };
      var length = 0.0;
      foreach (var element in ShapeUtils.Decompose(horizontal))
      {
        stations.Add(length);
        length += element.GetHorizontalLength();
      }

      for (var station = distanceOffset; station < length; station += AlignmentSamplingStep)
      {
        stations.Add(station);
      }

      // The end itself lies on no element, so the last point is taken just before it.
      stations.Add(length - minimalHorizontalLength);
      return stations.Where(station => station >= distanceOffset && station < length)
        .Select(station => CreatePoint(horizontal, vertical, startDistanceAlong, startDistanceAlong + station, verticalOffset, minimalHorizontalLength).Position)
        .Where(position => position != null);
    }

    /// <summary>
    /// Creates a <see cref="TinMesh" /> from a sequences of <see cref="ICurve" /> for the edges and a polygon as boundary
    /// </summary>
    /// <param name="curves">The edges of the triangles to create the mesh</param>
    /// <param name="breaklines">The list of breaklines</param>
    /// <param name="boundary">The boundary of the mesh (can be null)</param>
    /// <param name="maxError">Max error used for the kd tree lookups</param>
    /// <param name="maxLineSegmentLength">The max length</param>
    /// <param name="maxDeflectionAngle">The max deflection angle</param>
    /// <returns>A new <see cref="TinMesh" /> object, or null if no triangle results</returns>
    public static IShape CreateMesh(IEnumerable<ICurve> curves, IEnumerable<ICurve> breaklines, Polygon boundary, double maxError, double maxLineSegmentLength, double maxDeflectionAngle)
    {
      if (curves == null)
      {
        return null;
      }

      var mesh = new TinMesh(DimensionKind.XYZ);
      foreach (var pointSet in CreateConstrainedPointSets(curves, maxError, maxLineSegmentLength, maxDeflectionAngle))
      {
        foreach (var breakline in breaklines ?? Enumerable.Empty<ICurve>())
        {
          pointSet.AddBreakline(breakline.GetVertices());
        }

        Triangulator.Triangulate(pointSet);
        if (boundary != null)
        {
          pointSet.Trim(boundary);
        }

        mesh.Add(pointSet.Points.Select(p => (IPoint3)p.Point), PointSet.ToIndexedTriangles(pointSet));
      }

      mesh.CalculateNormals(MeshNormalCalculationMethod.Edged);
      return mesh.FaceCount > 0 ? mesh : null;
    }

    private static IEnumerable<PointAlongCurve> CreatePointsIterator(ICurve horizontal, ICurve vertical, double startDistanceAlong, double distanceAlongFrom, double distanceAlongTo, double distanceStep, double verticalOffset, double minimalHorizontalLength)
    {
      for (var distanceAlong = distanceAlongFrom; distanceAlong <= distanceAlongTo; distanceAlong += distanceStep)
      {
        var point = CreatePoint(horizontal, vertical, startDistanceAlong, distanceAlong, verticalOffset, minimalHorizontalLength);
        if (point.Position == null)
        {
          // Before the start there is no point yet; after the end of the horizontal there is none any more.
          if (distanceAlong < startDistanceAlong)
          {
            continue;
          }

          yield break;
        }

        yield return point;
      }
    }
  }
}
