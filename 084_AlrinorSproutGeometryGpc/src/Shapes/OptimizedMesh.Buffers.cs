/*
 * Stores an optimized mesh as byte arrays and decodes them back into native or managed memory when
 * the mesh is enumerated, read or written into render buffers. Building from a TinMesh keeps only
 * the vertices that faces use. It re-centres their positions on the bounding-box centre and passes
 * everything to the pointer-based Initialize, which encodes the buffers, counts the edges and
 * calculates the normals. Normals are recalculated from the decoded vertices and faces and packed
 * into 30 bits each.
 */
namespace Alrinor.Sprout.Geometry.Gpc.Shapes;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Contracts;

/// <summary>
/// The encoding of the buffers of an optimized mesh and the members it shares with the other meshes.
/// Vertices are kept as floats relative to <see cref="TransformMatrix"/>, normals packed into one value each.
/// </summary>
public sealed partial class OptimizedMesh {
  /// <summary>
  /// The kinds of buffers.
  /// </summary>
  [Flags]
  internal enum EncoderFlags {
    /// <summary>
    /// Powers of two, so that kinds can be combined as flags.
    /// </summary>
    Vertices = 1,
    Indices = 2,
    Normals = 4,
    Colors = 8,
    TextureCoordinates = 16
  }

  // The buffers hold the bytes of their values as they are.
  internal static unsafe byte[] EncodeUInt32Buffer(uint* values, ulong count, int flags, EncoderFlags kind) => Encode((byte*)values, count * sizeof(uint));
  /// <summary>
  /// count is a number of values; the number of bytes copied is count * 4.
  /// </summary>
  internal static unsafe void DecodeUInt32Buffer(byte[] buffer, uint* values, ulong count, int flags, EncoderFlags kind) => Decode(buffer, (byte*)values, count * sizeof(uint));
  internal static unsafe byte[] EncodeFloatBuffer(float* values, ulong count, int flags, EncoderFlags kind) => Encode((byte*)values, count * sizeof(float));
  internal static unsafe void DecodeFloatBuffer(byte[] buffer, float* values, ulong count, int flags, EncoderFlags kind) => Decode(buffer, (byte*)values, count * sizeof(float));

  /// <summary>
  /// Copies size bytes from native memory into a new array. When size is zero, the result is an
  /// empty array and values is never read.
  /// </summary>
  private static unsafe byte[] Encode(byte* values, ulong size) {
    var result = new byte[size];
    if (size > 0) {
      Marshal.Copy((IntPtr)values, result, 0, (int)size);
    }
    return result;
  }

  /// <summary>
  /// A null buffer, or one shorter than size, is refused with ArgumentException before anything is
  /// copied. A longer buffer is accepted, and only its first size bytes are read.
  /// </summary>
  private static unsafe void Decode(byte[] buffer, byte* values, ulong size) {
    if (buffer == null || (ulong)buffer.Length < size) {
      throw new ArgumentException("The buffer is too small.", nameof(buffer));
    }
    if (size > 0) {
      Marshal.Copy(buffer, 0, (IntPtr)values, (int)size);
    }
  }

