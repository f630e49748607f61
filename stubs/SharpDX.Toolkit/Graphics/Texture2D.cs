// Stands in for SharpDX.Toolkit.Graphics.Texture2D: a texture made from an image, its pixels kept in memory.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.Direct3D11;

    public partial class Texture2D : Texture2DBase
    {
        private Texture2D(GraphicsDevice device, Texture2DDescription description, byte[] pixels)
            : base(device, description.Width, description.Height, description.Format)
        {
            this.Description = description;
            this.Pixels = pixels;
        }

        public Texture2DDescription Description { get; private set; }

        internal byte[] Pixels { get; private set; }
    }
}
