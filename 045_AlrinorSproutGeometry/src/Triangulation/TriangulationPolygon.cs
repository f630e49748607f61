using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Triangulation.Delaunay;

namespace Alrinor.Sprout.Geometry.Triangulation
{
    /// <summary>
    /// A simple closed polygon to triangulate; its edges are constraints and only the triangles
    /// inside it are kept. Point indices are the positions in the given sequence.
    /// </summary>
    public class TriangulationPolygon : ITriangulatable
    {
        private readonly List<TriangulationPoint> points;
        private readonly List<DelaunayTriangle> triangles = new List<DelaunayTriangle>();

        public TriangulationPolygon(IEnumerable<IPoint2> points)
        {
            this.points = points.Select((p, i) => new TriangulationPoint(p) { Index = i }).ToList();
        }

        public IList<TriangulationPoint> Points => points;

        public IList<DelaunayTriangle> Triangles => triangles;

        public TriangulationMode TriangulationMode => TriangulationMode.Polygon;

        public void Prepare(TriangulationContext tcx)
        {
            triangles.Clear();
            tcx.Points.AddRange(points);
            for (var i = 0; i < points.Count; i++)
            {
                tcx.NewConstraint(points[i], points[(i + 1) % points.Count]);
            }
        }

        public void AddTriangles(IEnumerable<DelaunayTriangle> triangles)
        {
            foreach (var t in triangles)
            {
                t.IsInterior = true;
                this.triangles.Add(t);
            }
        }
    }
}
