namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    /// <summary>
    /// Each step halves the image size of the one before: Full is 1, Half 2, Quarter 3 and Eight 4
    /// (one eighth). The numeric value is an ordinal, not a divisor.
    /// </summary>
    public enum Resolution
    {
        /// <summary>
        /// The undefined resolution size.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Full-size images.
        /// </summary>
        Full,

        /// <summary>
        /// Half-size images.
        /// </summary>
        Half,

        /// <summary>
        /// One quarter of the image size.
        /// </summary>
        Quarter,

        /// <summary>
        /// One eighth of the image size.
        /// </summary>
        Eight,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Fine,

        // Name that 094 (Alrinor.Sprout.Data) uses: the factor is TiffResolutionUserDefined.
        Custom,

        // Names that 032 (Alrinor.Sprout.Windows.Components.Imaging) uses.
        Automatic,
        Low,
        Medium,
        High
    }
}
