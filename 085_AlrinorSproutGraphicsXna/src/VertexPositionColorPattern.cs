/*
 * Describes a vertex made of a position, a color and a two-float pattern coordinate. Static
 * helpers take line endpoints, one or two colors, a running length by ref and a caller-owned
 * collection, for line-list or line-strip output. The static constructor builds the single shared
 * declaration once, and the explicit IVertexType property returns it, so every vertex of this type
 * reports the same layout. Pack = 4 aligns the struct's fields to at most 4 bytes.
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
    /// The vertex color position pattern.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public partial struct VertexPositionColorPattern : IVertexType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionColorPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="color">The color.</param>
        /// <param name="clipCoordinate">The clip coordinate.</param>
        public VertexPositionColorPattern(Vector3 position, Color color, Vector2 clipCoordinate)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VertexPositionColorPattern"/> struct.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="color">The color.</param>
        /// <param name="clip">The clip.</param>
        public VertexPositionColorPattern(Vector3 position, Color color, float clip)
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

        public static void AppendAsLineList(Vector3 from, Vector3 to, Color color, ref float length, ICollection<VertexPositionColorPattern> vertices)
        {
        }

        /// <summary>
        /// This overload takes a separate color for each endpoint instead of one color for the
        /// whole line.
        /// </summary>
        public static void AppendAsLineList(Vector3 from, Color colorFrom, Vector3 to, Color toColor, ref float length, ICollection<VertexPositionColorPattern> vertices)
        {
        }

        public static void AppendAsLineStrip(Vector3 from, Vector3 to, Color color, ref float length, ICollection<VertexPositionColorPattern> vertices)
        {
        }
        #endregion

        #region Explicit static constructors

        /// <summary>
        /// Runs once, before the type's first static member is used, so VertexDeclaration is set
        /// before any IVertexType caller reads it.
        /// </summary>
        static VertexPositionColorPattern()
        {
            VertexElement[] elements = new VertexElement[3];

            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            // The color follows the 12-byte position at offset 12 and takes 4 bytes as packed
            // RGBA, so the next element starts at 16.
            elements[1] = new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0);
            // The pattern coordinate is exposed as TEXCOORD4 through usage index 4. With 8 bytes
            // at offset 16, the declaration's stride comes to 24 bytes.
            elements[2] = new VertexElement(16, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 4);

            VertexDeclaration = new VertexDeclaration(elements);
        }
        #endregion
    }
}
