using System;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geometry.Triangulation
{
    /// <summary>
    /// A point handed to the triangulation, carrying the source point, its index in the point set
    /// and the group (feature) it belongs to.
    /// </summary>
    public class TriangulationPoint
    {
        public TriangulationPoint(IPoint2 point)
        {
            Point = point;
        }

        public IPoint2 Point { get; set; }

        public int Index { get; set; }

        public int Group { get; set; }

        public double X => Point.GetX();

        public double Y => Point.GetY();

        /// <summary>X for 0, Y for 1.</summary>
        public double this[int axis] => axis == 0 ? X : Y;

        public double Z => Point is IPoint3 point3 ? point3.GetZ() : double.NaN;

        /// <summary>Planar (XY) distance to another point.</summary>
        public double DistanceTo(TriangulationPoint other) => System.Math.Sqrt(SquaredDistanceTo(other));

        /// <summary>Squared planar (XY) distance to another point.</summary>
        public double SquaredDistanceTo(TriangulationPoint other)
        {
            var dx = X - other.X;
            var dy = Y - other.Y;
            return dx * dx + dy * dy;
        }
    }
}
