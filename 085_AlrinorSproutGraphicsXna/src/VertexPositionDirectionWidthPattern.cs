/*
 * Describes a vertex that combines a position, a four-float direction-and-width value and a
 * two-float pattern coordinate. It joins the direction-width layout with the pattern coordinate
 * used by the other pattern vertices. Its constructors take the four-float value whole or as a
 * direction and a width, and take the coordinate as a Vector2 or as a single float. Static helpers
 * take segment endpoints, a thickness, clip values or a running length, and a caller-owned
 * collection, for triangle-list or triangle-strip output. The static constructor builds one shared
 * declaration, and the explicit IVertexType property returns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using F = System.Single;
using V = Microsoft.Xna.Framework.Vector3;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// The vertex position.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public partial struct VertexPositionDirectionWidthPattern : IVertexType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionDirectionWidthPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="directionWidth">The direction width.</param>
        /// <param name="clipCoordinate">The clip coordinate.</param>
        public VertexPositionDirectionWidthPattern(Vector3 position, Vector4 directionWidth, Vector2 clipCoordinate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionDirectionWidthPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="width">The width.</param>
        /// <param name="clipCoordinate">The clip coordinate.</param>
        public VertexPositionDirectionWidthPattern(Vector3 position, Vector3 direction, float width, Vector2 clipCoordinate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionDirectionWidthPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="width">The width.</param>
        /// <param name="clip">The clip.</param>
        public VertexPositionDirectionWidthPattern(Vector3 position, Vector3 direction, float width, float clip)        {
        }
        #endregion

        #region IVertexType Members

        /// <summary>
        /// This is an explicit implementation, so XNA's generic vertex buffer and draw calls reach
        /// it through their IVertexType constraint. Other code reads the static VertexDeclaration
        /// directly.
        /// </summary>
        VertexDeclaration IVertexType.VertexDeclaration
        {
            get { return VertexDeclaration; }
        }

        #endregion

        #region Methods

        public static void AppendAsTriangleList(Vector3 from, float clipFrom, Vector3 to, float clipTo, float thickness, ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Because length is passed by ref, the method works on the caller's own variable. A chain
        /// of consecutive calls can therefore share one running value.
        /// </summary>
        public static void AppendAsTriangleList(Vector3 from, Vector3 to, float thickness, ref float length, ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// This overload gives each endpoint its own thickness and clip value instead of one shared
        /// thickness.
        /// </summary>
        public static void AppendAsTriangleList(Vector3 from, float thicknessFrom, float clipFrom, Vector3 to, float thicknessTo, float clipTo,
                                                ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }
                
        public static void AppendAsTriangleStrip(Vector3 from, float clipFrom, Vector3 to, float clipTo, float thickness, ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }

        public static void AppendAsTriangleStrip(Vector3 from, Vector3 to, float thickness, ref float length, ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }

        public static void AppendAsTriangleStrip(Vector3 from, float thicknessFrom, float clipFrom, Vector3 to, float thicknessTo, float clipTo,
                                                 ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }
        
        /// <summary>
        /// This private overload takes its vectors by ref, plus an extra direction vector, like the
        /// pair in VertexPositionDirectionWidth, but it also carries a clip value for each end.
        /// </summary>
        private static void AppendAsTriangleList(ref V from, F thicknessFrom, F clipFrom, ref V to, F thicknessTo, F clipTo, ref V direction, ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }

        private static void AppendAsTriangleStrip(ref V from, F thicknessFrom, F clipFrom, ref V to, F thicknessTo, F clipTo, ref V direction, ICollection<VertexPositionDirectionWidthPattern> vertices)
        {
        }        
        #endregion

        #region Explicit static constructors

        /// <summary>
        /// Runs once, before the type's first static member is used. Its three elements fix the
        /// layout that every IVertexType caller receives.
        /// </summary>
        static VertexPositionDirectionWidthPattern()
        {
            VertexElement[] elements = new VertexElement[3];

            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            // This element uses the same POSITION1 slot as VertexPositionDirectionWidth, at offset
            // 12 right after the 12-byte position.
            elements[1] = new VertexElement(12, VertexElementFormat.Vector4, VertexElementUsage.Position, 1);
            // The pattern coordinate starts at 12 + 16 = 28 and uses TEXCOORD4, as in the other
            // pattern vertices. Its 8 bytes make the stride 36 bytes.
            elements[2] = new VertexElement(28, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 4);

            VertexDeclaration = new VertexDeclaration(elements);
        }
        #endregion
    }
}