  private unsafe void Initialize(
    Matrix4D transform,
    AxisAlignedBox boundingBox,
    MeshNormalCalculationMethod normalCalculationMethod,
    float* vertices,
    ulong vertexCount,
    uint* indices,
    ulong indexCount,
    uint* vertexColors,
    ulong vertexColorCount,
    uint* faceColors,
    ulong faceColorCount,
    float* textureCoordinates,
    ulong textureCoordinateCount,
    uint* vertexMapping,
    uint* faceMapping) {
    // The mappings to the source mesh are not kept.
    this.transform = transform;
    this.boundingBox = boundingBox;
    this.vertexCount = (int)vertexCount;
    // Whole triangles only: 10 indices give 3 faces, and because the index buffer encodes
    // faceCount * 3 values, the tenth index is dropped.
    faceCount = (int)(indexCount / 3);
    // Three floats per vertex, so vertexCount * 3 values.
    vertexBuffer = EncodeFloatBuffer(vertices, vertexCount * 3, flags, EncoderFlags.Vertices);
    indexBuffer = EncodeUInt32Buffer(indices, (ulong)faceCount * 3, flags, EncoderFlags.Indices);
    SetVertexColors(vertexColors, (int)vertexColorCount);
    SetFaceColors(faceColors, (int)faceColorCount);
    // The texture coordinate buffer is only kept when both a pointer and a non-zero count are
    // given.
    textureCoordinateBuffer = textureCoordinates != null && textureCoordinateCount > 0 ? EncodeTextureCoordinateBuffer(textureCoordinates, textureCoordinateCount, flags) : null;
    edgeCount = Mesh.GetWireframe(GetFaces()).Count();
    // Any earlier normals are cleared. The call below sets them again, but only when a method is
    // given and there are faces.
    normalBuffer = null;
    HasNormals = false;
    NormalCalculationMethod = normalCalculationMethod;
    // An Undefined method or a mesh without faces leaves the mesh without normals.
    if (normalCalculationMethod != MeshNormalCalculationMethod.Undefined && faceCount > 0) {
      CalculateNormals(normalCalculationMethod);
    }
  }

  private unsafe void Initialize(TinMesh tinMesh, MeshNormalCalculationMethod normalCalculationMethod, List<double> vertexValues) {
    // Only the vertices that a face uses are kept; vertexValues were reduced the same way.
    var map = GetMinimalVertexIndices(tinMesh, out var count);
    var box = tinMesh.GetBoundingBox();
    // Positions are stored relative to the box centre, which keeps the float values small and
    // keeps their precision for large world coordinates. With a box from (0,0,0) to (10,20,4), the
    // origin is (5,10,2), and the vertex (10,20,4) is stored as (5,10,2).
    var origin = (box.Min + box.Max) / 2;
    var local = new float[count * 3];
    // Colors are kept only if at least one vertex is IColored; uncolored vertices then get 0.
    var vertexColors = tinMesh.Vertices.Any(v => v is IColored) ? new uint[count] : null;
    for (var i = 0; i < map.Length; i++) {
      // Vertices that no face uses get no slot.
      if (map[i] < 0) {
        continue;
      }
      var vertex = tinMesh.Vertices[i];
      local[map[i] * 3] = (float)(vertex.GetX() - origin.X);
      local[map[i] * 3 + 1] = (float)(vertex.GetY() - origin.Y);
      local[map[i] * 3 + 2] = (float)(vertex.GetZ() - origin.Z);
      if (vertexColors != null) {
        vertexColors[map[i]] = (vertex as IColored)?.GetColor().ToArgb() ?? 0;
      }
    }

    var faces = tinMesh.Faces;
    // Each corner goes through map, so the indices point into the compacted vertex list.
    var indices = faces.SelectMany(f => new[] { (uint)map[f.A], (uint)map[f.B], (uint)map[f.C] }).ToArray();
    var faceColors = tinMesh.HasColoredFaces ? faces.Select(f => (f as IColored)?.GetColor().ToArgb() ?? 0).ToArray() : null;
    // The origin goes into M41–M43 so that the transform carries the local positions back to their
    // original place.
    var matrix = Matrix4D.Identity;
    matrix.M41 = origin.X;
    matrix.M42 = origin.Y;
    matrix.M43 = origin.Z;
    FaceKind = tinMesh.FaceKind;
    // Fixing a null array gives a null pointer. That is why the counts are passed as 0 when vc or
    // fc is null.
    fixed (float* v = local)
    fixed (uint* ix = indices, vc = vertexColors, fc = faceColors) {
      Initialize(matrix, box, normalCalculationMethod, v, (ulong)count, ix, (ulong)indices.Length,
        vc, vc == null ? 0 : (ulong)count, fc, fc == null ? 0 : (ulong)faces.Count, null, 0, null, null);
    }

    // Area and perimeter are taken from the source TinMesh, in both dimension kinds.
    areaXY = tinMesh.GetArea(DimensionKind.XY);
    areaXYH = tinMesh.GetArea(DimensionKind.XYH);
    perimeterXY = tinMesh.GetPerimeter(DimensionKind.XY);
    perimeterXYH = tinMesh.GetPerimeter(DimensionKind.XYH);
  }

