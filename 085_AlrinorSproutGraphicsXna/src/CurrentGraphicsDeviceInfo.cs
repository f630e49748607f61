namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Capabilities of the graphics device that is currently in use.
    /// </summary>
    public static class CurrentGraphicsDeviceInfo
    {
        /// <summary>
        /// Gets or sets the largest texture side, in pixels, that the device accepts. Starts at
        /// 16384, which every feature level 11 device supports.
        /// </summary>
        public static int MaximumTextureSize { get; set; } = 16384;
    }
}
