namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Undefined is 0 and is therefore the value of an unset field. The numbers 1 to 3 should stay
    /// stable so that stored or passed values keep meaning the same method.
    /// </summary>
    public enum ReduceScanMethodKind
    {
        /// <summary>
        /// An unknown/un-specified method.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Reduce number of scans by percentage.
        /// </summary>
        ByPercentage = 1,

        /// <summary>
        /// Reduce number of scans by count.
        /// </summary>
        ByCount = 2,

        /// <summary>
        /// Reduce number of scans by distance.
        /// </summary>
        ByDistance = 3
    }
}
