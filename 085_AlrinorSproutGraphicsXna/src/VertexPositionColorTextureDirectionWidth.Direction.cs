using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna;

public partial struct VertexPositionColorTextureDirectionWidth
{
    /// <summary>
    /// Packs the line direction and the signed half width into DirectionWidth.
    /// </summary>
    private VertexPositionColorTextureDirectionWidth(Vector3 position, Color color, Vector2 textureCoordinate, Vector3 direction, float width)
    {
        this.Position = position;
        this.Color = color;
        this.TextureCoordinate = textureCoordinate;
        this.DirectionWidth = new Vector4(direction, width);
    }
}
