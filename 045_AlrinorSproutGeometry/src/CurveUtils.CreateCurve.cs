namespace Alrinor.Sprout.Geometry
{
  using System;
  using System.Collections.Generic;
  using Contracts;
  using Extensions;
  using Math;
  using Shapes;
  using Utility;

  public static partial class CurveUtils
  {
    /// <summary>
    /// Transform a <see cref="IEnumerable{ICurve}"/> into a <see cref="Polyline"/>
    /// </summary>
    /// <param name="transform">The <see cref="Matrix4D"/> transform applied to the result</param>
    /// <param name="segments">The <see cref="IEnumerable{ICurve}"/></param>
    /// <returns>A <see cref="ICurve"/> matching segments</returns>
    /// <exception cref="ArgumentNullException">segments is null.</exception>
    public static ICurve CreateCurve(Matrix4D transform, IEnumerable<ICurve> segments)
    {
      // Check for null
      if (segments == null)
      {
        throw new ArgumentNullException(nameof(segments));
      }

      // Create a polyline:
      var result = new Polyline(DimensionKind.XYZ);

      // Null segments are skipped; the order of the rest is kept.
      foreach (var segment in segments.WhereNotNull())
      {
        result.Add(segment);
      }

      // The transform is skipped when it is the identity or when there is nothing to move.
      // Otherwise it is applied to a clone of the polyline.
      if (result.Count > 0 && !transform.Equals(Matrix4D.Identity))
      {
        result = result.Clone();
        result.Transform(ref transform);
      }

      // A single segment is returned unwrapped, and an empty input gives null.
      if (result.Count > 1)
      {
        return result;
      }

      // Return the element:
      return result.Count == 1 ? result[0] : null;
    }
  }
}
