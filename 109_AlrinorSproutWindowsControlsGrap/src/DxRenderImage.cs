/*
 * Wraps one XnaRenderTarget and fixes its size when the object is built, passing every device
 * hook, render, clear and save call straight through to it. Callers set the device callbacks and
 * the background, then call Initialize so the target is created at the stored width and height.
 * After that they call Render and SaveAs, and finally Dispose, which disposes the wrapped target.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.IO;
    using System.Windows.Media.Imaging;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Windows.Controls.Xna;
    using SharpDX;
    using SharpDX.Toolkit.Graphics;

    /// <summary>
    /// An off-screen render image of a fixed size, drawn by 008's XnaRenderTarget, for the screenshot and render-image exports.
    /// </summary>
    public sealed class DxRenderImage : IXnaRenderTarget, IDisposable
    {
        /// <summary>
        /// This is the only target. Every member below forwards to it, so this class keeps no
        /// device state of its own.
        /// </summary>
        private readonly XnaRenderTarget target = new XnaRenderTarget();
        private readonly int width;
        private readonly int height;

        public DxRenderImage(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public System.Windows.Media.Color Background
        {
            get
            {
                // Converts the target's Color4 channels (0 to 1) to WPF byte channels by
                // truncating. For example, alpha 0.5 gives (byte)127.5 = 127, so a set followed by
                // a get can drift down by one step per channel.
                var c = this.target.Background;
                return System.Windows.Media.Color.FromArgb((byte)(c.Alpha * 255), (byte)(c.Red * 255), (byte)(c.Green * 255), (byte)(c.Blue * 255));
            }
            // Color4 takes red, green, blue, alpha in that order, while the WPF color exposes A,
            // R, G, B. Each byte is divided by 255, so 255 becomes 1.0.
            set { this.target.Background = new Color4(value.R / 255f, value.G / 255f, value.B / 255f, value.A / 255f); }
        }

        public Action<GraphicsDevice> DeviceInitialize { get => this.target.DeviceInitialize; set => this.target.DeviceInitialize = value; }

        public Func<GraphicsDevice, RenderEventArgs> DeviceRender { get => this.target.DeviceRender; set => this.target.DeviceRender = value; }

        public Action<GraphicsDevice> DeviceUninitialize { get => this.target.DeviceUninitialize; set => this.target.DeviceUninitialize = value; }

        public GraphicsDevice GraphicsDevice => this.target.GraphicsDevice;

        public IGraphicsDeviceService GraphicsDeviceService => this.target.GraphicsDeviceService;

        /// <summary>
        /// Width and height are read only here, so changing the image size means building a new
        /// DxRenderImage.
        /// </summary>
        public void Initialize() => this.target.Initialize(this.width, this.height);

        public void Render() => this.target.Render(null);

        public void ClearDepthAndStencilBuffer() => this.target.ClearDepthAndStencilBuffer();

        public void Invalidate() => this.target.Invalidate();

        public void SaveAs(BitmapEncoder encoder, Stream stream) => this.target.SaveAs(encoder, stream);

        public void Dispose() => this.target.Dispose();
    }
}
