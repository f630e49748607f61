// Stands in for SharpDX.Toolkit.Graphics.VertexInputLayout: the vertex layout of a buffer slot, read from the
// [VertexElement] fields of the vertex type.
namespace SharpDX.Toolkit.Graphics
{
    using System.Linq;
    using System.Reflection;

    public sealed class VertexInputLayout
    {
        private VertexInputLayout(int slot, string[] semanticNames)
        {
            this.Slot = slot;
            this.SemanticNames = semanticNames;
        }

        public int Slot { get; private set; }

        public string[] SemanticNames { get; private set; }

        public static VertexInputLayout New<T>(int slot = 0) where T : struct
        {
            var names = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)
                .Select(f => f.GetCustomAttribute<VertexElementAttribute>())
                .Where(a => a != null)
                .Select(a => a.SemanticName)
                .ToArray();
            return new VertexInputLayout(slot, names);
        }
    }
}
