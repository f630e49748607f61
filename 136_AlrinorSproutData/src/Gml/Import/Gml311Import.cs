/*
 * Converts GML 3.1.1 geometry elements into the program's point, curve, polygon and shape objects.
 * Each internal entry point deserializes an XElement into a V311 type through Serializer, catches
 * any exception, and reports success as a bool with the result in an out parameter. Conversion
 * then descends through CreateCurve overloads chosen by the V311 type. Aggregates such as
 * multi-curves, composite curves, curves and rings gather their member curves into a list.
 * Segments dispatch to arc, circle or line-string builders, which read positions from coordinates,
 * pos, posList or point-property items. Numeric parsing, the final joining of point and curve
 * lists, and distance conversion are handed to GmlImport base methods, and the Converter is passed
 * along to each of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.Gml.Import
{
    /// <summary>
    /// Sealed GmlImport implementation bound to the V311 types. It declares no fields of its own,
    /// so every call works only on its arguments and the members it inherits.
    /// </summary>
    internal sealed class Gml311Import : GmlImport
    {
        /// <summary>
        /// Parses a position from its text. The text is split on spaces, the platform newline and
        /// tabs, with empty pieces dropped, so "10.5  20\t3" becomes "10.5", "20" and "3". It is
        /// read with the invariant culture, so '.' is the decimal mark whatever the thread culture.
        /// A null position sets all three outputs to NaN and returns false without calling the base
        /// parser.
        /// </summary>
        internal bool TryGetCoordinates(V311.DirectPositionType directPositionType, Geomatics.Geospatial.Converter converter, out double x, out double y, out double z)
            {
            if (directPositionType == null)
            {
                x = y = z = double.NaN;
                return false;
            }

            return TryGetCoordinates(
                directPositionType.Text,
                new[] { " ", Environment.NewLine, "\t" },
                StringSplitOptions.RemoveEmptyEntries,
                CultureInfo.InvariantCulture,
                converter,
                out x, out y, out z);
            }

        /// <summary>
        /// Reads a single point element. The outputs are preset to NaN before the attempt, so a
        /// failed deserialization or a caught exception returns false with NaN unless a nested call
        /// had already written them.
        /// </summary>
        internal override bool TryGetCoordinates(XElement gmlElement, Geomatics.Geospatial.Converter converter, out double x, out double y, out double z)
            {
            x = y = z = double.NaN;

            try
            {
                // The coordinates are taken from the deserialized PointType through the private
                // PointType overload. That overload accepts either a pos or a coordinates item.
                if (Serializer.Deserialize<V311.PointType>(gmlElement, out var pointType))
                {
                    return TryGetCoordinates(pointType, converter, out x, out y, out z);
                }
                return false;
            }
            catch (Exception)
            {
            }

            return false;
            }

        /// <summary>
        /// Like the other single-type wrappers below, this delegates to the base TryGetCurve with
        /// the V311 type as the type argument. The CreateCurve method group binds to whichever
        /// overload of this class best accepts an ArcType, because no overload here names ArcType
        /// directly.
        /// </summary>
        internal override bool TryGetCurveFromArc(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.ArcType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Arc strings convert only when they are interpolated as circularArc3Points and have at
        /// least three points. See the ArcStringType overload for the details.
        /// </summary>
        internal override bool TryGetCurveFromArcString(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.ArcStringType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Circles likewise need circularArc3Points interpolation and at least three points, and
        /// only the first three points are used.
        /// </summary>
        internal override bool TryGetCurveFromCircle(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.CircleType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Needs a center point, a non-NaN radius and circularArcCenterPointWithRadius
        /// interpolation, checked in that order by the builder.
        /// </summary>
        internal override bool TryGetCurveFromCircleByCenterPoint(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.CircleByCenterPointType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Composite curves with an empty curveMember array give null, so this returns false for
        /// them.
        /// </summary>
        internal override bool TryGetCurveFromCompositeCurve(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.CompositeCurveType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// A curve is built from its segments, and segments that cannot be converted are left out.
        /// </summary>
        internal override bool TryGetCurveFromCurve(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.CurveType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Unlike the wrappers above, linear rings are deserialized here directly and built with
        /// the LinearRingType overload. A null result from that builder gives false, as does any
        /// exception.
        /// </summary>
        internal override bool TryGetCurveFromLinearRing(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            curve = null;
            try
            {
                if (Serializer.Deserialize(gmlElement, out V311.LinearRingType linearRingType))
                {
                    curve = CreateCurve(linearRingType, converter);
                    return curve != null;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
            }

        /// <summary>
        /// Line strings merge all their pos, posList, coordinates and point items into one point
        /// list before the base builds the curve.
        /// </summary>
        internal override bool TryGetCurveFromLineString(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.LineStringType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Same item walk as a line string, but over the segment's own ItemsChoiceType2 names.
        /// </summary>
        internal override bool TryGetCurveFromLineStringSegment(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.LineStringSegmentType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Both curveMember and curveMembers of the multi-curve are read and joined into one list.
        /// </summary>
        internal override bool TryGetCurveFromMultiCurve(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.MultiCurveType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Only lineStringMember entries that carry a LineString contribute to the result.
        /// </summary>
        internal override bool TryGetCurveFromMultiLineString(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            return TryGetCurve<V311.MultiLineStringType>(gmlElement, converter, CreateCurve, out curve);
            }

        /// <summary>
        /// Rings are deserialized here directly, and each curveMember curve goes through the curve
        /// dispatcher. An exception is caught and reported as false.
        /// </summary>
        internal override bool TryGetCurveFromRing(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Contracts.ICurve curve)
            {
            curve = null;
            try
            {
                if (Serializer.Deserialize(gmlElement, out V311.RingType ringType))
                {
                    curve = CreateCurve(ringType, converter);
                    return curve != null;
                }

                return false;
            }
            catch (Exception)
            {
            }

            return false;
            }

        /// <summary>
        /// Reads a multi-surface into a list of shapes. Only polygon surfaces yield shapes; any
        /// other surface type is logged by CreateShape and skipped.
        /// </summary>
        internal override bool TryGetMultiShape(XElement gmlElement, Geomatics.Geospatial.Converter converter, out IList<Geometry.Contracts.IShape> shapes)
            {
            // The list is created before the attempt, so callers always get a non-null list.
            // Shapes added before an exception stay in it even though false is returned.
            shapes = new List<Geometry.Contracts.IShape>();

            try
            {
                if (Serializer.Deserialize(gmlElement, out V311.MultiSurfaceType multiSurfaceType))
                {
                    // Property-style members each wrap one surface in _Surface. Empty wrappers are
                    // filtered out before conversion.
                    if (multiSurfaceType.surfaceMember != null)
                    {
                        foreach (var m in multiSurfaceType.surfaceMember.Select(m => m._Surface).WhereNotNull())
                        {
                            shapes.AddIfNotNull(CreateShape(m, converter));
                        }
                    }

                    // The array form holds surfaces directly, and its null entries are removed.
                    // These are converted after the property-style members, so all surfaceMember
                    // shapes come first in the output.
                    var members = multiSurfaceType.surfaceMembers?.WhereNotNull().ToArray();

                    if (members != null)
                    {
                        for (var i = 0; i < members.Length; i++)
                        {
                            var m = members[i];

                            shapes.AddIfNotNull(CreateShape(m, converter));
                        }
                    }

                    // True only if at least one surface became a shape, even when the element
                    // itself deserialized.
                    return shapes.Count > 0;
                }
            }
            catch (Exception)
            {
            }

            return false;
            }

        /// <summary>
        /// Reads a multi-point into a list of points. Members whose coordinates cannot be read are
        /// skipped instead of failing the whole element.
        /// </summary>
        internal override bool TryGetPoints(XElement gmlElement, Geomatics.Geospatial.Converter converter, out IList<Geometry.Contracts.IPoint3> points)
            {
            // As in TryGetMultiShape, callers get a non-null list on every path, including after
            // an exception.
            points = new List<Geometry.Contracts.IPoint3>();

            try
            {
                if (Serializer.Deserialize(gmlElement, out V311.MultiPointType multiPointType))
                {
                    if (multiPointType.pointMember != null)
                    {
                        // Property-style members wrap one point each. Wrappers without a Point are
                        // filtered out before their coordinates are read.
                        foreach (var pointType in multiPointType.pointMember.Select(m => m.Point).WhereNotNull())
                        {
                            if (TryGetCoordinates(pointType, converter, out var x, out var y, out var z))
                            {
                                // Here the point takes x and y in the order the parser returned
                                // them.
                                points.Add(new Geometry.Shapes.Point3(x, y, z, Geometry.Contracts.DimensionKind.XYZ));
                            }
                        }
                    }

                    // The pointMembers array holds points directly. They are read after
                    // pointMember, so their points follow in the list.
                    var pointMembers = multiPointType.pointMembers?.WhereNotNull().ToArray();

                    if (pointMembers != null)
                    {
                        for (var i = 0; i < pointMembers.Length; i++)
                        {
                            var pointType = pointMembers[i];

                            if (TryGetCoordinates(pointType, converter, out var x, out var y, out var z))
                            {
                                points.Add(new Geometry.Shapes.Point3(x, y, z, Geometry.Contracts.DimensionKind.XYZ));
                            }
                        }
                    }

                    // False when nothing could be read, even though the element was a multi-point.
                    return points.Count > 0;
                }
            }
            catch (Exception)
            {
            }

            return false;
            }

        /// <summary>
        /// Reads a single polygon. The result is null and false when the element is not a polygon,
        /// when its exterior ring cannot be built, or when an exception is thrown.
        /// </summary>
        internal override bool TryGetPolygon(XElement gmlElement, Geomatics.Geospatial.Converter converter, out Geometry.Shapes.Polygon polygon)
            {
            polygon = null;

            try
            {
                if (Serializer.Deserialize(gmlElement, out V311.PolygonType polygonType))
                {
                    polygon = CreatePolygon(polygonType, converter);

                    return polygon != null;
                }
            }
            catch (Exception)
            {
            }

            return false;
            }

        /// <summary>
        /// Reads a multi-polygon. Only polygonMember entries are read, and polygons whose exterior
        /// ring cannot be built are left out of the list.
        /// </summary>
        internal override bool TryGetPolygons(XElement gmlElement, Geomatics.Geospatial.Converter converter, out IList<Geometry.Contracts.IShape> polygons)
            {
            polygons = new List<Geometry.Contracts.IShape>();

            try
            {
                if (Serializer.Deserialize(gmlElement, out V311.MultiPolygonType multiPolygonType))
                {
                    if (multiPolygonType?.polygonMember != null)
                    {
                        foreach (var p in multiPolygonType.polygonMember
                            .Select(p => p.Polygon).WhereNotNull())
                        {
                            polygons.AddIfNotNull(CreatePolygon(p, converter));
                        }
                    }

                    // True only if at least one member polygon was built.
                    return polygons.Count > 0;
                }
            }
            catch (Exception)
            {
            }

            return false;
            }

        /// <summary>
        /// Turns a MeasureType, passed as object, into a length. The base ToDistance is tried first
        /// with the value and its uom. When it returns NaN, the raw value is scaled by the
        /// converter's SourceLinearUnitScale, or returned unscaled when no converter is given.
        /// Example: a value of 5 whose uom gives NaN from the base, with a scale of 0.3048, yields
        /// 1.524.
        /// </summary>
        private static double ToDistance(object measureType, object converter)
        {
            // A missing measure or a NaN value short-circuits to NaN, which the circle builder
            // treats as failure.
            if (measureType == null || double.IsNaN(((V311.MeasureType)measureType).Value))
            {
                return double.NaN;
            }

            var distance = GmlImport.ToDistance(((V311.MeasureType)measureType).Value, ((V311.MeasureType)measureType).uom);

            // A number from the base conversion is returned as is, and the converter scale is not
            // applied on top of it.
            if (!double.IsNaN(distance))
            {
                return distance;
            }

            distance = ((V311.MeasureType)measureType).Value;

            if (converter == null)
            {
                return distance;
            }

            return distance * ((Geomatics.Geospatial.Converter)converter).SourceLinearUnitScale;
        }

        /// <summary>
        /// Builds one curve from a multi-line-string. Each lineStringMember's LineString is cast
        /// and built as a line string, and members that are empty or fail to build are skipped. The
        /// surviving curves go to the base CreateCurve as one list. When there is no
        /// lineStringMember array, that list is empty.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.MultiLineStringType multiLineStringType, Geomatics.Geospatial.Converter converter)
            {
            if (multiLineStringType == null)
            {
                return null;
            }

            var lineStrings = new List<Geometry.Contracts.ICurve>();

            if (multiLineStringType.lineStringMember != null)
            {
                var lineStringMembers = multiLineStringType.lineStringMember;

                for (var i = 0; i < lineStringMembers.Length; i++)
                {
                    var m = lineStringMembers[i];

                    if (m.LineString != null)
                    {
                        lineStrings.AddIfNotNull(CreateCurve((V311.LineStringType)m.LineString, converter));
                    }
                }
            }

            return CreateCurve(lineStrings);
            }

        /// <summary>
        /// Builds one curve from a multi-curve by joining two sources in order: the property-style
        /// curveMember wrappers first, then the direct curveMembers array. Curves that cannot be
        /// built are dropped before the base CreateCurve receives the list.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.MultiCurveType multiCurveType, Geomatics.Geospatial.Converter converter)
            {
            if (multiCurveType == null)
            {
                return null;
            }

            var geometries = new List<Geometry.Contracts.ICurve>();

            if (multiCurveType.curveMember != null)
            {
                for (var i = 0; i < multiCurveType.curveMember.Length; i++)
                {
                    var m = multiCurveType.curveMember[i];

                    if (m._Curve != null)
                    {
                        // The wrapped curve is cast to AbstractCurveType so that the dispatcher
                        // overload handles it.
                        geometries.AddIfNotNull(CreateCurve((V311.AbstractCurveType)m._Curve, converter));
                    }
                }
            }

            if (multiCurveType.curveMembers != null)
            {
	            // Null entries in the array are filtered out, and the rest go through the same
	            // dispatcher.
	            foreach (var m in multiCurveType.curveMembers.WhereNotNull())
                {
                    geometries.AddIfNotNull(CreateCurve(m, converter));
                }
            }

            return CreateCurve(geometries);
            }

        /// <summary>
        /// Chooses a builder by the runtime type of the curve: line string, curve or composite
        /// curve.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.AbstractCurveType abstractCurveType, Geomatics.Geospatial.Converter converter)
            {
            if (abstractCurveType == null)
            {
                return null;
            }

            if (abstractCurveType is V311.LineStringType lineStringType)
            {
                return CreateCurve(lineStringType, converter);
            }

            if (abstractCurveType is V311.CurveType curveType)
            {
                return CreateCurve(curveType, converter);
            }

            if (abstractCurveType is V311.CompositeCurveType compositeCurveType)
            {
                return CreateCurve(compositeCurveType, converter);
            }

            // Any other curve type is logged together with the object and yields null. Callers
            // skip that null through AddIfNotNull or report it as failure.
            Logger.Info("Type of GML object is not supported", abstractCurveType);

            return null;
            }

        /// <summary>
        /// Builds one curve from a composite curve. Each member's curve is converted and the
        /// results are handed to the base CreateCurve in member order.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.CompositeCurveType compositeCurveType, Geomatics.Geospatial.Converter converter)
            {
            if (compositeCurveType == null)
            {
                return null;
            }

            if (compositeCurveType.curveMember != null)
            {
	            // An empty member array returns null rather than passing an empty list on, and a
	            // missing array also ends in null below.
	            if (compositeCurveType.curveMember.Length == 0)
                {
                    return null;
                }

                var elements = new List<Geometry.Contracts.ICurve>();

                for (var i = 0; i < compositeCurveType.curveMember.Length; i++)
                {
                    var v = compositeCurveType.curveMember[i];

                    if (v._Curve != null)
                    {
                        // Members with no curve, or whose curve cannot be built, are left out. The
                        // remaining members are still joined.
                        elements.AddIfNotNull(CreateCurve(v._Curve, converter));
                    }
                }

                return CreateCurve(elements);
            }

            return null;
            }

        /// <summary>
        /// Builds one curve from a curve's segments, taken in order.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.CurveType curveType, Geomatics.Geospatial.Converter converter)
            {
            // A null curve or a missing segments array returns null, and an empty segments array
            // does too.
            if (curveType?.segments != null)
            {
	            if (curveType.segments.Length == 0)
                {
                    return null;
                }

                var curveSegments = new List<Geometry.Contracts.ICurve>();
                var segments = curveType.segments;

                for (var i = 0; i < segments.Length; i++)
                {
                    var segment = segments[i];

                    // A segment that cannot be converted is dropped, so a curve with one
                    // unsupported segment still yields the others.
                    curveSegments.AddIfNotNull(CreateCurve(segment, converter));
                }

                return CreateCurve(curveSegments);
            }

            return null;
            }

        /// <summary>
        /// Chooses a segment builder by runtime type. CircleType converts to ArcStringType, since a
        /// circle is handed to the ArcStringType-typed CreatePoints, so circles are tested first to
        /// keep them from being taken as arc strings.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.AbstractCurveSegmentType abstractCurveSegmentType, Geomatics.Geospatial.Converter converter)
            {
            if (abstractCurveSegmentType == null)
            {
                return null;
            }

            if (abstractCurveSegmentType is V311.CircleType circleType)
            {
                return CreateCurve(circleType, converter);
            }

            if (abstractCurveSegmentType is V311.ArcStringType arcStringType)
            {
                return CreateCurve(arcStringType, converter);
            }

            if (abstractCurveSegmentType is V311.LineStringSegmentType lineStringSegmentType)
            {
                return CreateCurve(lineStringSegmentType, converter);
            }

            if (abstractCurveSegmentType is V311.CircleByCenterPointType circleByCenterPointType)
            {
                return CreateCurve(circleByCenterPointType, converter);
            }

            // Unsupported segment types are logged and give null, and the enclosing curve skips
            // them.
            Logger.Info("Type of GML object is not supported", abstractCurveSegmentType);

            return null;
            }

        /// <summary>
        /// Builds one arc from an arc string.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.ArcStringType arcStringType, Geomatics.Geospatial.Converter converter)
            {
            if (arcStringType == null)
            {
                return null;
            }

            // Points are gathered before the interpolation check, so a missing or mismatched item
            // array gives null first.
            var points = CreatePoints(arcStringType, converter);

            if (points == null)
            {
                return null;
            }

            // Only three-point circular-arc interpolation is supported; any other interpolation
            // value gives null.
            if (arcStringType.interpolation != V311.CurveInterpolationType.circularArc3Points)
            {
                return null;
            }

            // Fewer than three usable points cannot define an arc.
            if (points.Count < 3)
            {
                return null;
            }

            // Only the first three points are used. With five points, for example, points 3 and 4
            // are ignored and a single arc through points 0, 1 and 2 results.
            return CreateArc(points[0], points[1], points[2]);
            }

        /// <summary>
        /// Builds a circle from a center point and radius. The center comes from CreatePoint, which
        /// takes an ArcByCenterPointType, so the circle is read through that base type. A null
        /// argument gives a null point and so a null result, which is why there is no separate null
        /// check.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.CircleByCenterPointType circleByCenterPointType, Geomatics.Geospatial.Converter converter)
            {
            var point = CreatePoint(circleByCenterPointType, converter);

            if (point == null)
            {
                return null;
            }

            // The radius is converted with the uom and converter rules of ToDistance, and NaN
            // means the radius could not be read.
            var radius = ToDistance(circleByCenterPointType.radius, converter);

            if (double.IsNaN(radius))
            {
                return null;
            }

            // The interpolation is checked only after the point and radius have been read. A value
            // other than circularArcCenterPointWithRadius still gives null.
            if (circleByCenterPointType.interpolation != V311.CurveInterpolationType.circularArcCenterPointWithRadius)
            {
                return null;
            }

            return CreateCircle(point, radius);
            }

        /// <summary>
        /// Builds an arc from a circle's points. A null circle gives null points from CreatePoints,
        /// so no separate null check is needed.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.CircleType circleType, Geomatics.Geospatial.Converter converter)
            {
            var points = CreatePoints(circleType, converter);

            if (points == null)
            {
                return null;
            }

            if (points.Count < 3)
            {
                return null;
            }

            // Only circularArc3Points circles are built, and any other interpolation returns null.
            if (circleType.interpolation == V311.CurveInterpolationType.circularArc3Points)
            {
                // The arc is built from the first, second and third points.
                return CreateArc(points[0], points[1], points[2]);
            }

            return null;
            }

        /// <summary>
        /// Collects positions from each item into one ordered point list that the base CreateCurve
        /// turns into a curve. Items and ItemsElementName are parallel arrays, so a null array on
        /// either side or a length mismatch returns null.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.LineStringSegmentType lineStringSegmentType, Geomatics.Geospatial.Converter converter)
            {
            if (lineStringSegmentType == null)
            {
                return null;
            }

            var points = new List<Geometry.Contracts.IPoint3>();

	        if (lineStringSegmentType.Items != null && lineStringSegmentType.ItemsElementName != null)
	        {
		        if (lineStringSegmentType.Items.Length != lineStringSegmentType.ItemsElementName.Length)
		        {
			        return null;
		        }
		        
		        for (var i = 0; i < lineStringSegmentType.Items.Length; i++)
		        {
			        // ItemsElementName[i] names which choice Items[i] holds. An item whose runtime
			        // type does not match its name is skipped silently.
			        var itemType = lineStringSegmentType.ItemsElementName[i];

			        switch (itemType)
			        {
				        case V311.ItemsChoiceType2.coordinates:
				        {
					        if (lineStringSegmentType.Items[i] is V311.CoordinatesType coordinatesType)
					        {
						        // A coordinates item can hold many tuples, and all of them are
						        // appended in order.
						        if (TryGetCoordinates(coordinatesType, converter, out var p))
						        {
							        points.AddRange(p);
						        }
					        }

					        break;
				        }
				        case V311.ItemsChoiceType2.pointRep:
				        case V311.ItemsChoiceType2.pointProperty:
				        {
					        if (lineStringSegmentType.Items[i] is V311.PointPropertyType pointPropertyType && pointPropertyType.Point != null)
					        {
						        if (TryGetCoordinates(pointPropertyType.Point, converter, out var x, out var y, out var z))
						        {
							        // Single points are built with the parsed y first and x
							        // second, as in the other point-property and pos branches of
							        // this class.
							        points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
						        }
					        }

					        break;
				        }
				        case V311.ItemsChoiceType2.pos:
				        {
					        if (lineStringSegmentType.Items[i] is V311.DirectPositionType directPositionType)
					        {
						        if (TryGetCoordinates(directPositionType, converter, out var x, out var y, out var z))
						        {
							        points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
						        }
					        }

					        break;
				        }
				        case V311.ItemsChoiceType2.posList:
				        {
					        if (lineStringSegmentType.Items[i] is V311.DirectPositionListType directPositionListType)
					        {
						        // The trimmed srsDimension is passed so that the base parser can
						        // group the flat number list into points. Empty text, or a parse
						        // that yields no points, adds nothing.
						        var posList = directPositionListType.Text;

						        if (!string.IsNullOrEmpty(posList))
						        {
							        if (TryGetCoordinates(posList,
								        new[] { " ", Environment.NewLine, "\t" },
								        StringSplitOptions.RemoveEmptyEntries,
								        CultureInfo.InvariantCulture,
								        converter,
								        directPositionListType.srsDimension?.Trim(),
								        out var ps) && ps.Count > 0)
							        {
								        points.AddRange(ps);
							        }
						        }
					        }

					        break;
				        }
			        }
		        }
	        }
            else
            {
				return null;               
            }

            // Items that yielded no points still reach this call, so the base receives whatever
            // was gathered, possibly an empty list.
            return CreateCurve(points);
            }

        /// <summary>
        /// Same item walk as the LineStringSegmentType overload, but over ItemsChoiceType1. A null
        /// lineStringType is caught by the null-conditional check and returns null.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.LineStringType lineStringType, Geomatics.Geospatial.Converter converter)
            {
            var points = new List<Geometry.Contracts.IPoint3>();

	        if (lineStringType?.Items != null && lineStringType.ItemsElementName != null)
	        {
		        // The parallel arrays must match in length, otherwise an index would have no name,
		        // so a mismatch returns null.
		        if (lineStringType.Items.Length != lineStringType.ItemsElementName.Length)
		        {
			        return null;
		        }
		        
		        for (var i = 0; i < lineStringType.Items.Length; i++)
		        {
			        var itemType = lineStringType.ItemsElementName[i];

			        switch (itemType)
			        {
				        case V311.ItemsChoiceType1.coordinates:
				        {
					        if (lineStringType.Items[i] is V311.CoordinatesType coordinatesType)
					        {
						        if (TryGetCoordinates(coordinatesType, converter, out var p))
						        {
							        points.AddRange(p);
						        }
					        }

					        break;
				        }
				        case V311.ItemsChoiceType1.pointRep:
				        case V311.ItemsChoiceType1.pointProperty:
				        {
					        if (lineStringType.Items[i] is V311.PointPropertyType pointPropertyType && pointPropertyType.Point != null)
					        {
						        if (TryGetCoordinates(pointPropertyType.Point, converter, out var x, out var y, out var z))
						        {
							        // Point-property and pos items use the same y-then-x
							        // construction as the segment overload.
							        points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
						        }
					        }

					        break;
				        }
				        case V311.ItemsChoiceType1.pos:
				        {
					        if (lineStringType.Items[i] is V311.DirectPositionType directPositionType)
					        {
						        if (TryGetCoordinates(directPositionType, converter, out var x, out var y, out var z))
						        {
							        points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
						        }
					        }

					        break;
				        }
				        case V311.ItemsChoiceType1.posList:
				        {
					        if (lineStringType.Items[i] is V311.DirectPositionListType directPositionListType)
					        {
						        // posList items are split and grouped by the base parser using
						        // srsDimension, and the parsed points are appended.
						        var posList = directPositionListType.Text;

						        if (!string.IsNullOrEmpty(posList))
						        {
							        if (TryGetCoordinates(posList,
								        new[] { " ", Environment.NewLine, "\t" },
								        StringSplitOptions.RemoveEmptyEntries,
								        CultureInfo.InvariantCulture,
								        converter,
								        directPositionListType.srsDimension?.Trim(),
								        out var ps) && ps.Count > 0)
							        {
								        points.AddRange(ps);
							        }
						        }
					        }

					        break;
				        }
			        }
		        }
	        }
            else
            {
				// A line string without both arrays gives null instead of an empty curve.
				return null;               
            }

            return CreateCurve(points);
            }

        /// <summary>
        /// Builds one curve from a ring's member curves. Each curveMember curve is cast to
        /// AbstractCurveType and built through the curve dispatcher, and the results go to the base
        /// CreateCurve as one list. Unlike composite curves, an empty curveMember array is not
        /// rejected here and passes an empty list on.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.RingType ringType, Geomatics.Geospatial.Converter converter)
            {
            if (ringType == null)
            {
                return null;
            }

            V311.CurvePropertyType[] curveMembers;

            if (ringType.curveMember != null)
            {
                var elements = new List<Geometry.Contracts.ICurve>();
                curveMembers = ringType.curveMember;

                for (var i = 0; i < curveMembers.Length; i++)
                {
                    var v = curveMembers[i];

                    if (v._Curve != null)
                    {
                        elements.AddIfNotNull(CreateCurve((V311.AbstractCurveType)v._Curve, converter));
                    }
                }

                return CreateCurve(elements);
            }

            return null;
            }

        /// <summary>
        /// Builds a linear ring as one or more LineSegmentStrip curves joined by the base
        /// CreateCurve.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.LinearRingType linearRingType, Geomatics.Geospatial.Converter converter)
            {
            if (linearRingType == null)
            {
                return null;
            }

            // curves holds finished strips. points collects single positions from the coordinates,
            // pointProperty, pointRep and pos items across the whole loop.
            var curves = new List<Geometry.Contracts.ICurve>();
            var points = new List<Geometry.Contracts.IPoint3>();

            double x, y, z;

            if (linearRingType.Items != null && linearRingType.ItemsElementName != null)
            {
	            // A length mismatch between the parallel item arrays returns null for the whole
	            // ring.
	            if (linearRingType.Items.Length != linearRingType.ItemsElementName.Length)
	            {
		            return null;
	            }
		            
	            for (var i = 0; i < linearRingType.Items.Length; i++)
	            {
		            var itemType = linearRingType.ItemsElementName[i];

		            switch (itemType)
		            {
			            case V311.ItemsChoiceType7.coordinates:
			            {
				            if (linearRingType.Items[i] is V311.CoordinatesType coordinatesType)
				            {
					            if (TryGetCoordinates(coordinatesType, converter, out var points2))
					            {
						            points.AddRange(points2);
					            }
				            }

				            break;
			            }
			            case V311.ItemsChoiceType7.pointRep:
			            case V311.ItemsChoiceType7.pointProperty:
			            {
				            if (linearRingType.Items[i] is V311.PointPropertyType pointPropertyType 
					                && pointPropertyType.Point != null
					                && TryGetCoordinates(pointPropertyType.Point, converter, out x, out y, out z))
				            {
					            // Point items are built with y before x, matching the other
					            // builders here.
					            points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
				            }

				            break;
			            }
			            case V311.ItemsChoiceType7.pos:
			            {
				            if (linearRingType.Items[i] is V311.DirectPositionType directPositionType
					                && TryGetCoordinates(directPositionType, converter, out x, out y, out z))
				            {
					            points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
				            }

				            break;
			            }
			            case V311.ItemsChoiceType7.posList:
			            {
				            var directPositionListType = linearRingType.Items[i] as V311.DirectPositionListType;

				            var listText = directPositionListType?.Text;

				            if (string.IsNullOrEmpty(listText))
				            {
					            break;
				            }

				            if (TryGetCoordinates(listText,
					            new[] { " ", Environment.NewLine, "\t" },
					            StringSplitOptions.RemoveEmptyEntries,
					            CultureInfo.InvariantCulture,
					            converter,
					            directPositionListType.srsDimension?.Trim(),
					            out var points2) && points2.Count > 0)
				            {
					            // Each posList becomes its own strip right away, using the
					            // dimension of its first point, so it is not joined with the
					            // positions gathered from other items. Example: items pos, posList
					            // with 4 points, pos give curves = [strip of 4] and then, after
					            // the loop, a strip of the 2 pos points.
					            curves.Add(new Geometry.Shapes.LineSegmentStrip(points2, points2[0].GetDimension()));
				            }

				            break;
			            }
		            }
	            }
			}
            else
            {
				return null;                   
            }

            // Collected single positions form a strip only when there are at least two, so a lone
            // point is dropped.
            if (points.Count > 1)
            {
                curves.Add(new Geometry.Shapes.LineSegmentStrip(points, points.First().GetDimension()));
            }

            // The list may hold zero, one or several strips when it reaches the base builder.
            return CreateCurve(curves);
            }

        /// <summary>
        /// Chooses the ring builder by runtime type. Null or any other ring type returns null
        /// without logging, unlike the curve and segment dispatchers.
        /// </summary>
        private Geometry.Contracts.ICurve CreateCurve(V311.AbstractRingType abstractRingType, Geomatics.Geospatial.Converter converter)
        {
            if (abstractRingType is V311.RingType ringType)
            {
                return CreateCurve(ringType, converter);
            }

            if (abstractRingType is V311.LinearRingType linearRingType)
            {
                return CreateCurve(linearRingType, converter);
            }

            return null;
        }
        
        /// <summary>
        /// Reads one point from the single Item of an arc by center point, which is used as the
        /// center of circles.
        /// </summary>
        private Geometry.Contracts.IPoint3 CreatePoint(V311.ArcByCenterPointType arcByCenterPointType, Geomatics.Geospatial.Converter converter)
            {
            if (arcByCenterPointType == null)
            {
                return null;
            }

            // ItemElementName tells which choice Item holds. For coordinates and posList only the
            // first parsed point is used, so any extra positions are ignored.
            switch (arcByCenterPointType.ItemElementName)
            {
                case V311.ItemChoiceType1.pointProperty:
                case V311.ItemChoiceType1.pointRep:
                {
                    if (arcByCenterPointType.Item is V311.PointPropertyType pointPropertyType)
                    {
                        if (TryGetCoordinates(pointPropertyType.Point, converter, out var x, out var y, out var z))
                        {
                            // The point is built with y before x, like the point branches in the
                            // curve builders.
                            return new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ);
                        }
                    }

                    break;
                }

                case V311.ItemChoiceType1.coordinates:
                {
                    if (arcByCenterPointType.Item is V311.CoordinatesType coordinatesType)
                    {
                        if (TryGetCoordinates(coordinatesType, converter, out var points))
                        {
                            // FirstOrDefault gives null when the parse produced no points, and the
                            // caller then treats the center as missing.
                            return points.FirstOrDefault();
                        }
                    }

                    break;
                }

                case V311.ItemChoiceType1.posList:
                {
                    if (arcByCenterPointType.Item is V311.DirectPositionListType directPositionListType
                        && !string.IsNullOrEmpty(directPositionListType.Text))
                    {

                        if (TryGetCoordinates(directPositionListType.Text,
                            new[] { " ", Environment.NewLine, "\t" },
                            StringSplitOptions.RemoveEmptyEntries,
                            CultureInfo.InvariantCulture,
                            converter,
                            directPositionListType.srsDimension?.Trim(),
                            out var points))
                        {
                            return points.FirstOrDefault();
                        }
                    }

                    break;
                }

                case V311.ItemChoiceType1.pos:
                {
                    if (arcByCenterPointType.Item is V311.DirectPositionType directPositionType)
                    {
                        if (TryGetCoordinates(directPositionType, converter, out var x, out var y, out var z))
                        {
                            return new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ);
                        }
                    }

                    break;
                }
            }

            // Any other element name, or an item of the wrong runtime type, ends here with no
            // point.
            return null;
            }

        /// <summary>
        /// Gathers every position of an arc string, or of a circle passed as one, in item order.
        /// </summary>
        private List<Geometry.Contracts.IPoint3> CreatePoints(V311.ArcStringType arcStringType, Geomatics.Geospatial.Converter converter)
            {
            // Items and ItemsElementName must both exist and have the same length, otherwise null
            // is returned, which the arc and circle builders treat as failure. Items that yield no
            // points are skipped, so the returned list may be empty.
            if (arcStringType?.Items == null || arcStringType.ItemsElementName == null || arcStringType.Items.Length != arcStringType.ItemsElementName.Length)
            {
                return null;
            }

            var points = new List<Geometry.Contracts.IPoint3>();

            for (var i = 0; i < arcStringType.Items.Length; i++)
            {
                var itemType = arcStringType.ItemsElementName[i];

                switch (itemType)
                {
                    case V311.ItemsChoiceType3.coordinates:
                    {
                        if (arcStringType.Items[i] is V311.CoordinatesType coordinatesType)
                        {
                            if (TryGetCoordinates(coordinatesType, converter, out var p))
                            {
                                points.AddRange(p);
                            }
                        }

                        break;
                    }

                    case V311.ItemsChoiceType3.pointRep:
                    case V311.ItemsChoiceType3.pointProperty:
                    {
                        if (arcStringType.Items[i] is V311.PointPropertyType pointPropertyType && pointPropertyType.Point != null)
                        {
                            if (TryGetCoordinates(pointPropertyType.Point, converter, out var x, out var y, out var z))
                            {
                                // Point items use the y-then-x construction shared by the other
                                // builders.
                                points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
                            }
                        }

                        break;
                    }

                    case V311.ItemsChoiceType3.pos:
                    {
                        if (arcStringType.Items[i] is V311.DirectPositionType directPositionType)
                        {
                            if (TryGetCoordinates(directPositionType, converter, out var x,out var y, out var z))
                            {
                                points.Add(new Geometry.Shapes.Point3(y, x, z, Geometry.Contracts.DimensionKind.XYZ));
                            }
                        }

                        break;
                    }

                    case V311.ItemsChoiceType3.posList:
                    {
                        if (arcStringType.Items[i] is V311.DirectPositionListType directPositionListType)
                        {
                            if (!string.IsNullOrEmpty(directPositionListType?.Text))
                            {
                                // posList text is parsed with its trimmed srsDimension, and an
                                // empty result adds nothing.
                                if (TryGetCoordinates(directPositionListType.Text,
                                    new[] { " ", Environment.NewLine, "\t" },
                                    StringSplitOptions.RemoveEmptyEntries,
                                    CultureInfo.InvariantCulture,
                                    converter,
                                    directPositionListType.srsDimension?.Trim(),
                                    out var p) && p.Count > 0)
                                {
                                    points.AddRange(p);
                                }
                            }
                        }

                        break;
                    }
                }
            }

            return points;
            }

        /// <summary>
        /// Builds a polygon from an exterior ring and any interior rings.
        /// </summary>
        private Geometry.Shapes.Polygon CreatePolygon(V311.PolygonType polygonType, Geomatics.Geospatial.Converter converter)
            {
            if (polygonType == null)
            {
                return null;
            }

            // exterior is preferred, and outerBoundaryIs is used only when exterior or its ring is
            // null. Both are read through AbstractRingPropertyType.
            var exterior = ((V311.AbstractRingPropertyType)polygonType.exterior)?._Ring
                ?? ((V311.AbstractRingPropertyType)polygonType.outerBoundaryIs)?._Ring;

            if (exterior == null)
            {
                return null;
            }

            // A shell that cannot be built voids the whole polygon, and interior rings cannot make
            // up for it.
            var shell = CreateCurve(exterior, converter);

            if (shell == null)
            {
                return null;
            }

            // The polygon takes its dimension from the shell.
            var result = new Geometry.Shapes.Polygon(shell.GetDimension());

            // AddOuter takes a Polyline. A shell of another curve type is wrapped in a new
            // single-element Polyline of the same dimension.
            result.AddOuter(shell as Geometry.Shapes.Polyline ?? new Geometry.Shapes.Polyline(shell.GetDimension()) { shell });

            // interior is used whenever it is present, even if it is empty. innerBoundaryIs is
            // read only when interior is null.
            var interior = polygonType.interior ?? polygonType.innerBoundaryIs;

            if (interior == null)
            {
                return result;
            }

            // Holes whose ring fails to build are dropped and the polygon is still returned, and
            // each hole is wrapped in a Polyline if needed, like the shell.
            foreach (var p in interior.Select(m => CreateCurve(((V311.AbstractRingPropertyType)m)._Ring, converter)).WhereNotNull())
            {
                result.AddInner(p as Geometry.Shapes.Polyline ?? new Geometry.Shapes.Polyline(p.GetDimension()) { p });
            }

            return result;
            }

        /// <summary>
        /// Only polygon surfaces become shapes. Other surface types are logged and return null, and
        /// null input returns null without logging.
        /// </summary>
        private Geometry.Contracts.IShape CreateShape(V311.AbstractSurfaceType abstractSurfaceType, Geomatics.Geospatial.Converter converter)
            {
            if (abstractSurfaceType == null)
            {
                return null;
            }

            if (abstractSurfaceType is V311.PolygonType polygonType)
            {
                return CreatePolygon(polygonType, converter);
            }

            Logger.Info("Type of GML object is not supported", abstractSurfaceType);

            return null;
            }

        /// <summary>
        /// Reads x, y and z from a point whose Item is either a pos or a coordinates element. The
        /// outputs are preset to NaN, and a missing Item or any other item type returns false.
        /// </summary>
        private bool TryGetCoordinates(V311.PointType pointType, Geomatics.Geospatial.Converter converter, out double x, out double y, out double z)
            {
            x = y = z = double.NaN;

            if (pointType?.Item == null)
            {
	            return false;
            }

            switch (pointType.Item)
            {
	            case V311.DirectPositionType directPositionType:
	            {
		            // The pos branch returns the parser's own result without the final NaN test
		            // below.
		            return TryGetCoordinates(directPositionType, converter, out x, out y, out z);
	            }

	            case V311.CoordinatesType coordinatesType:
	            {
		            if (!TryGetCoordinates(coordinatesType, converter, out var points))
		            {
			            return false;
		            }

		            // Only the first tuple counts. With cs "," and ts " ", the text "1,2 3,4" is
		            // split into the tuples "1,2" and "3,4", and only the point from "1,2" is
		            // used.
		            var point = points.FirstOrDefault();

		            if (point == null)
		            {
			            return false;
		            }

		            x = point.GetX();
		            y = point.GetY();
		            z = point.GetZ();

		            break;
	            }
	            default:
	            {
		            return false;
	            }
            }

            // Success needs both x and y. z is not checked, so a NaN z still counts as success.
            return !double.IsNaN(x) && !double.IsNaN(y);
            }

        /// <summary>
        /// Parses a coordinates element into points, using its own decimal, cs and ts settings as
        /// separators.
        /// </summary>
        private bool TryGetCoordinates(V311.CoordinatesType coordinatesType, Geomatics.Geospatial.Converter converter, out List<Geometry.Contracts.IPoint3> points)
            {
            // The list is set first, so every early false still leaves callers a non-null, empty
            // list.
            points = new List<Geometry.Contracts.IPoint3>();

            // The decimal, cs and ts values must all be non-empty, and any missing one returns
            // false.
            var decimalSeparator = coordinatesType?.@decimal;

            if (string.IsNullOrEmpty(decimalSeparator))
            {
	            return false;
            }

            var cs = coordinatesType.cs;

            if (string.IsNullOrEmpty(cs))
            {
	            return false;
            }

            var ts = coordinatesType.ts;

            if (string.IsNullOrEmpty(ts))
            {
	            return false;
            }

            // The trimmed value is first cut into tuples on ts. For "1.5,2 3,4" with ts " ", this
            // gives "1.5,2" and "3,4".
            var tuples = coordinatesType.Value.Trim().Split(new[] { ts }, StringSplitOptions.RemoveEmptyEntries);

            for (var i = 0; i < tuples.Length; i++)
            {
	            var tuple = tuples[i];

	            // Each tuple is split on both cs and ts, and numbers use decimalSeparator as the
	            // decimal mark. A tuple that fails to parse is skipped instead of failing the
	            // whole list.
	            if (TryGetCoordinates(tuple, 
		            new[] { cs, ts }, 
		            StringSplitOptions.RemoveEmptyEntries,
		            new NumberFormatInfo { NumberDecimalSeparator = decimalSeparator },
		            converter, out var x, out var y, out var z))
	            {
		            // Unlike the single-point branches elsewhere, these points keep the parser's
		            // x, y order.
		            points.Add(new Geometry.Shapes.Point3(x, y, z, Geometry.Contracts.DimensionKind.XYZ));
	            }
            }

            // True only when at least one tuple parsed.
            return points.Count > 0;
            }
    }
}
