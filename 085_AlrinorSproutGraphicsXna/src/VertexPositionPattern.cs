using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// The vertex position.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public partial struct VertexPositionPattern : IVertexType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="clipCoordinate">The clip coordinate.</param>
        public VertexPositionPattern(Vector3 position, Vector2 clipCoordinate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="clip">The clip.</param>
        public VertexPositionPattern(Vector3 position, float clip)
        {
        }
        #endregion

        #region IVertexType Members

        VertexDeclaration IVertexType.VertexDeclaration
        {
            get { return VertexDeclaration; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The length argument is passed by ref so the running pattern distance carries over from
        /// one appended segment to the next.
        /// </summary>
        public static void AppendAsLineList(Vector3 from, Vector3 to, ref float length, ICollection<VertexPositionPattern> vertices)
        {
        }

        /// <summary>
        /// Like the line-list form, length is shared by reference so a pattern continues unbroken
        /// along consecutive segments.
        /// </summary>
        public static void AppendAsLineStrip(Vector3 from, Vector3 to, ref float length, ICollection<VertexPositionPattern> vertices)
        {
        }

        #endregion

        #region Explicit static constructors

        static VertexPositionPattern()
        {
            // Stride is 20 bytes: a 12-byte position followed by an 8-byte Vector2.
            VertexElement[] elements = new VertexElement[2];

            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            // Offset 12 follows the 12-byte Vector3 position; usage index 4 is the
            // texture-coordinate slot the effect must read for the pattern clip value.
            elements[1] = new VertexElement(12, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 4);
            
            VertexDeclaration = new VertexDeclaration(elements);
        }
        #endregion
    }
}
