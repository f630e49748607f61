namespace OpenGL
{
    /// <summary>
    /// The GDI font constants that the bitmap font of the rendering code passes to CreateFont.
    /// </summary>
    public partial class Windows
    {
        public const int FW_BOLD = 700;
        public const int ANSI_CHARSET = 0;
        public const int OUT_TT_PRECIS = 4;
        public const int CLIP_DEFAULT_PRECIS = 0;
        public const int ANTIALIASED_QUALITY = 4;
        public const int FF_DONTCARE = 0;
    }
}
