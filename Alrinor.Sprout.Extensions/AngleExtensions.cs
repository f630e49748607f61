namespace Alrinor.Sprout.Extensions
{
    /// <summary>
    /// Angle units.
    /// </summary>
    public static class AngleExtensions
    {
        /// <summary>
        /// The angle given in degrees, in radians.
        /// </summary>
        public static double Degrees(this double degrees)
        {
            return degrees * System.Math.PI / 180.0;
        }
    }
}
