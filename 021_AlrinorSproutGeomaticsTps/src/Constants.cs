namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Mathematical constants of the TPS numerics.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// A full turn in radians.
        /// </summary>
        internal const double PiTimesTwo = 2.0 * System.Math.PI;
    }
}
