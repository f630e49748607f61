// Stands in for SharpDX.Toolkit.Graphics.EffectPass: Apply lets the effect pick the pass; nothing reaches a GPU.
namespace SharpDX.Toolkit.Graphics
{
    using System.Collections.Generic;

    public sealed class EffectPass
    {
        private readonly Effect effect;

        internal EffectPass(Effect effect)
        {
            this.effect = effect;
            this.SubPasses = new EffectPassCollection(new List<EffectPass>());
        }

        public EffectPassCollection SubPasses { get; private set; }

        public void Apply()
        {
            this.effect.OnApply(this);
        }
    }
}
