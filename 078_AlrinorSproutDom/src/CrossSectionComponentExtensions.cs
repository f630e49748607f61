namespace Alrinor.Sprout.Dom
{
    using Dom.Infrastructure.Road;

    using Extensions;
    using Alrinor.Sprout.Extensions;

    using Geometry.Contracts;
    using Geometry.Shapes;

    using Math;

    using Utility;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extension methods for <see cref="ICrossSectionComponent"/>.
    /// </summary>
    public static class CrossSectionComponentExtensions
    {
        public static bool IsClosed(this ICrossSectionComponent crossSectionComponent)
        {
            if (crossSectionComponent == null)
            {
                throw new ArgumentNullException(nameof(crossSectionComponent));
            }

            // Fewer than three points are never treated as closed, even if the first and last
            // coincide.
            return crossSectionComponent.Points != null && crossSectionComponent.Points.Count > 2
                ? Point3.AreEqual(crossSectionComponent.Points.Front(), crossSectionComponent.Points.Back())
                : false;
        }

        /// <summary>Determines whether cross section point is a side slope of given cross section.</summary>
        /// <param name="crossSectionComponent">The cross section component.</param>
        /// <param name="crossSectionPoint">The cross section point.</param>
        /// <param name="crossSectionConstructionPoint">The construction point belonging to component template.</param>
        /// <returns>true if the point belongs to a side slope construction point, otherwise false.</returns>
        public static bool IsSideSlopeCrossSectionPoint(
            this ICrossSectionComponent crossSectionComponent, ICrossSectionPoint crossSectionPoint, out ICrossSectionConstructionPoint crossSectionConstructionPoint)
        {
            if (crossSectionComponent == null)
            {
                throw new ArgumentNullException(nameof(crossSectionComponent));
            }

            if (crossSectionPoint == null)
            {
                throw new ArgumentNullException(nameof(crossSectionPoint));
            }

            // ConstructionPointIndex is one-based; zero or negative, or a missing template or
            // point list, means no construction point, so the out value is null.
            if (crossSectionPoint.ConstructionPointIndex > 0 && crossSectionPoint.ConstructionPointIndex <= crossSectionComponent.Template?.Points?.Count)
            {
                crossSectionConstructionPoint =
                    crossSectionComponent.Template.Points[crossSectionPoint.ConstructionPointIndex - 1];

                return crossSectionConstructionPoint.IsSideSlope();
            }

            crossSectionConstructionPoint = null;
            return false;
        }

        /// <summary>Calculate signed area of a shape made from line between two end points.</summary>
        /// <param name="crossSectionComponent">The cross section component.</param>
        /// <param name="pointAlong">The point along.</param>
        /// <param name="tangentPointAlong">The tangent point along.</param>
        /// <returns>[signed area](https://www.mathwords.com/a/area_polygon_shoelace.htm).</returns>
        public static double SignedArea(
            this ICrossSectionComponent crossSectionComponent, 
            IPoint3 pointAlong,
            Vector3D tangentPointAlong)
        {
            return CalculateSignedArea(Polygon(crossSectionComponent, pointAlong, tangentPointAlong, true));
        }

        /// <summary>
        /// Gets the top line of a component.
        /// </summary>
        /// <param name="crossSectionComponent">The cross section component.</param>
        /// <returns>An enumerator that allows foreach to be used to process the top surface points in this collection.</returns>
        public static IEnumerable<Pair<ICrossSectionPoint, Vector2D>> TopSurfacePoints(
            this ICrossSectionComponent crossSectionComponent,
            IPoint3 pointAlong,
            Vector3D tangentPointAlong)
        {
            if (crossSectionComponent == null)
            {
                throw new ArgumentNullException(nameof(crossSectionComponent));
            }

            var polygon = Polygon(crossSectionComponent, pointAlong, tangentPointAlong, false);
            if (polygon == null)
            {
                // A two-point component is a plain line: both ends are returned in the same local
                // frame, with no area check.
                if (crossSectionComponent.Points?.Count == 2)
                {
                    var left = new Vector3D(-tangentPointAlong.Y, tangentPointAlong.X, 0);
                    left.Normalize();

                    var crossSectionPoint = crossSectionComponent.Points[0];
                    yield return new Pair<ICrossSectionPoint, Vector2D>(
                        crossSectionPoint,
                        new Vector2D(
                            (crossSectionPoint.GetX() - pointAlong.GetX()) / left.X,
                            crossSectionPoint.GetZ() - pointAlong.GetZ()));

                    crossSectionPoint = crossSectionComponent.Points[1];
                    yield return new Pair<ICrossSectionPoint, Vector2D>(
                        crossSectionComponent.Points[1],
                        new Vector2D(
                            (crossSectionPoint.GetX() - pointAlong.GetX()) / left.X,
                            crossSectionPoint.GetZ() - pointAlong.GetZ()));
                }

                yield break;
            }

            // Same order as the polygon, so an index into one matches the other.
            var points = (crossSectionComponent.Points.All(_ => _.ConstructionPointIndex > 0)
                ? crossSectionComponent.Points.OrderBy(p => p.ConstructionPointIndex)
                : crossSectionComponent.Points.AsEnumerable()).ToList();

            var isClosed = polygon.Front().Equals(polygon.Back());
            var min = polygon.Min(point => point.Y);
            var minX = double.MaxValue;
            var minXIndex = -1;
            for (var i = 0; i < polygon.Length; ++i)
            {
                // Shifts every height so the lowest is zero; with all heights non-negative the
                // sign of each trapezoid term depends only on the direction of travel in X.
                polygon[i] = new Vector2D(polygon[i].X, polygon[i].Y - min);
                if (minX > polygon[i].X)
                {
                    minX = polygon[i].X;
                    minXIndex = i;
                }
            }

            // An open outline has no area to take a sign from, so the sign is chosen by where the
            // leftmost point sits: in the first half of the list gives +1, otherwise -1.
            var isLeftHalf = minXIndex <= polygon.Length / 2;
            // A closed outline takes its sign from its own signed area, so either winding works.
            double polygonArea = isClosed ? CalculateSignedArea(polygon) : isLeftHalf ? 1 : -1;
            // A degenerate closed outline with no area has no top surface.
            if (MathPrecision.AlmostZero(polygonArea))
            {
                yield break;
            }

            var nextIndex = -1;
            for (int index = 0, count = polygon.Length - 1; index < count; ++index)
            {
                // Same trapezoid term as CalculateSignedArea; only segments whose term has the
                // outline's sign are kept, which keeps the top edges and drops the bottom and
                // vertical ones.
                var area = (polygon[index + 1].X - polygon[index].X) * (polygon[index + 1].Y + polygon[index].Y) / 2;
                if (MathPrecision.AlmostZero(area) || (area > 0) != (polygonArea > 0))
                {
                    continue;
                }

                // Skips re-emitting the start of a segment that continues straight on from the
                // previous kept one, so shared points come out once.
                if (nextIndex != index)
                {
                    // Indexes into points match the polygon, including any reordering by
                    // construction point index; the shift by min is undone so heights
                    // are relative to pointAlong again.
                    yield return new Pair<ICrossSectionPoint, Vector2D>(points[index], new Vector2D(polygon[index].X, polygon[index].Y + min));
                }

                nextIndex = index + 1;
                if (nextIndex < points.Count)
                {
                    yield return new Pair<ICrossSectionPoint, Vector2D>(points[nextIndex], new Vector2D(polygon[nextIndex].X, polygon[nextIndex].Y + min));
                }
            }
        }

        /// <summary>Calculates "signed area" made from a provided <paramref name="points"/>.</summary>
        /// <param name="points">The points.</param>
        /// <returns>Area made from a provided points.</returns>
        private static double CalculateSignedArea(IList<Vector2D> points)
        {
            var result = 0.0;

            if (points != null)
            {
                // Trapezoid form of the shoelace sum over consecutive pairs; the result is signed
                // by winding and covers the closing edge only if the last point repeats the first.
                // For (0,0),(2,0),(2,1),(0,1),(0,0) it gives -2.
                for (int i = 0, count = points.Count - 1; i < count; ++i)
                {
                    result += (points[i + 1].X - points[i].X) * (points[i + 1].Y + points[i].Y) / 2;
                }
            }

            return result;
        }

        private static Vector2D[] Polygon(
            this ICrossSectionComponent crossSectionComponent,
            IPoint3 pointAlong,
            Vector3D tangentPointAlong,
            bool forceClose)
        {
            if (crossSectionComponent == null)
            {
                throw new ArgumentNullException(nameof(crossSectionComponent));
            }

            if (pointAlong == null)
            {
                throw new ArgumentNullException(nameof(pointAlong));
            }

            // Two or fewer points make no polygon; callers get null and handle that case
            // themselves.
            if (!(crossSectionComponent.Points?.Count > 2))
            {
                return null;
            }

            // Horizontal unit vector to the left of the tangent; dividing the X offset by its X
            // part turns a world X offset into an offset across the road. A tangent along X gives
            // left.X of zero and infinite offsets.
            Vector3D left = new Vector3D(-tangentPointAlong.Y, tangentPointAlong.X, 0);
            left.Normalize();

            // Points are reordered only if every point has a positive construction point index;
            // one missing index keeps the stored order.
            bool hasConstructionPointIndex = crossSectionComponent.Points.All(_ => _.ConstructionPointIndex > 0);

            var result = crossSectionComponent.Points
                                              .Conditional(() => hasConstructionPointIndex, points => points.OrderBy(p => p.ConstructionPointIndex))
                                              .Select(
                                                  p => new Vector2D((p.GetX() - pointAlong.GetX()) / left.X, p.GetZ() - pointAlong.GetZ())).ToList();

            // Adding the first point again makes the shoelace sum cover the closing edge; without
            // it the area of an open outline lacks that edge.
            if (forceClose && !result.Front().Equals(result.Back()))
            {
                // close points, affects surface calculations
                result.Add(result.Front());
            }

            return result.ToArray();
        }
    }
}
