namespace OpenGL
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 BITMAPINFO with its BITMAPINFOHEADER and no colour table, for CreateDIBSection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class BITMAPINFO
    {
        public uint biSize = 40;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes = 1;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }
}
