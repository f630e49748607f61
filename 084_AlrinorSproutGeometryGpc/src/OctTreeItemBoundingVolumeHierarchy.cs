namespace Alrinor.Sprout.Geometry.Gpc;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;

/// <summary>
/// A tree item which intersects a <see cref="BoundingVolumeHierarchy" /> in an <see cref="Octree"/>.
/// </summary>
/// <typeparam name="T"></typeparam>
public class OctTreeItemBoundingVolumeHierarchy<T> : OctreeItemIntersectable<T> where T : class, IContainsShape {
  /// <summary>
  /// Tries the intersection.
  /// </summary>
  /// <param name="frustum">The frustum.</param>
  /// <param name="defaultZ">The default z.</param>
  /// <param name="invertHint">The invert hint.</param>
  /// <param name="results">The results.</param>
  /// <returns></returns>
  public override bool TryIntersect(Frustum frustum, double defaultZ, [MarshalAs(UnmanagedType.I1)] bool invertHint, out List<IIntersectable> results) {
    // Item must really be a BoundingVolumeHierarchy, otherwise this cast throws an invalid cast
    // exception. defaultZ is not used.
    var result = ((BoundingVolumeHierarchy)(object)Item).TryIntersect(frustum, invertHint, out results);
    GC.KeepAlive(this);
    return result;
  }

  /// <summary>
  /// Tries the intersection.
  /// </summary>
  /// <param name="box">The box.</param>
  /// <param name="defaultZ">The default z.</param>
  /// <param name="invertHint">The invert hint.</param>
  /// <param name="results">The results.</param>
  /// <returns></returns>
  public override bool TryIntersect(ref AxisAlignedBox box, double defaultZ, [MarshalAs(UnmanagedType.I1)] bool invertHint, out List<IIntersectable> results) {
    // defaultZ is ignored here as well, and the box is passed by reference without being copied.
    var result = ((BoundingVolumeHierarchy)(object)Item).TryIntersect(ref box, invertHint, out results);
    GC.KeepAlive(this);
    return result;
  }
}
