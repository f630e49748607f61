namespace Alrinor.Sprout.Geometry.Gpc.Shapes;

using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Gpc.Shapes.Enumerators;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// A mesh implementation that allows for a minimal memory footprint.
/// </summary>
[Serializable]
[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "UnmanagedGeometryBase")]
public sealed partial class OptimizedMesh : TinMeshBase {
  [DataMember(Name = "vb")]
  private byte[] vertexBuffer;

  [DataMember(Name = "ib")]
  private byte[] indexBuffer;

  [DataMember(Name = "nb")]
  private byte[] normalBuffer;

  [DataMember(Name = "vcb")]
  private byte[] vertexColorBuffer;

  [DataMember(Name = "fcb")]
  private byte[] faceColorBuffer;

  [DataMember(Name = "tcb")]
  private byte[] textureCoordinateBuffer;

  [DataMember(Name = "t")]
  private Matrix4D transform = Matrix4D.Identity;

  [DataMember(Name = "vc")]
  private int vertexCount;

  [DataMember(Name = "fc")]
  private int faceCount;

  [DataMember(Name = "ec")]
  private int edgeCount;

  [DataMember(Name = "f")]
  private int flags;

  [DataMember(Name = "bb")]
  private AxisAlignedBox boundingBox;

  [DataMember(Name = "axy")]
  private double areaXY = Double.NaN;

  [DataMember(Name = "axyh")]
  private double areaXYH = Double.NaN;

  [DataMember(Name = "pxy")]
  private double perimeterXY = Double.NaN;

  [DataMember(Name = "pxyh")]
  private double perimeterXYH = Double.NaN;

  /// <summary>
  /// Initializes a new instance of the <see cref="OptimizedMesh"/> class.
  /// </summary>
  public OptimizedMesh() : base(DimensionKind.XYZ) {
  }

  /// <summary>
  /// Gets the vertex count.
  /// </summary>
  public override int VertexCount => vertexCount;

  /// <summary>
  /// Gets the face count.
  /// </summary>
  public override int FaceCount => faceCount;

  /// <summary>
  /// Gets the number of edges.
  /// </summary>
  public int EdgeCount => edgeCount;

  /// <summary>
  /// Gets the transformation matrix.
  /// </summary>
  public Matrix4D TransformMatrix => transform;

  /// <summary>
  /// Gets a value indicating whether it has a color for each face.
  /// </summary>
  public override bool HasColoredFaces => faceColorBuffer != null;

  /// <summary>
  /// Gets a value indicating whether it has a color for each vertex.
  /// </summary>
  public override bool HasColoredVertices => vertexColorBuffer != null;

  /// <summary>
  /// Gets a value indicating whether it has a color for each vertex or face.
  /// </summary>
  public override bool HasColoredVerticesOrFaces => vertexColorBuffer != null || faceColorBuffer != null;

  /// <summary>
  /// Gets a bool indicating whether this mesh has texture coordinates.
  /// </summary>
  public bool HasTextureCoordinates => textureCoordinateBuffer != null;

  /// <summary>
  /// Cretes an optimized mesh.
  /// </summary>
  public unsafe static OptimizedMesh Create(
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
    var result = new OptimizedMesh();

    result.Initialize(transform, boundingBox, normalCalculationMethod, vertices, vertexCount, indices, indexCount,
      vertexColors, vertexColorCount,
      faceColors, faceColorCount,
      textureCoordinates, textureCoordinateCount,
      vertexMapping, faceMapping);

    return result;
  }

  /// <summary>
  /// Cretes an optimized mesh.
  /// </summary>
  public unsafe static OptimizedMesh Create(
    Matrix4D transform,
    AxisAlignedBox boundingBox,
    MeshNormalCalculationMethod normalCalculationMethod,
    float* vertices,
    ulong vertexCount,
    uint* indices,
    ulong indexCount) {
    var result = new OptimizedMesh();

    result.Initialize(transform, boundingBox, normalCalculationMethod, vertices, vertexCount, indices, indexCount,
      null, 0, null, 0,
      null, 0,
      null, null);

    return result;
  }

