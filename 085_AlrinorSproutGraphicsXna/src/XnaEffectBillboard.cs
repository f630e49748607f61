/*
 * Holds an effect's billboard settings and writes them to the effect's parameters only when
 * needed. Each setter stores a value and sets a private dirty bit only when the value has changed.
 * Apply later writes just the flagged parameters and clears their bits. BillboardKind is not an
 * effect parameter: changing it raises SubpassIndex in a separate EffectDirtyFlags field, which
 * Apply returns to its caller.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    internal sealed class XnaEffectBillboard : IXnaEffectBillboard
    {
        /// <summary>
        /// There is one bit per uploaded parameter, and All has every bit set, so a new instance
        /// uploads both values on its first Apply.
        /// </summary>
        [Flags]
        private enum DirtyFlags
        {
            AutoScale       = 1 << 0,
            BillboardVector = 1 << 1,
            All             = ~0
        }

        private readonly EffectParameter autoScaleParam;
        private readonly EffectParameter billboardVectorParam;
        private bool autoScale;
        private BillboardKind billboardKind;
        private Vector3 billboardVector     = Vector3.Up;
        private DirtyFlags dirtyFlags       = DirtyFlags.All;
        private EffectDirtyFlags effectDirtyFlags;

        public XnaEffectBillboard(GraphicsDevice graphicsDevice, EffectParameterCollection parameters)
        {
            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));

            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));

            // Parameter handles are looked up once by name and reused on every Apply.
            this.autoScaleParam      = parameters["AutoScale"];
            this.billboardVectorParam = parameters["BillboardVector"];
        }

        public bool AutoScale
        {
            get => this.autoScale;
            set
            {
                // Skipping equal values keeps the dirty bit clear, so assigning the same value
                // again causes no upload.
                if(this.autoScale.Equals(value))
                    return;

                this.dirtyFlags |= DirtyFlags.AutoScale;
                this.autoScale  = value;
            }
        }

        public BillboardKind BillboardKind
        {
            get => this.billboardKind;
            set
            {
                if(this.billboardKind.Equals(value))
                    return;

                this.billboardKind = value;
                this.effectDirtyFlags |= EffectDirtyFlags.SubpassIndex;
            }
        }

        public Vector3 BillboardVector
        {
            get => this.billboardVector;
            set
            {
                if(this.billboardVector.Equals(value))
                    return;

                this.dirtyFlags   |= DirtyFlags.BillboardVector;
                this.billboardVector =  value;
            }
        }


        /// <summary>
        /// Each flagged value is written and then its bit is cleared, so a second call with no
        /// setter in between writes nothing.
        /// </summary>
        internal EffectDirtyFlags Apply(EffectPass pass)
        {
            if (this.dirtyFlags.HasFlag(DirtyFlags.AutoScale))
            {
                this.autoScaleParam.SetValue(this.autoScale);
                this.dirtyFlags &= ~DirtyFlags.AutoScale;
            }

            if (this.dirtyFlags.HasFlag(DirtyFlags.BillboardVector))
            {
                this.billboardVectorParam.SetValue(this.billboardVector);
                this.dirtyFlags &= ~DirtyFlags.BillboardVector;
            }

            return this.effectDirtyFlags;
        }
    }
}
