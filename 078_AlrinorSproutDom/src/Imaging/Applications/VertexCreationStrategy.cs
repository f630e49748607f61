namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Undefined is zero. Cloud (1) and DEM (2) match the two strategies listed in the processing
    /// parameter's summary.
    /// </summary>
    public enum VertexCreationStrategy
    {
        /// <summary>
        /// The undefined vertex creation strategy.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Moderate quality, rectangular pattern.
        /// </summary>
        Cloud,

        /// <summary>
        /// High accuracy, hexagonal basic pattern.
        /// </summary>
        DEM,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Normal
    }
}