  /// <summary>
  /// Tries to create a new optimized mesh.
  /// </summary>
  /// <param name="tinMesh">The super mesh.</param>
  /// <param name="normalCalculationMethod">The method to calculate the normals.</param>
  /// <param name="vertexValues"></param>
  /// <param name="optimizedMesh">The optimized mesh.</param>
  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
  [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
  public static bool TryCreate(TinMesh tinMesh, MeshNormalCalculationMethod normalCalculationMethod, List<double> vertexValues, out OptimizedMesh optimizedMesh) {
    if (tinMesh == null) {
      throw new ArgumentNullException(nameof(tinMesh));
    }

    // The out value is cleared before any early return, so callers never see a stale mesh when the
    // result is false.
    optimizedMesh = null;
    if (!IsConvertable(tinMesh)) {
      return false;
    }

    // This runs before the bounding box check, so vertexValues may already have been changed even
    // when the method then returns false.
    CalculateMinimalVertexIndices(tinMesh, vertexValues);

    var boundingBox = tinMesh.GetBoundingBox();
    // A box with any NaN coordinate or an undefined box cannot be stored as the serialized bounds,
    // so the conversion is refused rather than building a mesh with unusable extents.
    if (boundingBox.IsNaN || boundingBox.IsUndefined) {
      return false;
    }

    optimizedMesh = new OptimizedMesh();
    // Any failure while encoding the buffers is reported as false, but optimizedMesh keeps the
    // partly initialized instance rather than null.
    try {
      optimizedMesh.Initialize(tinMesh, normalCalculationMethod, vertexValues);
    }
    catch {
      return false;
    }

    return optimizedMesh != null;
  }

  /// <summary>
  /// Tries to create a new optimized mesh.
  /// </summary>
  /// <param name="tinMesh">The super mesh.</param>
  /// <param name="normalCalculationMethod">The method to calculate the normals.</param>
  /// <param name="optimizedMesh">The optimized mesh.</param>
  public static bool TryCreate(TinMesh tinMesh, MeshNormalCalculationMethod normalCalculationMethod, out OptimizedMesh optimizedMesh) {
    return TryCreate(tinMesh, normalCalculationMethod, null, out optimizedMesh);
  }

  /// <summary>
  /// Tries to create a new optimized mesh.
  /// </summary>
  /// <param name="tinMesh">The super mesh.</param>
  /// <param name="optimizedMesh">The optimized mesh.</param>
  public static bool TryCreate(TinMesh tinMesh, out OptimizedMesh optimizedMesh) {
    if (tinMesh == null) {
      throw new ArgumentNullException(nameof(tinMesh));
    }
    // The normal calculation method is taken from the source mesh, so the result shades the same
    // way as the original.
    return TryCreate(tinMesh, tinMesh.GetNormalCalculationMethod(), null, out optimizedMesh);
  }

  /// <summary>
  /// Determines if an optimized mesh can be created from the specified mesh.
  /// </summary>
  /// <param name="tinMesh"></param>
  public static bool IsConvertable(TinMesh tinMesh) {
    // A mesh with no vertices or no faces cannot be converted; the null check lets callers pass
    // null without an exception.
    return tinMesh != null && tinMesh.VertexCount > 0 && tinMesh.FaceCount > 0;
  }

  /// <summary>
  /// Sets the vertex colors.
  /// </summary>
  public unsafe void SetVertexColors(uint* colors, int colorCount) {
    // A null pointer or a non-positive count removes the colors instead of failing.
    if (colors != null && colorCount > 0) {
      // Exactly one color per vertex is required; any other count throws and leaves the existing
      // buffer unchanged.
      if (colorCount != vertexCount) {
        throw new ArgumentException("Invalid number of colors", nameof(colorCount));
      }

      // The current flags are passed so the colors are encoded the same way the decoder will read
      // them.
      vertexColorBuffer = EncodeColorBuffer(colors, (ulong)colorCount, flags);
    }
    else {
      vertexColorBuffer = null;
    }
  }

  /// <summary>
  /// Sets the face colors.
  /// </summary>
  public unsafe void SetFaceColors(uint* colors, int colorCount) {
    // A null pointer or a non-positive count removes the face colors instead of failing.
    if (colors != null && colorCount > 0) {
      // Exactly one color per face is required; any other count throws and leaves the existing
      // buffer unchanged.
      if (colorCount != faceCount) {
        throw new ArgumentException("Invalid number of colors", nameof(colorCount));
      }

      faceColorBuffer = EncodeColorBuffer(colors, (ulong)colorCount, flags);
    }
    else {
      faceColorBuffer = null;
    }
  }

  /// <summary>
  /// Extends the existing bounding box.
  /// </summary>
  /// <param name="existingBoundingBox">The existing bounding box.</param>
  public override sealed void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox) {
    // The stored box is merged as it is; the transform matrix is not applied to it here.
    existingBoundingBox.Merge(ref boundingBox);
    GC.KeepAlive(this);
  }

