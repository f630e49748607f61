/*
 * A vertex carrying a position, a normal, a color and one texture coordinate. The VertexElement
 * attributes bind these fields to the SV_Position, NORMAL, COLOR and TEXCOORD0 shader inputs, and
 * the constructor fills every field at once.
 */
#region Using Directives

using System;

using SharpDX;
using SharpDX.Toolkit.Graphics;


#endregion

namespace Alrinor.Sprout.Graphics.Xna {

    [Serializable]
    public struct VertexPositionNormalColorTexture {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("NORMAL")]
        public Vector3 Normal;

        [VertexElement("COLOR")]
        public Color Color;

        [VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        public VertexPositionNormalColorTexture( Vector3 position, Vector3 normal, Color color, Vector2 textureCoordinate ) {
            Position = position;
            Normal = normal;
            Color = color;
            TextureCoordinate = textureCoordinate;
        }

    }

}
