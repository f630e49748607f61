namespace OpenGL
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 SIZE that GetTextExtentPoint32 fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CharSize
    {
        public int Width;
        public int Height;
    }
}
