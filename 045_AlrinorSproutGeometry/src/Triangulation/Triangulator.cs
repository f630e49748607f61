using Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep;

namespace Alrinor.Sprout.Geometry.Triangulation
{
    /// <summary>
    /// Runs a (constrained) Delaunay triangulation of an <see cref="ITriangulatable"/>.
    /// </summary>
    public static class Triangulator
    {
        public static void Triangulate(ITriangulatable triangulatable)
        {
            var tcx = new TriangulationContext();
            triangulatable.Prepare(tcx);
            triangulatable.AddTriangles(DTSweep.Triangulate(tcx, triangulatable.TriangulationMode));
        }
    }
}
