/*
 * Describes a vertex that pairs a position with a four-float value. Its constructors take that
 * value either as a ready Vector4 or as a direction plus a width. Static helpers take segment
 * endpoints, one shared thickness or a thickness for each end, and a caller-owned collection, for
 * triangle-list or triangle-strip output. The private overloads take the vectors by ref and add a
 * direction vector. The static constructor builds the shared declaration once, and the explicit
 * IVertexType property returns it.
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
    /// The vertex position direction width.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public partial struct VertexPositionDirectionWidth : IVertexType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionDirectionWidth"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="directionWidth">The direction width.</param>
        public VertexPositionDirectionWidth(Vector3 position, Vector4 directionWidth)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionDirectionWidth"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="width">The width.</param>
        public VertexPositionDirectionWidth(Vector3 position, Vector3 direction, float width)
        {                       
        }
        #endregion

        #region IVertexType Members

        /// <summary>
        /// This is an explicit implementation, so it is reachable only through an IVertexType
        /// reference, such as the constraint on XNA's generic buffer and draw calls. Other code
        /// reaches the static VertexDeclaration through the type name.
        /// </summary>
        VertexDeclaration IVertexType.VertexDeclaration
        {
            get { return VertexDeclaration; }
        }

        #endregion

        #region Methods

        public static void AppendAsTriangleList(Vector3 from, Vector3 to, float thickness, ICollection<VertexPositionDirectionWidth> vertices)
        {
        }

        public static void AppendAsTriangleList(Vector3 from, float thicknessFrom, Vector3 to, float thicknessTo, ICollection<VertexPositionDirectionWidth> vertices)
        {
        }

        public static void AppendAsTriangleStrip(Vector3 from, Vector3 to, float thickness, ICollection<VertexPositionDirectionWidth> vertices)
        {
        }

        public static void AppendAsTriangleStrip(Vector3 from, float thicknessFrom, Vector3 to, float thicknessTo,
                                                 ICollection<VertexPositionDirectionWidth> vertices)
        {
        }

        /// <summary>
        /// V and F are this file's aliases for Vector3 and float. Passing V by ref lets the callee
        /// read the caller's vectors directly instead of copies of the 12-byte structs.
        /// </summary>
        private static void AppendAsTriangleList(ref V from, F thicknessFrom, ref V to, F thicknessTo, ref V direction, ICollection<VertexPositionDirectionWidth> vertices)
        {
        }

        private static void AppendAsTriangleStrip(ref V from, F thicknessFrom, ref V to, F thicknessTo, ref V direction, ICollection<VertexPositionDirectionWidth> vertices)
        {
        }
        #endregion

        #region Explicit static constructors

        /// <summary>
        /// Runs once, before the type's first static member is used, so the shared declaration
        /// exists before XNA asks for it.
        /// </summary>
        static VertexPositionDirectionWidth()
        {
            VertexElement[] elements = new VertexElement[2];

            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            // The second element is declared as POSITION1 rather than as a texture coordinate, so
            // a shader receives the 16-byte value as a second position input. Offsets 12 + 16 give
            // a 28-byte stride.
            elements[1] = new VertexElement(12, VertexElementFormat.Vector4, VertexElementUsage.Position, 1);

            VertexDeclaration = new VertexDeclaration(elements);
        }
        #endregion
    }
}
