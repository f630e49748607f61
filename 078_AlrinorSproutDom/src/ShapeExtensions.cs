/*
 * Extension helpers read a shape's construction vertices, filter points or strip them out, and
 * reverse curves while keeping the caller's static type. A null shape gives an empty point
 * sequence or a null shape instead of an exception.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Dom
{
    public static class ShapeExtensions
    {
        public static IEnumerable<IPoint3> QueryPoints(this IShape shape)
        {
            if (shape == null)
                return Enumerable.Empty<IPoint3>();

            return Shape.GetSequenceWithoutDuplicates(shape.GetConstructionVertices());
        }

        public static T AsReversed<T>(this T curve)
          where T : class, ICurve
        {
            // The as cast yields null when the reversed curve is not a T.
            return curve.GetReversed() as T;
        }

        public static IShape WithoutRawDeletedPoints(this IShape shape)
        {
            if (shape == null)
                return null;

            IShape returnValue = shape;
            // Vertices come from the original shape while removals build on returnValue, so
            // flagged points are stripped cumulatively: with vertices A, B, C and only B flagged,
            // the result is the shape without B.
            using (var reader = shape.GetConstructionVertices().GetEnumerator())
            {
                ITechnicalPoint technicalPoint = null;
                while (reader.MoveNext())
                {
                    technicalPoint = reader.Current as ITechnicalPoint;
                    if (technicalPoint != null && technicalPoint.IsRawDataDeleted())
                    {
                        returnValue = (IShape)returnValue.RemovePoint(technicalPoint);

                        // A removal that yields null ends the whole operation with null instead of
                        // continuing.
                        if (returnValue == null)
                            return null;
                    }
                }
            }

            return returnValue;
        }

        public static IEnumerable<ITechnicalPoint> QueryTechnicalPoints(this IShape shape)
        {
            return shape.QueryPoints().OfType<ITechnicalPoint>();
        }

        public static IShape RemovePoint(this IShape shape, IPoint3 point)
        {
            if (point == null)
                return shape;

            if (shape == null)
                return null;

            return shape.RemovePoint(point, PointComparer.Instance);
        }
    }
}
