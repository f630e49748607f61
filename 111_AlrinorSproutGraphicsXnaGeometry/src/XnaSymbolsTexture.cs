/*
 * Singleton that owns the 128×128 symbol atlas texture and maps each symbol kind to its texture
 * coordinates. A static table gives each supported symbol's pixel rectangle, and
 * GetSymbolTexturePosition turns that rectangle into normalized coordinates. The texture is
 * created lazily on the graphics device at first access. It is set up to be recreated when the
 * resource content manager reports a disposing resource with the texture's name.
 */
using System;
using System.Collections.Concurrent;
using Alrinor.Sprout.Geometry.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaSymbolsTexture
    {
        #region Private Static Field

        private static readonly ConcurrentDictionary<SymbolKind, XnaSymbolTexture> Symbols;

        #endregion


        #region Private Fields

        private Lazy<Texture2D> texture;

        #endregion

        #region Private static fields
        private static readonly XnaSymbolsTexture instance;
        #endregion

        #region Constructors

        static XnaSymbolsTexture()
        {
            Symbols = new ConcurrentDictionary<SymbolKind, XnaSymbolTexture>();
            instance = new XnaSymbolsTexture();

            // Three 7×7 cells sit side by side along the top row of the atlas, at x = 0, 7 and 14.
            Symbols.TryAdd(SymbolKind.MinusSign, new XnaSymbolTexture { Position = new Vector2(0, 0), Size = new Vector2(7, 7) });
            Symbols.TryAdd(SymbolKind.XSign, new XnaSymbolTexture { Position = new Vector2(7, 0), Size = new Vector2(7, 7) });
            Symbols.TryAdd(SymbolKind.PlusSign, new XnaSymbolTexture { Position = new Vector2(14, 0), Size = new Vector2(7, 7) });
        }

        private XnaSymbolsTexture()
        {
            this.InitializeTexture();
            XnaResourceContentManager.Instance.ResourceDisposing += new EventHandler<ResourceDisposingEventArgs>(this.ResourceManagerOnResourceDisposing);
        }
        #endregion


        #region Public Properties

        public static XnaSymbolsTexture Instance
        {
            get
            {
                return XnaSymbolsTexture.instance;
            }
        }

        public Texture2D Texture
        {
            get
            {
                return this.texture.Value;
            }
        }

        #endregion


        #region Static Methods

        public static void GetSymbolTexturePosition(SymbolKind kind, out Vector2 topLeft, out Vector2 bottomRight)
        {
            XnaSymbolTexture texture;
            if (!Symbols.TryGetValue(kind, out texture))
            {
                // Kinds missing from the table throw NotImplementedException carrying the kind's
                // name.
                throw new NotImplementedException(kind.ToString());
            }

            // Dividing by the atlas size 128 gives normalized coordinates; for XSign, left = 7/128
            // = 0.0546875, right = 14/128 = 0.109375, top = 0 and bottom = 7/128.
            var top = texture.Position.Y / 128.0f;
            var bottom = (texture.Position.Y + texture.Size.Y) / 128.0f;
            var left = texture.Position.X / 128.0f;
            var right = (texture.Position.X + texture.Size.X) / 128.0f;

            topLeft = new Vector2(left, top);
            bottomRight = new Vector2(right, bottom);
        }

        #endregion


        #region Helper Methods

        private void InitializeTexture()
        {
            this.texture = new Lazy<Texture2D>(() =>
            {
                var device = XnaGraphicsDeviceService.Instance.GraphicsDevice;
                var image = Image.Load(Resource.Symbols);
                var texture = Texture2D.New(device, image);

                // The size check keeps the fixed divisor in GetSymbolTexturePosition valid; Lazy
                // caches the thrown exception, so later Texture reads fail the same way until the
                // texture is reinitialized.
                if (texture.Description.Height != 128 || texture.Description.Width != 128)
                {
                    throw new InvalidOperationException("Symbol texture width and height must be 128");
                }

                return texture;
            });
        }
        #endregion


        #region Event Handling Methods

        private void ResourceManagerOnResourceDisposing(object o, ResourceDisposingEventArgs e)
        {
            // Replacing the Lazy means the next Texture read builds a new texture on whatever
            // device the device service then holds.
            if (this.texture.IsValueCreated && e.ResourceName == this.texture.Value.Name)
            {
                this.InitializeTexture();
            }
        }
        #endregion

        #region Nested Types

        private struct XnaSymbolTexture
        {
            public Vector2 Position { get; set; }
            public Vector2 Size { get; set; }
        }
        #endregion
    }
}
