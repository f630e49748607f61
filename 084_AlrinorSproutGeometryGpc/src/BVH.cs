namespace Alrinor.Sprout.Geometry.Gpc;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;

/// <summary>
/// A hierarchy of bounding boxes over the triangles of a mesh, held in unmanaged memory, in the mesh's local
/// coordinates. Every node covers a range of <see cref="Triangles"/>; an inner node's left child follows it
/// and its right child is at <see cref="Node.Right"/>.
/// </summary>
internal unsafe struct BVH {
  internal const int LeafSize = 4;

  internal struct Node {
    public AxisAlignedBox Box;
    public int Start;
    public int Count;
    public int Right;

    public bool IsLeaf => Right == 0;
  }

  public Vector3D* Vertices;
  public int* Triangles;
  public int TriangleCount;
  public Node* Nodes;
  public int NodeCount;

  /// <summary>
  /// Builds the hierarchy by splitting the triangles at the median of their centres along the longest axis of
  /// each node's box.
  /// </summary>
  public static BVH* Create(IList<Vector3D> vertices, IList<IndexedTriangle> faces) {
    var corners = faces.Select(f => new[] { f.A, f.B, f.C }).ToArray();
    var centers = corners.Select(c => (vertices[c[0]] + vertices[c[1]] + vertices[c[2]]) / 3).ToArray();
    var order = Enumerable.Range(0, corners.Length).ToArray();
    var nodes = new List<Node>();
    Build(vertices, corners, centers, order, 0, order.Length, nodes);

    var bvh = (BVH*)Marshal.AllocHGlobal(sizeof(BVH));
    bvh->Vertices = (Vector3D*)Marshal.AllocHGlobal(sizeof(Vector3D) * vertices.Count);
    for (var i = 0; i < vertices.Count; i++) {
      bvh->Vertices[i] = vertices[i];
    }
    bvh->TriangleCount = order.Length;
    bvh->Triangles = (int*)Marshal.AllocHGlobal(sizeof(int) * 3 * order.Length);
    for (var i = 0; i < order.Length; i++) {
      for (var k = 0; k < 3; k++) {
        bvh->Triangles[i * 3 + k] = corners[order[i]][k];
      }
    }
    bvh->NodeCount = nodes.Count;
    bvh->Nodes = (Node*)Marshal.AllocHGlobal(sizeof(Node) * nodes.Count);
    for (var i = 0; i < nodes.Count; i++) {
      bvh->Nodes[i] = nodes[i];
    }
    return bvh;
  }

  private static int Build(IList<Vector3D> vertices, int[][] corners, Vector3D[] centers, int[] order, int start, int count, List<Node> nodes) {
    var min = new Vector3D(double.MaxValue);
    var max = new Vector3D(double.MinValue);
    for (var i = start; i < start + count; i++) {
      foreach (var corner in corners[order[i]]) {
        var v = vertices[corner];
        min = new Vector3D(System.Math.Min(min.X, v.X), System.Math.Min(min.Y, v.Y), System.Math.Min(min.Z, v.Z));
        max = new Vector3D(System.Math.Max(max.X, v.X), System.Math.Max(max.Y, v.Y), System.Math.Max(max.Z, v.Z));
      }
    }

    var index = nodes.Count;
    var node = new Node { Box = new AxisAlignedBox(min, max), Start = start, Count = count };
    nodes.Add(node);
    if (count > LeafSize) {
      var size = max - min;
      var axis = size.X >= size.Y && size.X >= size.Z ? 0 : size.Y >= size.Z ? 1 : 2;
      var part = new int[count];
      Array.Copy(order, start, part, 0, count);
      Array.Sort(part.Select(t => centers[t][axis]).ToArray(), part);
      Array.Copy(part, 0, order, start, count);
      var half = count / 2;
      Build(vertices, corners, centers, order, start, half, nodes);
      node.Right = Build(vertices, corners, centers, order, start + half, count - half, nodes);
      nodes[index] = node;
    }
    return index;
  }

