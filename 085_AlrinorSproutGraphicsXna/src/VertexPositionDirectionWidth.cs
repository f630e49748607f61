/*
 * Builds vertices for thick line segments made of a position and a direction-plus-width vector,
 * with the layout picked from the graphics device's feature level. Both public Append overloads
 * halve the thickness. At feature level 10.0 and above they add two vertices per segment with zero
 * direction for a LineList. Below it they call the private helper, which adds six vertices forming
 * two triangles for a TriangleList. PrimitiveType makes the same test, so a list filled by Append
 * matches the topology it returns.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Alrinor.Sprout.Extensions;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Toolkit.Graphics;


#endregion

namespace Alrinor.Sprout.Graphics.Xna {

    [Serializable]
    public struct VertexPositionDirectionWidth {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        /// <summary>
        /// On the triangle path xyz holds the unnormalized segment vector (to minus from), and on
        /// the line path it is zero. w holds the half-thickness, negated for the vertices on one
        /// side of the quad.
        /// </summary>
        [VertexElement("POSITION1")]
        public Vector4 DirectionWidth;

        public VertexPositionDirectionWidth( Vector3 position, Vector4 directionWidth ) {
            Position = position;
            DirectionWidth = directionWidth;
        }

        public VertexPositionDirectionWidth( Vector3 position, Vector3 direction, float width ) {
            Position = position;
            DirectionWidth = new Vector4( direction, width );
        }

        /// <summary>
        /// Line-path constructor: the direction is left at zero and only the half-width is stored.
        /// </summary>
        private VertexPositionDirectionWidth( Vector3 position, float width ) {
            Position = position;
            DirectionWidth = new Vector4( 0.0f, 0.0f, 0.0f, width );
        }

        /// <summary>
        /// Captured once at static initialization from the device service; a later change of device
        /// does not change the layout chosen here.
        /// </summary>
        private static readonly FeatureLevel FeatureLevel = XnaGraphicsDeviceService.Instance.FeatureLevel;

        public static PrimitiveType PrimitiveType {
            get {
                return FeatureLevel < FeatureLevel.Level_10_0 ? PrimitiveType.TriangleList : PrimitiveType.LineList;
            }
        }

        public static void Append( Vector3 from, Vector3 to, float thickness, ICollection<VertexPositionDirectionWidth> vertices ) {
            if ( vertices == null ) {
                throw new ArgumentNullException( nameof( vertices ) );
            }
            // Halved once here, so both ends get the same half-width; a thickness of 3 becomes
            // 1.5.
            thickness /= 2;

            if ( FeatureLevel < FeatureLevel.Level_10_0 ) {
                Vector3 direction = to - from;
                Append( ref from, thickness, ref to, thickness, ref direction, vertices );
            }
            else {
                vertices.Add( new VertexPositionDirectionWidth( from, thickness ) );
                vertices.Add( new VertexPositionDirectionWidth( to, thickness ) );
            }
        }

        /// <summary>
        /// Each end keeps its own half-thickness, so a segment going from thickness 6 to thickness
        /// 2 stores 3 at from and 1 at to.
        /// </summary>
        public static void Append( Vector3 from, float fromThickness, Vector3 to, float toThickness, ICollection<VertexPositionDirectionWidth> vertices ) {
            if ( vertices == null ) {
                throw new ArgumentNullException( nameof( vertices ) );
            }

            if ( FeatureLevel < FeatureLevel.Level_10_0 ) {
                Vector3 direction = to - from;
                Append( ref from, fromThickness / 2, ref to, toThickness / 2, ref direction, vertices );
            }
            else {
                vertices.Add( new VertexPositionDirectionWidth( from, fromThickness / 2 ) );
                vertices.Add( new VertexPositionDirectionWidth( to, toThickness / 2 ) );
            }
        }

        /// <summary>
        /// Adds (from,+a),(to,+b),(from,−a), then (to,+b),(from,−a),(to,−b). The two triangles
        /// share the edge from from/−a to to/+b, so each segment turns into one quad of six
        /// vertices.
        /// </summary>
        private static void Append( ref Vector3 from, float halfThicknessFrom, ref Vector3 to, float halfThicknessTo, ref Vector3 direction, ICollection<VertexPositionDirectionWidth> vertices ) {
            vertices.Add( new VertexPositionDirectionWidth( from, direction, halfThicknessFrom ) );
            vertices.Add( new VertexPositionDirectionWidth( to, direction, halfThicknessTo ) );

            vertices.Add( new VertexPositionDirectionWidth( from, direction, -halfThicknessFrom ) );
            vertices.Add( new VertexPositionDirectionWidth( to, direction, halfThicknessTo ) );

            vertices.Add( new VertexPositionDirectionWidth( from, direction, -halfThicknessFrom ) );
            vertices.Add( new VertexPositionDirectionWidth( to, direction, -halfThicknessTo ) );
        }

    }

}
