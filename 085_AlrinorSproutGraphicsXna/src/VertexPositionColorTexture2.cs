using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna;


using SharpDX.Toolkit.Graphics;


/// <summary>
/// Defines a vertex type comprised of Position, TextureCoordinate, RelativeVertexCoordinate and Color.
/// </summary>
[System.SerializableAttribute()]
public struct VertexPositionColorTexture2
{
        /// <summary>
        /// Field order sets the vertex layout seen by the shader. The constructor takes colour
        /// second, but Color is the last field here.
        /// </summary>
        [SharpDX.Toolkit.Graphics.VertexElement("SV_Position")]
        public Vector3 Position;

        [SharpDX.Toolkit.Graphics.VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        /// <summary>
        /// RelativeVertexCoordinate is bound to TEXCOORD1 and is kept apart from the texture lookup
        /// in TEXCOORD0.
        /// </summary>
        [SharpDX.Toolkit.Graphics.VertexElement("TEXCOORD1")]
        public Vector2 RelativeVertexCoordinate;

        [SharpDX.Toolkit.Graphics.VertexElement("COLOR")]
        public Color Color;

/// <summary>
/// Initializes a new instance of the <see cref="VertexPositionColorTexture2"/> struct.
/// </summary>
public VertexPositionColorTexture2(Vector3 position, Color color, Vector2 textureCoordinate, Vector2 relativeVertexCoordinate)
{
    this.Position = position;
    this.TextureCoordinate = textureCoordinate;
    this.RelativeVertexCoordinate = relativeVertexCoordinate;
    this.Color = color;
}

/// <summary>
/// Initializes a new instance with a zero <see cref="RelativeVertexCoordinate"/>.
/// </summary>
public VertexPositionColorTexture2(Vector3 position, Color color, Vector2 textureCoordinate)
    : this(position, color, textureCoordinate, Vector2.Zero)
{
}
}