  /// <summary>
  /// Gives each vertex that a face uses its index in the optimized mesh, -1 for the others.
  /// </summary>
  private static int[] GetMinimalVertexIndices(TinMesh tinMesh, out int count) {
    // For 5 vertices and one face (4,0,2), the marks give [0,-1,0,-1,0] and the numbering gives
    // [0,-1,1,-1,2] with count 3, so the source order is kept.
    var map = Enumerable.Repeat(-1, tinMesh.VertexCount).ToArray();
    foreach (var face in tinMesh.Faces) {
      // A 0 only marks the vertex as used for now; the loop below replaces it with the real index.
      map[face.A] = map[face.B] = map[face.C] = 0;
    }
    count = 0;
    for (var i = 0; i < map.Length; i++) {
      if (map[i] == 0) {
        map[i] = count++;
      }
    }
    return map;
  }

  /// <summary>
  /// Drops the values of the vertices that no face uses, so that the values match the optimized mesh's vertices.
  /// </summary>
  private static void CalculateMinimalVertexIndices(TinMesh tinMesh, List<double> vertexValues) {
    if (vertexValues == null) {
      return;
    }
    var map = GetMinimalVertexIndices(tinMesh, out _);
    // Removing from the end keeps the indices not yet visited valid. Only the first min(map
    // length, value count) entries are looked at.
    for (var i = System.Math.Min(map.Length, vertexValues.Count) - 1; i >= 0; i--) {
      if (map[i] < 0) {
        vertexValues.RemoveAt(i);
      }
    }
  }

  /// <summary>
  /// Reads three consecutive floats at the pointer and transforms them from local to world
  /// coordinates.
  /// </summary>
  internal unsafe Vector3D ToWorld(float* vertex) => Vector3D.Transform(new Vector3D(vertex[0], vertex[1], vertex[2]), transform);

  /// <summary>
  /// Gets the vertices relative to <see cref="TransformMatrix"/>.
  /// </summary>
  internal unsafe Vector3D[] GetLocalVertices() {
    // Decodes all vertexCount * 3 floats into a managed array, which is pinned only while
    // decoding.
    var values = new float[vertexCount * 3];
    fixed (float* v = values) {
      DecodeFloatBuffer(vertexBuffer, v, (ulong)values.Length, flags, EncoderFlags.Vertices);
    }
    return Enumerable.Range(0, vertexCount).Select(i => new Vector3D(values[i * 3], values[i * 3 + 1], values[i * 3 + 2])).ToArray();
  }

  // A unit normal packed as three signed 10 bit values.
  private static uint PackNormal(Vector3D n) => Pack(n.X) | Pack(n.Y) << 10 | Pack(n.Z) << 20;
  /// <summary>
  /// Each component is clamped to [-1, 1] and mapped to 0..1023. For example, -1 gives 0, 1 gives
  /// 1023, and 0 gives Math.Round(511.5), which is 512 (rounded to even).
  /// </summary>
  private static uint Pack(double value) => (uint)System.Math.Round((System.Math.Max(-1, System.Math.Min(1, value)) + 1) * 511.5) & 1023;
  private static Vector3D UnpackNormal(uint n) => new Vector3D(Unpack(n), Unpack(n >> 10), Unpack(n >> 20));
  /// <summary>
  /// Inverse of Pack: 0 gives -1 and 1023 gives 1, but 512 gives about 0.00098, so a zero component
  /// comes back slightly off.
  /// </summary>
  private static double Unpack(uint value) => (value & 1023) / 511.5 - 1;

