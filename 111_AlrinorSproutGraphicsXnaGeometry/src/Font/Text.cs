namespace Alrinor.Sprout.Graphics.Xna.Geometry.Font
{
    using SharpDX.Toolkit.Graphics;

    /// <summary>
    /// A string laid out in a vector font: vertices in glyph units (the first line's baseline at
    /// Y = 0), indices forming lines or triangles, and the extent of the whole string.
    /// </summary>
    internal sealed class Text
    {
        public Text(VertexPositionNormalTexture[] vertices, short[] indices, float width, float height)
        {
            this.Vertices = vertices;
            this.Indices = indices;
            this.Width = width;
            this.Height = height;
        }

        public VertexPositionNormalTexture[] Vertices { get; }

        public short[] Indices { get; }

        public float Width { get; }

        public float Height { get; }
    }
}
