/*
 * Describes a vertex made of a position, a color and a 32-bit unsigned value, each field bound by
 * its attribute to a shader input semantic; the constructor copies all three arguments.
 */
using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna;

using SharpDX.Toolkit.Graphics;

[System.SerializableAttribute()]
public struct VertexPositionColorUInt32
{
    [SharpDX.Toolkit.Graphics.VertexElement("SV_Position")]
    public Vector3 Position;

    [SharpDX.Toolkit.Graphics.VertexElement("COLOR")]
    public Color Color;

    [SharpDX.Toolkit.Graphics.VertexElement("BLENDINDICES0")]
    public uint Value;

    public VertexPositionColorUInt32(Vector3 position, Color color, uint value)
    {
        this.Position = position;
        this.Color = color;
        this.Value = value;
    }
}
