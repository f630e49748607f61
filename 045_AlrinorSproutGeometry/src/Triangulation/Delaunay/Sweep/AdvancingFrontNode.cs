namespace Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep
{
    /// <summary>
    /// A node of the sweep front, named by <see cref="DTSweepBasin"/>. The sweep in
    /// <see cref="DTSweep"/> locates points by walking triangles and keeps no front, so this
    /// holds only the point.
    /// </summary>
    internal sealed class AdvancingFrontNode
    {
        public TriangulationPoint Point;
    }
}
