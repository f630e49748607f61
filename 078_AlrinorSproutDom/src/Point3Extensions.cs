/*
 * Extension methods that write single coordinates into points and work out which linework role a
 * point plays inside a line or area feature. The setters dispatch on the concrete point type: a
 * Point3 is written directly, an ITechnicalPoint is written through its Position, and any other
 * non-null type throws. LineworkRole picks an area or a line path from the feature type. Each path
 * checks the point against the feature's point list, or against each curve of a polyline or
 * polygon boundary. It tests for a first, last or member point, then folds the per-curve roles
 * into one result where later roles mostly win.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;

    using NLog;

    /// <summary>
    /// Extensions applied to <see cref="Point3"/> and related classes.
    /// </summary>
    public static class Point3Extensions
    {
        #region Public Methods

        /// <summary>
        /// Writes x into the point. A technical point whose Position is null is left unchanged
        /// without error, and a null point falls into the default branch and returns quietly
        /// instead of throwing.
        /// </summary>
        public static void SetX(this IPoint3 point, double x)
        {
            switch (point)
            {
                case Point3 point3:
                    point3.X = x;
                    break;
                case ITechnicalPoint technicalPoint:
                    if (technicalPoint.Position != null)
                    {
                        technicalPoint.Position.X = x;
                    }

                    break;
                default:
                    if (point != null)
                    {
                        throw new NotSupportedException($"Setting the x value of type {point.GetType()} is not supported.");
                    }

                    break;
            }
        }

        /// <summary>
        /// Same dispatch as SetX but for the y coordinate, including the silent no-op for a null
        /// point or a null Position.
        /// </summary>
        public static void SetY(this IPoint3 point, double y)
        {
            switch (point)
            {
                case Point3 point3:
                    point3.Y = y;
                    break;
                case ITechnicalPoint technicalPoint:
                    if (technicalPoint.Position != null)
                    {
                        technicalPoint.Position.Y = y;
                    }

                    break;
                default:
                    if (point != null)
                    {
                        throw new NotSupportedException($"Setting the y value of type {point.GetType()} is not supported.");
                    }

                    break;
            }
        }

        public static void SetZ(this IPoint3 point, double z)
        {
            switch (point)
            {
                case Point3 point3:
                    point3.Z = z;
                    break;
                case ITechnicalPoint technicalPoint:
                    if (technicalPoint.Position != null)
                    {
                        technicalPoint.Position.Z = z;
                    }

                    break;
                default:
                    if (point != null)
                    {
                        throw new NotSupportedException($"Setting the z value of type {point.GetType()} is not supported");
                    }

                    break;
            }
        }

        /// <summary>
        /// Gets the role of a given point in a line feature.
        /// </summary>
        /// <param name="point">The point thats we want to know the role of.</param>
        /// <param name="feature">The feature that owns the point.</param>
        /// <param name="index">Index of the point in the polyline</param>
        /// <returns>Point's role.</returns>
        public static LineworksRole LineworkRole(this IPoint3 point, IFeature feature, int index = -1)
        {
            // Areas are matched before lines, so a feature implementing both IArea and ILine takes
            // the area path. Any other feature yields None. The index is 1-based, and the default
            // -1 means no position is given.
            switch (feature)
            {
                case IArea area:
                    return GetLineworkRoleForArea(point, area, index);
                case ILine line:
                    return GetLineworkRole(point, line, index);
                default:
                    return LineworksRole.None;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Classifies the point against one boundary curve by comparing it with the curve's first
        /// and last points only. The curve type picks the role family. A point equal to both ends
        /// gets the Begin role because that test runs first.
        /// </summary>
        private static LineworksRole GetAreaLineworkRole(object point, object areaSegment, List<IPoint3> segmentPoints)
        {
            PointComparer pointComparer = PointComparer.Instance;

            switch (areaSegment)
            {
                case Spline _:
                {
                    if (pointComparer.Equals(point as IPoint3, segmentPoints.First())) // begin
                    {
                        return LineworksRole.BeginSpline;
                    }

                    if (pointComparer.Equals(point as IPoint3, segmentPoints.Last()))
                    {
                        return LineworksRole.EndSpline;
                    }

                    return LineworksRole.ContinueSpline;
                }
                case Arc _:
                {
                    if (pointComparer.Equals(point as IPoint3, segmentPoints.First())) // begin
                    {
                        return LineworksRole.BeginThreePtCurve;
                    }

                    if (pointComparer.Equals(point as IPoint3, segmentPoints.Last()))
                    {
                        return LineworksRole.EndThreePtCurve;
                    }

                    return LineworksRole.ContinueThreePtCurve;
                }
                case BestFitArc _:
                {
                    // The end points are cast to TechnicalPoint before comparing, so a point of
                    // another type is compared as null.
                    if (pointComparer.Equals(point as IPoint3, segmentPoints.First() as TechnicalPoint)) // begin
                    {
                        return LineworksRole.BeginCurve;
                    }

                    if (pointComparer.Equals(point as IPoint3, segmentPoints.Last() as TechnicalPoint))
                    {
                        return LineworksRole.EndCurve;
                    }

                    return LineworksRole.ContinueCurve;
                }
                default:
                    // Any other curve type, such as straight segments, gives ContinueArea even at
                    // its end points.
                    return LineworksRole.ContinueArea;
            }
        }

        private static LineworksRole GetLineworkRole(object point, object line, int index = -1)
        {
            if (point == null || line == null)
            {
                return LineworksRole.None;
            }

            // For a polyline, the index counts points along the whole polyline with each shared
            // joint counted once. For example, with curves of 3 and 4 points, the first covers
            // indices 1..3 and the second covers 3..6. Index 3 therefore maps to local 3 (the end)
            // in the first curve and local 1 (the begin) in the second.
            if (((IFeature)line).Shape is Polyline polyline)
            {
                List<LineworksRole> allRoles = new List<LineworksRole>();
                int runningCount;
                int pointCount = 1;

                foreach (ICurve polylineCurve in polyline.Curves)
                {
                    List<IPoint3> curvePoints = polylineCurve.QueryPoints().ToList();
                    runningCount = pointCount + curvePoints.Count - 1; // -1 to delete double counting for two consecutive curve in polylines
                    // With index -1, every curve containing the point contributes. The local index
                    // then comes out as -1 or lower, so only Continue roles can result.
                    if (curvePoints.Contains(point as IPoint3) && ((index >= pointCount && index <= runningCount) || index == -1))
                    {
                        allRoles.Add(GetLineworkRole(point, polylineCurve, curvePoints, index - pointCount + 1)); // index +1 because indexes are 1 based in line features
                    }

                    // The next curve starts at this curve's last index because the joint point is
                    // shared.
                    pointCount = runningCount;
                }

                // In the 3-and-4 example, the joint yields EndLine then BeginLine, and the fold
                // keeps EndLine because a later BeginLine never replaces a role.
                return GetLineworkRoleForComplexShape(allRoles);
            }

            // Shapes other than Polyline are checked against the feature's whole point list, using
            // the caller's 1-based index directly.
            List<IPoint3> points = ((IFeature)line).QueryPoints().ToList();
            return GetLineworkRole(point, ((IFeature)line).Shape, points, index);
        }

        /// <summary>
        /// A Begin role needs both a match with the first point and index 1. An End role needs a
        /// match with the last point and index equal to the count. Otherwise membership alone gives
        /// a Continue role. A point matching the first point with index -1 therefore gets
        /// ContinueSpline on a spline, not BeginSpline.
        /// </summary>
        private static LineworksRole GetLineworkRole(object point, object shape, List<IPoint3> points, int index = -1)
        {
            if (point != null && shape != null && points != null && points.Count > 0)
            {
                PointComparer pointComparer = PointComparer.Instance;

                if (pointComparer.Equals(point as IPoint3, points.First()) && index == 1)
                {
                    if (shape is LineSegmentStrip || shape is LineSegment)
                    {
                        return LineworksRole.BeginLine;
                    }
                    if (shape is Spline)
                    {
                        return LineworksRole.BeginSpline;
                    }
                    if (shape is BestFitArc)
                    {
                        return LineworksRole.BeginCurve;
                    }
                    if (shape is Arc)
                    {
                        return LineworksRole.BeginThreePtCurve;
                    }
                }

                if (pointComparer.Equals(point as IPoint3, points.Last()) && index == points.Count)
                {
                    if (shape is LineSegmentStrip || shape is LineSegment)
                    {
                        return LineworksRole.EndLine;
                    }
                    if (shape is Spline)
                    {
                        return LineworksRole.EndSpline;
                    }
                    if (shape is BestFitArc)
                    {
                        return LineworksRole.EndCurve;
                    }
                    if (shape is Arc)
                    {
                        return LineworksRole.EndThreePtCurve;
                    }
                }

                if (points.Contains(point as IPoint3))
                {
                    // Polyline appears only here, so a polyline shape passed in directly can never
                    // get a Begin or End role.
                    if (shape is LineSegmentStrip || shape is LineSegment || shape is Polyline)
                    {
                        return LineworksRole.ContinueLine;
                    }
                    if (shape is Spline)
                    {
                        return LineworksRole.ContinueSpline;
                    }
                    if (shape is BestFitArc)
                    {
                        return LineworksRole.ContinueCurve;
                    }
                    if (shape is Arc)
                    {
                        return LineworksRole.ContinueThreePtCurve;
                    }
                }
            }

            // Also reached for empty or null inputs, for points not in the list, and for shape
            // types none of the checks recognise.
            return LineworksRole.None;
        }

        private static LineworksRole GetLineworkRoleForArea(object point, object area, int index = -1)
        {
            if (point is null || area is null)
            {
                return LineworksRole.None;
            }

            List<IPoint3> points = ((IFeature)area).QueryPoints().ToList();

            PointComparer pointComparer = PointComparer.Instance;

            // Circles and ellipses return CenterArea for any non-null point before any comparison,
            // even a point not on the shape.
            if (((IFeature)area).Shape is Circle || ((IFeature)area).Shape is Ellipse)
            {
                return LineworksRole.CenterArea;
            }

            // First and Last throw on an empty list, so every other area shape must yield at least
            // one point.
            if (pointComparer.Equals(point as IPoint3, points.First()) && index == 1)
            {
                return LineworksRole.BeginArea;
            }

            // Unlike the line path, any index at or beyond the count closes the area. With 5
            // points, index 5 or 6 gives CloseArea when the point equals the last point.
            if (pointComparer.Equals(point as IPoint3, points.Last()) && index >= points.Count)
            {
                return LineworksRole.CloseArea;
            }

            // Non-polygon shapes get only a membership test.
            if (!(((IFeature)area).Shape is Polygon polygon))
            {
                return points.Contains(point as IPoint3) ? LineworksRole.ContinueArea : LineworksRole.None;
            }

            List<LineworksRole> allRoles = new List<LineworksRole>();
            List<ICurve> boundaryCurves = new List<ICurve>();

            // Outer boundary curves are collected before inner ones, and this order decides the
            // order in which the roles are folded.
            if (polygon.OuterBoundaryCount > 0)
            {
                foreach (Polyline t in polygon.OuterBoundaries)
                {
                    boundaryCurves.AddRange(t.Curves);
                }
            }

            if (polygon.InnerBoundaryCount > 0)
            {
                foreach (Polyline t in polygon.InnerBoundaries)
                {
                    boundaryCurves.AddRange(t.Curves);
                }
            }

            foreach (ICurve curve in boundaryCurves)
            {
                List<IPoint3> curvePoints = curve.QueryPoints().ToList();

                if (curvePoints.Contains(point as IPoint3))
                {
                    // The index is not passed on, so each curve's role comes only from where the
                    // point sits within that curve.
                    allRoles.Add(GetAreaLineworkRole(point, curve, curvePoints));
                }
            }

            return GetLineworkRoleForComplexArea(allRoles);
        }

        private static LineworksRole GetLineworkRoleForComplexArea(List<LineworksRole> allRoles)
        {
            // The fold starts from None and runs in list order, with each new role offered against
            // the current result.
            return allRoles.Aggregate(LineworksRole.None, (current, role) => PickAreaLineworksRole(role, current));
        }

        private static LineworksRole GetLineworkRoleForComplexShape(IEnumerable<LineworksRole> allRoles)
        {
            return allRoles.Aggregate(LineworksRole.None, (current, role) => PickLineworksRole(role, current));
        }

        /// <summary>
        /// A None role never replaces anything, and the first non-None role is taken as is. After
        /// that, a later BeginArea or BeginLine is ignored and any other later role wins. For
        /// example, a joint giving EndThreePtCurve then BeginSpline resolves to BeginSpline.
        /// </summary>
        private static LineworksRole PickAreaLineworksRole(LineworksRole newRole, LineworksRole currentRole)
        {
            if (newRole == LineworksRole.None)
            {
                return currentRole;
            }

            if (currentRole == LineworksRole.None)
            {
                return newRole;
            }

            if (newRole == LineworksRole.BeginArea)
            {
                return currentRole;
            }

            return newRole == LineworksRole.BeginLine ? currentRole : newRole;
        }

        /// <summary>
        /// Same rule as the area picker except that BeginArea is not special here, so a later
        /// BeginArea would win.
        /// </summary>
        private static LineworksRole PickLineworksRole(LineworksRole newRole, LineworksRole currentRole)
        {
            if (newRole == LineworksRole.None)
            {
                return currentRole;
            }

            if (currentRole == LineworksRole.None)
            {
                return newRole;
            }
            return newRole == LineworksRole.BeginLine ? currentRole : newRole;
        }
        #endregion
    }
}
