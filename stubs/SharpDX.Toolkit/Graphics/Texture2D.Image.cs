// Stands in for SharpDX.Toolkit.Graphics.Texture2D: the textures made from an image.
namespace SharpDX.Toolkit.Graphics
{
    using System;
    using SharpDX.Direct3D11;

    public partial class Texture2D
    {
        private Texture2D(GraphicsDevice device, Image image, TextureFlags flags, ResourceUsage usage)
            : this(device, NewDescription(image, flags, usage), (byte[])image.Pixels.Clone())
        {
        }

        private static Texture2DDescription NewDescription(Image image, TextureFlags flags, ResourceUsage usage)
        {
            return new Texture2DDescription
            {
                Width = image.Description.Width,
                Height = image.Description.Height,
                MipLevels = 1,
                ArraySize = 1,
                Format = image.Description.Format,
                Usage = usage,
                BindFlags = (flags & TextureFlags.ShaderResource) != 0 ? BindFlags.ShaderResource : BindFlags.None,
                SampleDescription = new SharpDX.DXGI.SampleDescription(1, 0)
            };
        }

        public static Texture2D New(GraphicsDevice device, Image image, TextureFlags flags = TextureFlags.ShaderResource, ResourceUsage usage = ResourceUsage.Immutable)
        {
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            return new Texture2D(device, image, flags, usage);
        }
    }
}
