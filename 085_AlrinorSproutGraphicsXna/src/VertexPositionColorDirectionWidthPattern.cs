using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Vertex structure, beinhaltet <see cref="IVertexType"/> + Direction + Width + ClipCoordinate
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public partial struct VertexPositionColorDirectionWidthPattern : IVertexType
    {
        /// <summary>
        /// Initialisiert eine neu Instanz dieser Struktur
        /// </summary>
        /// <param name="position">Position des Vertex</param>
        /// <param name="color">Farbe des Vertex</param>
        /// <param name="directionWidth">Richtungsvektor (x-y-z), Liniendicke in (w)</param>
        /// <param name="clipCoordinate">Clipping Koordinaten (x für Anfang, y für Ende)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VertexPositionColorDirectionWidthPattern(Vector3 position, Color color, Vector4 directionWidth, Vector2 clipCoordinate)
        {
            return;
        }

        /// <summary>
        /// Initialisiert eine neu Instanz dieser Struktur
        /// </summary>
        /// <param name="position">Position des Vertex</param>
        /// <param name="color">Farbe des Vertex</param>
        /// <param name="direction">Richtungsvektor</param>
        /// <param name="width">Liniendicke</param>
        /// <param name="clipCoordinate">Clipping Koordinaten (x für Anfang, y für Ende)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VertexPositionColorDirectionWidthPattern(Vector3 position, Color color, Vector3 direction, float width, Vector2 clipCoordinate)
        {
            return;
        }

        /// <summary>
        /// Initialisiert eine neu Instanz dieser Struktur
        /// </summary>
        /// <param name="position">Position des Vertex</param>
        /// <param name="color">Farbe des Vertex</param>
        /// <param name="direction">Richtungsvektor</param>
        /// <param name="width">Liniendicke</param>
        /// <param name="clip">Clipping Koordinate</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VertexPositionColorDirectionWidthPattern(Vector3 position, Color color, Vector3 direction, float width, float clip)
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
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="colorFrom">Farbe am Linien Anfang</param>
        /// <param name="clipFrom">Clipping-Koordinate am Anfang</param>
        /// <param name="toColor">Farbe am Linien Ende</param>
        /// <param name="clipTo">Clipping-Koordinate am Ende</param>
        /// <param name="thickness">Outer-Bevel der Linie am Start-Vertex, je größer der Wert desto fetter</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleList(Vector3 from, Color colorFrom, float clipFrom, Vector3 to, Color toColor, float clipTo, float thickness, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="fromColor">Farbe am Start-Vertex</param>
        /// <param name="toColor">Fabe am End-Vertex</param>
        /// <param name="thickness">Outer-Bevel der Linie, je größer der Wert desto fetter</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        /// <param name="length">Gesamter Weg wird in jedem Vertex mitgegeben. length wird also für jede Linie um vec3.length(to,from) erweitert.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleList(Vector3 from, Color fromColor, Vector3 to, Color toColor, float thickness, ref float length, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="color">Farbe</param>
        /// <param name="thickness">Outer-Bevel der Linie, je größer der Wert desto fetter</param>
        /// <param name="length">Gesamter Weg wird in jedem Vertex mitgegeben. length wird also für jede Linie um vec3.length(to,from) erweitert.</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleList(Vector3 from, Vector3 to, Color color, float thickness, ref float length, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="colorFrom">Farbe am Linien Anfang</param>
        /// <param name="thicknessFrom">Outer-Bevel der Linie am Start-Vertex, je größer der Wert desto fetter</param>
        /// <param name="thicknessTo">Outer-Bevel der Linie am End-Vertex, je größer der Wert desto fetter</param>
        /// <param name="toColor">Farbe am Linien Ende</param>
        /// <param name="clipFrom">Clipping-Koordinate am Anfang</param>
        /// <param name="clipTo">Clipping-Koordinate am Ende</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleList(Vector3 from, Color colorFrom, float thicknessFrom, float clipFrom, Vector3 to, Color toColor, float thicknessTo, float clipTo, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="colorFrom">Farbe am Linien Anfang</param>
        /// <param name="toColor">Farbe am Linien Ende</param>
        /// <param name="clipFrom">Clipping-Koordinate am Anfang</param>
        /// <param name="clipTo">Clipping-Koordinate am Ende</param>
        /// <param name="thickness">Outer-Bevel der Linie am Start-Vertex, je größer der Wert desto fetter</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleStrip(Vector3 from, Color colorFrom, float clipFrom, Vector3 to, Color toColor, float clipTo, float thickness, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {

        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="fromColor">Farbe am Linien Anfang</param>
        /// <param name="toColor">Farbe am Linien Ende</param>
        /// <param name="thickness">Outer-Bevel der Linie am Start-Vertex, je größer der Wert desto fetter</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        /// <param name="length">Gesamter Weg wird in jedem Vertex mitgegeben. length wird also für jede Linie um vec3.length(to,from) erweitert.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleStrip(Vector3 from, Color fromColor, Vector3 to, Color toColor, float thickness, ref float length, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
            return;
        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="color">Farbe</param>
        /// <param name="thickness">Outer-Bevel der Linie, je größer der Wert desto fetter</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        /// <param name="length">Gesamter Weg wird in jedem Vertex mitgegeben. length wird also für jede Linie um vec3.length(to,from) erweitert.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleStrip(Vector3 from, Vector3 to, Color color, float thickness, ref float length, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
            return;
        }

        /// <summary>
        /// Dreieck aus drei Vertex anhängen
        /// </summary>
        /// <param name="from">verbindungslinie vom Vertex</param>
        /// <param name="to">verbindungslinie zum Vertex</param>
        /// <param name="colorFrom">Farbe am Linien Anfang</param>
        /// <param name="clipFrom">Clipping-Koordinate am Anfang</param>
        /// <param name="toColor">Farbe am Linien Ende</param>
        /// <param name="clipTo">Clipping-Koordinate am Ende</param>
        /// <param name="thicknessFrom">Outer-Bevel der Linie am Start-Vertex, je größer der Wert desto fetter</param>
        /// <param name="thicknessTo">Outer-Bevel der Linie am End-Vertex, je größer der Wert desto fetter</param>
        /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendAsTriangleStrip(Vector3 from, Color colorFrom, float thicknessFrom, float clipFrom, Vector3 to, Color toColor, float thicknessTo, float clipTo, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Same base layout as the direction-width vertex, followed by a clip coordinate. The
        /// offsets must stay in step with the field order of this struct.
        /// </summary>
        static VertexPositionColorDirectionWidthPattern()
        {
            // Four elements give a 40-byte stride: 12 (position) + 4 (colour) + 16 (direction and
            // width) + 8 (clip coordinate).
            VertexElement[] elements = new VertexElement[4];
            elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
            elements[1] = new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0);
            // Direction (x, y, z) and width (w) travel as a second Position channel (usage index
            // 1). The shader reads them as POSITION1.
            elements[2] = new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.Position, 1);
            // The clip coordinate starts at 16 + 16 = 32. Usage index 4 means the shader must read
            // it as TEXCOORD4, not TEXCOORD0. Per the constructor docs, x holds the start clip and
            // y the end clip.
            elements[3] = new VertexElement(32, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 4);
            // Any change in element count or offsets also changes the stride that vertex buffers
            // of this type rely on.
            VertexDeclaration = new VertexDeclaration(elements);
        }

        /// <summary>
        /// Shared worker for the clip-aware list overloads. The clip values are passed separately
        /// for each end, so one segment can cover a sub-range of a longer dashed path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AppendSegmentAsTriangleList(ref Vector3 from, ref global::Microsoft.Xna.Framework.Color colorFrom, float thicknessFrom, float clipFrom, ref Vector3 to, ref global::Microsoft.Xna.Framework.Color toColor, float thicknessTo, float clipTo, ref Vector3 direction, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }

        /// <summary>
        /// Strip variant of the worker above. The clip values run from clipFrom to clipTo along the
        /// segment, in the same way as in the list variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AppendSegmentAsTriangleStrip(ref Vector3 from, ref global::Microsoft.Xna.Framework.Color colorFrom, float thicknessFrom, float clipFrom, ref Vector3 to, ref global::Microsoft.Xna.Framework.Color toColor, float thicknessTo, float clipTo, ref Vector3 direction, ICollection<VertexPositionColorDirectionWidthPattern> vertices)
        {
        }
    }
}
