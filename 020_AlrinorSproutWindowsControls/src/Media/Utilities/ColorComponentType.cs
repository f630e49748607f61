namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    /// <summary>
    /// Defines to represent different type of setting selected color components
    /// </summary>
    public enum ColorComponentType
    {
        /// <summary>
        /// Represents the alpha value or opacity of the color.
        /// </summary>
        Alpha = 0,
        
        /// <summary>
        /// Represents the Red component of an RGB color.
        /// </summary>
        Red = 1,
        
        /// <summary>
        /// Represents the Green component of an RGB color.
        /// </summary>
        Green = 2,

        /// <summary>
        /// Represents the Blue component of an RGB color.
        /// </summary>
        Blue = 3,

        /// <summary>
        /// Represents the Hue value of an HSB color.
        /// </summary>
        Hue = 4,

        /// <summary>
        /// Represents the Saturation value of an HSB color.
        /// </summary>
        Saturation = 5,

        /// <summary>
        /// Represents the Brightness value of an HSB color.
        /// </summary>
        Brightness = 6,

        /// <summary>
        /// Represents the Luminance value of an HSL color.
        /// </summary>
        Luminance = 7,
    }
}
