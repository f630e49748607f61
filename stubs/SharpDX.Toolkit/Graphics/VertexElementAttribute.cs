// Stands in for SharpDX.Toolkit.Graphics.VertexElementAttribute: names the shader semantic of a vertex field.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VertexElementAttribute : Attribute
    {
        public VertexElementAttribute(string semanticName)
        {
            this.SemanticName = semanticName;
        }

        public string SemanticName { get; private set; }
    }
}
