namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Extension methods for <see cref="AxisAlignedBox"/>.
    /// </summary>
    public static class AxisAlignedBoxExtensions
    {
        /// <summary>
        /// Whether the ray hits the box, with the distance along the ray to the hit (NaN on a miss).
        /// </summary>
        public static bool Intersects(this AxisAlignedBox box, ref Ray3 ray, out double distance, double tolerance)
        {
            box.Intersects(ref ray, out double? result, tolerance);
            distance = result ?? double.NaN;
            return result.HasValue;
        }
    }
}
