namespace OpenGL
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Where there is no WGL (Mono on an X display), the rendering context is made through the GLX
    /// entry points of libGL on the window's X drawable, with a display connection of its own.
    /// </summary>
    public static class glx
    {
        private static IntPtr _Display;

        public static bool IsX11
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XDefaultScreen(IntPtr display);

        [DllImport("libGL.so.1")]
        private static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);

        [DllImport("libGL.so.1")]
        private static extern IntPtr glXCreateContext(IntPtr display, IntPtr visual, IntPtr shareList, bool direct);

        [DllImport("libGL.so.1")]
        private static extern bool glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);

        [DllImport("libGL.so.1")]
        private static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);

        [DllImport("libGL.so.1")]
        private static extern void glXDestroyContext(IntPtr display, IntPtr context);

        /// <summary>
        /// A double-buffered RGBA context with the given depth bits; zero when the display or no
        /// fitting visual is there.
        /// </summary>
        public static IntPtr CreateContext(byte depth)
        {
            if (_Display == IntPtr.Zero)
                _Display = XOpenDisplay(IntPtr.Zero);
            if (_Display == IntPtr.Zero)
                return IntPtr.Zero;
            // GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE depth, end of list.
            int[] attributes = { 4, 5, 12, depth, 0 };
            IntPtr visual = glXChooseVisual(_Display, XDefaultScreen(_Display), attributes);
            return visual == IntPtr.Zero ? IntPtr.Zero : glXCreateContext(_Display, visual, IntPtr.Zero, true);
        }

        public static bool MakeCurrent(IntPtr window, IntPtr context)
        {
            return glXMakeCurrent(_Display, window, context);
        }

        public static void SwapBuffers(IntPtr window)
        {
            glXSwapBuffers(_Display, window);
        }

        public static void DeleteContext(IntPtr context)
        {
            glXDestroyContext(_Display, context);
        }
    }
}
