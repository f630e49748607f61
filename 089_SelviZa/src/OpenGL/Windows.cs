/*
 * Declares the Win32 imports an OpenGL layer works through: loading a native library and looking
 * up its exported functions, getting and releasing a window's device context, choosing and setting
 * its pixel format, and swapping buffers. It also declares GDI calls for fonts, text measuring,
 * shapes, compatible and DIB-section bitmaps, and block copies. A window's context normally goes
 * through GetDC, ChoosePixelFormat, SetPixelFormat, drawing, SwapBuffers and then ReleaseDC.
 */
namespace OpenGL
{
    using System;
    using System.Runtime.InteropServices;

    public partial class Windows
    {
        /// <summary>
        /// Takes a module handle from LoadLibrary and an exported name, and returns IntPtr.Zero if
        /// the name is not found.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr GetProcAddress(IntPtr handle, string funcname);
        /// <summary>
        /// The string passed here is the library to load. Each handle it returns should later be
        /// passed to FreeLibrary once.
        /// </summary>
        [DllImport("kernel32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr LoadLibrary(string funcname);
        [DllImport("kernel32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int FreeLibrary(IntPtr handle);
        [DllImport("Kernel32", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern uint GetLastError();
        /// <summary>
        /// Each DC obtained here should be handed back through ReleaseDC with the same window
        /// handle.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        /// <summary>
        /// Returns a 1-based pixel format index, or 0 on failure. The LPStruct marshalling passes
        /// the descriptor by pointer.
        /// </summary>
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int ChoosePixelFormat(IntPtr hDC, [In, MarshalAs(UnmanagedType.LPStruct)] PixelFormatDescriptor pfd);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int DescribePixelFormat(IntPtr hDC, int iPixelFormat, uint nBytes, [In, MarshalAs(UnmanagedType.LPStruct)] PixelFormatDescriptor pfd);
        /// <summary>
        /// Windows lets a window's pixel format be set only once.
        /// </summary>
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern bool SetPixelFormat(IntPtr hDC, int format, [In, MarshalAs(UnmanagedType.LPStruct)] PixelFormatDescriptor pfd);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern void SwapBuffers(IntPtr hDC);
        /// <summary>
        /// Returns the object that was selected before; it should be selected back before the new
        /// object is deleted with DeleteObject.
        /// </summary>
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int DeleteObject(IntPtr hObject);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr GetStockObject(int obj);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr CreateFont(int height, int width, int esc, int orientation, int fnwidth, int italic, int underline, int strikeout, int charset, int precision, int clipprecision, int quality, int pitch, string face);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern bool GetTextExtentPoint32(IntPtr hDC, string text, int length, out CharSize result);
        /// <summary>
        /// These two calls together give an offscreen surface: select the bitmap into the
        /// compatible DC, draw, and then BitBlt the result to a window DC.
        /// </summary>
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int width, int height);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int DeleteDC(IntPtr hDC);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int Rectangle(IntPtr hDC, int left, int top, int right, int bottom);
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int BitBlt(IntPtr hDCDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hDCSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);
        /// <summary>
        /// Completes batched GDI drawing, which is needed before reading DIB section pixels
        /// directly through their memory pointer.
        /// </summary>
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int GdiFlush();
        /// <summary>
        /// ppvBits receives a pointer to the bitmap's pixel memory. That memory belongs to the
        /// bitmap and is released when the bitmap is deleted with DeleteObject.
        /// </summary>
        [DllImport("GDI32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern IntPtr CreateDIBSection(IntPtr hDC, [In, MarshalAs(UnmanagedType.LPStruct)] BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);
    }

}
