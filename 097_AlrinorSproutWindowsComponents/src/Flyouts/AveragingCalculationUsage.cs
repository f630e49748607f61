namespace Alrinor.Sprout.Windows.Components.Flyouts
{
    /// <summary>
    /// enumeration of the usage of a calculation that includes averaging. During averaging there are AveragingOrdinates that can be used.
    /// If the calculation does not use averaging the AveragingOrdinates were ignored
    /// </summary>
    public enum AveragingCalculationUsage
    {
        /// <summary>
        /// Use the AveragingOrdinates automatically, e.g. use them for z value calculation,
        /// but do not for 2d calculation
        /// </summary>
        Automatically,
        /// <summary>
        /// Always exclude AveragingOrdinates in the calculation
        /// </summary>
        ForceExclude,
        /// <summary>
        /// Always include AveragingOrdinates in the Calculation
        /// </summary>
        ForceInclude,
    }
}
