// Stands in for SharpDX.Toolkit.Graphics.RenderTarget2D: a render target over a Direct3D texture; with no GPU
// behind it, its pixels are kept in memory and read back as they were last cleared.
namespace SharpDX.Toolkit.Graphics
{
    using System;
    using SharpDX.Direct3D11;

    public sealed class RenderTarget2D : Texture2DBase
    {
        private RenderTarget2D(GraphicsDevice graphicsDevice, Texture2DDescription description)
            : base(graphicsDevice, description.Width, description.Height, description.Format)
        {
            this.Pixels = new byte[description.Width * description.Height * Math.Max(1, this.Format.SizeInBytes)];
        }

        internal byte[] Pixels { get; private set; }

        public static RenderTarget2D New(GraphicsDevice graphicsDevice, SharpDX.Direct3D11.Texture2D texture)
        {
            return new RenderTarget2D(graphicsDevice, texture.Description);
        }

        /// <summary>
        /// There is no native view behind the stand-in.
        /// </summary>
        public static explicit operator RenderTargetView(RenderTarget2D renderTarget) => null;

        public void GetData<T>(T[] data) where T : struct
        {
            System.Buffer.BlockCopy(this.Pixels, 0, data, 0, Math.Min(this.Pixels.Length, System.Buffer.ByteLength(data)));
        }
    }
}
