namespace Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep
{
    /// <summary>
    /// A constrained edge between two points that the triangulation must contain.
    /// </summary>
    internal sealed class DTSweepConstraint
    {
        public DTSweepConstraint(TriangulationPoint p, TriangulationPoint q)
        {
            P = p;
            Q = q;
        }

        public TriangulationPoint P { get; }

        public TriangulationPoint Q { get; }
    }
}
