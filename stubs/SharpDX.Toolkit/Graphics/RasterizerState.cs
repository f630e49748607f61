// Stands in for SharpDX.Toolkit.Graphics.RasterizerState and the device's predefined rasterizer states.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.Direct3D11;

    public sealed class RasterizerState : GraphicsResource
    {
        private RasterizerState(GraphicsDevice graphicsDevice, RasterizerStateDescription description) : base(graphicsDevice)
        {
            this.Description = description;
        }

        public RasterizerStateDescription Description { get; private set; }

        public static RasterizerState New(GraphicsDevice graphicsDevice, RasterizerStateDescription description)
        {
            return new RasterizerState(graphicsDevice, description);
        }
    }

    public sealed class RasterizerStateCollection
    {
        internal RasterizerStateCollection(GraphicsDevice device)
        {
            this.CullBack = New(device, CullMode.Back, FillMode.Solid);
            this.CullFront = New(device, CullMode.Front, FillMode.Solid);
            this.CullNone = New(device, CullMode.None, FillMode.Solid);
            this.WireFrameCullNone = New(device, CullMode.None, FillMode.Wireframe);
        }

        public RasterizerState CullBack { get; private set; }

        public RasterizerState CullFront { get; private set; }

        public RasterizerState CullNone { get; private set; }

        public RasterizerState WireFrameCullNone { get; private set; }

        private static RasterizerState New(GraphicsDevice device, CullMode cullMode, FillMode fillMode)
        {
            // Only cull and fill mode are set. The rest of the description stays at zero, so depth
            // clipping is off, unlike the library presets built from the default rasterizer
            // description.
            return RasterizerState.New(device, new RasterizerStateDescription { CullMode = cullMode, FillMode = fillMode });
        }
    }
}
