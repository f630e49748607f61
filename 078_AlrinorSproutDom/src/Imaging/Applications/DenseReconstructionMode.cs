namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Undefined is zero, the value of an unset parameter. The two modes trade memory use against
    /// speed and are implicitly numbered 1 and 2.
    /// </summary>
    public enum DenseReconstructionMode
    {
        /// <summary>
        /// The undefined mode.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The most memory efficient mode while still using the GPU.
        /// </summary>
        MinimumMemoryUsage,

        /// <summary>
        /// The fastest mode possible, but may use a significant amount of memory.
        /// </summary>
        FastestOptimized,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Hybrid
    }
}
