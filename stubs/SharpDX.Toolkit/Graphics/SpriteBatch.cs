// Stands in for SharpDX.Toolkit.Graphics.SpriteBatch: with no GPU, it keeps the sprites drawn between Begin and End
// (sorted as asked) and hands them to the device's draw count at End.
namespace SharpDX.Toolkit.Graphics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
        Texture,
        BackToFront,
        FrontToBack
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2
    }

    public class SpriteBatch : GraphicsResource
    {
        private readonly List<Sprite> sprites = new List<Sprite>();
        private SpriteSortMode sortMode;
        private bool inBeginEnd;

        /// <summary>
        /// The capacity is ignored; the sprite list grows as sprites are added.
        /// </summary>
        public SpriteBatch(GraphicsDevice graphicsDevice, int batchCapacity = 1024) : base(graphicsDevice)
        {
        }

        /// <summary>
        /// Gets the sprites of the last batch, in the order they were drawn.
        /// </summary>
        public IReadOnlyList<Sprite> Sprites => this.sprites;

        /// <summary>
        /// Only the sort mode is kept. Blend, sampler, depth-stencil and rasterizer state and the
        /// effect are ignored, while the library applies them to the device.
        /// </summary>
        public void Begin(SpriteSortMode sortMode, BlendState blendState, SamplerState samplerState, DepthStencilState depthStencilState, RasterizerState rasterizerState, Effect effect)
        {
            if (this.inBeginEnd)
            {
                throw new InvalidOperationException("End must be called before Begin.");
            }

            this.inBeginEnd = true;
            this.sortMode = sortMode;
            this.sprites.Clear();
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            if (!this.inBeginEnd)
            {
                throw new InvalidOperationException("Begin must be called before Draw.");
            }

            if (texture == null)
            {
                throw new ArgumentNullException(nameof(texture));
            }

            // Scale and effects are not recorded, so flips and scaling leave no trace in Sprites.
            this.sprites.Add(new Sprite(texture, position, sourceRectangle ?? new Rectangle(0, 0, texture.Width, texture.Height), color, rotation, origin, layerDepth));
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            if (!this.inBeginEnd)
            {
                throw new InvalidOperationException("Begin must be called before DrawString.");
            }

            var size = spriteFont.MeasureString(text);
            this.sprites.Add(new Sprite(null, position, new Rectangle(0, 0, (int)(size.X * scale), (int)(size.Y * scale)), color, rotation, origin, layerDepth) { Text = text });
        }

        public void End()
        {
            if (!this.inBeginEnd)
            {
                throw new InvalidOperationException("Begin must be called before End.");
            }

            this.inBeginEnd = false;
            // Texture and Immediate keep draw order here; only the two depth modes sort. OrderBy
            // is stable, so sprites at equal depth stay in drawn order.
            if (this.sortMode == SpriteSortMode.BackToFront)
            {
                var sorted = this.sprites.OrderByDescending(s => s.LayerDepth).ToList();
                this.sprites.Clear();
                this.sprites.AddRange(sorted);
            }
            else if (this.sortMode == SpriteSortMode.FrontToBack)
            {
                var sorted = this.sprites.OrderBy(s => s.LayerDepth).ToList();
                this.sprites.Clear();
                this.sprites.AddRange(sorted);
            }

            this.GraphicsDevice.Draw(PrimitiveType.TriangleList, this.sprites.Count * 6);
        }

        public sealed class Sprite
        {
            internal Sprite(Texture2D texture, Vector2 position, Rectangle sourceRectangle, Color color, float rotation, Vector2 origin, float layerDepth)
            {
                this.Texture = texture;
                this.Position = position;
                this.SourceRectangle = sourceRectangle;
                this.Color = color;
                this.Rotation = rotation;
                this.Origin = origin;
                this.LayerDepth = layerDepth;
            }

            public Texture2D Texture { get; private set; }

            public string Text { get; internal set; }

            public Vector2 Position { get; private set; }

            public Rectangle SourceRectangle { get; private set; }

            public Color Color { get; private set; }

            public float Rotation { get; private set; }

            public Vector2 Origin { get; private set; }

            public float LayerDepth { get; private set; }
        }
    }
}
