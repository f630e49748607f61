namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// A-posteriori error computation usage.
    /// </summary>
    public enum AposterioriUsage
    {
        /// <summary>
        /// A-posteriori error is computed but not used.
        /// </summary> 
        Ignore = 0,

        /// <summary>
        /// A-posteriori error is computed and used if adjustment fails F-test.
        /// </summary>
        UseOnlyIfFailsFTest = 1,

        /// <summary>
        /// Adjusted errors are used.
        /// </summary>
        Use = 2,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        TotalUncertainty = 3,
        // Name that 119 (Alrinor.Sprout.Windows.Components.Adjustment) uses.
        Minimum = 4
    }
}
