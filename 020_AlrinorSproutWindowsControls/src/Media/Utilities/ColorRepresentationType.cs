namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    /// <summary>
    /// Defines to represent different colors modes
    /// </summary>
    public enum ColorRepresentationType
    {
        /// <summary>
        /// The RGB / ARGB color repesentation as the sum of percentages
        /// </summary>
        Argb = 0,

        /// <summary>
        /// This is the HSL / AHSL color mode representation the RGB color values are converted to use hue, saturation and luminance
        /// </summary>
        Ahsb = 1,
    }
}
