/*
 * Pairs a 3D position with a normal vector as a vertex, and their attributes bind the two fields
 * to the SV_Position and NORMAL shader inputs.
 */
#region Using Directives

using System;

using SharpDX;
using SharpDX.Toolkit.Graphics;


#endregion

namespace Alrinor.Sprout.Graphics.Xna {

    [Serializable]
    public struct VertexPositionNormal {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("NORMAL")]
        public Vector3 Normal;

        public VertexPositionNormal( Vector3 position, Vector3 normal ) {
            Position = position;
            Normal = normal;
        }

    }

}
