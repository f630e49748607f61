/*
 * Flattens sequences of line segments, triangles and quads into the 3D vectors of their corners.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// The corner positions of sequences of shapes.
    /// </summary>
    public static class ShapeEnumerableExtensions
    {
        public static IEnumerable<Vector3D> GetVectors(this IEnumerable<LineSegment> lineSegments)
        {
            // Corners come in shape order and are not merged, so two segments give four vectors
            // even when they share an end. Nothing is computed until the result is enumerated.
            return lineSegments.SelectMany(s => new[] { s.Start, s.End }).Select(p => Point3.ToVector3(p));
        }

        public static IEnumerable<Vector3D> GetVectors(this IEnumerable<Triangle> triangles)
        {
            return triangles.SelectMany(t => new[] { t.A, t.B, t.C }).Select(p => Point3.ToVector3(p));
        }

        public static IEnumerable<Vector3D> GetVectors(this IEnumerable<Quad> quads)
        {
            return quads.SelectMany(q => new[] { q.A, q.B, q.C, q.D }).Select(p => Point3.ToVector3(p));
        }
    }
}