  /// <summary>
  /// Calculates the normals.
  /// </summary>
  public override unsafe void CalculateNormals(MeshNormalCalculationMethod method) {
    // Automatic picks Edged at or above the vertex-count limit and Averaged below it.
    var calculationMethod = method == MeshNormalCalculationMethod.Automatic
      ? VertexCount >= VertexCountLimitForNormalCalculationMethodAutomatic ? MeshNormalCalculationMethod.Edged : MeshNormalCalculationMethod.Averaged
      : method;
    var vertices = GetVertices().ToList();
    var faces = GetFaces().ToList();
    List<Vector3D> normals;
    switch (calculationMethod) {
      case MeshNormalCalculationMethod.Edged:
        HasNormals = CalculateEdgedNormals(faces, vertices, out normals);
        break;
      case MeshNormalCalculationMethod.Averaged:
        HasNormals = CalculateAveragedNormals(faces, vertices, out normals);
        break;
      // Any other method, including Undefined, throws.
      default:
        throw new NotSupportedException();
    }

    // The requested method is stored, so Automatic stays Automatic rather than the method it
    // resolved to.
    NormalCalculationMethod = method;
    var packed = HasNormals ? normals.Select(PackNormal).ToArray() : new uint[0];
    // Fixing an empty array gives a null pointer, so an empty array sets normalBuffer to null
    // instead of being encoded.
    fixed (uint* p = packed) {
      normalBuffer = packed.Length > 0 ? EncodeNormalBuffer(p, (ulong)packed.Length, flags) : null;
    }
  }

  /// <summary>
  /// Gets the normals, one for each vertex (averaged) or face (edged).
  /// </summary>
  public override unsafe IList<Vector3D> GetNormals() {
    if (normalBuffer == null) {
      return null;
    }
    // The number of normals is the byte length divided by 4.
    var packed = new uint[normalBuffer.Length / sizeof(uint)];
    fixed (uint* p = packed) {
      DecodeNormalBuffer(normalBuffer, p, (ulong)packed.Length, flags);
    }
    return packed.Select(UnpackNormal).ToList().AsReadOnly();
  }

  /// <summary>
  /// Transforms the shape by the specified matrix.
  /// </summary>
  public override void Transform(ref Matrix4D transform, TransformationContext context) => ShapeTransform(ref transform, context);

