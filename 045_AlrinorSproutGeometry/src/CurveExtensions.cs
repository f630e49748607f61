using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Positions along curves and along chains of line segments.
    /// </summary>
    public static class CurveExtensions
    {
        /// <summary>The planimetric (XY) length.</summary>
        public static double GetHorizontalLength(this ICurve curve)
        {
            return curve.GetLength(DimensionKind.XY);
        }

        /// <summary>The start point at or before length 0, the end point at or past the curve length, else null.</summary>
        public static IPoint3 GetBoundaryPointAtLength(this ICurve curve, double length, DimensionKind dimensionKind)
        {
            return GetBoundaryPointAtLength(curve, length, dimensionKind, out _);
        }

        /// <summary>The start or end point with its tangent when length lies outside the curve, else null.</summary>
        public static IPoint3 GetBoundaryPointAtLength(this ICurve curve, double length, DimensionKind dimensionKind, out Vector3D tangent)
        {
            if (length <= 0)
            {
                tangent = curve.GetTangentIn();
                return curve.GetStartPoint();
            }

            if (length >= curve.GetLength(dimensionKind))
            {
                tangent = curve.GetTangentOut();
                return curve.GetEndPoint();
            }

            tangent = Vector3D.NaN;
            return null;
        }

        /// <summary>The tangent in or out when length lies outside the curve, else NaN.</summary>
        public static Vector3D GetBoundaryTangentAtLength(this ICurve curve, double length, DimensionKind dimensionKind)
        {
            GetBoundaryPointAtLength(curve, length, dimensionKind, out var tangent);
            return tangent;
        }

        /// <summary>The point at the length along the chain, or null past its end.</summary>
        public static IPoint3 GetPointAtLength(this IEnumerable<LineSegment> segments, double length, DimensionKind dimensionKind)
        {
            return GetPointAtLength(segments, length, dimensionKind, out _);
        }

        /// <summary>The point and tangent at the length along the chain, or null past its end.</summary>
        public static IPoint3 GetPointAtLength(this IEnumerable<LineSegment> segments, double length, DimensionKind dimensionKind, out Vector3D tangent)
        {
            foreach (var segment in segments)
            {
                var segmentLength = segment.GetLength(dimensionKind);
                if (length <= segmentLength)
                {
                    return segment.GetPointAtLength(length, dimensionKind, out tangent);
                }

                length -= segmentLength;
            }

            tangent = Vector3D.NaN;
            return null;
        }

        /// <summary>The tangent at the length along the chain, or NaN past its end.</summary>
        public static Vector3D GetTangentAtLength(this IEnumerable<LineSegment> segments, double length, DimensionKind dimensionKind)
        {
            GetPointAtLength(segments, length, dimensionKind, out var tangent);
            return tangent;
        }
    }
}
