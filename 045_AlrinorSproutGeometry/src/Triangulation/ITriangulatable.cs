using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Triangulation.Delaunay;

namespace Alrinor.Sprout.Geometry.Triangulation
{
    /// <summary>
    /// Something the <see cref="Triangulator"/> can triangulate: it hands its points and
    /// constraints to a <see cref="TriangulationContext"/> and receives the triangles.
    /// </summary>
    public interface ITriangulatable
    {
        IList<TriangulationPoint> Points { get; }

        IList<DelaunayTriangle> Triangles { get; }

        TriangulationMode TriangulationMode { get; }

        void Prepare(TriangulationContext tcx);

        void AddTriangles(IEnumerable<DelaunayTriangle> triangles);
    }
}
