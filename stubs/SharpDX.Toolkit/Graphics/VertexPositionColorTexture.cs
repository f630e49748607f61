// Stands in for SharpDX.Toolkit.Graphics.VertexPositionColorTexture: a vertex with position, colour and texture coordinate.
namespace SharpDX.Toolkit.Graphics
{
    public struct VertexPositionColorTexture
    {
        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("COLOR")]
        public Color Color;

        [VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        public VertexPositionColorTexture(Vector3 position, Color color, Vector2 textureCoordinate)
        {
            this.Position = position;
            this.Color = color;
            this.TextureCoordinate = textureCoordinate;
        }
    }
}
