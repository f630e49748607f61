/*
 * Turns curves into simpler pieces. BreakUpForVisualization walks a curve's vertices and yields
 * points at a fixed arc-length spacing, measured across vertex boundaries. BreakUpCompounds groups
 * consecutive line segments whose ends meet, within a tolerance, into strips and yields unjoined
 * segments unchanged. Both are lazy iterators, so nothing runs until the result is enumerated. The
 * nested structs only hold data; nothing here fills or reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    public static partial class CurveUtils
    {
        public struct PointAlongCurve
        {
            public IPoint3 Position;
            public Vector3D Tangent;
            public double DistanceAlong;
        }

        public struct TangencyIntersectionPoint
        {
            public IPoint3 Start;
            public Vector3D Intersection;
            public IPoint3 End;
            public bool CompoundSegment;
            public double? RadiusIn;
            public double? PredecessorK;
            public double? Flatness;
        }

        /// <summary>
        /// The nullable members let each measurement be left unset independently of the others.
        /// </summary>
        public struct TangencyPoint
        {
            public PointOfInterest PointOfInterest;
            public IPoint3 Position;
            public Vector3D? Tangent;
            public double? DistanceAlong;
            public double? Length;
            public double? RadiusIn;
            public double? K;
            public double? Flatness;
            public double? PredecessorRadiusOut;
            public double? PredecessorK;
            public double? PredecessorFlatness;
        }

        public static IEnumerable<Point3> BreakUpForVisualization(this ICurve curve, double spacing)
        {
            if (curve == null)
                throw new ArgumentNullException("curve");
            // The vertices are copied into a list so they can be counted and indexed by position.
            List<IPoint3> vertices = Enumerable.ToList<IPoint3>(curve.GetVertices());
            // A curve with fewer than two vertices yields no points at all.
            if (vertices.Count > 1)
            {
                // The first vertex is always yielded. The last vertex is yielded only if it falls
                // exactly on a multiple of the spacing.
                yield return new Point3(vertices[0]);
                Vector3D currentPosition;
                Point3.ToVector3(vertices[0], out currentPosition);
                Vector3D stripDirection = Vector3D.Zero;
                double currentTotalDistance = 0d;
                Vector3D previousDirection = Vector3D.Zero;
                double previousTotalDistance = 0d;
                double distanceToNextSpacingEvent = 0d;
                // Several samples may be emitted per vertex step when a segment is longer than
                // several spacings.
                for (int index = 1; index < vertices.Count; ++index)
                {
                    Vector3D nextPosition;
                    Point3.ToVector3(vertices[index], out nextPosition);
                    Vector3D difference = default(Vector3D);
                    Vector3D.Subtract(ref nextPosition, ref currentPosition, out difference);
                    double stripLength = difference.Length();
                    stripDirection = difference / stripLength;
                    currentTotalDistance += stripLength;
                    // Example with spacing 1 and a first segment of length 2.5: samples at
                    // distances 1 and 2 are yielded. The loop then stops because 2.5 - 2 < 1, and
                    // the remaining 0.5 carries into the next segment.
                    while (currentTotalDistance - distanceToNextSpacingEvent >= spacing)
                    {
                        distanceToNextSpacingEvent += spacing;
                        // The offset uses this segment's direction and the distance at its start, so
                        // it is measured from the vertex reached before this segment.
                        Vector3D sample = currentPosition + (distanceToNextSpacingEvent - previousTotalDistance) * stripDirection;
                        yield return new Point3(sample, DimensionKind.XYZ);
                    }
                    currentPosition = nextPosition;
                    previousDirection = stripDirection;
                    previousTotalDistance = currentTotalDistance;
                }
            }
        }

        public static IEnumerable<ICurve> BreakUpCompounds(IEnumerable<LineSegment> lineSegments, double maxError)
        {
            if (lineSegments == null)
                yield break;
            LineSegmentStrip strip = null;
            LineSegment previous = null;
            foreach (LineSegment segment in lineSegments)
            {
                if (previous != null)
                {
                    // Two segments count as joined when the end of the earlier one lies within
                    // maxError of the start of the later one.
                    if (Point3.AlmostEqual(previous.End, segment.Start, maxError))
                    {
                        if (strip == null)
                            strip = new LineSegmentStrip(DimensionKind.XYZ) { previous.Start, previous.End };
                        strip.Add(segment.End);
                    }
                    else
                    {
                        // On a gap, the group that has just ended is yielded: the lone earlier
                        // segment, or the strip built so far.
                        if (strip == null)
                            yield return previous;
                        else
                            yield return strip;
                        strip = null;
                    }
                }
                previous = segment;
            }
            // The group still open after the last segment is flushed here. Example: segments A-B,
            // B-C and D-E give a strip A, B, C and then the segment D-E.
            if (previous != null)
            {
                if (strip == null)
                    yield return previous;
                else
                    yield return strip;
            }
        }
    }
}
