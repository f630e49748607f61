/*
 * Shares one GPU texture per distinct source texture and counts its users. Create looks the
 * texture up in a static dictionary under one global lock. On a hit it adds a reference; on a miss
 * it loads an image and builds an immutable shader-resource Texture2D. Release finds the entry by
 * object identity and drops a reference. When a Texture2D raises Disposing, its handler removes
 * the dictionary entry, so the next Create builds a new texture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using NLog;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.Toolkit.Graphics;
using Texture2D = SharpDX.Toolkit.Graphics.Texture2D;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// Utility methods for creating XNA textures.
    /// </summary>
    internal static class XnaTextures
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Keys are compared with TextureComparer, so distinct Texture objects that it treats as
        /// equal share one GPU texture.
        /// </summary>
        private static readonly Dictionary<Texture, RefCountDisposable<Texture2D>> Textures = new Dictionary<Texture, RefCountDisposable<Texture2D>>(TextureComparer.Instance);

        /// <summary>
        /// Creates an XNA texture from the specified texture.
        /// </summary>
        /// <param name="texture">The texture.</param>
        /// <returns>An XNA <see cref="Texture2D"/>.</returns>
        public static Texture2D Create(Texture texture)
        {
            var source = texture?.Source;
            if (source == null)
            {
                return null;
            }

            lock (SyncRoot)
            {
                // A hit only adds a reference, so each successful Create is balanced by one
                // Release.
                if (Textures.TryGetValue(texture, out var result))
                {
                    result.AddRef();
                }
                else
                {
                    result = CreateTexture(texture);
                    if (result == null)
                    {
                        // Load or creation failures are not cached, so a later call tries again.
                        return null;
                    }

                    Textures.Add(texture, result);
                }

                return result.Value;
            }
        }

        public static void Release(Texture2D texture)
        {
            if (texture == null)
            {
                return;
            }

            lock (SyncRoot)
            {
                // Scans the entries and matches by reference identity, because the caller holds
                // only the Texture2D; a texture that is not in the cache is ignored.
                var found = Textures.Values.FirstOrDefault(v => IdentityComparer<Texture2D>.Instance.Equals(texture, v.Value));
                found?.Release();
            }
        }

        private static Image CreateImage(Texture texture)
        {
            var source = texture?.Source;
            if (source == null)
            {
                throw new ArgumentNullException(nameof(texture));
            }

            // Source types are tried in this order: Image, Stream, file path string, byte array,
            // then a function that returns bytes; any other type yields null.
            var image = source as Image;
            if (image == null)
            {
                var stream = source as Stream;
                if (stream != null)
                {
                    image = Image.Load(stream);
                }
            }

            if (image == null)
            {
                var filePath = source as string;
                if (filePath != null)
                {
                    image = Image.Load(filePath);
                }
            }

            if (image == null)
            {
                var imageBuffer = source as byte[];
                if (imageBuffer != null)
                {
                    image = Image.Load(imageBuffer);
                }
            }

            if (image == null)
            {
                var func = source as Func<byte[]>;
                var imageBuffer = func?.Invoke();
                if (imageBuffer != null)
                {
                    image = Image.Load(imageBuffer);
                }
            }

            return image;
        }

        private static RefCountDisposable<Texture2D> CreateTexture(Texture texture)
        {
            var image = CreateImage(texture);
            // An Image passed in as the source is left to its owner, and only images loaded here
            // are disposed once the GPU texture exists; a null image makes the using a no-op.
            using (ReferenceEquals(image, texture.Source) ? null : image)
            {
                if (image != null)
                {
                    try
                    {
                        var result = Texture2D.New(XnaGraphicsDeviceService.Instance.GraphicsDevice, image, TextureFlags.ShaderResource, ResourceUsage.Immutable);

                        // Removes the cache entry once the texture is disposed; because C# lock is
                        // re-entrant, this also works when Disposing is raised on a thread that
                        // already holds SyncRoot.
                        result.Disposing += (sender, args) =>
                        {
                            lock (SyncRoot)
                            {
                                var key = Textures.FirstOrDefault(kv => IdentityComparer<object>.Instance.Equals(kv.Value.Value, sender)).Key;
                                if (key != null)
                                {
                                    Textures.Remove(key);
                                }
                            }
                        };

                        return new RefCountDisposable<Texture2D>(result);
                    }
                    catch (SharpDXException ex)
                    {
                        // Device errors are logged and turned into a null result.
                        Logger.Error(ex);
                    }
                }
            }

            return null;
        }
    }
}
