namespace Alrinor.Sprout.Graphics.Xna.Geometry.Font
{
    using SharpDX;

    /// <summary>
    /// The shape of one character: closed outline contours and the triangles that fill them,
    /// whose indices count through the points of all contours in order.
    /// </summary>
    internal sealed class VectorGlyph
    {
        public VectorGlyph(float advance, Vector2[][] contours, short[] triangles)
        {
            this.Advance = advance;
            this.Contours = contours;
            this.Triangles = triangles;
        }

        public float Advance { get; }

        public Vector2[][] Contours { get; }

        public short[] Triangles { get; }
    }
}
