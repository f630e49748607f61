/*
 * Wraps a native bounding volume hierarchy over a mesh's faces, keeping the source shape, its
 * transform with a cached inverse and a wireframe flag beside the unmanaged pointer. Create sends
 * non-empty meshes to the overload for OptimizedMesh or TinMesh and returns null for empty meshes
 * or any other mesh type, and disposal releases the unmanaged memory.
 */
namespace Alrinor.Sprout.Geometry.Gpc;

using System;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Gpc.Shapes;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// A bounding volume hierarchy over the faces of a mesh.
/// </summary>
public sealed unsafe partial class BoundingVolumeHierarchy : IIntersectable, IDisposable {
  private readonly IShape shape;
  private Matrix4D transform;
  private Matrix4D inverseTransform;
  private readonly bool intersectWireframe;
  private BVH* bvh;

  /// <summary>
  /// Creates an instance of bounding volume hierarchy for the mesh.
  /// </summary>
  /// <param name="mesh">The mesh.</param>
  /// <exception cref="System.ArgumentNullException">mesh</exception>
  public static BoundingVolumeHierarchy Create(TinMeshBase mesh) {
    if (mesh == null) {
      throw new ArgumentNullException(nameof(mesh));
    }

    // An empty mesh yields null rather than an empty hierarchy, so callers must handle a null
    // result.
    if (mesh.FaceCount == 0 || mesh.VertexCount == 0) {
      return null;
    }

    if (mesh is OptimizedMesh optimizedMesh) {
      return Create(optimizedMesh);
    }

    if (mesh is TinMesh tinMesh) {
      return Create(tinMesh);
    }

    return null;
  }

  private BoundingVolumeHierarchy(IShape shape, Matrix4D transform, bool intersectWireframe, BVH* bvh) {
    this.shape = shape;
    this.transform = transform;
    this.intersectWireframe = intersectWireframe;
    this.bvh = bvh;

    if (shape == null) {
      throw new ArgumentNullException(nameof(shape));
    }

    // The inverse is derived once from the stored transform; any later change to transform must
    // recompute it to keep the pair consistent.
    Matrix4D.Invert(ref transform, out inverseTransform);
    GC.KeepAlive(this);
  }

  [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "This class is just a wrapper for some unmanaged memory.")]
  void Dispose(bool disposing) {
    // Both paths release the unmanaged memory; only the explicit dispose path also suppresses
    // finalization.
    if (disposing) {
      release_unmanaged();
      GC.SuppressFinalize(this);
      return;
    }

    release_unmanaged();
  }

  /// <summary>
  /// See <see cref="IDisposable"/>.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
  }
}
