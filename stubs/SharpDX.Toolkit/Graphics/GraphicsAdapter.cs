// Stands in for SharpDX.Toolkit.Graphics.GraphicsAdapter: there is no GPU adapter here, so the list is empty.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.DXGI;

    public sealed class GraphicsAdapter
    {
        private GraphicsAdapter()
        {
        }

        public static GraphicsAdapter[] Adapters { get; } = new GraphicsAdapter[0];

        public AdapterDescription1 Description => default(AdapterDescription1);

        public static explicit operator Adapter1(GraphicsAdapter adapter) => null;
    }
}
