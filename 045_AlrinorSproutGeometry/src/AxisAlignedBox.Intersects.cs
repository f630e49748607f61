using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    public partial struct AxisAlignedBox
    {
        /// <summary>
        /// Whether the line segment from start to end touches this box.
        /// </summary>
        public bool Intersects(ref Vector3D start, ref Vector3D end)
        {
            double t0 = 0, t1 = 1;
            var d = end - start;
            return Clip(start.X, d.X, Min.X, Max.X, ref t0, ref t1) &&
                   Clip(start.Y, d.Y, Min.Y, Max.Y, ref t0, ref t1) &&
                   Clip(start.Z, d.Z, Min.Z, Max.Z, ref t0, ref t1);
        }

        /// <summary>
        /// The distance along the ray to this box; when bidirectional and the ray misses, the
        /// distance along the opposite direction.
        /// </summary>
        public void Intersects(ref Ray3 ray, bool bidirectional, out double? result, double tolerance)
        {
            Intersects(ref ray, out result, tolerance);
            if (result == null && bidirectional)
            {
                var reversed = new Ray3(ray.Position, -ray.Direction);
                Intersects(ref reversed, out result, tolerance);
            }
        }

        /// <summary>
        /// How far the shape lies inside this box; a shape without Z is taken at defaultZ.
        /// </summary>
        public ContainmentKind Contains(IShape shape, double defaultZ)
        {
            var box = shape.GetBoundingBox();
            if (double.IsNaN(box.Min.Z) || double.IsNaN(box.Max.Z))
            {
                box.Min.Z = box.Max.Z = defaultZ;
            }

            return Contains(box);
        }

        private static bool Clip(double start, double delta, double min, double max, ref double t0, ref double t1)
        {
            if (delta == 0)
            {
                return start >= min && start <= max;
            }

            var a = (min - start) / delta;
            var b = (max - start) / delta;
            if (a > b)
            {
                var swap = a;
                a = b;
                b = swap;
            }

            t0 = System.Math.Max(t0, a);
            t1 = System.Math.Min(t1, b);
            return t0 <= t1;
        }
    }
}