  /// <summary>
  /// Removes the point from a copy of this mesh as a <see cref="TinMesh"/>.
  /// </summary>
  public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer) => ToTinMesh().RemovePoint(point, equalityComparer);

  /// <summary>
  /// The shape visitor has no visit for this shape.
  /// </summary>
  protected override Shape Accept(ShapeVisitor visitor) => this;

  /// <summary>
  /// The edged and averaged forms share WriteBuffers and differ only in the perFace flag they pass.
  /// </summary>
  private unsafe void GetBuffersNormalsEdged(ref Vector3D offset, ref Vector3D scale, bool swapXY, int* indexBuffer, byte* vertexBuffer, int vertexSize, int normalOffset, int colorOffset, int textureCoordinateOffset) =>
    WriteBuffers(false, offset, scale, swapXY, indexBuffer, vertexBuffer, vertexSize, normalOffset, colorOffset, textureCoordinateOffset);

  private unsafe void GetBuffersNormalsAveraged(ref Vector3D offset, ref Vector3D scale, bool swapXY, int* indexBuffer, byte* vertexBuffer, int vertexSize, int normalOffset, int colorOffset, int textureCoordinateOffset) =>
    WriteBuffers(true, offset, scale, swapXY, indexBuffer, vertexBuffer, vertexSize, normalOffset, colorOffset, textureCoordinateOffset);

  /// <summary>
  /// Writes one vertex for each vertex of the mesh, or with <paramref name="perFace"/> three for each face so that
  /// a face's normal and color stay its own. The position is (vertex + offset) * scale.
  /// </summary>
  private unsafe void WriteBuffers(bool perFace, Vector3D offset, Vector3D scale, bool swapXY, int* indexBuffer, byte* vertexBuffer, int vertexSize, int normalOffset, int colorOffset, int textureCoordinateOffset) {
    // Everything is decoded up front, so that the local Write below only indexes managed arrays.
    var vertices = GetVertices().Select(v => new Vector3D(v.GetX(), v.GetY(), v.GetZ())).ToArray();
    var faces = GetFaces().ToArray();
    var normals = HasNormals ? GetNormals() : null;
    var vertexColors = vertexColorBuffer != null ? new uint[vertexCount] : null;
    var faceColors = faceColorBuffer != null ? new uint[faceCount] : null;
    var textureCoordinates = textureCoordinateBuffer != null ? new float[vertexCount * 2] : null;
    fixed (uint* vc = vertexColors, fc = faceColors)
    fixed (float* tc = textureCoordinates) {
      if (vc != null) DecodeColorBuffer(vertexColorBuffer, vc, (ulong)vertexCount, flags);
      if (fc != null) DecodeColorBuffer(faceColorBuffer, fc, (ulong)faceCount, flags);
      if (tc != null) DecodeTextureCoordinateBuffer(textureCoordinateBuffer, tc, (ulong)vertexCount, flags);
    }

    // Writes slot target at target * vertexSize bytes, with the position in the first three
    // floats. With vertex (1,2,3), offset (-1,0,0) and scale (2,2,2), the position is (0,4,6);
    // with swapXY it is written as (4,0,6).
    void Write(int target, int vertex, int face) {
      var v = vertices[vertex];
      var p = (float*)(vertexBuffer + target * vertexSize);
      var position = new Vector3D((v.X + offset.X) * scale.X, (v.Y + offset.Y) * scale.Y, (v.Z + offset.Z) * scale.Z);
      p[0] = (float)(swapXY ? position.Y : position.X);
      p[1] = (float)(swapXY ? position.X : position.Y);
      p[2] = (float)position.Z;
      // An offset of -1 means the vertex layout has no slot for that attribute.
      if (normalOffset != -1 && normals != null) {
        // A normal list as long as the vertex list is indexed by vertex; otherwise it is indexed
        // by face.
        var n = normals[normals.Count == vertexCount ? vertex : face];
        var q = (float*)(vertexBuffer + target * vertexSize + normalOffset);
        q[0] = (float)(swapXY ? n.Y : n.X);
        q[1] = (float)(swapXY ? n.X : n.Y);
        q[2] = (float)n.Z;
      }
      // Vertex colors take precedence over face colors.
      if (colorOffset != -1 && (vertexColors != null || faceColors != null)) {
        *(uint*)(vertexBuffer + target * vertexSize + colorOffset) = vertexColors != null ? vertexColors[vertex] : faceColors[face];
      }
      if (textureCoordinateOffset != -1 && textureCoordinates != null) {
        var t = (float*)(vertexBuffer + target * vertexSize + textureCoordinateOffset);
        t[0] = textureCoordinates[vertex * 2];
        t[1] = textureCoordinates[vertex * 2 + 1];
      }
    }

    // In shared mode, each vertex is written once to its own slot, and the index buffer below
    // points at the original vertex indices.
    if (!perFace) {
      for (var i = 0; i < vertices.Length; i++) {
        Write(i, i, 0);
      }
    }
    // In per-face mode, the corners of face f go to slots f * 3 to f * 3 + 2; face 2 uses slots 6,
    // 7 and 8. The caller must size vertexBuffer for those slots and indexBuffer for faceCount * 3
    // ints.
    for (var f = 0; f < faces.Length; f++) {
      var corners = new[] { faces[f].A, faces[f].B, faces[f].C };
      for (var k = 0; k < 3; k++) {
        var target = perFace ? f * 3 + k : corners[k];
        if (perFace) {
          Write(target, corners[k], f);
        }
        indexBuffer[f * 3 + k] = target;
      }
    }
  }
}
