/*
 * Declares the opengl32 functions that create, bind and delete rendering contexts on a device
 * context and build font display lists; SetLastError lets a failed call's Win32 error be read with
 * Marshal.GetLastWin32Error.
 */
namespace OpenGL
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The WGL entry points of opengl32 that bind rendering contexts to a device context.
    /// </summary>
    public static class wgl
    {
        [DllImport("opengl32.dll", EntryPoint = "wglCreateContext", SetLastError = true)]
        public static extern IntPtr CreateContext(IntPtr hdc);

        [DllImport("opengl32.dll", EntryPoint = "wglMakeCurrent", SetLastError = true)]
        public static extern bool MakeCurrent(IntPtr hdc, IntPtr hglrc);

        [DllImport("opengl32.dll", EntryPoint = "wglDeleteContext", SetLastError = true)]
        public static extern bool DeleteContext(IntPtr hglrc);

        /// <summary>
        /// Builds count display lists, numbered from listBase, for character codes from first,
        /// using the font selected into hdc.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "wglUseFontBitmapsA", SetLastError = true)]
        public static extern bool UseFontBitmaps(IntPtr hdc, int first, int count, int listBase);
    }
}
