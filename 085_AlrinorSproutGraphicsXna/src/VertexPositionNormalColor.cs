/*
 * A vertex carrying a position, a normal and a color. Each field is bound by its attribute to the
 * SV_Position, NORMAL or COLOR shader semantic in turn, and the constructor sets all three.
 */
#region Using Directives

using System;

using SharpDX;
using SharpDX.Toolkit.Graphics;


#endregion

namespace Alrinor.Sprout.Graphics.Xna {

    [Serializable]
    public struct VertexPositionNormalColor {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("NORMAL")]
        public Vector3 Normal;

        [VertexElement("COLOR")]
        public Color Color;

        public VertexPositionNormalColor( Vector3 position, Vector3 normal, Color color ) {
            Position = position;
            Normal = normal;
            Color = color;
        }

    }

}
