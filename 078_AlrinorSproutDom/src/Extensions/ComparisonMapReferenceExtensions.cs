#region Using Directives

using System;
using System.Linq;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

#endregion

namespace Alrinor.Sprout.Dom.Extensions
{
  /// <summary>
  ///   Collects extension methods for <see cref="IComparisonMapReference" /> instances.
  /// </summary>
  public static class ComparisonMapReferenceExtensions
  {
    /// <summary>
    ///   Retrieves the referenced instance (if an entity) or shape if not.
    /// </summary>
    /// <param name="reference"> The proxy instance to resolve. </param>
    /// <param name="queryCache"> The cache to use. </param>
    /// <returns>
    ///   The instance or shape.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    ///   Thrown if <paramref name="reference" /> is null.
    /// </exception>
    public static T GetItem<T>(this IComparisonMapReference reference, IQueryCache queryCache)
    {
      if (reference == null)
      {
        throw new ArgumentNullException("reference");
      }

      // An entity key takes precedence: when the kind matches T, the cached entity is returned and
      // the shape and plane are not looked at.
      if (!string.IsNullOrEmpty(reference.EntityKey))
      {
        // IsAssignableFrom lets T be the entity interface or any base of it, such as object; only
        // then is the cast of the Find result to T valid.
        if (reference.ReferenceKind == ComparisonMapReferenceKind.TechnicalPoint
            && typeof(T).IsAssignableFrom(typeof(ITechnicalPoint)))
        {
          // Whatever Find returns is passed on unchanged; a key that is not in the collection is
          // not reported as an error here.
          return (T)(object)queryCache.TechnicalPoints.Find(reference.EntityKey);
        }

        if (reference.ReferenceKind == ComparisonMapReferenceKind.Surface
            && typeof(T).IsAssignableFrom(typeof(ISurface)))
        {
          return (T)(object)queryCache.Surfaces.Find(reference.EntityKey);
        }

        if (reference.ReferenceKind == ComparisonMapReferenceKind.Scan
            && typeof(T).IsAssignableFrom(typeof(IScan)))
        {
          return (T)(object)queryCache.Scans.Find(reference.EntityKey);
        }

        if (reference.ReferenceKind == ComparisonMapReferenceKind.ScanGroup
            && typeof(T).IsAssignableFrom(typeof(IScanGroup)))
        {
          return (T)(object)queryCache.ScanGroups.Find(reference.EntityKey);
        }

        if (reference.ReferenceKind == ComparisonMapReferenceKind.IfcModel
            && typeof(T).IsAssignableFrom(typeof(Bim.IfcModel)))
        {
          return (T)(object)queryCache.IfcModels.Find(reference.EntityKey);
        }

        if (reference.ReferenceKind == ComparisonMapReferenceKind.Area
            && typeof(T).IsAssignableFrom(typeof(IArea)))
        {
          return (T)(object)queryCache.Areas.Find(reference.EntityKey);
        }

        if (reference.ReferenceKind == ComparisonMapReferenceKind.Line
            && typeof(T).IsAssignableFrom(typeof(Line)))
        {
          return (T)(object)queryCache.Lines.Find(reference.EntityKey);
        }
      }

      // Reached when the key is empty or when the kind and T do not match an entity collection, so
      // a mismatched T falls back to the stored shape instead of failing.
      object shape = reference.Shape;

      if (shape is T)
      {
        return (T)shape;
      }

      // Requires T to be exactly Plane3, so asking for object or an interface yields the shape or
      // default instead of the plane.
      if (reference.Plane.HasValue && typeof(T) == typeof(Plane3))
      {
        return (T)(object)reference.Plane.Value;
      }

      // For a reference type T this is null; for a value type T it is the zero value, so callers
      // cannot tell it from a real result.
      return default(T);
    }

    /// <summary>
    ///   Checks whether the comparison map reference is empty.
    /// </summary>
    /// <param name="reference">The <see cref="IComparisonMapReference"/> to check.</param>
    /// <returns>
    ///   <c>true</c> if the <see cref="ComparisonMapReference"/> is empty, <c>false</c> else.
    /// </returns>
    public static bool IsEmpty(this IComparisonMapReference reference)
    {
      if (reference == null)
      {
        throw new ArgumentNullException("reference");
      }

      // A reference with an entity key counts as not empty even if no entity for that key exists
      // in any cache.
      if (!string.IsNullOrEmpty(reference.EntityKey))
      {
        return false;
      }

      if (reference.Plane.HasValue)
      {
        return false;
      }

      // Empty only when key, plane and shape are all absent.
      return reference.Shape == null;
    }

