/*
 * Describes to XNA a vertex that carries only a 3D position. A static constructor builds one
 * shared VertexDeclaration holding a single Vector3 position element. The explicit IVertexType
 * property hands that same instance to any XNA call that asks the vertex type for its layout.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// The vertex position.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public partial struct VertexPosition : IVertexType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPosition"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        public VertexPosition(Vector3 position)
        {
        }

        #endregion

        #region IVertexType Members

        VertexDeclaration IVertexType.VertexDeclaration
        {
            get { return VertexDeclaration; }
        }

        #endregion

        #region Explicit static constructors

        static VertexPosition()
        {
            VertexElement[] elements = new VertexElement[1];

            // Offset 0 and usage index 0 map the whole 12-byte Vector3 to the POSITION0 shader
            // input, which gives a 12-byte stride.
            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);

            VertexDeclaration = new VertexDeclaration(elements);
        }
        #endregion
    }
}
