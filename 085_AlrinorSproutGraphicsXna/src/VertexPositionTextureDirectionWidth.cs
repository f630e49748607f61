/*
 * Builds textured thick-line vertices whose u texture coordinate is the running length along a
 * polyline, with the layout chosen by the graphics device's feature level. Each public Append
 * halves the thickness and computes the unnormalized segment vector. At feature level 10.0 and
 * above it adds two vertices for a LineList; below it, the private helper adds six triangle
 * vertices. Both paths advance the ref distance by the segment length, so passing the same
 * variable to consecutive calls keeps the texture continuous across joined segments. PrimitiveType
 * repeats the feature-level test and must be used to draw the result.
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
    public struct VertexPositionTextureDirectionWidth {

        [VertexElement("SV_Position")]
        public Vector3 Position;

        /// <summary>
        /// x is the accumulated distance along the line at this vertex; y is 0 or 1, as Append sets
        /// it.
        /// </summary>
        [VertexElement("TEXCOORD0")]
        public Vector2 TextureCoordinate;

        [VertexElement("POSITION1")]
        public Vector4 DirectionWidth;

        public VertexPositionTextureDirectionWidth( Vector3 position, Vector2 textureCoordinate, Vector4 directionWidth ) {
            Position = position;
            TextureCoordinate = textureCoordinate;
            DirectionWidth = directionWidth;
        }

        public VertexPositionTextureDirectionWidth( Vector3 position, Vector2 textureCoordinate, Vector3 direction, float width ) {
            Position = position;
            TextureCoordinate = textureCoordinate;
            DirectionWidth = new Vector4( direction, width );
        }

        private VertexPositionTextureDirectionWidth( Vector3 position, Vector2 textureCoordinate, float width ) {
            Position = position;
            TextureCoordinate = textureCoordinate;
            DirectionWidth = new Vector4( 0.0f, 0.0f, 0.0f, width );
        }

        /// <summary>
        /// Read once at static initialization, so the feature level seen then decides the vertex
        /// layout for the rest of the run.
        /// </summary>
        private static readonly FeatureLevel FeatureLevel = XnaGraphicsDeviceService.Instance.FeatureLevel;

        public static PrimitiveType PrimitiveType {
            get {
                return FeatureLevel < FeatureLevel.Level_10_0 ? PrimitiveType.TriangleList : PrimitiveType.LineList;
            }
        }

        /// <summary>
        /// Example: from (0,0,0), to (3,4,0), thickness 2 and distance 10 give half-width 1 and u =
        /// 10 at from and u = 15 at to, and distance leaves the call as 15. If vertices is null,
        /// the method throws before distance changes.
        /// </summary>
        public static void Append( Vector3 from, Vector3 to, float thickness, ref float distance, ICollection<VertexPositionTextureDirectionWidth> vertices ) {
            if ( vertices == null ) {
                throw new ArgumentNullException( nameof( vertices ) );
            }
            thickness /= 2;
            Vector3 direction = to - from;

            if ( FeatureLevel < FeatureLevel.Level_10_0 ) {
                Append( ref from, thickness, ref to, thickness, ref distance, ref direction, vertices );
            }
            else {
                vertices.Add( new VertexPositionTextureDirectionWidth( from, new Vector2( distance, 0.0f ), thickness ) );
                // Advancing between the two Adds gives the from vertex the starting distance and
                // the to vertex the end distance.
                distance += direction.Length();
                vertices.Add( new VertexPositionTextureDirectionWidth( to, new Vector2( distance, 1.0f ), thickness ) );
            }
        }

        /// <summary>
        /// Same as the overload above, but each end keeps its own half-thickness.
        /// </summary>
        public static void Append( Vector3 from, float fromThickness, Vector3 to, float toThickness, ref float distance, ICollection<VertexPositionTextureDirectionWidth> vertices ) {
            if ( vertices == null ) {
                throw new ArgumentNullException( nameof( vertices ) );
            }
            Vector3 direction = to - from;

            if ( FeatureLevel < FeatureLevel.Level_10_0 ) {
                Append( ref from, fromThickness / 2, ref to, toThickness / 2, ref distance, ref direction, vertices );
            }
            else {
                vertices.Add( new VertexPositionTextureDirectionWidth( from, new Vector2( distance, 0.0f ), fromThickness / 2 ) );
                distance += direction.Length();
                vertices.Add( new VertexPositionTextureDirectionWidth( to, new Vector2( distance, 1.0f ), toThickness / 2 ) );
            }
        }

        /// <summary>
        /// Both texture rows at each end are built before any vertex is added. Top vertices (v = 0)
        /// take +half-width and bottom vertices (v = 1) take −half-width, giving triangles
        /// top-from, top-to, bottom-from and top-to, bottom-from, bottom-to, which cover one quad.
        /// </summary>
        private static void Append( ref Vector3 from, float halfThicknessFrom, ref Vector3 to, float halfThicknessTo, ref float distance, ref Vector3 direction, ICollection<VertexPositionTextureDirectionWidth> vertices ) {
            Vector2 topFrom = new Vector2( distance, 0.0f );
            Vector2 bottomFrom = new Vector2( distance, 1.0f );

            // Distance is advanced only after the from coordinates are taken, so they hold the
            // segment's start and the to coordinates its end.
            distance += direction.Length();

            Vector2 topTo = new Vector2( distance, 0.0f );
            Vector2 bottomTo = new Vector2( distance, 1.0f );

            vertices.Add( new VertexPositionTextureDirectionWidth( from, topFrom, direction, halfThicknessFrom ) );
            vertices.Add( new VertexPositionTextureDirectionWidth( to, topTo, direction, halfThicknessTo ) );

            vertices.Add( new VertexPositionTextureDirectionWidth( from, bottomFrom, direction, -halfThicknessFrom ) );
            vertices.Add( new VertexPositionTextureDirectionWidth( to, topTo, direction, halfThicknessTo ) );

            vertices.Add( new VertexPositionTextureDirectionWidth( from, bottomFrom, direction, -halfThicknessFrom ) );
            vertices.Add( new VertexPositionTextureDirectionWidth( to, bottomTo, direction, -halfThicknessTo ) );
        }

    }

}
