namespace Alrinor.Sprout.Windows.Components.UserControls
{
    /// <summary>
    /// Enum with all radius kinds
    /// </summary>
    public enum MagnifierRadiusKind
    {
        /// <summary>
        /// The undefined radius
        /// </summary>
        Undefined,
        /// <summary>
        /// The small radius
        /// </summary>
        Small,
        /// <summary>
        /// The medium radius
        /// </summary>
        Medium,
        /// <summary>
        /// The large radius
        /// </summary>
        Large
    }
}
