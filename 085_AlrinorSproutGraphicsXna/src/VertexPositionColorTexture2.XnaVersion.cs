using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Eckpunkt-Strukt, welche aus Position, Farbe, TextureCoordinate und RelativeVertexCoordinate besteht
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public partial struct VertexPositionColorTexture2 : IVertexType
    {
        /// <summary>
        /// Initialisiert ein neu Instanz dieser Struktur
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="color">Farbe</param>
        /// <param name="textureCoordinate">Texturkoordinate</param>
        /// <param name="relativeVertexCoordinate">Relative Eckpunktkoordinate, welche die Rundungsfläche um den Eckunkt bestimmt</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VertexPositionColorTexture2(Vector3 position, Color color, Vector2 textureCoordinate, Vector2 relativeVertexCoordinate)
        {
            return;
        }

        /// <summary>
        /// Initialisiert ein neu Instanz dieser Struktur
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="color">Farbe</param>
        /// <param name="textureCoordinate">Texturkoordinate</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VertexPositionColorTexture2(Vector3 position, Color color, Vector2 textureCoordinate)
        {
            return;
        }

        VertexDeclaration IVertexType.VertexDeclaration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return VertexDeclaration;
            }
        }

        /// <summary>
        /// Layout for a vertex with two texture coordinate sets. The offsets must match the
        /// sequential field order of this struct.
        /// </summary>
        static VertexPositionColorTexture2()
        {
            // Four elements give a 32-byte stride: 12 (position) + 4 (colour) + 8 + 8 (two Vector2
            // values).
            VertexElement[] elements = new VertexElement[4];
            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            elements[1] = new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0);
            // The texture coordinate is bound as TEXCOORD0.
            elements[2] = new VertexElement(16, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0);
            // The relative vertex coordinate follows at 16 + 8 = 24 as TEXCOORD1. The
            // three-argument constructor leaves it out, so shaders reading TEXCOORD1 see whatever
            // value that constructor gives it.
            elements[3] = new VertexElement(24, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 1);
            VertexDeclaration = new VertexDeclaration(elements);
        }
    }
}
