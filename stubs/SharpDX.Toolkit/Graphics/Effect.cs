// Stands in for SharpDX.Toolkit.Graphics.Effect: the compiled shader can't run here, so an effect keeps
// its parameters by name (created on first look-up), one pass per technique, and applies nothing.
namespace SharpDX.Toolkit.Graphics
{
    public class Effect : GraphicsResource
    {
        public Effect(GraphicsDevice graphicsDevice, byte[] bytecode) : base(graphicsDevice)
        {
            this.Parameters = new EffectParameterCollection();
            this.Techniques = new EffectTechniqueCollection(this);
        }

        public EffectParameterCollection Parameters { get; private set; }

        public EffectTechniqueCollection Techniques { get; private set; }

        public EffectTechnique CurrentTechnique { get; set; }

        protected internal virtual EffectPass OnApply(EffectPass pass)
        {
            return pass;
        }
    }
}
