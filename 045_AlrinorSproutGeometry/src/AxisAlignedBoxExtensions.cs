namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Extension methods for <see cref="AxisAlignedBox"/>.
    /// </summary>
    public static class AxisAlignedBoxExtensions
    {
        /// <summary>
        /// Whether the ray hits the box, with the distance along the ray to the hit (NaN on a miss);
        /// for a ray starting inside the box, the distance to where it leaves the box.
        /// </summary>
        public static bool Intersects(this AxisAlignedBox box, ref Ray3 ray, out double distance, double tolerance)
        {
            box.Intersects(ref ray, out double? result, tolerance);
            if (result == 0.0)
            {
                // The exit is where the reversed ray from a point beyond the box enters it.
                double beyond = (box.Max - box.Min).Length() + 1.0;
                var back = new Ray3(ray.Position + ray.Direction * beyond, -ray.Direction);
                box.Intersects(ref back, out double? entry, tolerance);
                result = beyond - entry;
            }

            distance = result ?? double.NaN;
            return result.HasValue;
        }
    }
}
