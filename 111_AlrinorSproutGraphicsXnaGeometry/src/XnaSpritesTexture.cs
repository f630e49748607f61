/*
 * Keeps one sprite texture per Type as a singleton, storing the encoded image bytes together with
 * a Lazy texture built from them. RegisterTexture adds or replaces an entry, and TryGetTexture
 * hands out the Lazy without creating the GPU texture. When the resource content manager reports a
 * disposing resource whose name matches a created texture, that entry gets a fresh Lazy built from
 * the kept bytes, so the next access recreates it.
 */
using System;
using System.Collections.Concurrent;
using SharpDX.Direct3D11;
using SharpDX.Toolkit.Graphics;
using Texture2D = SharpDX.Toolkit.Graphics.Texture2D;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    public sealed class XnaSpritesTexture
    {
        private readonly ConcurrentDictionary<Type, XnaSpriteTexture> textures;

        private static readonly XnaSpritesTexture Instance0 = new XnaSpritesTexture();

        private XnaSpritesTexture()
        {
            textures = new ConcurrentDictionary<Type, XnaSpriteTexture>();
            // Subscribing in the singleton's constructor ties texture rebuilding to resource
            // disposal events.
            XnaResourceContentManager.Instance.ResourceDisposing += ResourceDisposing0;
        }

        public static XnaSpritesTexture Instance => Instance0;

        /// <summary>
        /// A null type makes ConcurrentDictionary throw ArgumentNullException. The image is only
        /// decoded on first use, so bad bytes fail later rather than here.
        /// </summary>
        public void RegisterTexture(Type type, byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            var spriteTexture = new XnaSpriteTexture
            {
                Texture = InitializeTexture(buffer),
                Image = buffer
            };
            textures.AddOrUpdate(type, spriteTexture, (t, u) => spriteTexture);
        }

        internal bool TryGetTexture(Type type, out Lazy<Texture2D> texture)
        {
            // Returns false only when the type was never registered; the texture is created on the
            // first read of Value, using the device current at that moment.
            texture = textures.TryGetValue(type, out var spriteTexture) ? spriteTexture.Texture : null;
            return texture != null;
        }

        private static Lazy<Texture2D> InitializeTexture(byte[] buffer)
        {
            return new Lazy<Texture2D>(() =>
            {
                var device = XnaGraphicsDeviceService.Instance.GraphicsDevice;
                var image = SharpDX.Toolkit.Graphics.Image.Load(buffer);
                return Texture2D.New(device, image, TextureFlags.ShaderResource, ResourceUsage.Immutable);
            });
        }

        // ReSharper disable once ArrangeTypeMemberModifiers
        void ResourceDisposing0(object s, ResourceDisposingEventArgs e)
        {
            foreach (var texture in textures.Values)
            {
                // Checking IsValueCreated keeps the name comparison from forcing creation of
                // textures never used.
                if (texture.Texture.IsValueCreated && e.ResourceName == texture.Texture.Value.Name)
                {
                    // The new Lazy reloads from the kept bytes; only TryGetTexture calls made
                    // after this point receive it.
                    texture.Texture = InitializeTexture(texture.Image);
                }
            }
        }

        private sealed class XnaSpriteTexture
        {
            public byte[] Image { get; set; }

            public Lazy<Texture2D> Texture { get; set; }
        }
    }
}
