/*
 * Builds vertex lists for thick line segments, with the layout chosen by the device feature level.
 * The public Append overloads take a segment's ends, colors and full thickness, halve the
 * thickness, and either add two vertices per segment for a line list or hand off to the private
 * Append, which adds six vertices forming two triangles. PrimitiveType reports the matching
 * topology for drawing. A caller-owned distance grows by each segment's length, so consecutive
 * calls give a continuous U coordinate along a polyline.
 */
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Toolkit.Graphics;
using System.Collections.Generic;
using System;


namespace Alrinor.Sprout.Graphics.Xna;


/// <summary>
/// The vertex position color texture direction width structure.
/// </summary>
[System.SerializableAttribute()]
public partial struct VertexPositionColorTextureDirectionWidth
{
        [SharpDX.Toolkit.Graphics.VertexElement("SV_Position")]
        public Vector3 Position;

        [SharpDX.Toolkit.Graphics.VertexElement("COLOR")]
        public Color Color;

        [SharpDX.Toolkit.Graphics.VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        [SharpDX.Toolkit.Graphics.VertexElement("POSITION1")]
        public Vector4 DirectionWidth;

        /// <summary>
        /// This is read once when the type is first initialized, so the vertex layout and
        /// PrimitiveType stay fixed for the life of the process.
        /// </summary>
        private static readonly FeatureLevel FeatureLevel = XnaGraphicsDeviceService.Instance.FeatureLevel;

        /// <summary>
/// Initializes a new instance of the <see cref="VertexPositionColorTextureDirectionWidth"/> struct.
/// </summary>
/// <param name="position">The position.</param>
/// <param name="color">The color.</param>
/// <param name="textureCoordinate">The texture coordinate.</param>
/// <param name="directionWidth">The direction width.</param>
public VertexPositionColorTextureDirectionWidth(Vector3 position, Color color, Vector2 textureCoordinate, Vector4 directionWidth)
{
                this.Position = position;
                this.Color = color;
                this.TextureCoordinate = textureCoordinate;
                this.DirectionWidth = directionWidth;
}

/// <summary>
/// Used on the line-list path: the direction parts stay zero and only W carries the half-width.
/// </summary>
private VertexPositionColorTextureDirectionWidth(Vector3 position, Color color, Vector2 textureCoordinate, float width)
{
                this.Position = position;
                this.Color = color;
                this.TextureCoordinate = textureCoordinate;
                this.DirectionWidth = new Vector4(0f, 0f, 0f, width);
}

public static SharpDX.Toolkit.Graphics.PrimitiveType PrimitiveType
{
    get
    {

        // This must test the same threshold as the Append branches; drawing two-vertex output as
        // triangles, or six-vertex output as lines, would break the mesh.
        if (FeatureLevel >= SharpDX.Direct3D.FeatureLevel.Level_10_0)
        {
            return SharpDX.Toolkit.Graphics.PrimitiveType.LineList;
        }
        return SharpDX.Toolkit.Graphics.PrimitiveType.TriangleList;
    }
}

public static void Append(Vector3 from, Vector3 to, Color color, float thickness, ref float distance, ICollection<VertexPositionColorTextureDirectionWidth> vertices)
{
    if (vertices == null)
    {
        throw new ArgumentNullException(nameof(vertices));
    }
    Vector3 direction = to - from;
    // The private Append expects half-widths, so the full thickness is halved once here, before
    // either branch.
    thickness /= 2f;
    if (FeatureLevel < SharpDX.Direct3D.FeatureLevel.Level_10_0)
    {
        Append(ref from, ref color, thickness, ref to, ref color, thickness, ref direction, ref distance, vertices);
        return;
    }
    vertices.Add(new VertexPositionColorTextureDirectionWidth(from, color, new Vector2(distance, 0f), thickness));
    // U accumulates distance: with distance 0 and a segment from (0,0,0) to (3,4,0), from gets U
    // 0, to gets U 5, and distance is left at 5 for the next segment.
    distance += direction.Length();
    vertices.Add(new VertexPositionColorTextureDirectionWidth(to, color, new Vector2(distance, 1f), thickness));
}

public static void Append(Vector3 from, Color fromColor, float fromThickness, Vector3 to, Color toColor, float toThickness, ref float distance, ICollection<VertexPositionColorTextureDirectionWidth> vertices)
{
    if (vertices == null)
    {
        throw new ArgumentNullException(nameof(vertices));
    }
    Vector3 direction = to - from;
    if (FeatureLevel < SharpDX.Direct3D.FeatureLevel.Level_10_0)
    {
        Append(ref from, ref fromColor, fromThickness / 2f, ref to, ref toColor, toThickness / 2f, ref direction, ref distance, vertices);
        return;
    }
    vertices.Add(new VertexPositionColorTextureDirectionWidth(from, fromColor, new Vector2(distance, 0f), fromThickness / 2f));
    distance += direction.Length();
    vertices.Add(new VertexPositionColorTextureDirectionWidth(to, toColor, new Vector2(distance, 1f), toThickness / 2f));
}

private static void Append(ref Vector3 from, ref Color fromColor, float halfFromThickness, ref Vector3 to, ref Color toColor, float halfToThickness, ref Vector3 direction, ref float distance, ICollection<VertexPositionColorTextureDirectionWidth> vertices)
{
    // V is 0 on one edge of the strip and 1 on the other, matching the sign given to the
    // half-width below.
    Vector2 fromA = new Vector2(distance, 0f);
    Vector2 fromB = new Vector2(distance, 1f);
    distance += direction.Length();
    Vector2 toA = new Vector2(distance, 0f);
    Vector2 toB = new Vector2(distance, 1f);

    // The triangles are (from A, to A, from B) and (to A, from B, to B); A-edge vertices get a
    // positive half-width and B-edge vertices a negative one.
    vertices.Add(new VertexPositionColorTextureDirectionWidth(from, fromColor, fromA, direction, halfFromThickness));
    vertices.Add(new VertexPositionColorTextureDirectionWidth(to, toColor, toA, direction, halfToThickness));

    vertices.Add(new VertexPositionColorTextureDirectionWidth(from, fromColor, fromB, direction, 0f - halfFromThickness));
    vertices.Add(new VertexPositionColorTextureDirectionWidth(to, toColor, toA, direction, halfToThickness));

    vertices.Add(new VertexPositionColorTextureDirectionWidth(from, fromColor, fromB, direction, 0f - halfFromThickness));
    vertices.Add(new VertexPositionColorTextureDirectionWidth(to, toColor, toB, direction, 0f - halfToThickness));
}
}
