namespace Alrinor.Sprout.Windows.Components.Misc
{
    /// <summary>
    /// Enumeration of tilt stati
    /// </summary>
    public enum TiltStatus
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// Not applied
        /// </summary>
        NotApplied,
        /// <summary>
        /// Applied
        /// </summary>
        Applied
    }
}
