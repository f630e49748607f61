/*
 * Keeps an effect's selection settings (kind, colour, min, max, polygon and a matrix) and writes
 * them to the effect's parameters only when they change. Each setter compares against the stored
 * value, records the new one and raises a private dirty bit. Apply then uploads each flagged
 * parameter and clears its bit. Setting the polygon also packs it at once into an array of
 * Vector4, two points per element. Apply uploads that array together with a point count capped at
 * 32, and always returns EffectDirtyFlags.None.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    internal sealed class XnaEffectSelection : IXnaEffectSelection
    {
        /// <summary>
        /// The bits mirror the uploaded parameters, and All starts set. The first Apply therefore
        /// sends every value, including a polygon length of 0 when no polygon was given.
        /// </summary>
        [Flags]
        private enum DirtyFlags
        {
            SelectionKind = 1 << 0,
            SelectionColor = 1 << 1,
            SelectionMax = 1 << 2,
            SelectionMin = 1 << 3,
            SelectionPolygon = 1 << 4,
            SelectionWorldViewProj = 1 << 5,
            All = ~0
        }

        private readonly EffectParameter selectionColorParam;
        private readonly EffectParameter selectionKindParam;
        private readonly EffectParameter selectionMaxParam;
        private readonly EffectParameter selectionMinParam;
        private readonly EffectParameter selectionPolygonLengthParam;
        private readonly EffectParameter selectionPolygonParam;
        private readonly EffectParameter selectionWorldViewProjParam;
        private DirtyFlags dirtyFlags = DirtyFlags.All;
        /// <summary>
        /// Packed form of selectionPolygon, rebuilt whenever the polygon is set; it is null when
        /// the polygon is null or has two or fewer points.
        /// </summary>
        private object packedSelectionPolygon;
        private Vector4 selectionColor = new Vector4(1f, 0f, 0f, 1f);
        private SelectionKind selectionKind;
        private Vector2 selectionMax;
        private Vector2 selectionMin;
        private object selectionPolygon;
        private Matrix selectionWorldViewProj;

        public XnaEffectSelection(GraphicsDevice graphicsDevice, EffectParameterCollection parameters)
        {
            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));

            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));
            
            this.selectionKindParam   = parameters["SelectionKind"];
            this.selectionColorParam  = parameters["SelectionColor"];
            this.selectionMaxParam    = parameters["SelectionMax"];
            this.selectionMinParam    = parameters["SelectionMin"];
            this.selectionPolygonParam       = parameters["SelectionPolygon"];
            this.selectionPolygonLengthParam = parameters["SelectionPolygonLength"];
            this.selectionWorldViewProjParam = parameters["SelectionWorldViewProj"];
        }

        public Vector4 SelectionColor
        {
            get => this.selectionColor;
            set
            {
                if(this.selectionColor.Equals(value))
                    return;

                this.dirtyFlags |= DirtyFlags.SelectionColor;
                this.selectionColor = value;
            }
        }

        public SelectionKind SelectionKind
        {
            get => this.selectionKind;
            set
            {
                if (this.selectionKind.Equals(value))
                    return;

                this.dirtyFlags |= DirtyFlags.SelectionKind;
                this.selectionKind = value;
            }
        }

        public Vector2 SelectionMax
        {
            get => this.selectionMax;
            set
            {
                if (this.selectionMax.Equals(value))
                    return;

                this.dirtyFlags    |= DirtyFlags.SelectionMax;
                this.selectionMax  =  value;
            }
        }

        public Vector2 SelectionMin
        {
            get => this.selectionMin;
            set
            {
                if (this.selectionMin.Equals(value))
                    return;

                this.dirtyFlags   |= DirtyFlags.SelectionMin;
                this.selectionMin =  value;
            }
        }

        public Vector2[] SelectionPolygon
        {
            get => (Vector2[]) this.selectionPolygon;
            set
            {
                // Arrays are compared by reference, so editing the same array in place and
                // assigning it again leaves both the flag and the packed copy unchanged.
                if (this.selectionPolygon == value)
                    return;

                this.dirtyFlags       |= DirtyFlags.SelectionPolygon;
                this.selectionPolygon =  value;
                // Packing happens here rather than in Apply, so Apply only copies the result; 32
                // matches the capacity of the 16-element packed array.
                this.packedSelectionPolygon = CreatePackedPolygon(selectionPolygon, 32);
            }
        }

        public Matrix SelectionWorldViewProj
        {
            get => this.selectionWorldViewProj;
            set
            {
                if(this.selectionWorldViewProj.Equals(value))
                    return;

                this.dirtyFlags |= DirtyFlags.SelectionWorldViewProj;
                this.selectionWorldViewProj = value;
            }
        }

        internal EffectDirtyFlags Apply(EffectPass pass)
        {
            if (this.dirtyFlags.HasFlag(DirtyFlags.SelectionPolygon))
            {
                // A null packed polygon means no usable shape, so only a length of 0 is sent and
                // the polygon parameter keeps whatever it held before.
                if (this.packedSelectionPolygon != null)
                {
                    // This counts points, not packed elements: a 40-point polygon gives 32, and a
                    // 5-point one gives 5.
                    var length = System.Math.Min(((Vector2[])this.selectionPolygon).Length, 32);
                    this.selectionPolygonLengthParam.SetValue((uint)length);
                    this.selectionPolygonParam.SetValue((Vector4[]) this.packedSelectionPolygon);
                }
                else
                {
                    this.selectionPolygonLengthParam.SetValue(0);
                }

                this.dirtyFlags &= ~DirtyFlags.SelectionPolygon;
            }


            if (this.dirtyFlags.HasFlag(DirtyFlags.SelectionMin))
            {
                this.selectionMinParam.SetValue(this.selectionMin);
                this.dirtyFlags &= ~DirtyFlags.SelectionMin;
            }

            if (this.dirtyFlags.HasFlag(DirtyFlags.SelectionMax))
            {
                this.selectionMaxParam.SetValue(this.selectionMax);
                this.dirtyFlags &= ~DirtyFlags.SelectionMax;
            }

            if (this.dirtyFlags.HasFlag(DirtyFlags.SelectionColor))
            {
                this.selectionColorParam.SetValue(this.selectionColor);
                this.dirtyFlags &= ~DirtyFlags.SelectionColor;
            }

            if (this.dirtyFlags.HasFlag(DirtyFlags.SelectionKind))
            {
                this.selectionKindParam.SetValue((int)this.selectionKind);
                this.dirtyFlags &= ~DirtyFlags.SelectionKind;
            }

            if (this.dirtyFlags.HasFlag(DirtyFlags.SelectionWorldViewProj))
            {
                this.selectionWorldViewProjParam.SetValue(this.selectionWorldViewProj);
                this.dirtyFlags &= ~DirtyFlags.SelectionWorldViewProj;
            }

            // Selection changes touch only parameters, so no effect-level flags are reported.
            return EffectDirtyFlags.None;
        }

        /// <summary>
        /// Pairs consecutive points into one Vector4 each, as (x0, y0, x1, y1), and then writes a
        /// closing element after the last pair.
        /// </summary>
        private static Vector4[] CreatePackedPolygon(object polygon, int maxLength)
        {
            if (polygon == null)
                return null;

            // Two or fewer points enclose no area, so such input is treated like null.
            if (((Vector2[]) polygon).Length <= 2)
                return null;
        
            var length        = System.Math.Min(((Vector2[]) polygon).Length, maxLength);
            // The array is fixed at 16 elements, which is 32 points, whatever the length; elements
            // past the closing one stay zero.
            var packedPolygon = new Vector4[16];
            var index         = 0;
        
            // length & 254 rounds down to an even number, so an odd last point is left for the
            // closing step. With 5 points the loop runs for i = 0 and 2 and fills elements 0 and
            // 1. The closing step then sets element 2 to (p4.x, p4.y, p0.x, p0.y), joining the
            // last point back to the first.
            for (int i = 0; i < (length & 254); i+= 2)
            {
                var vec1 = ((Vector2[]) polygon)[i];
                var vec2 = ((Vector2[]) polygon)[i + 1];
                packedPolygon[index++] = new Vector4(vec1.X, vec1.Y, vec2.X, vec2.Y);
            }
            // With an even count, slot index is the one after the last pair, and it gets a copy of
            // slot 0. With 32 points index is already 16, one past the array end, so no closing
            // slot is written.
            if (index < packedPolygon.Length)
                packedPolygon[index] = (length % 2 == 0) ?
                packedPolygon[0] :
                new Vector4(((Vector2[]) polygon)[length - 1].X, ((Vector2[]) polygon)[length - 1].Y, packedPolygon[0].X, packedPolygon[0].Y);

            return packedPolygon;
        }
    }
}
