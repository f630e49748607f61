// Stands in for SharpDX.Toolkit.Graphics.BlendState and the device's predefined blend states.
namespace SharpDX.Toolkit.Graphics
{
    public sealed class BlendState
    {
        internal BlendState(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }

    public sealed class BlendStateCollection
    {
        public BlendState AlphaBlend { get; } = new BlendState("AlphaBlend");

        public BlendState Default { get; } = new BlendState("Default");
    }
}
