/*
 * Collects text shapes under a lock, each with its draw-space position and color. Each draw
 * projects those positions through the viewport's camera to screen pixels and writes the strings
 * with a SpriteBatch. Initialize must run on a device first, because Draw returns early while the
 * sprite batch is null. Uninitialize and Dispose release the batch but keep the collected texts.
 * The drawable binding and removal members do nothing or return false, so only Add and the Clear
 * variants change the contents.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using SharpDX;
    using SharpDX.Toolkit.Graphics;

    /// <summary>
    /// Draws text shapes as screen-aligned strings of the default sprite font at their projected
    /// positions, shifted by each text's pixel offset and aligned at its anchor.
    /// </summary>
    internal sealed class XnaTextBatch : IXnaLazyDrawables, IDisposable
    {
        private readonly XnaGeometryLayer geometryLayer;
        private readonly List<XnaText> texts = new List<XnaText>();
        /// <summary>
        /// Add, Clear, Count, Draw, Initialize and Dispose all take this one lock, so none of them
        /// runs while another holds it.
        /// </summary>
        private readonly object syncRoot = new object();
        private SpriteBatch spriteBatch;
        private SpriteFont font;

        public XnaTextBatch(XnaGeometryLayer geometryLayer)
        {
            this.geometryLayer = geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
            this.IsVisible = true;
        }

        public bool IsVisible { get; set; }

        public int Count
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.texts.Count;
                }
            }
        }

        public void Add(Text text, XnaShapeStyle style)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            if (style == null)
            {
                throw new ArgumentNullException(nameof(style));
            }

            // A text without a position is dropped quietly instead of being refused.
            if (text.Position == null)
            {
                return;
            }

            var position = default(Vector3);
            // The layer's draw transformation is applied once, here. Texts already added don't
            // move if that transformation changes later.
            text.Position.ToVector3(this.geometryLayer.DrawTransformation, ref position);
            lock (this.syncRoot)
            {
                // Only the style's vertex color is kept from the style.
                this.texts.Add(new XnaText(text, position, style.VertexColor));
            }
        }

        public void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            lock (this.syncRoot)
            {
                // Nothing is drawn before Initialize, when the list is empty, or for a
                // screen-overlay viewport.
                if (this.spriteBatch == null || this.texts.Count == 0 || renderViewport.ViewPortKind == ViewPortKind.ScreenOverlay)
                {
                    return;
                }

                var camera = renderViewport.RenderCamera;
                // Deferred mode queues the strings and submits them at End, in the order they were
                // added.
                this.spriteBatch.Begin(SpriteSortMode.Deferred, graphicsDevice.BlendStates.AlphaBlend, graphicsDevice.SamplerStates.PointClamp, graphicsDevice.DepthStencilStates.Default, XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid, null);
                foreach (var text in this.texts)
                {
                    var screen = camera.ScreenProject(text.Position);
                    var size = this.font.MeasureString(text.Value.Value);
                    var offset = text.Value.Offset;
                    // The origin picks the anchor corner in the string's own pixels. For a 40×12
                    // string that is right-aligned and not top-aligned, the origin is (40,12), so
                    // that corner sits on the projected point and rotation turns around it.
                    var origin = new Vector2(text.Value.RightAligned ? size.X : 0.0f, text.Value.TopAligned ? 0.0f : size.Y);
                    // The offset is added in screen pixels after projection, so it doesn't scale
                    // with distance.
                    var position = new Vector2(screen.X + (float)offset.X, screen.Y + (float)offset.Y);
                    this.spriteBatch.DrawString(this.font, text.Value.Value, position, text.Color, text.Value.Rotation, origin, 1.0f, SpriteEffects.None, 0.0f);
                }

                this.spriteBatch.End();
            }
        }

        public void Initialize(GraphicsDevice graphicsDevice)
        {
            lock (this.syncRoot)
            {
                // Initializing again disposes the previous batch first. The font comes from the
                // shared content manager and is not disposed here.
                this.spriteBatch?.Dispose();
                this.spriteBatch = new SpriteBatch(graphicsDevice);
                this.font = XnaResourceContentManager.Instance.Load<SpriteFont>("DefaultSpriteFont");
            }
        }

        public void Uninitialize(GraphicsDevice graphicsDevice)
        {
            // The device is ignored. Only the sprite batch is released, and the texts draw again
            // after the next Initialize.
            this.Dispose();
        }

        public void Dispose()
        {
            lock (this.syncRoot)
            {
                this.spriteBatch?.Dispose();
                // Null makes Draw skip until Initialize runs again.
                this.spriteBatch = null;
            }
        }

        /// <summary>
        /// Texts are not IXnaDrawable items, so binding does nothing, and the removal members below
        /// always return false.
        /// </summary>
        public void Bind(IXnaDrawable drawable)
        {
        }

        public bool Unbind(IXnaDrawable drawable)
        {
            return false;
        }

        public void Clear()
        {
            lock (this.syncRoot)
            {
                this.texts.Clear();
            }
        }

        public void ClearAndDispose()
        {
            // Only clears. The sprite batch stays until Dispose or Uninitialize.
            this.Clear();
        }

        public void ClearAndUnbind()
        {
            this.Clear();
        }

        public bool Remove(IXnaDrawable drawable)
        {
            return false;
        }

        public bool RemoveAndDispose(IXnaDrawable drawable)
        {
            return false;
        }

        public bool RemoveAndUnbind(IXnaDrawable drawable)
        {
            return false;
        }

        /// <summary>
        /// Compares draw-space positions exactly, so sprites at the same projected point share one
        /// entry.
        /// </summary>
        internal sealed class VectorComparer : IEqualityComparer<Vector3>
        {
            public static readonly VectorComparer Instance = new VectorComparer();

            public bool Equals(Vector3 x, Vector3 y)
            {
                // The comparison is exact float comparison with no tolerance, so positions one
                // rounding step apart count as different.
                return x.X == y.X && x.Y == y.Y && x.Z == y.Z;
            }

            public int GetHashCode(Vector3 obj)
            {
                return obj.GetHashCode();
            }
        }

        /// <summary>
        /// A fixed record of one added text: the shape, its transformed position and its color, all
        /// taken when Add ran.
        /// </summary>
        private sealed class XnaText
        {
            public XnaText(Text value, Vector3 position, Color color)
            {
                this.Value = value;
                this.Position = position;
                this.Color = color;
            }

            public Text Value { get; }

            public Vector3 Position { get; }

            public Color Color { get; }
        }
    }
}
