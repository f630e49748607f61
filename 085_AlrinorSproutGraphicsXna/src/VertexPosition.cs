/*
 * Holds one 3D position as a vertex, and its attribute binds that field to the SV_Position shader
 * input.
 */
#region Using Directives

using System;

using SharpDX;
using SharpDX.Toolkit.Graphics;


#endregion

namespace Alrinor.Sprout.Graphics.Xna {

    [Serializable]
    public struct VertexPosition {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        public VertexPosition( Vector3 position ) {
            Position = position;
        }

    }

}
