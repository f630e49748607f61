/*
 * Converts GML 3.2.1 curve elements into ICurve objects: arcs given by bulge, by centre and
 * angles, or by three points; circles; and line strings. Each arc or circle overload first checks
 * that the element exists and that its interpolation is the one the overload handles. It then
 * reads values through shared helpers of the partial class, passing the converter to the point and
 * radius helpers, and hands the results to an arc or circle factory. Any missing or unreadable
 * required value makes the overload return null instead of throwing. The two line-string overloads
 * instead walk parallel item arrays, skip items they cannot read, and build one curve from every
 * point gathered, in item order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math;

using NLog;

using DirectPositionType = Alrinor.Sprout.Data.Gml.V321.DirectPositionType;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using PointType = Alrinor.Sprout.Data.Gml.V321.PointType;
using Vector3D = Alrinor.Sprout.Math.Vector3D;

namespace Alrinor.Sprout.Data.Gml.Import
{
    internal sealed partial class Gml321Import : GmlImport
    {
        #region Gml321Import Methods

        /// <summary>
        /// Builds an arc from two end points, the direction vector at the start and a bulge value.
        /// Returns null when the element is absent, uses another interpolation, has an unparsable
        /// bulge, has no start vector, or yields fewer than two points.
        /// </summary>
        internal ICurve CreateCurve(
            ArcByBulgeType arcByBulgeType,
            Converter converter)
        {
            if (arcByBulgeType == null || arcByBulgeType.interpolation != CurveInterpolationType.circularArc2PointWithBulge)
            {
                return null;
            }

            // NumberStyles.Any with the invariant culture accepts text such as " -1.25e0 ", and it
            // treats a comma as a thousands separator, so "0,5" parses as 5 rather than failing.
            if (!double.TryParse(arcByBulgeType.bulge, NumberStyles.Any, CultureInfo.InvariantCulture, out var bulge))
            {
                return null;
            }

            if (arcByBulgeType.vectorAtStart == null || arcByBulgeType.vectorAtStart.Length < 1)
            {
                return null;
            }

            // Only the first vector is read, so at least one entry is required above.
            // An unreadable first vector rejects the whole arc.
            if (!TryGetOrdinates(arcByBulgeType.vectorAtStart.FirstOrDefault(), out var x, out var y, out var z))
            {
                return null;
            }

            // Only the points go through the converter; the start vector is used exactly as read.
            var points = CreatePoints(arcByBulgeType, converter);

            if (points == null || points.Count < 2)
            {
                return null;
            }

            // Points after the second are ignored, so three points P0, P1 and P2 give an arc from
            // P0 to P1.
            return CreateArc(new Vector3D(x, y, z), points[0], points[1], bulge);
        }

        /// <summary>
        /// Builds an arc from a centre, a radius and start and end angles. TryGetRadius and
        /// TryGetAngle report failure with NaN rather than a bool, so each result is tested with
        /// double.IsNaN before use.
        /// </summary>
        internal ICurve CreateCurve(
            ArcByCenterPointType arcByCenterPointType,
            Converter converter)
        {
            if (arcByCenterPointType == null || arcByCenterPointType.interpolation != CurveInterpolationType.circularArcCenterPointWithRadius)
            {
                return null;
            }

            // CreatePoint reads the single centre position; null means it is missing or could not
            // be read.
            var center = CreatePoint(arcByCenterPointType, converter);

            if (center == null)
            {
                return null;
            }

            // The radius helper is given the converter, while the two angle helpers are not.
            var radius = TryGetRadius(arcByCenterPointType.radius, converter);

            if (double.IsNaN(radius))
            {
                return null;
            }

            var startAngle = TryGetAngle(arcByCenterPointType.startAngle);

            if (double.IsNaN(startAngle))
            {
                return null;
            }

            var endAngle = TryGetAngle(arcByCenterPointType.endAngle);

            if (double.IsNaN(endAngle))
            {
                return null;
            }

            return CreateArc(center, radius, startAngle, endAngle);
        }

        /// <summary>
        /// Builds one arc through three points. Only the first three points are used, so a string
        /// of five points becomes a single arc and not two.
        /// </summary>
        internal ICurve CreateCurve(
            ArcStringType arcStringType,
            Converter converter)
        {
            if (arcStringType == null || arcStringType.interpolation != CurveInterpolationType.circularArc3Points)
            {
                return null;
            }

            var points = CreatePoints(arcStringType, converter);

            if ((points == null) || (points.Count < 3))
            {
                return null;
            }

            return CreateArc(points[0], points[1], points[2]);
        }

        /// <summary>
        /// Builds a full circle. It uses the same interpolation check as the arc-by-centre overload
        /// but does not read any angles.
        /// </summary>
        internal ICurve CreateCurve(
            CircleByCenterPointType circleByCenterPointType,
            Converter converter)
        {
            if (circleByCenterPointType == null || circleByCenterPointType.interpolation != CurveInterpolationType.circularArcCenterPointWithRadius)
            {
                return null;
            }

            var center = CreatePoint(circleByCenterPointType, converter);

            if (center == null)
            {
                return null;
            }

            var radius = TryGetRadius(circleByCenterPointType.radius, converter);

            if (double.IsNaN(radius))
            {
                return null;
            }

            return CreateCircle(center, radius);
        }

        /// <summary>
        /// Shares the three-point interpolation with ArcStringType and, like it, rejects elements
        /// that yield fewer than three points.
        /// </summary>
        internal ICurve CreateCurve(
            CircleType circleType,
            Converter converter)
        {
            if (circleType == null || circleType.interpolation != CurveInterpolationType.circularArc3Points)
            {
                return null;
            }

            var points = CreatePoints(circleType, converter);

            if ((points == null) || (points.Count < 3))
            {
                return null;
            }

            // The arc is built from the first, second and third points.
            return CreateArc(points[0], points[1], points[2]);
        }

        /// <summary>
        /// Collects points from a segment whose Items and ItemsElementName arrays run in parallel:
        /// the name at each index says which GML element the item at that index holds.
        /// </summary>
        internal ICurve CreateCurve(
            LineStringSegmentType lineStringSegmentType,
            Converter converter)
        {
            if (lineStringSegmentType?.Items == null || lineStringSegmentType.ItemsElementName == null)
            {
                return null;
            }

            // With mismatched lengths, for example three items but two names, items cannot be
            // paired with their names, so the whole segment is rejected.
            if (lineStringSegmentType.Items.Length != lineStringSegmentType.ItemsElementName.Length)
            {
                return null;
            }

            var points = new List<IPoint3>();

            // A continue inside the switch moves on to the next item, so a bad item drops only its
            // own points. Element names not listed in the switch add nothing.
            for (var index = 0; index < lineStringSegmentType.Items.Length; index++)
            {
                var itemsElementName = lineStringSegmentType.ItemsElementName[index];

                switch (itemsElementName)
                {
                    case ItemsChoiceType1.coordinates:
                        {
                            var coordinatesType = lineStringSegmentType.Items[index] as CoordinatesType;

                            if (coordinatesType == null)
                            {
                                continue;
                            }

                            // A coordinates item may contribute several points at once, appended
                            // in the order the helper returns them.
                            if (!TryGetCoordinates(coordinatesType, converter, out var positions))
                            {
                                continue;
                            }

                            points.AddRange(positions);

                            break;
                        }

                    case ItemsChoiceType1.pointProperty:
                    case ItemsChoiceType1.pointRep:
                        {
                            var pointPropertyType = lineStringSegmentType.Items[index] as PointPropertyType;

                            if (pointPropertyType?.Point == null)
                            {
                                continue;
                            }

                            // The out values are bound to y first and x second, so the first
                            // ordinate TryGetCoordinates yields becomes the point's Y and the
                            // second its X. Changing this order changes the axis order of every
                            // point built here.
                            if (!TryGetCoordinates(pointPropertyType.Point, converter, out var y, out var x, out var z))
                            {
                                continue;
                            }

                            // The point is always marked XYZ, using whatever z the helper
                            // produced.
                            points.Add(new Point3(x, y, z, DimensionKind.XYZ));

                            break;
                        }

                    case ItemsChoiceType1.pos:
                        {
                            var directPositionType = lineStringSegmentType.Items[index] as DirectPositionType;

                            if (directPositionType == null)
                            {
                                continue;
                            }

                            // Uses the same y-then-x binding as the point-property case.
                            if (!TryGetCoordinates(directPositionType, converter, out var y, out var x, out var z))
                            {
                                continue;
                            }

                            points.Add(new Point3(x, y, z, DimensionKind.XYZ));

                            break;
                        }

                    case ItemsChoiceType1.posList:
                        {
                            var directPositionListType = lineStringSegmentType.Items[index] as DirectPositionListType;

                            // The null-conditional gives null when the item is not a
                            // DirectPositionListType, and IsNullOrEmpty then treats that the same
                            // as an empty list.
                            string directPositionListText = directPositionListType?.Text;

                            if (string.IsNullOrEmpty(directPositionListText))
                            {
                                continue;
                            }

                            // srsDimension is trimmed, so " 3 " reaches the helper as "3".
                            // RemoveEmptyEntries stops repeated separators from producing empty
                            // tokens.
                            if (!TryGetCoordinates(directPositionListType.Text, CoordinatesSeperator, StringSplitOptions.RemoveEmptyEntries, CultureInfo.InvariantCulture, converter, directPositionListType.srsDimension?.Trim(), out var positions))
                            {
                                continue;
                            }

                            // A list that parsed successfully but produced no positions is
                            // skipped.
                            if (positions.Count <= 0)
                            {
                                continue;
                            }

                            points.AddRange(positions);

                            break;
                        }
                }
            }

            // Every point gathered goes to the base-class factory. The list can be empty if all
            // items were skipped.
            return GmlImport.CreateCurve(points);
        }

        /// <summary>
        /// Uses the same algorithm as the segment overload but matches on ItemsChoiceType instead
        /// of ItemsChoiceType1. A change to either overload usually needs to be made in the other
        /// one too.
        /// </summary>
        internal ICurve CreateCurve(
            LineStringType lineStringType,
            Converter converter)
        {
            if (lineStringType?.Items == null || lineStringType.ItemsElementName == null)
            {
                return null;
            }

            // A length mismatch rejects the line string for the same pairing reason as in the
            // segment overload.
            if (lineStringType.Items.Length != lineStringType.ItemsElementName.Length)
            {
                return null;
            }

            var points = new List<IPoint3>();

            for (var index = 0; index < lineStringType.Items.Length; index++)
            {
                var itemsElementName = lineStringType.ItemsElementName[index];

                switch (itemsElementName)
                {
                    case ItemsChoiceType.coordinates:
                        {
                            var coordinatesType = lineStringType.Items[index] as CoordinatesType;

                            if (coordinatesType == null)
                            {
                                continue;
                            }

                            if (!TryGetCoordinates(coordinatesType, converter, out var positions))
                            {
                                continue;
                            }

                            points.AddRange(positions);

                            break;
                        }

                    case ItemsChoiceType.pointProperty:
                    case ItemsChoiceType.pointRep:
                        {
                            var pointPropertyType = lineStringType.Items[index] as PointPropertyType;

                            if (pointPropertyType?.Point == null)
                            {
                                continue;
                            }

                            // Uses the same y-then-x binding as the segment overload, so both
                            // kinds of input produce points with the same axis order.
                            if (!TryGetCoordinates(pointPropertyType.Point, converter, out var y, out var x, out var z))
                            {
                                continue;
                            }

                            points.Add(new Point3(x, y, z, DimensionKind.XYZ));

                            break;
                        }

                    case ItemsChoiceType.pos:
                        {
                            var directPositionType = lineStringType.Items[index] as DirectPositionType;

                            if (directPositionType == null)
                            {
                                continue;
                            }

                            // Uses the same y-then-x binding as the point-property case above.
                            if (!TryGetCoordinates(directPositionType, converter, out var y, out var x, out var z))
                            {
                                continue;
                            }

                            points.Add(new Point3(x, y, z, DimensionKind.XYZ));

                            break;
                        }

                    case ItemsChoiceType.posList:
                        {
                            var directPositionListType = lineStringType.Items[index] as DirectPositionListType;

                            string directPositionListText = directPositionListType?.Text;

                            if (string.IsNullOrEmpty(directPositionListText))
                            {
                                continue;
                            }

                            // Parses a posList with the same separator, culture and trimmed
                            // srsDimension as the segment overload.
                            if (!TryGetCoordinates(directPositionListType.Text, CoordinatesSeperator, StringSplitOptions.RemoveEmptyEntries, CultureInfo.InvariantCulture, converter, directPositionListType.srsDimension?.Trim(), out var positions))
                            {
                                continue;
                            }

                            if (positions.Count <= 0)
                            {
                                continue;
                            }

                            points.AddRange(positions);

                            break;
                        }
                }
            }

            // Returns the base-class curve built from the points collected, in item order.
            return GmlImport.CreateCurve(points);
        }

        #endregion
    }
}
