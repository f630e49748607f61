/*
 * Mirrors the Win32 pixel format record field for field, for passing to the Win32 pixel format
 * functions; as a class with sequential layout it is marshalled by reference.
 */
namespace OpenGL
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 PIXELFORMATDESCRIPTOR, set up for a double-buffered RGBA window surface.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class PixelFormatDescriptor
    {
        /// <summary>
        /// Win32 expects the record's own size in bytes in this first field, and the field order
        /// must stay as it is.
        /// </summary>
        public ushort nSize = (ushort)Marshal.SizeOf(typeof(PixelFormatDescriptor));
        public ushort Version = 1;
        public uint Flags = 0x00000004 | 0x00000020 | 0x00000001; // draw to window, support OpenGL, double buffer
        public byte PixelType = 0; // RGBA
        /// <summary>
        /// The colour, depth and other buffer sizes start at zero and are left for the caller to
        /// fill.
        /// </summary>
        public byte ColorBits;
        public byte RedBits;
        public byte RedShift;
        public byte GreenBits;
        public byte GreenShift;
        public byte BlueBits;
        public byte BlueShift;
        public byte AlphaBits;
        public byte AlphaShift;
        public byte AccumBits;
        public byte AccumRedBits;
        public byte AccumGreenBits;
        public byte AccumBlueBits;
        public byte AccumAlphaBits;
        public byte DepthBits;
        public byte StencilBits;
        public byte AuxBuffers;
        public byte LayerType = 0; // main plane
        public byte Reserved;
        public uint LayerMask;
        public uint VisibleMask;
        public uint DamageMask;

        public uint Size
        {
            get { return nSize; }
        }
    }
}
