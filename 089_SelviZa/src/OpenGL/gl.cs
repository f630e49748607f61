/*
 * Binds OpenGL 1.1 functions straight from opengl32.dll through P/Invoke and names the enum and
 * bit mask values they take. Every call acts on the rendering context that is current on the
 * calling thread, so one must be made current first. Array arguments are passed as pointers to
 * their data for the length of the call only, and GetDoublev wraps the raw query so callers get a
 * new array back.
 */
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
        /// The names without the GL_ prefix repeat values already listed, such as POINTS and
        /// UNSIGNED_BYTE, and can be used in their place.
        /// </summary>
        public const uint GL_POINTS = 0x0000;
        public const uint POINTS = 0x0000;
        public const uint GL_LINES = 0x0001;
        public const uint GL_LINE_LOOP = 0x0002;
        public const uint GL_LINE_STRIP = 0x0003;
        public const uint GL_TRIANGLES = 0x0004;
        public const uint GL_TRIANGLE_STRIP = 0x0005;
        public const uint GL_TRIANGLE_FAN = 0x0006;
        /// <summary>
        /// These four are bit masks meant to be OR-ed together for Clear or PushAttrib; the others
        /// are single enum values.
        /// </summary>
        public const uint GL_DEPTH_BUFFER_BIT = 0x0100;
        public const uint GL_LIGHTING_BIT = 0x0040;
        public const uint GL_ENABLE_BIT = 0x2000;
        public const uint GL_COLOR_BUFFER_BIT = 0x4000;
        public const uint GL_LINE_STIPPLE = 0x0B24;
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_LIGHT_MODEL_TWO_SIDE = 0x0B52;
        public const uint GL_COLOR_MATERIAL = 0x0B57;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_MODELVIEW_MATRIX = 0x0BA6;
        public const uint GL_PROJECTION_MATRIX = 0x0BA7;
        public const uint GL_FRONT = 0x0404;
        public const uint GL_BACK = 0x0405;
        public const uint GL_UNSIGNED_BYTE = 0x1401;
        public const uint UNSIGNED_BYTE = 0x1401;
        public const uint GL_FLOAT = 0x1406;
        public const uint DOUBLE = 0x140A;
        public const uint GL_AMBIENT = 0x1200;
        public const uint GL_DIFFUSE = 0x1201;
        public const uint GL_SPECULAR = 0x1202;
        public const uint GL_POSITION = 0x1203;
        public const uint GL_CONSTANT_ATTENUATION = 0x1207;
        public const uint GL_LINEAR_ATTENUATION = 0x1208;
        public const uint GL_QUADRATIC_ATTENUATION = 0x1209;
        public const uint GL_EMISSION = 0x1600;
        public const uint GL_SHININESS = 0x1601;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_DEPTH_COMPONENT = 0x1902;
        public const uint GL_RGB = 0x1907;
        public const uint GL_RGBA = 0x1908;
        public const uint GL_SMOOTH = 0x1D01;
        /// <summary>
        /// GL_LIGHT0 has the same number as GL_COLOR_BUFFER_BIT, so the call it is passed to
        /// decides which one is meant.
        /// </summary>
        public const uint GL_LIGHT0 = 0x4000;
        public const uint VERTEX_ARRAY = 0x8074;
        public const uint COLOR_ARRAY = 0x8076;

        /// <summary>
        /// Vertex, Normal3f and Color calls made between Begin and End build primitives of the
        /// given mode, and each Begin needs a matching End.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glBegin")]
        public static extern void Begin(uint mode);

        [DllImport("opengl32.dll", EntryPoint = "glEnd")]
        public static extern void End();

        [DllImport("opengl32.dll", EntryPoint = "glFlush")]
        public static extern void Flush();

        /// <summary>
        /// The mask is an OR of buffer bits, such as GL_COLOR_BUFFER_BIT | GL_DEPTH_BUFFER_BIT, and
        /// the colour buffer is cleared to the value last given to ClearColor.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glClear")]
        public static extern void Clear(uint mask);

        [DllImport("opengl32.dll", EntryPoint = "glClearColor")]
        public static extern void ClearColor(float red, float green, float blue, float alpha);

        [DllImport("opengl32.dll", EntryPoint = "glClearDepth")]
        public static extern void ClearDepth(double depth);

        [DllImport("opengl32.dll", EntryPoint = "glEnable")]
        public static extern void Enable(uint cap);

        [DllImport("opengl32.dll", EntryPoint = "glDisable")]
        public static extern void Disable(uint cap);

        [DllImport("opengl32.dll", EntryPoint = "glEnableClientState")]
        public static extern void EnableClientState(uint array);

        [DllImport("opengl32.dll", EntryPoint = "glDisableClientState")]
        public static extern void DisableClientState(uint array);

        /// <summary>
        /// PopAttrib restores the groups saved by the matching PushAttrib, so the two calls must be
        /// paired.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glPushAttrib")]
        public static extern void PushAttrib(uint mask);

        [DllImport("opengl32.dll", EntryPoint = "glPopAttrib")]
        public static extern void PopAttrib();

        [DllImport("opengl32.dll", EntryPoint = "glShadeModel")]
        public static extern void ShadeModel(uint mode);

        [DllImport("opengl32.dll", EntryPoint = "glMatrixMode")]
        public static extern void MatrixMode(uint mode);

        [DllImport("opengl32.dll", EntryPoint = "glLoadIdentity")]
        public static extern void LoadIdentity();

        /// <summary>
        /// Ortho, Rotated and Translated multiply onto the matrix chosen by MatrixMode, so without
        /// a LoadIdentity first they stack onto the previous matrix; Rotated takes its angle in
        /// degrees.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glOrtho")]
        public static extern void Ortho(double left, double right, double bottom, double top, double zNear, double zFar);

        [DllImport("opengl32.dll", EntryPoint = "glRotated")]
        public static extern void Rotated(double angle, double x, double y, double z);

        [DllImport("opengl32.dll", EntryPoint = "glTranslated")]
        public static extern void Translated(double x, double y, double z);

        [DllImport("opengl32.dll", EntryPoint = "glViewport")]
        public static extern void Viewport(int x, int y, int width, int height);

        [DllImport("opengl32.dll", EntryPoint = "glPointSize")]
        public static extern void PointSize(float size);

        [DllImport("opengl32.dll", EntryPoint = "glLineWidth")]
        public static extern void LineWidth(float width);

        /// <summary>
        /// The 16 bits of the pattern set which pixels of a line are drawn, with each bit repeated
        /// factor times; the pattern applies only while GL_LINE_STIPPLE is enabled.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glLineStipple")]
        public static extern void LineStipple(int factor, short pattern);

        [DllImport("opengl32.dll", EntryPoint = "glColor3ub")]
        public static extern void Color3ub(byte red, byte green, byte blue);

        /// <summary>
        /// The array must hold at least three floats.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glColor3fv")]
        public static extern void Color3fv(float[] v);

        [DllImport("opengl32.dll", EntryPoint = "glNormal3f")]
        public static extern void Normal3f(float nx, float ny, float nz);

        [DllImport("opengl32.dll", EntryPoint = "glVertex3d")]
        public static extern void Vertex3d(double x, double y, double z);

        [DllImport("opengl32.dll", EntryPoint = "glLightf")]
        public static extern void Lightf(uint light, uint pname, float param);

        /// <summary>
        /// GL_POSITION needs four floats, and a w of zero makes the light directional.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glLightfv")]
        public static extern void Lightfv(uint light, uint pname, float[] parameters);

        [DllImport("opengl32.dll", EntryPoint = "glLightModeli")]
        public static extern void LightModeli(uint pname, int param);

        [DllImport("opengl32.dll", EntryPoint = "glMaterialf")]
        public static extern void Materialf(uint face, uint pname, float param);

        [DllImport("opengl32.dll", EntryPoint = "glMaterialfv")]
        public static extern void Materialfv(uint face, uint pname, float[] parameters);

        /// <summary>
        /// Both overloads share one entry point; format and type must describe the array, such as
        /// GL_UNSIGNED_BYTE with byte[] or GL_FLOAT with float[], and the array must hold width *
        /// height pixels.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glDrawPixels")]
        public static extern void DrawPixels(int width, int height, uint format, uint type, byte[] pixels);

        [DllImport("opengl32.dll", EntryPoint = "glDrawPixels")]
        public static extern void DrawPixels(int width, int height, uint format, uint type, float[] pixels);

        /// <summary>
        /// OpenGL keeps only this address and reads from it at DrawArrays, so the memory must stay
        /// pinned and unchanged until drawing ends.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glVertexPointer")]
        public static extern void VertexPointer(int size, uint type, int stride, IntPtr pointer);

        [DllImport("opengl32.dll", EntryPoint = "glColorPointer")]
        public static extern void ColorPointer(int size, uint type, int stride, IntPtr pointer);

        [DllImport("opengl32.dll", EntryPoint = "glDrawArrays")]
        public static extern void DrawArrays(uint mode, int first, int count);

        /// <summary>
        /// Returns the first of range consecutive list names, or 0 if none could be reserved.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glGenLists")]
        public static extern uint GenLists(int range);

        [DllImport("opengl32.dll", EntryPoint = "glDeleteLists")]
        public static extern void DeleteLists(uint list, int range);

        [DllImport("opengl32.dll", EntryPoint = "glListBase")]
        public static extern void ListBase(int listBase);

        /// <summary>
        /// Each character of the string is one list name, added to the ListBase value; the string
        /// is marshalled as ANSI bytes, so type should be GL_UNSIGNED_BYTE.
        /// </summary>
        [DllImport("opengl32.dll", EntryPoint = "glCallLists")]
        public static extern void CallLists(int n, uint type, [MarshalAs(UnmanagedType.LPStr)] string lists);

        [DllImport("opengl32.dll", EntryPoint = "glGetDoublev")]
        private static extern void GetDoublev(uint pname, double[] parameters);

        /// <summary>
        /// Reads count doubles of the state pname, such as the 16 of a matrix.
        /// </summary>
        public static double[] GetDoublev(uint pname, int count)
        {
            double[] values = new double[count];
            // The native call writes without knowing the array's size, so count must cover every
            // value that pname yields.
            GetDoublev(pname, values);
            return values;
        }

        /// <summary>
        /// The callers use only OpenGL 1.1 entry points, which opengl32 exports itself; there are
        /// no extension entry points to look up.
        /// </summary>
        public static void LoadExtensions()
        {
        }
    }
}
