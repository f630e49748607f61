/*
 * Builds vertices for thick line segments that carry a position, a color and a
 * direction-plus-width vector, and picks the layout from the graphics device's feature level. Both
 * public Append overloads halve the given thickness. At feature level 10.0 and above they add two
 * vertices per segment with zero direction. Below it they pass the segment vector to the private
 * helper, which adds six vertices that form two triangles. PrimitiveType makes the same
 * feature-level test, so a list filled by Append must be drawn with it for the vertex count to
 * match the topology.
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
    public partial struct VertexPositionColorDirectionWidth {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        [VertexElement("COLOR")]
        public Color Color;

        /// <summary>
        /// On the triangle path, xyz holds the segment vector (to minus from, not normalized) and w
        /// holds the half-thickness, negated for one side of the quad. The line path leaves xyz at
        /// zero.
        /// </summary>
        [VertexElement("POSITION1")]
        public Vector4 DirectionWidth;

        public VertexPositionColorDirectionWidth( Vector3 position, Color color, Vector4 directionWidth ) {
            Position = position;
            Color = color;
            DirectionWidth = directionWidth;
        }

        /// <summary>
        /// Used on the line path only: the direction is zeroed and only the half-width is kept.
        /// </summary>
        private VertexPositionColorDirectionWidth( Vector3 position, Color color, float width ) {
            Position = position;
            Color = color;
            DirectionWidth = new Vector4( 0.0f, 0.0f, 0.0f, width );
        }

        /// <summary>
        /// Read once, when the type's static fields are initialized, so the device's feature level
        /// at that moment fixes the layout from then on.
        /// </summary>
        private static readonly FeatureLevel FeatureLevel = XnaGraphicsDeviceService.Instance.FeatureLevel;

        public static PrimitiveType PrimitiveType {
            get {
                return FeatureLevel < FeatureLevel.Level_10_0 ? PrimitiveType.TriangleList : PrimitiveType.LineList;
            }
        }

        /// <summary>
        /// Both ends share one color and one width; a thickness of 4 is stored as a half-width of 2
        /// on every vertex.
        /// </summary>
        public static void Append( Vector3 from, Vector3 to, Color color, float thickness, ICollection<VertexPositionColorDirectionWidth> vertices ) {
            if ( vertices == null ) {
                throw new ArgumentNullException( nameof( vertices ) );
            }
            thickness /= 2;

            if ( FeatureLevel < FeatureLevel.Level_10_0 ) {
                Vector3 direction = to - from;
                Append( ref from, ref color, thickness, ref to, ref color, thickness, ref direction, vertices );
            }
            else {
                vertices.Add( new VertexPositionColorDirectionWidth( from, color, thickness ) );
                vertices.Add( new VertexPositionColorDirectionWidth( to, color, thickness ) );
            }
        }

        /// <summary>
        /// Each end keeps its own color and half-thickness; a thickness of 4 at from and 2 at to
        /// stores widths 2 and 1.
        /// </summary>
        public static void Append( Vector3 from, Color fromColor, float fromThickness, Vector3 to, Color toColor, float toThickness, ICollection<VertexPositionColorDirectionWidth> vertices ) {
            if ( vertices == null ) {
                throw new ArgumentNullException( nameof( vertices ) );
            }

            if ( FeatureLevel < FeatureLevel.Level_10_0 ) {
                Vector3 direction = to - from;
                Append( ref from, ref fromColor, fromThickness / 2, ref to, ref toColor, toThickness / 2, ref direction, vertices );
            }
            else {
                vertices.Add( new VertexPositionColorDirectionWidth( from, fromColor, fromThickness / 2 ) );
                vertices.Add( new VertexPositionColorDirectionWidth( to, toColor, toThickness / 2 ) );
            }
        }

        /// <summary>
        /// Adds (from,+a),(to,+b),(from,−a), then (to,+b),(from,−a),(to,−b). The two triangles
        /// share the edge from from/−a to to/+b, so each segment becomes one quad of six vertices.
        /// </summary>
        private static void Append( ref Vector3 from, ref Color fromColor, float halfFromThickness, ref Vector3 to, ref Color toColor, float halfToThickness, ref Vector3 direction, ICollection<VertexPositionColorDirectionWidth> vertices ) {
            vertices.Add( new VertexPositionColorDirectionWidth( from, fromColor, direction, halfFromThickness ) );
            vertices.Add( new VertexPositionColorDirectionWidth( to, toColor, direction, halfToThickness ) );

            vertices.Add( new VertexPositionColorDirectionWidth( from, fromColor, direction, -halfFromThickness ) );
            vertices.Add( new VertexPositionColorDirectionWidth( to, toColor, direction, halfToThickness ) );

            vertices.Add( new VertexPositionColorDirectionWidth( from, fromColor, direction, -halfFromThickness ) );
            vertices.Add( new VertexPositionColorDirectionWidth( to, toColor, direction, -halfToThickness ) );
        }

    }

}
