using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna {

  /// <summary>
  /// Vertex structure, beinhaltet <see cref="VertexPositionColor"/> + Direction + Width
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  [Serializable]
  public partial struct VertexPositionColorDirectionWidth : IVertexType {

    /// <summary>
    /// Initialisiert eine neu Instanz dieser Struktur
    /// </summary>
    /// <param name="position">Position des Vertex</param>
    /// <param name="color">Farbe des Vertex</param>
    /// <param name="directionWidth">Richtungsvektor (x-y-z), Liniendicke in (w)</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public VertexPositionColorDirectionWidth(Vector3 position, Color color, Vector4 directionWidth) {
      return;
    }

    /// <summary>
    /// Initialisiert eine neu Instanz dieser Struktur
    /// </summary>
    /// <param name="position">Position des Vertex</param>
    /// <param name="color">Farbe des Vertex</param>
    /// <param name="direction">Richtungsvektor</param>
    /// <param name="width">Liniendicke</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public VertexPositionColorDirectionWidth(Vector3 position, Color color, Vector3 direction, float width) {
      return;
    }

    VertexDeclaration IVertexType.VertexDeclaration {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return VertexDeclaration;
      }
    }

    /// <summary>
    /// Dreieck aus drei Vertex anhängen
    /// </summary>
    /// <param name="from">verbindungslinie vom Vertex</param>
    /// <param name="to">verbindungslinie zum Vertex</param>
    /// <param name="color">Farbe</param>
    /// <param name="thickness">Outer-Bevel der Linie, je größer der Wert desto fetter</param>
    /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AppendAsTriangleList(Vector3 from, Vector3 to, Color color, float thickness, ICollection<VertexPositionColorDirectionWidth> vertices) {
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
    /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AppendAsTriangleList(Vector3 from, Color colorFrom, float thicknessFrom, Vector3 to, Color toColor, float thicknessTo, ICollection<VertexPositionColorDirectionWidth> vertices) {
    }

    /// <summary>
    /// Dreieck aus drei Vertex anhängen
    /// </summary>
    /// <param name="from">verbindungslinie vom Vertex</param>
    /// <param name="to">verbindungslinie zum Vertex</param>
    /// <param name="color">Farbe</param>
    /// <param name="thickness">Outer-Bevel der Linie, je größer der Wert desto fetter</param>
    /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AppendAsTriangleStrip(Vector3 from, Vector3 to, Color color, float thickness, ICollection<VertexPositionColorDirectionWidth> vertices) {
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
    /// <param name="vertices">Die Liste an vorhandenen Vertives</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AppendAsTriangleStrip(Vector3 from, Color colorFrom, float thicknessFrom, Vector3 to, Color toColor, float thicknessTo, ICollection<VertexPositionColorDirectionWidth> vertices) {
    }

    /// <summary>
    /// Builds the GPU layout once per type, before first use. The offsets must match the sequential
    /// field order of this struct, or the shader reads shifted data.
    /// </summary>
    static VertexPositionColorDirectionWidth() {
      // Three elements give a 32-byte stride: 12 bytes of position, 4 bytes of colour and 16 bytes
      // of direction plus width.
      VertexElement[] elements = new VertexElement[3];
      elements[0] = new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0);
      // Color is packed into 4 bytes, so the next element starts at 12 + 4 = 16.
      elements[1] = new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0);
      // Direction (x, y, z) and line width (w) share one Vector4. It is bound as a second Position
      // channel (usage index 1), so the shader must declare it as POSITION1, not as a texture
      // coordinate.
      elements[2] = new VertexElement(16, VertexElementFormat.Vector4, VertexElementUsage.Position, 1);
      // Every vertex buffer and draw call for this struct uses this declaration, so adding or
      // reordering a field means updating the offsets above.
      VertexDeclaration = new VertexDeclaration(elements);
    }

    /// <summary>
    /// Shared worker for both public triangle-list overloads. The caller passes the segment
    /// direction in, so it is computed once per segment rather than per vertex.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendSegmentAsTriangleList(ref Vector3 from, ref global::Microsoft.Xna.Framework.Color colorFrom, float thicknessFrom, ref Vector3 to, ref global::Microsoft.Xna.Framework.Color toColor, float thicknessTo, ref Vector3 direction, ICollection<VertexPositionColorDirectionWidth> vertices) {
    }

    /// <summary>
    /// Strip counterpart of the worker above. It takes the same arguments, so list and strip output
    /// differ only in how the vertices are ordered and shared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AppendSegmentAsTriangleStrip(ref Vector3 from, ref global::Microsoft.Xna.Framework.Color colorFrom, float thicknessFrom, ref Vector3 to, ref global::Microsoft.Xna.Framework.Color toColor, float thicknessTo, ref Vector3 direction, ICollection<VertexPositionColorDirectionWidth> vertices) {
    }
  }
}
