/*
 * Keeps one sprite batch per sprite value type, each created on first use with the texture
 * registered for that type, and passes adds, commits and freezes on to the batches.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna;

    using SharpDX.Toolkit.Graphics;

    internal sealed class XnaSprites : XnaDrawableDictionary<Type, XnaSpriteBatch>, IXnaLazyBufferedDrawables
    {
        private readonly XnaGeometryLayer geometryLayer;

        internal XnaSprites(XnaGeometryLayer geometryLayer) : base(System.Collections.Generic.EqualityComparer<Type>.Default)
        {
            if (geometryLayer == null)
            {
                throw new ArgumentNullException(nameof(geometryLayer));
            }

            this.geometryLayer = geometryLayer;
        }

        /// <summary>
        /// Reports dirty whenever any batch exists, whatever the state of the batches themselves.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.Count > 0;
            }
        }

        internal XnaGeometryLayer GeometryLayer
        {
            get
            {
                return this.geometryLayer;
            }
        }

        public void Add(Sprite sprite, XnaShapeStyle style)
        {
            // Gets or creates the batch for the sprite's value type before adding, so each type
            // draws with its own texture.
            var drawable = this.AddAndBindOrGet(sprite.ValueType, this.CreateDrawable);
            drawable.Add(sprite, style);
        }

        /// <summary>
        /// Commit and Freeze run over all batches in parallel.
        /// </summary>
        public void Commit()
        {
            this.ParallelForEach(kv => kv.Value.Commit());
        }

        public void Freeze()
        {
            this.ParallelForEach(kv => kv.Value.Freeze());
        }

        private XnaSpriteBatch CreateDrawable(Type type)
        {
            Lazy<Texture2D> texture;
            if (XnaSpritesTexture.Instance.TryGetTexture(type, out texture))
            {
                return new XnaSpriteBatch(this.GeometryLayer, texture);
            }

            // A type with no registered texture cannot get a batch, and this exception propagates
            // out of Add.
            throw new InvalidOperationException($"XnaSprites: no texture could be extracted to construct sprite for type {type}.");
        }
    }
}
