// Stands in for SharpDX.Toolkit.Graphics.DepthStencilState and the device's predefined depth-stencil states.
namespace SharpDX.Toolkit.Graphics
{
    /// <summary>
    /// Holds only a name. The library's depth-stencil states also carry a description of their
    /// settings.
    /// </summary>
    public sealed class DepthStencilState
    {
        internal DepthStencilState(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }

    public sealed class DepthStencilStateCollection
    {
        public DepthStencilState Default { get; } = new DepthStencilState("Default");

        public DepthStencilState None { get; } = new DepthStencilState("None");
    }
}
