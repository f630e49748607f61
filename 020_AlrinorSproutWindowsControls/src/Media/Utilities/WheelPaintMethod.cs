namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    /// <summary>
    /// Determines the method to paint the wheel.
    /// </summary>
    public enum WheelPaintMethod
    {
        /// <summary>
        /// Saturation based method.
        /// </summary>
        Saturation = 0,

        /// <summary>
        /// Luminance based method.
        /// </summary>
        Luminance = 1,
        
        /// <summary>
        /// Brightness based method.
        /// </summary>
        Brightness = 2,

        /// <summary>
        /// Inverse luminance based method.
        /// </summary>
        InverseLuminance = 3
    }
}
