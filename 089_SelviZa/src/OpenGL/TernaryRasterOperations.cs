namespace OpenGL
{
    /// <summary>
    /// The Win32 raster operation codes for BitBlt.
    /// </summary>
    public enum TernaryRasterOperations : uint
    {
        SRCCOPY = 0x00CC0020,
        SRCPAINT = 0x00EE0086,
        SRCAND = 0x008800C6,
        SRCINVERT = 0x00660046,
        BLACKNESS = 0x00000042,
        WHITENESS = 0x00FF0062
    }
}
