// Stands in for SharpDX.Toolkit.Graphics.SamplerState: a texture sampler description.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.Direct3D11;

    public class SamplerState : GraphicsResource
    {
        public SamplerState(GraphicsDevice graphicsDevice, SamplerStateDescription description) : base(graphicsDevice)
        {
            this.Description = description;
        }

        public SamplerStateDescription Description { get; private set; }
    }
}