  /// <summary>
  /// Frees the hierarchy.
  /// </summary>
  public static void Free(BVH* bvh) {
    Marshal.FreeHGlobal((IntPtr)bvh->Vertices);
    Marshal.FreeHGlobal((IntPtr)bvh->Triangles);
    Marshal.FreeHGlobal((IntPtr)bvh->Nodes);
    Marshal.FreeHGlobal((IntPtr)bvh);
  }

  /// <summary>
  /// Gets the corners of the triangle at the position in <see cref="Triangles"/>.
  /// </summary>
  public void GetTriangle(int index, out Vector3D a, out Vector3D b, out Vector3D c) {
    a = Vertices[Triangles[index * 3]];
    b = Vertices[Triangles[index * 3 + 1]];
    c = Vertices[Triangles[index * 3 + 2]];
  }

  /// <summary>
  /// Visits the triangles of the nodes that the node test doesn't find disjoint. A node found to be contained
  /// passes all its triangles; in the other nodes each triangle is tested on its own. With
  /// <paramref name="invert"/> the triangles that fail are visited instead.
  /// </summary>
  public void Query(Func<AxisAlignedBox, ContainmentKind> nodeTest, Func<int, bool> triangleTest, bool invert, Action<int> visit) {
    if (NodeCount > 0) {
      Query(0, nodeTest, triangleTest, invert, visit);
    }
  }

  private void Query(int index, Func<AxisAlignedBox, ContainmentKind> nodeTest, Func<int, bool> triangleTest, bool invert, Action<int> visit) {
    var node = Nodes[index];
    var kind = nodeTest(node.Box);
    if (kind != ContainmentKind.Intersects) {
      if ((kind == ContainmentKind.Disjoint) == invert) {
        for (var i = node.Start; i < node.Start + node.Count; i++) {
          visit(i);
        }
      }
    }
    else if (node.IsLeaf) {
      for (var i = node.Start; i < node.Start + node.Count; i++) {
        if (triangleTest(i) != invert) {
          visit(i);
        }
      }
    }
    else {
      Query(index + 1, nodeTest, triangleTest, invert, visit);
      Query(node.Right, nodeTest, triangleTest, invert, visit);
    }
  }

  /// <summary>
  /// Finds the nearest triangle (or with a tolerance the nearest edge) that the ray hits.
  /// </summary>
  /// <returns>The position of the triangle in <see cref="Triangles"/>, or -1.</returns>
  public int Intersect(ref Ray3 ray, double tolerance, bool edges, out double distanceOnRay, out double distanceToRay) {
    var best = -1;
    distanceOnRay = double.MaxValue;
    distanceToRay = double.NaN;
    var stack = new Stack<int>();
    if (NodeCount > 0) {
      stack.Push(0);
    }
    while (stack.Count > 0) {
      var index = stack.Pop();
      var node = Nodes[index];
      node.Box.Intersects(ref ray, out var boxDistance, tolerance);
      if (boxDistance == null || boxDistance.Value > distanceOnRay) {
        continue;
      }
      if (!node.IsLeaf) {
        stack.Push(node.Right);
        stack.Push(index + 1);
        continue;
      }
      for (var i = node.Start; i < node.Start + node.Count; i++) {
        GetTriangle(i, out var a, out var b, out var c);
        if (!edges) {
          ray.Intersects(ref a, ref b, ref c, out var hit);
          if (hit.HasValue && hit.Value < distanceOnRay) {
            best = i;
            distanceOnRay = hit.Value;
            distanceToRay = 0;
          }
          continue;
        }
        foreach (var (s, e) in new[] { (a, b), (b, c), (c, a) }) {
          var distance = ray.LineSegmentDistance(new Alrinor.Sprout.Geometry.Shapes.Point3(s), new Alrinor.Sprout.Geometry.Shapes.Point3(e), tolerance, out var onRay);
          if (distance <= tolerance && onRay >= 0 && onRay < distanceOnRay) {
            best = i;
            distanceOnRay = onRay;
            distanceToRay = distance;
          }
        }
      }
    }
    return best;
  }
}