  /// <summary>
  /// Gets the points from which this shape was constructed.
  /// </summary>
  public override sealed IEnumerable<IPoint3> GetConstructionVertices() {
    return GetVertices();
  }

  /// <summary>
  /// Transforms the shape by the specified transformation.
  /// </summary>
  /// <param name="shapeTransform">The shape transform to use within the transformation.</param>
  /// <param name="context">The transformation context.</param>
  /// <returns>
  /// true if the transformation is totaly succeed otherwise false.
  /// </returns>
  public override bool Transform(IShapeTransform shapeTransform, TransformationContext context) {
    // When the context already holds this shape, it was handled earlier in the same pass, so the
    // call succeeds without doing anything.
    if (context != null && !context.Add(this)) {
      GC.KeepAlive(this);
      return true;
    }

    // Only the transform kind decides success; the vertex buffers are never changed by this
    // method.
    var result = shapeTransform.IsLocalGridOrUndefined;
    GC.KeepAlive(this);
    return result;
  }

  /// <summary>
  /// Transforms the shape by the specified matrix.
  /// </summary>
  /// <param name="transform">The transform to use within the transformation.</param>
  /// <param name="context">The transformation context.</param>
  [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Contract")]
  public void ShapeTransform(ref Matrix4D transform, TransformationContext context) {
    // Without a context the matrix is always applied, and with a context only on the first visit,
    // so shared instances are not transformed twice.
    if (context == null || context.Add(this)) {
      // The matrix is only accumulated; the encoded vertex buffer stays in its original
      // coordinates.
      this.transform = this.transform * transform;
    }

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Gets the area of the most maximum extends of this shape.
  /// </summary>
  /// <param name="dimensionKind">The requested dimension kind.</param>
  public override sealed double GetArea(DimensionKind dimensionKind) {
    // These cached values start as NaN and are returned as stored, so NaN can reach callers.
    switch (dimensionKind) {
      case DimensionKind.XY:
        return areaXY;
      case DimensionKind.XYH:
        return areaXYH;
    }

    return base.GetArea(dimensionKind);
  }

  /// <summary>
  /// Gets the perimeter of the most maximum extends of this shape.
  /// </summary>
  /// <param name="dimensionKind">The requested dimension kind.</param>
  public override sealed double GetPerimeter(DimensionKind dimensionKind) {
    switch (dimensionKind) {
      case DimensionKind.XY:
        return perimeterXY;
      case DimensionKind.XYH:
        return perimeterXYH;
    }

    return base.GetPerimeter(dimensionKind);
  }

  /// <summary>
  /// Gets the vertices with the specified shift.
  /// </summary>
  /// <param name="shift">The shift vector.</param>
  /// <returns>The enumerator.</returns>
  public override sealed IEnumerable<IPoint3> GetVertices(Vector3D shift) {
    return new VertexEnumerator(this, shift, vertexBuffer, vertexColorBuffer);
  }

  /// <summary>
  /// Gets the vertices.
  /// </summary>
  public override sealed IEnumerable<IPoint3> GetVertices() {
    return new VertexEnumerator(this, Vector3D.Zero, vertexBuffer, vertexColorBuffer);
  }

  /// <summary>
  /// Gets the method of normal calculation.
  /// </summary>
  /// <returns></returns>
  public override sealed MeshNormalCalculationMethod GetNormalCalculationMethod() {
    return NormalCalculationMethod;
  }

  /// <summary>
  /// Gets the faces of this mesh which has normal directions.
  /// </summary>
  public override sealed IEnumerable<IndexedTriangle> GetNormalFaces() {
    // Only faceted meshes report normal faces; every other case returns null, not an empty
    // sequence.
    return this.HasNormals && this.NormalCalculationMethod == MeshNormalCalculationMethod.Edged
      ? (IEnumerable<IndexedTriangle>)GetFaces()
      : null;
  }

  /// <summary>
  /// Returns true if this instance has colored vertices or faces.
  /// </summary>
  [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
  public override sealed bool GetHasColoredFaces() {
    return vertexColorBuffer != null || faceColorBuffer != null;
  }

  /// <summary>
  /// Cleans this instance.
  /// Removed vertices and faces which don't paritipate to the shape.
  /// e.g. a vertex inside a hole, or not referenced by any face.
  /// </summary>
  [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
  public override sealed void Clean() {
    // Editing goes through a full TinMesh round trip: decode, clean, then re-encode all buffers
    // into this same instance.
    var mesh = ToTinMesh();
    mesh.Clean();

    // Null vertex values are passed, so vertex mapping data is not kept across the rebuild.
    Initialize(mesh, NormalCalculationMethod, null);
  }

  /// <summary>
  /// Gets the faces of this mesh.
  /// </summary>
  public override sealed IEnumerable<IndexedTriangle> GetFaces() {
    return new IndexEnumerator(this, indexBuffer, faceColorBuffer);
  }

  /// <summary>
  /// Gets the wireframe of this mesh.
  /// </summary>
  public override sealed IEnumerable<IndexedLineSegment> GetWireframe() {
    return new WireframeEnumerator(this, indexBuffer, faceColorBuffer);
  }

  /// <summary>
  /// Removes the specified faces and the orphaned vertices from the mesh.
  /// </summary>   
  /// <param name="faces">The faces.</param>
  /// <param name="normal">The normal to use.</param>
  /// <returns>
  /// The number of removed vertices.
  /// </returns>
  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
  [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
  public override sealed int RemoveVertices(IEnumerable<Triangle> faces, Vector3D? normal) {
    if (faces == null) {
      throw new ArgumentNullException(nameof(faces));
    }

    var result = 0;
    var mesh = ToTinMesh();

    // The decoded copy is changed, and this instance is rebuilt only when something was removed,
    // so a zero result leaves the buffers unchanged.
    result = mesh.RemoveVertices(faces, normal);
    if (result > 0) {
      Initialize(mesh, NormalCalculationMethod, null);
    }

    return result;
  }

  /// <summary>
  /// Removes the specified faces and the orphaned vertices from the mesh.
  /// </summary>   
  /// <param name="faces">The faces.</param>
  /// <returns>
  /// The number of removed faces.
  /// </returns>
  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
  [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
  public override sealed int TrimFaces(IEnumerable<Triangle> faces) {
    if (faces == null) {
      throw new ArgumentNullException(nameof(faces));
    }

    var result = 0;
    var mesh = ToTinMesh();

    // The buffers are re-encoded only when faces were actually trimmed.
    result = mesh.TrimFaces(faces);
    if (result > 0) {
      Initialize(mesh, NormalCalculationMethod, null);
    }

    return result;
  }

  /// <summary>
  /// Writes the vertices and indices of this mesh into the specified buffers.
  /// </summary>
  /// <param name="offset">The vertex offset.</param>
  /// <param name="scale">The vertex scale.</param>
  /// <param name="swapXY">Whether x and y are swapped.</param>
  /// <param name="indexBuffer">The buffer of the triangle vertex indices.</param>
  /// <param name="vertexBuffer">The buffer of the vertices.</param>
  /// <param name="vertexSize">Size of the vertex.</param>
  /// <param name="normalOffset">The normal offset.</param>
  /// <param name="colorOffset">The color offset.</param>
  /// <param name="textureCoordinateOffset">The texture coordinate offset.</param>
  [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Contract")]
  public unsafe void GetBuffers(Vector3D offset, Vector3D scale, bool swapXY, int* indexBuffer, byte* vertexBuffer, int vertexSize, int normalOffset, int colorOffset, int textureCoordinateOffset) {
    if (indexBuffer == null) {
      throw new ArgumentNullException(nameof(indexBuffer));
    }
    if (vertexBuffer == null) {
      throw new ArgumentNullException(nameof(vertexBuffer));
    }

    var temp_vertexSize = (ulong)vertexSize;
    // Each vertex needs at least 12 bytes for three float coordinates, which every optional
    // attribute offset must come after.
    if (temp_vertexSize < 12) {
      throw new ArgumentException(nameof(vertexSize));
    }

    ulong temp_textureCoordinateOffset;
    ulong temp_colorOffset;
    ulong temp_normalOffset;

    // A value of -1 means the attribute is not written. Otherwise the attribute must fit after the
    // position and inside the vertex, for example normals take 12 bytes, so with a 32 byte vertex
    // the normal offset must lie between 12 and 20.
    if (normalOffset != -1) {
      temp_normalOffset = (ulong)normalOffset;
      if (temp_normalOffset < 12 || temp_normalOffset > temp_vertexSize - 12) {
        throw new ArgumentException(nameof(normalOffset));
      }
    }
    if (colorOffset != -1) {
      temp_colorOffset = (ulong)colorOffset;
      // A color takes 4 bytes, so it must start no later than 4 bytes before the end of the
      // vertex.
      if (temp_colorOffset < 12 || temp_colorOffset > temp_vertexSize - 4) {
        throw new ArgumentException(nameof(colorOffset));
      }
    }
    if (textureCoordinateOffset != -1) {
      temp_textureCoordinateOffset = (ulong)textureCoordinateOffset;
      // Texture coordinates take two floats, which is 8 bytes.
      if (temp_textureCoordinateOffset < 12 || temp_textureCoordinateOffset > temp_vertexSize - 8) {
        throw new ArgumentException(nameof(textureCoordinateOffset));
      }
    }

    // Averaged normals are written by the method named Edged here, while faceted meshes, meshes
    // without normals and callers without a normal slot go through the method named Averaged. Any
    // other method with a normal slot throws.
    if (NormalCalculationMethod != MeshNormalCalculationMethod.Undefined
      && NormalCalculationMethod != MeshNormalCalculationMethod.Edged
      && normalOffset != -1) {
      switch (NormalCalculationMethod) {
        case MeshNormalCalculationMethod.Averaged:
          GetBuffersNormalsEdged(ref offset, ref scale, swapXY, indexBuffer, vertexBuffer, vertexSize, normalOffset, colorOffset, textureCoordinateOffset);
          break;

        default:
          throw new InvalidOperationException();
      }
    }
    else {
      GetBuffersNormalsAveraged(ref offset, ref scale, swapXY, indexBuffer, vertexBuffer, vertexSize, normalOffset, colorOffset, textureCoordinateOffset);
    }
  }

  /// <summary>
  /// Converts to tin.
  /// </summary>
  public TinMesh ToTinMesh() {
    var result = new TinMesh(GetDimension());
    // Vertices and faces are decoded through the enumerators, and the normals are calculated again
    // instead of being copied.
    result.Add(Vertices, Faces, 0);
    var normalCalculationMethod = GetNormalCalculationMethod();
    if (normalCalculationMethod != MeshNormalCalculationMethod.Undefined) {
      result.CalculateNormals(normalCalculationMethod);
    }

    GC.KeepAlive(this);
    return result;
  }

  internal int Flags => flags;
  internal static unsafe byte[] EncodeNormalBuffer(uint* normals, ulong count, int flags) => EncodeUInt32Buffer(normals, count, flags, EncoderFlags.Normals);
  internal static unsafe void DecodeNormalBuffer(byte[] normalBuffer, uint* normals, ulong count, int flags) => DecodeUInt32Buffer(normalBuffer, normals, count, flags, EncoderFlags.Normals);
  internal static unsafe byte[] EncodeColorBuffer(uint* colors, ulong count, int flags) => EncodeUInt32Buffer(colors, count, flags, EncoderFlags.Colors);
  internal static unsafe void DecodeColorBuffer(byte[] vertexColorBuffer, uint* colors, ulong count, int flags) => DecodeUInt32Buffer(vertexColorBuffer, colors, count, flags, EncoderFlags.Colors);
  /// <summary>
  /// Each texture coordinate is two floats, so the count is doubled; 10 coordinates are encoded as
  /// 20 floats.
  /// </summary>
  internal static unsafe byte[] EncodeTextureCoordinateBuffer(float* colors, ulong count, int flags) => EncodeFloatBuffer(colors, count * 2, flags, EncoderFlags.TextureCoordinates);
  internal static unsafe void DecodeTextureCoordinateBuffer(byte[] vertexColorBuffer, float* colors, ulong count, int flags) => DecodeFloatBuffer(vertexColorBuffer, colors, count * 2, flags, EncoderFlags.TextureCoordinates);
}
