// Stands in for SharpDX.Toolkit.Graphics.VertexPositionNormalTexture: a vertex with position, normal and texture coordinate.
namespace SharpDX.Toolkit.Graphics
{
    public struct VertexPositionNormalTexture
    {
        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("NORMAL")]
        public Vector3 Normal;

        [VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        public VertexPositionNormalTexture(Vector3 position, Vector3 normal, Vector2 textureCoordinate)
        {
            this.Position = position;
            this.Normal = normal;
            this.TextureCoordinate = textureCoordinate;
        }
    }
}
