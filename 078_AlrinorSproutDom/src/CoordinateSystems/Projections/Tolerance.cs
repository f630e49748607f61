namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    /// <summary>
    /// Precisions that projection parameters are compared with.
    /// </summary>
    internal static class Tolerance
    {
        /// <summary>Doubles are compared to six decimal places.</summary>
        public const int ToleranceDoubleSixDigits = 6;
    }
}
