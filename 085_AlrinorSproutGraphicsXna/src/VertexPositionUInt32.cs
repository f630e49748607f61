using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna;

using SharpDX.Toolkit.Graphics;

/// <summary>
/// Defines a vertex type comprised of Position and a 32 bit unsigned integer.
/// </summary>
[System.SerializableAttribute()]
public struct VertexPositionUInt32
{
    [SharpDX.Toolkit.Graphics.VertexElement("SV_Position")]
    public Vector3 Position;

    /// <summary>
    /// The integer travels in the BLENDINDICES0 slot, so the shader input must declare it under
    /// that semantic.
    /// </summary>
    [SharpDX.Toolkit.Graphics.VertexElement("BLENDINDICES0")]
    public uint Value;

    public VertexPositionUInt32(Vector3 position, uint value)
    {
        this.Position = position;
        this.Value = value;
    }
}
