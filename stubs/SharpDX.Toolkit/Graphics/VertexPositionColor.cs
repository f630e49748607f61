// Stands in for SharpDX.Toolkit.Graphics.VertexPositionColor: a vertex with position and colour.
namespace SharpDX.Toolkit.Graphics
{
    public struct VertexPositionColor
    {
        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("COLOR")]
        public Color Color;

        public VertexPositionColor(Vector3 position, Color color)
        {
            this.Position = position;
            this.Color = color;
        }
    }
}
