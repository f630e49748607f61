namespace OpenGL
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The OpenGL 1.1 entry points of opengl32 that the rendering code calls.
    /// </summary>
    public static class gl
    {
        /// <summary>
        /// Handle of the opengl32 library, loaded by the first Context.
        /// </summary>
        public static IntPtr Handle;

        /// <summary>
        /// The callers use only OpenGL 1.1 entry points, which opengl32 exports itself; there are
        /// no extension entry points to look up.
        /// </summary>
        public static void LoadExtensions()
        {
        }
    }
}
