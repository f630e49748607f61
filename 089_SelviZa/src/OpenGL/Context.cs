/*
 * Creates and owns an OpenGL rendering context for one window, using GLX calls when glx.IsX11 is
 * set and WGL and GDI calls otherwise. The constructor builds the context and makes it current,
 * after which MakeCurrent and SwapBuffers act on the stored handles. Dispose deletes the rendering
 * context before releasing the device context. On Windows, the first context created also loads
 * the OpenGL32 library and then its extensions.
 */
using System;
using System.Windows.Forms;

namespace OpenGL
{
    public class Context : IDisposable
    {
        IntPtr _DeviceContext;            // Window device context
        IntPtr _RenderingContext;         // Rendering context
        IntPtr _WindowHandle;             // Window handle

        public IntPtr DeviceContext => _DeviceContext;

        public IntPtr RenderingContext => _RenderingContext;

        public void MakeCurrent()
        {
            if (glx.IsX11) glx.MakeCurrent(_WindowHandle, _RenderingContext);
            else wgl.MakeCurrent(_DeviceContext, _RenderingContext);
        }

        public void SwapBuffers()
        {
            if (glx.IsX11) glx.SwapBuffers(_WindowHandle);
            else Windows.SwapBuffers(_DeviceContext);
        }

        public void Dispose()
        {
            if (_RenderingContext != IntPtr.Zero)
            {
                if (glx.IsX11) glx.DeleteContext(_RenderingContext);
                else wgl.DeleteContext(_RenderingContext);
                // Zeroing each handle after freeing it makes a second Dispose call do nothing.
                _RenderingContext = IntPtr.Zero;
            }
            // On X11 no device context is ever taken, so this stays zero and ReleaseDC is skipped.
            if (_DeviceContext != IntPtr.Zero)
            {
                Windows.ReleaseDC(_WindowHandle, _DeviceContext);
                _DeviceContext = IntPtr.Zero;
            }
        }

        /// <summary>
        /// When ChoosePixelFormat returns 0 on Windows, the constructor returns early and
        /// RenderingContext stays IntPtr.Zero, while a failure on X11 throws instead.
        /// </summary>
        public Context(IntPtr hwnd, byte color, byte depth, byte stencil)
        {
            bool loadglext = false;

            _WindowHandle = hwnd;

            // On an X display the window handle is the X drawable itself: no device context.
            if (glx.IsX11)
            {
                _RenderingContext = glx.CreateContext(depth);
                if (_RenderingContext == IntPtr.Zero)
                    throw new InvalidOperationException("No GLX visual for an OpenGL context.");
                MakeCurrent();
                return;
            }

            // If there is no opengl32 library handle, load it now
            if (gl.Handle == IntPtr.Zero)
            {
                gl.Handle = Windows.LoadLibrary("OpenGL32.DLL");
                loadglext = true;               // We have to load the extensions still
            }

            _DeviceContext = Windows.GetDC(_WindowHandle);

            PixelFormatDescriptor pfd = new PixelFormatDescriptor();
            pfd.ColorBits = color;
            pfd.DepthBits = depth;
            pfd.StencilBits = stencil;

            int pf = Windows.ChoosePixelFormat(_DeviceContext, pfd);
            if (pf == 0)
                return;

            Windows.SetPixelFormat(_DeviceContext, pf, pfd);

            _RenderingContext = wgl.CreateContext(_DeviceContext);

            MakeCurrent();

            // Extensions are loaded only after MakeCurrent, so a context is current while they
            // load, and only by the constructor that loaded the library.
            if (loadglext)
                gl.LoadExtensions();
        }

        private void PFList()
        {
            PixelFormatDescriptor pfd = new PixelFormatDescriptor();

            // The return value is the highest pixel format index, so valid indices run from 1 to
            // maxf inclusive.
            int maxf = Windows.DescribePixelFormat(_DeviceContext, 1, pfd.Size, pfd);

            for (int i = 1; i <= maxf; i++)
            {
                Windows.DescribePixelFormat(_DeviceContext, i, pfd.Size, pfd);
            }
        }
    }
}
