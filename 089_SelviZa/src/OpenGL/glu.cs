namespace OpenGL
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GLU entry points of glu32 that the rendering code calls.
    /// </summary>
    public static class glu
    {
        [DllImport("glu32.dll", EntryPoint = "gluPerspective")]
        public static extern void Perspective(double fovy, double aspect, double zNear, double zFar);
    }
}
