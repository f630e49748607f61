// Stands in for the device's predefined SharpDX.Toolkit sampler states.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.Direct3D11;

    public sealed class SamplerStateCollection
    {
        internal SamplerStateCollection(GraphicsDevice device)
        {
            this.PointClamp = New(device, Filter.MinMagMipPoint, TextureAddressMode.Clamp);
            this.AnisotropicWrap = New(device, Filter.Anisotropic, TextureAddressMode.Wrap);
        }

        public SamplerState PointClamp { get; private set; }

        public SamplerState AnisotropicWrap { get; private set; }

        private static SamplerState New(GraphicsDevice device, Filter filter, TextureAddressMode addressMode)
        {
            return new SamplerState(device, new SamplerStateDescription { Filter = filter, AddressU = addressMode, AddressV = addressMode, AddressW = addressMode, MaximumAnisotropy = 16 });
        }
    }
}
