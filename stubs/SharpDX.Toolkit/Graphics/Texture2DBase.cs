// Stands in for SharpDX.Toolkit.Graphics.Texture2DBase: a 2D texture's size and pixel format, its pixels kept in memory.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.DXGI;

    public abstract class Texture2DBase : GraphicsResource
    {
        protected Texture2DBase(GraphicsDevice graphicsDevice, int width, int height, Format format) : base(graphicsDevice)
        {
            this.Width = width;
            this.Height = height;
            this.Format = format;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public PixelFormat Format { get; private set; }
    }
}
