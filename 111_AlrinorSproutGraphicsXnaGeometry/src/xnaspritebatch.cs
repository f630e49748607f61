/*
 * Collects sprites that share one texture and draws them as screen-aligned quads through a SharpDX
 * Toolkit SpriteBatch. Add stores static sprites under their transformed position and queues all
 * other sprites. CreateResources then turns the static sprites into ordered groups and moves the
 * queued sprites into the drawable list. Draw runs under the same SyncRoot lock: it sorts each
 * group by camera distance, projects each sprite to the screen and offers it to a per-viewport
 * occlusion tree, which can refuse it. Static positions are fixed when a sprite is added, while
 * other sprites are asked for their position and rotation on every draw.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna;
    using Alrinor.Sprout.Media;

    using SharpDX;
    using SharpDX.Direct3D11;
    using SharpDX.Toolkit;
    using SharpDX.Toolkit.Graphics;
    using Color = SharpDX.Color;
    using Texture2D = SharpDX.Toolkit.Graphics.Texture2D;

    internal sealed class XnaSpriteBatch : XnaBufferedDrawableBase, IXnaLazyBufferedDrawables
    {
        /// <summary>
        /// Non-static sprites already handed over by CreateResources; they are drawn every frame
        /// and only Clear empties this list.
        /// </summary>
        private readonly List<XnaSprite> drawableDynamicSprites;

        /// <summary>
        /// Non-static sprites added since the last CreateResources; they are not drawn until they
        /// are moved into drawableDynamicSprites.
        /// </summary>
        private readonly List<XnaSprite> dynamicSprites;

        private readonly XnaGeometryLayer geometryLayer;

        /// <summary>
        /// Key under which the occlusion tree is stored in a viewport's RenderProperties, so
        /// batches with the same key on one viewport share one tree.
        /// </summary>
        private readonly string occlusionTreeKeyName;

        /// <summary>
        /// Static sprites grouped by transformed position, with key equality decided by
        /// XnaTextBatch's vector comparer; with UniformSprites on, only the first entry of each
        /// list is drawn.
        /// </summary>
        private readonly Dictionary<Vector3, List<XnaSprite>> staticSprites;

        private readonly Lazy<Texture2D> texture;

        /// <summary>
        /// Count of drawableDynamicSprites recorded in CreateResources and read by Count and Draw.
        /// </summary>
        private int drawableDynamicSpriteCount;

        /// <summary>
        /// Static sprites grouped by Partition in CreateResources; this stays null until
        /// CreateResources first runs.
        /// </summary>
        private List<List<XnaSprite>> drawableStaticSprites;

        private SpriteBatch spriteBatch;

        /// <summary>
        /// When true, a position holds a single sprite, which a higher-ranked sprite replaces; when
        /// false, every distinct sprite at a position is kept.
        /// </summary>
        private bool uniformSprites;

        public XnaSpriteBatch(XnaGeometryLayer geometryLayer, Lazy<Texture2D> texture)
        {
            this.drawableDynamicSprites = new List<XnaSprite>();
            this.dynamicSprites = new List<XnaSprite>();
            this.staticSprites = new Dictionary<Vector3, List<XnaSprite>>(XnaTextBatch.VectorComparer.Instance);

            if (geometryLayer == null)
            {
                throw new ArgumentNullException(nameof(geometryLayer));
            }

            if (texture == null)
            {
                throw new ArgumentNullException(nameof(texture));
            }

            this.geometryLayer = geometryLayer;
            this.texture = texture;
            this.IsVisible = true;
            this.UniformSprites = true;

            // For a layer drawn on top the key becomes "XnaSpriteBatchtopmost", which keeps its
            // tree apart from the tree of ordinary layers.
            this.occlusionTreeKeyName = this.GetType().Name;
            if (geometryLayer.DrawOnTop)
            {
                this.occlusionTreeKeyName += "topmost";
            }
        }

        /// <summary>
        /// Counts static positions rather than static sprites, so several sprites stacked at one
        /// position with UniformSprites off count as one.
        /// </summary>
        public int Count
        {
            get
            {
                lock (this.SyncRoot)
                {
                    return this.staticSprites.Count + this.dynamicSprites.Count + this.drawableDynamicSpriteCount;
                }
            }
        }

        public bool UniformSprites
        {
            get
            {
                return this.uniformSprites;
            }

            set
            {
                this.uniformSprites = value;
            }
        }

        /// <summary>
        /// Static sprites get their position once, here; any other sprite is queued with rotation 0
        /// and default position, because Draw asks it for both on every frame.
        /// </summary>
        public void Add(Sprite sprite, XnaShapeStyle style)
        {
            if (sprite == null)
            {
                throw new ArgumentNullException(nameof(sprite));
            }

            if (style == null)
            {
                throw new ArgumentNullException(nameof(style));
            }

            if (sprite is StaticSprite)
            {
                bool isVisible;
                float rotation;

                // A null position or a hidden static sprite is dropped and never reaches the
                // batch.
                IPoint3 position = sprite.GetPosition(null, out isVisible, out rotation);
                if (position == null || !isVisible)
                {
                    return;
                }

                // The key is the position after the layer's draw transformation, so sprites
                // landing on the same drawn point share one list.
                Vector3 key = default(Vector3);
                position.ToVector3(this.geometryLayer.DrawTransformation, ref key);

                lock (this.SyncRoot)
                {
                    List<XnaSprite> instances;

                    if (this.staticSprites.TryGetValue(key, out instances))
                    {
                        // A sprite that CompareTo reports equal to one already at this position is
                        // ignored as a duplicate.
                        if (instances.All(t => t.Value.CompareTo(sprite) != 0))
                        {
                            if (this.UniformSprites)
                            {
                                // Only the first entry is compared: it is replaced when the new
                                // sprite ranks higher, and a lower-ranked sprite is discarded.
                                if (instances[0].Value.CompareTo(sprite) < 0)
                                {
                                    instances[0] = CreateXnaSprite(sprite, ref key, rotation, style);
                                    this.IsDirty = true;
                                }
                            }
                            else
                            {
                                instances.Add(CreateXnaSprite(sprite, ref key, rotation, style));
                                this.IsDirty = true;
                            }
                        }
                    }
                    else
                    {
                        instances = new List<XnaSprite> { CreateXnaSprite(sprite, ref key, rotation, style) };
                        this.staticSprites.Add(key, instances);
                        this.IsDirty = true;
                    }
                }
            }
            else
            {
                lock (this.SyncRoot)
                {
                    this.dynamicSprites.Add(CreateXnaSprite(sprite, 0.0f, style));
                    this.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Binding does nothing; sprites enter only through Add.
        /// </summary>
        public void Bind(IXnaDrawable drawable)
        {
        }

        /// <summary>
        /// Drops pending and drawable sprites of both kinds; this is the only way to remove
        /// sprites, because the Remove methods below return false.
        /// </summary>
        public void Clear()
        {
            lock (this.SyncRoot)
            {
                this.drawableStaticSprites?.Clear();
	            this.staticSprites.Clear();
	            this.drawableDynamicSprites.Clear();
                this.drawableDynamicSpriteCount = 0;
	            this.dynamicSprites.Clear();
            }
        }

        public void ClearAndDispose()
        {
            this.Clear();
        }

        public void ClearAndUnbind()
        {
            this.Clear();
        }

        /// <summary>
        /// Releases only the SpriteBatch and leaves the texture untouched; CreateResources creates
        /// a new SpriteBatch if it is called again.
        /// </summary>
        public void Dispose()
        {
            if (this.spriteBatch != null)
            {
                this.spriteBatch.Dispose();
                this.spriteBatch = null;
            }
        }

        /// <summary>
        /// Nothing is drawn on screen-overlay viewports, before CreateResources has created the
        /// SpriteBatch, when no sprites exist, or when the texture resolves to null.
        /// </summary>
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (this.spriteBatch == null || (this.staticSprites.Count == 0 && this.dynamicSprites.Count == 0 && this.drawableDynamicSpriteCount == 0) || renderViewport.ViewPortKind == ViewPortKind.ScreenOverlay || this.texture.Value == null)
            {
                return;
            }

            var renderEffect = renderViewport.Effect;
            renderEffect.Technique = RenderEffectTechnique.Sprite;

            try
            {
                // The lock is held for the whole pass, so Add, Clear and CreateResources cannot
                // change the lists while they are being iterated.
                lock (this.SyncRoot)
                {
                var camera = renderViewport.RenderCamera;
                var cameraLookAt = camera.LookAt;
                bool isCameraVisible2d = camera.IsVisible2D;

                var viewportRect = new RectangleF(0.0f, 0.0f, camera.Viewport.Width, camera.Viewport.Height);
                // The occlusion tree covers the camera viewport and is created on first use; later
                // batches drawing to the same viewport under the same key reuse it.
                var occlusionTree = (XnaOcclusionTree)renderViewport.RenderProperties.GetOrAdd(this.occlusionTreeKeyName, a => new XnaOcclusionTree(viewportRect));

                var comparer = new XnaSpriteDistanceComparer(camera);

                // Sorts each group nearest first; sprites without depth on a non-2D camera sort
                // last because their distance is double.MaxValue.
                this.drawableStaticSprites.ParallelForEach(l => l.Sort(comparer));

                // BackToFront makes SpriteBatch order quads by the layer depth passed to Draw;
                // submission order still decides which sprites the occlusion tree accepts.
                this.spriteBatch.Begin(SpriteSortMode.BackToFront, graphicsDevice.BlendStates.AlphaBlend, graphicsDevice.SamplerStates.PointClamp, graphicsDevice.DepthStencilStates.Default, XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid, renderEffect as Effect);

                // Groups are visited in Partition order and nearest first within each group, and
                // this order decides which sprite claims screen space first.
                foreach (XnaSprite instance in this.drawableStaticSprites.SelectMany(l => l))
                {
                    Vector3 position = instance.Position;

                    // A Z of float.MaxValue or NaN marks a sprite without depth: it is drawn at
                    // the look-at depth for a 2D camera and skipped otherwise.
                    if (position.Z >= float.MaxValue || float.IsNaN(position.Z))
                    {
                        if (!isCameraVisible2d)
                        {
                            continue;
                        }

                        position.Z = (float)cameraLookAt.Z;
                    }

                    Vector3 locationInViewport = camera.ScreenProject(position);
                    Rectangle sourceRectangle = instance.SourceRectangle;
                    Vector2 insertionPoint = instance.InsertionPoint;

                    // The footprint given to the tree is inset 4 pixels on each side. For example,
                    // a 32x32 source projected to (100,100) with insertion point (16,16) gives the
                    // rectangle (88,88,24,24).
                    var targetRectangle = new RectangleF(
                        locationInViewport.X - insertionPoint.X + 4.0f,
                        locationInViewport.Y - insertionPoint.Y + 4.0f,
                        sourceRectangle.Width - 8.0f,
                        sourceRectangle.Height - 8.0f);

                    // A sprite whose rectangle the tree refuses is not drawn at all.
                    if (!occlusionTree.TryAdd(targetRectangle))
                    {
                        continue;
                    }

                    var screenPos = new Vector2(locationInViewport.X, locationInViewport.Y);

                    // Layer depth is 0 for a 2D camera and the projected Z otherwise, and this
                    // value is what BackToFront sorts on.
                    this.spriteBatch.Draw(this.texture.Value, screenPos, sourceRectangle, instance.Color, instance.Rotation, instance.InsertionPoint, Vector2.One, SpriteEffects.None, isCameraVisible2d ? 0.0f : locationInViewport.Z);
                }

                foreach (XnaSprite instance in this.drawableDynamicSprites)
                {
                    // Each frame, a dynamic sprite is asked for its position and rotation for the
                    // current viewport; a null position skips the sprite.
                    var location = instance.Value.GetPosition(renderViewport, out bool t, out float rotation);
                    if (location == null)
                    {
                        continue;
                    }

                    Vector3 locationInViewport;

                    // When the returned flag is set, the location is transformed and projected
                    // like a static position; otherwise its coordinates are used directly as
                    // screen X, Y and depth.
                    if (t)
                    {
                        var position = new Vector3();
                        location.ToVector3(this.geometryLayer.DrawTransformation, ref position);
                        locationInViewport = camera.ScreenProject(position);
                    }
                    else
                    {
                        locationInViewport.X = (float)location.GetX();
                        locationInViewport.Y = (float)location.GetY();
                        locationInViewport.Z = (float)location.GetZ();
                    }

                    Rectangle sourceRectangle = instance.SourceRectangle;
                    Vector2 insertionPoint = instance.InsertionPoint;

                    var targetRectangle = new RectangleF(
                        locationInViewport.X - insertionPoint.X + 4.0f,
                        locationInViewport.Y - insertionPoint.Y + 4.0f,
                        sourceRectangle.Width - 8.0f,
                        sourceRectangle.Height - 8.0f);

                    if (!occlusionTree.TryAdd(targetRectangle))
                    {
                        continue;
                    }

                    var screenPos = new Vector2(locationInViewport.X, locationInViewport.Y);

                    // Uses the rotation just returned by GetPosition, not the stored placeholder.
                    this.spriteBatch.Draw(this.texture.Value, screenPos, sourceRectangle, instance.Color, rotation, insertionPoint, Vector2.One, SpriteEffects.None, isCameraVisible2d ? 0.0f : locationInViewport.Z);
                }

                this.spriteBatch.End();
                }
            }
            finally
            {
                // Restores alpha blending and the effect's depth offset even when drawing throws,
                // so drawables that follow do not inherit sprite state.
                graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);
                renderEffect.ResetDepthOffset();
            }
        }

        /// <summary>
        /// Single drawables cannot be removed; this method and the three below report false.
        /// </summary>
        public bool Unbind(IXnaDrawable drawable)
        {
            return false;
        }

        bool IXnaDrawables.Remove(IXnaDrawable drawable)
        {
            return false;
        }

        bool IXnaDrawables.RemoveAndDispose(IXnaDrawable drawable)
        {
            return false;
        }

        bool IXnaDrawables.RemoveAndUnbind(IXnaDrawable drawable)
        {
            return false;
        }

        /// <summary>
        /// Creates the SpriteBatch once, then rebuilds the static groups and appends pending
        /// dynamic sprites to the drawable list, which keeps earlier ones until Clear.
        /// </summary>
        protected override void CreateResources(GraphicsDevice graphicsDevice)
        {
            if (this.spriteBatch == null)
            {
                this.spriteBatch = new SpriteBatch(graphicsDevice, 2048);
            }

            List<XnaSprite> instances;

            lock (this.SyncRoot)
            {
                // With UniformSprites on, only the first sprite per position is taken; otherwise
                // all sprites are flattened, with the number of positions as the capacity hint.
                instances = this.UniformSprites
                    ? this.staticSprites.Values.Select(l => l.First()).ToList(this.staticSprites.Count)
                    : this.staticSprites.Values.SelectMany(l => l).ToList(this.staticSprites.Count);

                this.drawableDynamicSprites.AddRange(this.dynamicSprites);
                this.drawableDynamicSpriteCount = this.drawableDynamicSprites.Count;
                this.dynamicSprites.Clear();
            }

            // Partition works on the local list built above and uses a comparer that reverses the
            // sprites' own ordering.
            this.drawableStaticSprites = instances.Partition(new XnaSpriteComparer()).ToList();
        }

        protected override void DestroyResources(GraphicsDevice graphicsDevice)
        {
        }

        protected override void Frozen()
        {
        }

        /// <summary>
        /// A transparent sprite colour falls back to the style's vertex colour.
        /// </summary>
        private static XnaSprite CreateXnaSprite(Sprite sprite, float rotation, XnaShapeStyle style)
        {
            return new XnaSprite(sprite)
                   {
                       Rotation = rotation,
                       Color = sprite.Color.IsTransparent() ? style.VertexColor : sprite.Color.ToColor()
                   };
        }

        /// <summary>
        /// Used for static sprites, whose transformed position and rotation are fixed here.
        /// </summary>
        private static XnaSprite CreateXnaSprite(Sprite sprite, ref Vector3 position, float rotation, XnaShapeStyle style)
        {
            return new XnaSprite(sprite)
                   {
                       Position = position,
                       Rotation = rotation,
                       Color = sprite.Color.IsTransparent() ? style.VertexColor : sprite.Color.ToColor()
                   };
        }

        /// <summary>
        /// Wraps a Sprite with the values Draw needs: the source rectangle truncated to ints (a
        /// width of 31.9 becomes 31), the insertion point as floats, and a colour, rotation and
        /// position for this instance.
        /// </summary>
        private sealed class XnaSprite
        {
            private Color color;

            private readonly Vector2 insertionPoint;

            private Vector3 position;

            private float rotation;

            private readonly Rectangle sourceRectangle;

            private readonly Sprite value;

            public XnaSprite(Sprite value)
            {
                this.value = value;

                var source = value.SourceRectangle;
                this.sourceRectangle = new Rectangle((int)source.X, (int)source.Y, (int)source.Width, (int)source.Height);

                var insertionPoint = this.Value.InsertionPoint;
                this.insertionPoint = new Vector2((float)insertionPoint.GetX(), (float)insertionPoint.GetY());
            }

            public Color Color
            {
                get
                {
                    return this.color;
                }
                set
                {
                    this.color = value;
                }
            }

            public Vector2 InsertionPoint
            {
                get
                {
                    return this.insertionPoint;
                }
            }

            public Vector3 Position
            {
                get
                {
                    return this.position;
                }
                set
                {
                    this.position = value;
                }
            }

            public float Rotation
            {
                get
                {
                    return this.rotation;
                }
                set
                {
                    this.rotation = value;
                }
            }

            public Rectangle SourceRectangle
            {
                get
                {
                    return this.sourceRectangle;
                }
            }

            public Sprite Value
            {
                get
                {
                    return this.value;
                }
            }
        }

        /// <summary>
        /// Orders sprites by their own CompareTo, reversed, so higher-ranked sprites come first.
        /// </summary>
        private sealed class XnaSpriteComparer : IComparer<XnaSprite>
        {
            public int Compare(XnaSprite x, XnaSprite y)
            {
                return -x.Value.CompareTo(y.Value);
            }
        }

        /// <summary>
        /// Orders sprites nearest first by squared distance from the camera position, which gives
        /// the same order as true distance without a square root.
        /// </summary>
        private sealed class XnaSpriteDistanceComparer : IComparer<XnaSprite>
        {
            private readonly Vector3 cameraPosition;

            private readonly bool isVisible2D;

            private readonly Vector3 lookAt;

            internal XnaSpriteDistanceComparer(ICamera camera)
            {
                this.cameraPosition = camera.Position.AsVector3();
                this.lookAt = camera.LookAt.AsVector3();
                this.isVisible2D = camera.IsVisible2D;
            }

            public int Compare(XnaSprite x, XnaSprite y)
            {
                double distance1 = this.Distance(x);
                double distance2 = this.Distance(y);

                if (distance1 < distance2)
                {
                    return -1;
                }
                else if (distance2 < distance1)
                {
                    return 1;
                }

                return 0;
            }

            private double Distance(XnaSprite sprite)
            {
                var position = sprite.Position;
                // Matches Draw: a sprite without depth takes the look-at Z on a 2D camera and
                // otherwise sorts last.
                if (position.Z >= float.MaxValue || float.IsNaN(position.Z))
                {
                    if (!this.isVisible2D)
                    {
                        return double.MaxValue;
                    }

                    position.Z = this.lookAt.Z;
                }

                return (position - this.cameraPosition).LengthSquared();
            }
        }
    }
}
