// Stands in for SharpDX.Toolkit.Graphics.EffectTechnique, EffectTechniqueCollection and EffectPassCollection:
// every technique has one pass without subpasses.
namespace SharpDX.Toolkit.Graphics
{
    using System.Collections.Generic;

    public sealed class EffectTechnique
    {
        internal EffectTechnique(Effect effect, string name)
        {
            this.Name = name;
            this.Passes = new EffectPassCollection(new List<EffectPass> { new EffectPass(effect) });
        }

        public string Name { get; private set; }

        public EffectPassCollection Passes { get; private set; }
    }

    public sealed class EffectTechniqueCollection
    {
        private readonly Effect effect;
        private readonly Dictionary<string, EffectTechnique> techniques = new Dictionary<string, EffectTechnique>();

        internal EffectTechniqueCollection(Effect effect)
        {
            this.effect = effect;
        }

        public EffectTechnique this[string name]
        {
            get
            {
                EffectTechnique technique;
                // Any name yields a technique, made on first request and then reused. The library
                // only has the techniques compiled into the effect.
                if (!this.techniques.TryGetValue(name, out technique))
                {
                    technique = new EffectTechnique(this.effect, name);
                    this.techniques.Add(name, technique);
                }

                return technique;
            }
        }
    }

    public sealed class EffectPassCollection
    {
        private readonly List<EffectPass> passes;

        internal EffectPassCollection(List<EffectPass> passes)
        {
            this.passes = passes;
        }

        public int Count => this.passes.Count;

        public EffectPass this[int index] => this.passes[index];
    }
}
