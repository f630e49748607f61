namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    /// <summary>
    /// Defines to represent different type of color shemas
    /// </summary>
    public enum ColorSchemaType
    {
        /// <summary>
        /// Colors - one base color in 4 different lightnesses. Diffrent shades and tints of the base color
        /// </summary>
        Monochromatic = 0,

        /// <summary>
        /// Colors - Between 4 and 5 colors side by side on a color wheel. Usually ones dominant color. The rest for accent.
        /// </summary>
        Analogous = 1,

        /// <summary>
        /// Colors - One complete color and another 3 shades or tints of the oposed color. This color scheme is high contrast. Use a dominant color with then do a shade and highlight it.
        /// </summary>
        Complementary = 2,

        /// <summary>
        /// Colors - One complete color then the 2 shades follwoing. This is low contrast and therefore mostly used. 
        /// </summary>
        SplitAnalogous = 3,

        /// <summary>
        /// Colors - One dominant color contrarily 2 colors that are the shades of it
        /// </summary>
        SplitComplementary = 4,
        
        /// <summary>
        /// Colors - One dominat color and 2 tints and shades. The tint and shadw is oposed to ones dominat color and between those colors.
        /// </summary>
        Triadic = 5,

        /// <summary>
        /// Colors - Two tints and two shades
        /// </summary>
        Tetradic = 6,

        /// <summary>
        /// Colors - Two tints and two shades in the sam positions as the Tetradic but in a rotated schema
        /// </summary>
        Square = 7,

        /// <summary>
        /// User defined 
        /// </summary>
        Custom = 8,
    }
}
