// Stands in for SharpDX.Toolkit.Graphics.VertexPositionTexture: a vertex with position and texture coordinate.
namespace SharpDX.Toolkit.Graphics
{
    public struct VertexPositionTexture
    {
        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        public VertexPositionTexture(Vector3 position, Vector2 textureCoordinate)
        {
            this.Position = position;
            this.TextureCoordinate = textureCoordinate;
        }
    }
}