    /// <summary>
    ///   Retrieves the reference planes kind.
    /// </summary>
    /// <param name="reference">The <see cref="IComparisonMapReference"/> to check.</param>
    /// <returns>
    ///   The plane kind.
    /// </returns>
    public static ComparisonMapReferencePlaneKind PlaneKind(this IComparisonMapReference reference)
    {
      // Any kind other than Plane is Unknown, even when a plane value is stored; a null reference
      // returns Unknown rather than throwing.
      if (reference == null || reference.ReferenceKind != ComparisonMapReferenceKind.Plane)
      {
        return ComparisonMapReferencePlaneKind.Unknown;
      }

      if (!reference.Plane.HasValue)
      {
        return ComparisonMapReferencePlaneKind.Unknown;
      }

      // The absolute cosine between the normal and the Z axis, so a normal pointing up or down
      // gives the same result. A normal of (0, 0, -1) gives 1, and (1, 0, 0) gives 0. The normal
      // is assumed to be unit length for these bounds to hold.
      double diff = System.Math.Abs(Vector3D.Dot(reference.Plane.Value.Normal, Vector3D.UnitZ));

      // A normal parallel to Z means the plane itself is horizontal.
      if (MathPrecision.AlmostEqual(diff, 1.0))
      {
        return ComparisonMapReferencePlaneKind.Horizontal;
      }

      // A normal perpendicular to Z means the plane is vertical.
      if (MathPrecision.AlmostZero(diff))
      {
        return ComparisonMapReferencePlaneKind.Vertical;
      }

      // Planes tilted between the two tolerance bands, such as a normal at 45 degrees to Z with a
      // value near 0.707, are Free.
      return ComparisonMapReferencePlaneKind.Free;
    }

    /// <summary>
    /// Tries to determine where the first point can be retrieved from.
    /// </summary>
    /// <param name="reference">
    /// The <see cref="IComparisonMapReference"/> to analyze.
    /// </param>
    /// <param name="point">
    /// Returns the first point.
    /// </param>
    /// <returns>
    /// <code>true</code> if a point was found, <code>false</code> else.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    /// Thrown if <paramref name="reference"/> is <c>null</c>.
    /// </exception>
    public static bool TryGetFirstPoint(
      this IComparisonMapReference reference, out IPoint3 point)
    {
      if (reference == null)
      {
        throw new ArgumentNullException("reference");
      }

      return TryGetPointFromProperties(reference, ComparisonMapReference.PropertyKeyFirstPoint, out point);
    }

    /// <summary>
    /// Tries to determine where the second point can be retrieved from.
    /// </summary>
    /// <param name="reference">
    /// The <see cref="IComparisonMapReference"/> to analyze.
    /// </param>
    /// <param name="point">
    /// Returns the second point.
    /// </param>
    /// <returns>
    /// <code>true</code> if a point was found, <code>false</code> else.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    /// Thrown if <paramref name="reference"/> is <c>null</c>.
    /// </exception>
    public static bool TryGetSecondPoint(
      this IComparisonMapReference reference, out IPoint3 point)
    {
      if (reference == null)
      {
        throw new ArgumentNullException("reference");
      }

      return TryGetPointFromProperties(reference, ComparisonMapReference.PropertyKeySecondPoint, out point);
    }

    /// <summary>
    /// Tries to determine where the third point can be retrieved from.
    /// </summary>
    /// <param name="reference">
    /// The <see cref="IComparisonMapReference"/> to analyze.
    /// </param>
    /// <param name="point">
    /// Returns the third point.
    /// </param>
    /// <returns>
    /// <code>true</code> if a point was found, <code>false</code> else.
    /// </returns>
    /// <exception cref="ArgumentNullException">
    /// Thrown if <paramref name="reference"/> is <c>null</c>.
    /// </exception>
    public static bool TryGetThirdPoint(
      this IComparisonMapReference reference, out IPoint3 point)
    {
      if (reference == null)
      {
        throw new ArgumentNullException("reference");
      }

      return TryGetPointFromProperties(reference, ComparisonMapReference.PropertyKeyThirdPoint, out point);
    }

    #region Non-Public Members

    /// <summary>
    /// Taking object for both arguments means the cast below throws InvalidCastException for
    /// anything that is not an IComparisonMapReference, and the key cast throws for a non-string
    /// key.
    /// </summary>
    private static bool TryGetPointFromProperties(object reference, object propertyKey, out IPoint3 point)
    {
      if (reference == null)
      {
        point = null;
        return false;
      }

      var properties = ((IComparisonMapReference)reference).Properties;

      if (properties == null)
      {
        point = null;
        return false;
      }

      object pointRaw;
      if (properties.TryGetValue((string) propertyKey, out pointRaw))
      {
        // A value stored under the key that is not an IPoint3 is treated the same as a missing
        // key.
        var recoveredPoint = pointRaw as IPoint3;

        if (recoveredPoint != null)
        {
          point = recoveredPoint;
          return true;
        }
      }

      point = null;
      return false;
    }

    #endregion
  }
}
