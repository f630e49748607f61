namespace Alrinor.Sprout.Geometry.Gpc;

using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Gpc.Shapes;

/// <summary>
/// Building and querying the hierarchy. Queries map their inputs into the mesh's local space and give the
/// intersected faces back as <see cref="Triangle"/> in world coordinates.
/// </summary>
public sealed unsafe partial class BoundingVolumeHierarchy {
  ~BoundingVolumeHierarchy() {
    Dispose(false);
  }

  /// <summary>
  /// Creates the hierarchy over the faces of the optimized mesh, in the coordinates of its vertex buffer.
  /// </summary>
  public static BoundingVolumeHierarchy Create(OptimizedMesh mesh) {
    return new BoundingVolumeHierarchy(mesh, mesh.TransformMatrix, mesh.FaceKind == FaceKind.Wireframe, BVH.Create(mesh.GetLocalVertices(), mesh.GetFaces().ToList()));
  }

  /// <summary>
  /// Creates the hierarchy over the faces of the mesh.
  /// </summary>
  public static BoundingVolumeHierarchy Create(TinMesh mesh) {
    var vertices = mesh.Vertices.Select(v => new Vector3D(v.GetX(), v.GetY(), v.GetZ())).ToList();
    return new BoundingVolumeHierarchy(mesh, Matrix4D.Identity, mesh.FaceKind == FaceKind.Wireframe, BVH.Create(vertices, mesh.Faces));
  }

  private void release_unmanaged() {
    if (bvh != null) {
      BVH.Free(bvh);
      bvh = null;
    }
  }

  /// <summary>
  /// Finds the nearest face that the ray hits, or for a wireframe mesh the nearest edge within the tolerance.
  /// </summary>
  /// <returns>The distance from the ray's position to the hit, or null.</returns>
  public double? Intersects(ref Ray3 ray, double tolerance, out double distanceToRay) {
    var local = new Ray3(Vector3D.Transform(ray.Position, inverseTransform), default(Vector3D));
    Vector3D.TransformNormal(ref ray.Direction, ref inverseTransform, out local.Direction);
    var hit = bvh->Intersect(ref local, tolerance, intersectWireframe, out var distanceOnRay, out distanceToRay);
    GC.KeepAlive(this);
    if (hit < 0) {
      return null;
    }

    var point = Vector3D.Transform(local.Position + local.Direction * distanceOnRay, transform);
    return Vector3D.Distance(point, ray.Position) / ray.Direction.Length();
  }

  /// <summary>
  /// Finds the faces that touch the frustum (a corner inside, an edge crossing it or an edge of it crossing the
  /// face), or with <paramref name="invertHint"/> the faces that don't.
  /// </summary>
  public bool TryIntersect(Frustum frustum, bool invertHint, out List<IIntersectable> results) {
    Frustum.Transform(ref frustum, ref inverseTransform, out var local);
    var near = local.NearCorners;
    var far = local.FarCorners;
    var edges = near.Select((v, i) => (v, near[(i + 1) % near.Length]))
      .Concat(far.Select((v, i) => (v, far[(i + 1) % far.Length])))
      .Concat(near.Select((v, i) => (v, far[i]))).ToArray();
    return TryIntersect(box => {
      local.Contains(ref box, out var kind);
      return kind;
    }, (a, b, c) => Touches(a, b, c, v => local.Contains(v), (s, e) => local.Intersects(ref s, ref e), edges), invertHint, out results);
  }

  /// <summary>
  /// Finds the faces that touch the box (a corner inside, an edge crossing it or an edge of it crossing the
  /// face), or with <paramref name="invertHint"/> the faces that don't.
  /// </summary>
  public bool TryIntersect(ref AxisAlignedBox box, bool invertHint, out List<IIntersectable> results) {
    var world = box;
    var local = box;
    local.Transform(inverseTransform);
    var corners = Enumerable.Range(0, 8).Select(i => new Vector3D(((i & 1) == 0 ? world.Min : world.Max).X, ((i & 2) == 0 ? world.Min : world.Max).Y, ((i & 4) == 0 ? world.Min : world.Max).Z)).ToArray();
    var edges = (from i in Enumerable.Range(0, 8) from bit in new[] { 1, 2, 4 } where (i & bit) == 0 select (corners[i], corners[i | bit])).ToArray();
    // The local box encloses the turned box, so the nodes are culled with it and the faces tested in world
    // coordinates.
    var turned = !transform.Equals(Matrix4D.Identity);
    return TryIntersect(node => {
      local.Contains(ref node, out var kind);
      return kind == ContainmentKind.Contains && turned ? ContainmentKind.Intersects : kind;
    }, (a, b, c) => Touches(Vector3D.Transform(a, transform), Vector3D.Transform(b, transform), Vector3D.Transform(c, transform),
      v => world.Contains(v), (s, e) => world.Intersects(ref s, ref e), edges), invertHint, out results);
  }

  private static bool Touches(Vector3D a, Vector3D b, Vector3D c, Func<Vector3D, ContainmentKind> contains, Func<Vector3D, Vector3D, bool> crosses, (Vector3D, Vector3D)[] volumeEdges) {
    if (contains(a) != ContainmentKind.Disjoint || crosses(a, b) || crosses(b, c) || crosses(c, a)) {
      return true;
    }
    foreach (var (start, end) in volumeEdges) {
      var ray = new Ray3(start, end - start);
      ray.Intersects(ref a, ref b, ref c, out var t);
      if (t.HasValue && t.Value <= 1) {
        return true;
      }
    }
    return false;
  }

  private bool TryIntersect(Func<AxisAlignedBox, ContainmentKind> nodeTest, Func<Vector3D, Vector3D, Vector3D, bool> faceTest, bool invert, out List<IIntersectable> results) {
    var found = new List<IIntersectable>();
    var hierarchy = bvh;
    hierarchy->Query(nodeTest, i => {
      hierarchy->GetTriangle(i, out var a, out var b, out var c);
      return faceTest(a, b, c);
    }, invert, i => {
      hierarchy->GetTriangle(i, out var a, out var b, out var c);
      found.Add(new Triangle(ToPoint(a), ToPoint(b), ToPoint(c), shape.GetDimension()));
    });
    GC.KeepAlive(this);
    results = found;
    return found.Count > 0;
  }

  private IPoint3 ToPoint(Vector3D local) => new Point3(Vector3D.Transform(local, transform), shape.GetDimension());
}
