using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Triangulation.Delaunay.Sweep;

namespace Alrinor.Sprout.Geometry.Triangulation
{
    /// <summary>
    /// Collects the points and constrained edges of one triangulation run.
    /// </summary>
    public class TriangulationContext
    {
        internal TriangulationContext()
        {
        }

        public List<TriangulationPoint> Points { get; } = new List<TriangulationPoint>();

        internal List<DTSweepConstraint> Constraints { get; } = new List<DTSweepConstraint>();

        /// <summary>Declares the edge between two points as constrained.</summary>
        public void NewConstraint(TriangulationPoint a, TriangulationPoint b)
        {
            Constraints.Add(new DTSweepConstraint(a, b));
        }
    }
}
