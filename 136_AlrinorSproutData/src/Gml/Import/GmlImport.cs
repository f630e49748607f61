/*
 * Turns GML coordinate text and elements into points and curves, and is the base for importers
 * that each implement the abstract per-element readers. Coordinate strings are split and parsed
 * into doubles, then either passed through an optional converter or, when there is none, read as
 * latitude and longitude according to the native coordinate system kind and the axis-order flag.
 * Those two properties are read on every parse, so they must be set before parsing starts. Parsed
 * vertices are assembled into segments, strips, polylines, arcs and circles. Circles in geographic
 * space go through a temporary transverse Mercator projection centred on the circle. Helpers also
 * scale values by a GML unit-of-measure string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.Gml.Import
{
    using NLog;

    internal abstract class GmlImport
    {
        /// <summary>
        /// Static on the base class, so one logger is shared by every derived importer.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// When true, and only on the no-converter geographic path, the first parsed ordinate is
        /// read as longitude and the second as latitude.
        /// </summary>
        private bool m_inversedWGS84AxisOrder;
        /// <summary>
        /// Decides both the reported reference system and how parsed ordinates are read when no
        /// converter is given.
        /// </summary>
        private CoordinateSystemKind m_nativeCS;

        protected GmlImport() { }

        public bool InversedWGS84AxisOrder
        {
            get { return m_inversedWGS84AxisOrder; }
            set { m_inversedWGS84AxisOrder = value; }
        }

        /// <summary>
        /// Grid, geographic, Cartesian and vertical kinds each map to a fixed system; any other
        /// kind yields Undefined.
        /// </summary>
        public CoordinateReferenceSystem NativeCoordinateReferenceSystem
        {
            get
            {
                switch (NativeCoordinateSystemKind)
                {
                    case CoordinateSystemKind.Grid: return CoordinateReferenceSystem.LocalGrid;
                    case CoordinateSystemKind.Geographic: return CoordinateReferenceSystem.WGS84;
                    case CoordinateSystemKind.Cartesian: return CoordinateReferenceSystem.WGS84Cartesian;
                    case CoordinateSystemKind.Vertical: return CoordinateReferenceSystem.Vertical;
                }
                return CoordinateReferenceSystem.Undefined;
            }
        }

        public CoordinateSystemKind NativeCoordinateSystemKind
        {
            get { return m_nativeCS; }
            set { m_nativeCS = value; }
        }

        #region Coordinates

        /// <summary>
        /// Wraps the point as a local-grid XYZ position, runs it through the provider and returns
        /// only the WGS84 ellipsoidal result. A null provider, a null point or a null conversion
        /// result all give null.
        /// </summary>
        protected static IPosition ConvertLocalGridToWGS84Ellipsoidal(ITransformationSetProvider transformationSetProvider, IPoint3 point)
        {
            if (transformationSetProvider == null ||
                point == null)
                return null;

            var transformationResult = transformationSetProvider.Convert(DataSource.UserEntered, new Position(CoordinateReferenceSystem.LocalGrid, point.GetX(), point.GetY(), point.GetZ(), DimensionKind.XYZ));
            if (transformationResult == null)
                return null;

            return transformationResult.WGS84EllipsoidalPosition;
        }

        /// <summary>
        /// Mirror of ConvertLocalGridToWGS84Ellipsoidal. The point is taken as WGS84 ellipsoidal
        /// and only the local-grid result is returned.
        /// </summary>
        protected static IPosition ConvertWGS84EllipsoidalToLocalGrid(ITransformationSetProvider transformationSetProvider, IPoint3 point)
        {
            if (transformationSetProvider == null ||
                point == null)
                return null;

            var transformationResult = transformationSetProvider.Convert(DataSource.UserEntered, new Position(CoordinateReferenceSystem.WGS84, point.GetX(), point.GetY(), point.GetZ(), DimensionKind.XYZ));
            if (transformationResult == null)
                return null;

            return transformationResult.LocalGridPosition;
        }

        /// <summary>
        /// Builds a local transverse Mercator set whose origin is the centre of the given WGS84
        /// points. Each point is converted to Cartesian, the Cartesian coordinates are averaged,
        /// and the mean is converted back to ellipsoidal. Averaging in Cartesian space and
        /// converting back gives a centre on the ellipsoid without averaging angles directly. A
        /// single point makes a round trip to itself.
        /// </summary>
        protected static ITransformationSet CreateLocalTransformationSet(ICollection<IPoint3> points)
        {
            if (points == null || points.Count == 0)
                return null;

            double sumX = 0, sumY = 0, sumZ = 0;
            int cnt = 0;
            foreach (var point in points)
            {
                // X carries latitude and Y carries longitude, the order the parse methods produce.
                // That is why Phi0 later takes X and Lambda0 takes Y.
                var wgs84 = new Position(CoordinateReferenceSystem.WGS84, point.GetX(), point.GetY(), point.GetZ(), DimensionKind.XYZ);
                // Points whose conversion fails are skipped and are not counted, so they do not
                // pull the mean.
                if (wgs84.ConvertWGS84EllipsoidalToCartesian())
                {
                    sumX += wgs84.GetX();
                    sumY += wgs84.GetY();
                    sumZ += wgs84.GetZ();
                    ++cnt;
                }
            }

            // If every point failed, dividing by cnt would give a NaN centre, so no set is built.
            if (cnt == 0)
                return null;

            var wgs84Cart = new Position(CoordinateReferenceSystem.WGS84Cartesian, sumX / cnt, sumY / cnt, sumZ / cnt, DimensionKind.XYZ);
            if (!wgs84Cart.ConvertWGS84CartesianToEllipsoidal())
                return null;

            // With zero false easting and northing and a scale of 1, the centre projects to grid
            // origin (0, 0).
            var projParam = new TransverseMercator
                                {
                                    FalseE = 0,
                                    FalseN = 0,
                                    Scale = 1,
                                    Phi0 = wgs84Cart.GetX(),
                                    Lambda0 = wgs84Cart.GetY(),
                                    ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
                                };

            var projection = new Projection
                                {
                                    ProjectionParam = projParam
                                };

            return new TransformationSet
                       {
                           TransformationSetKind = TransformationSetKind.Local,
                           Ellipsoid = Ellipsoid.WGS84Ellipsoid,
                           Projection = projection
                       };
        }

        /// <summary>
        /// Parses one coordinate tuple along one of three paths. With a converter, a missing Z is
        /// sent as 0 but z is only filled if the text had a Z. For a geodetic target, latitude
        /// comes from the converted Y and longitude from the converted X. Without a converter only
        /// the geographic kind assigns x and y, and z stays NaN there. Any other kind leaves x and
        /// y NaN, so the method returns false.
        /// </summary>
        internal bool TryGetCoordinates(string value, string[] separator, StringSplitOptions options, IFormatProvider formatProvider, Converter converter, out double x, out double y, out double z)
        {
            double valueX, valueY, valueZ;

            x = double.NaN;
            y = double.NaN;
            z = double.NaN;

            if (!TryGetOrdinates(value, separator, options, formatProvider, out valueX, out valueY, out valueZ))
                return false;

            if (converter != null)
            {
                IPoint3 point3;
                if (!converter.TryConvert(new Point3(valueX, valueY, !double.IsNaN(valueZ) ? valueZ : 0, DimensionKind.XYZ), Direction.Forward, out point3))
                    return false;

                x = converter.IsTargetGeodetic ? point3.GetY().ToLatitude(AngularUnit.DecimalDegrees) : point3.GetX();
                y = converter.IsTargetGeodetic ? point3.GetX().ToLongitude(AngularUnit.DecimalDegrees) : point3.GetY();
                if (!double.IsNaN(valueZ))
                    z = point3.GetZ();
            }
            else if (NativeCoordinateSystemKind == CoordinateSystemKind.Geographic)
            {
                // Example: with the flag set, "4.3 52.1" gives x = 52.1 as latitude and y = 4.3 as
                // longitude, both read as decimal degrees. Without the flag, "52.1 4.3" gives the
                // same result.
                x = InversedWGS84AxisOrder ? valueY.ToLatitude(AngularUnit.DecimalDegrees) : valueX.ToLatitude(AngularUnit.DecimalDegrees);
                y = InversedWGS84AxisOrder ? valueX.ToLongitude(AngularUnit.DecimalDegrees) : valueY.ToLongitude(AngularUnit.DecimalDegrees);
            }

            // Success needs both horizontal values; z may stay NaN.
            if (double.IsNaN(x))
                return false;
            return !double.IsNaN(y);
        }

        #endregion

        /// <summary>
        /// No curves gives null, one curve is returned as is, and several are wrapped in a Polyline
        /// taking the first curve's dimension. A null collection throws.
        /// </summary>
        protected static ICurve CreateCurve(IReadOnlyCollection<ICurve> curves)
        {
            switch (curves.Count)
            {
                case 0: return null;
                case 1: return curves.FirstOrDefault();
                default: return new Polyline(curves, curves.FirstOrDefault().GetDimension());
            }
        }

        /// <summary>
        /// Fewer than two vertices cannot form a curve. Two vertices give a LineSegment and three
        /// or more give a LineSegmentStrip. The dimension is taken from the first vertex.
        /// </summary>
        protected static ICurve CreateCurve(IReadOnlyList<IPoint3> vertices)
        {
            if (vertices.Count < 2)
                return null;

            if (vertices.Count == 2)
                return new LineSegment(vertices[0], vertices[1], vertices[0].GetDimension());

            return new LineSegmentStrip(vertices, vertices[0].GetDimension());
        }

        /// <summary>
        /// Reads the first two tokens as x and y and an optional third as z; further tokens are
        /// ignored. Example: "1.5 2.5" yields x = 1.5, y = 2.5, z = NaN and returns true, while
        /// "1.5" alone returns false. Because NumberStyles.Any allows thousands separators, "1,000"
        /// parses as 1000 under a provider whose group separator is a comma.
        /// </summary>
        protected static bool TryGetOrdinates(string value, string[] separator, StringSplitOptions options, IFormatProvider formatProvider, out double x, out double y, out double z)
        {
            x = double.NaN;
            y = double.NaN;
            z = double.NaN;

            if (string.IsNullOrEmpty(value) ||
                separator == null ||
                formatProvider == null)
                return false;

            var splittedValues = value.Trim().Split(separator, options);
            if (splittedValues.Length > 1)
            {
                // A token that fails to parse resets the value to NaN, which the final check turns
                // into false.
                if (!double.TryParse(splittedValues[0], NumberStyles.Any, formatProvider, out x))
                    x = double.NaN;
                if (!double.TryParse(splittedValues[1], NumberStyles.Any, formatProvider, out y))
                    y = double.NaN;
            }
            if (splittedValues.Length > 2)
            {
                if (!double.TryParse(splittedValues[2], NumberStyles.Any, formatProvider, out z))
                    z = double.NaN;
            }

            return !double.IsNaN(x) && !double.IsNaN(y);
        }

        /// <summary>
        /// Builds an arc in a plane with +Z as its normal. The sweep is Angle.RelativeDifference of
        /// the start and end angles. Only NaN arguments are rejected here; a zero or infinite
        /// radius is not.
        /// </summary>
        protected ICurve CreateArc(IPoint3 centerPoint, double radius, double startAngle, double endAngle)
        {
            if (centerPoint == null ||
                double.IsNaN(radius) ||
                double.IsNaN(startAngle) ||
                double.IsNaN(endAngle))
                return null;

            return new Arc(Vector3D.UnitZ,
                           centerPoint,
                           radius,
                           startAngle,
                           Alrinor.Sprout.Math.Units.Angle.RelativeDifference(startAngle, endAngle),
                           DimensionKind.XYZ);
        }

        /// <summary>
        /// Three-point arc using the start point's dimension. CreateCircle passes the same point as
        /// start and end.
        /// </summary>
        protected ICurve CreateArc(IPoint3 startPoint, IPoint3 midPoint, IPoint3 endPoint)
        {
            if (startPoint == null ||
                midPoint == null ||
                endPoint == null)
                return null;

            return new Arc(startPoint, midPoint, endPoint, startPoint.GetDimension());
        }

        /// <summary>
        /// Arc from chord endpoints and a bulge in the plane given by normal. A NaN normal or bulge
        /// gives null.
        /// </summary>
        protected ICurve CreateArc(Vector3D normal, IPoint3 startPoint, IPoint3 endPoint, double bulge)
        {
            if (normal.IsNaN ||
                startPoint == null ||
                endPoint == null ||
                double.IsNaN(bulge))
                return null;

            return new Arc(normal, startPoint, endPoint, bulge, startPoint.GetDimension());
        }

        /// <summary>
        /// Rejects NaN, infinite and near-zero radii. Only the geographic and grid kinds produce a
        /// circle; any other kind gives null.
        /// </summary>
        protected ICurve CreateCircle(IPoint3 centerPoint, double radius)
        {
            if (centerPoint == null)
                return null;

            if (double.IsNaN(radius) ||
                double.IsInfinity(radius) ||
                MathPrecision.AlmostZero(radius))
                return null;

            var nativeCSKind = NativeCoordinateSystemKind;
            switch (nativeCSKind)
            {
                case CoordinateSystemKind.Geographic:
                    // A local projection centred on the circle's centre is used for the
                    // conversions below.
                    var transformationSetProvider = CreateLocalTransformationSetProvider(new List<IPoint3> { centerPoint });
                    if (transformationSetProvider == null)
                        return null;

                    // Only the success of this conversion matters; its result is not kept.
                    if (ConvertWGS84EllipsoidalToLocalGrid(transformationSetProvider, centerPoint) == null)
                        return null;

                    var newPoint1 = new Point3(centerPoint.GetX() - radius, centerPoint.GetY(), centerPoint.GetZ(), DimensionKind.XYZ);
                    var newPoint2 = new Point3(centerPoint.GetX(), centerPoint.GetY() + radius, centerPoint.GetZ(), DimensionKind.XYZ);
                    // The two offset points are treated as local-grid positions and converted back
                    // to WGS84 for the arc.
                    var geo1 = ConvertLocalGridToWGS84Ellipsoidal(transformationSetProvider, newPoint1);
                    var geo2 = ConvertLocalGridToWGS84Ellipsoidal(transformationSetProvider, newPoint2);
                    var circle = CreateArc(geo1, geo2, geo1);
                    // The provider is disposed only after both conversions are finished.
                    transformationSetProvider.Dispose();
                    return circle;

                case CoordinateSystemKind.Grid:
                    // Example: centre (100, 200) with radius 10 gives (90, 200) and (100, 210).
                    // The arc then runs from (90, 200) through (100, 210) and ends on (90, 200)
                    // again.
                    newPoint1 = new Point3(centerPoint.GetX() - radius, centerPoint.GetY(), centerPoint.GetZ(), DimensionKind.XYZ);
                    newPoint2 = new Point3(centerPoint.GetX(), centerPoint.GetY() + radius, centerPoint.GetZ(), DimensionKind.XYZ);
                    return CreateArc(newPoint1, newPoint2, newPoint1);

            }
            return null;
        }

        /// <summary>
        /// Parses a whole coordinate list. The dimension string "1", "2" or "3" selects
        /// height-only, XY or XYZ parsing; null, unparsable or other values keep XY. points is
        /// always replaced with a new list, empty rather than null on failure. The method succeeds
        /// if at least one point was parsed. The list parsers stop at the first bad token, so
        /// points can hold only the leading valid part.
        /// </summary>
        protected bool TryGetCoordinates(string value, string[] separator, StringSplitOptions options, IFormatProvider formatProvider, Converter converter, string dimension, out List<IPoint3> points)
        {
            var result = 0;
            points = new List<IPoint3>();
            if (string.IsNullOrEmpty(value))
                return false;
            if (separator == null ||
                formatProvider == null)
                return false;

            var dm = DimensionKind.XY;
            if (!string.IsNullOrEmpty(dimension) &&
                int.TryParse(dimension, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                switch (result)
                {
                    case 1: dm = DimensionKind.Z; break;
                    case 2: dm = DimensionKind.XY; break;
                    case 3: dm = DimensionKind.XYZ; break;
                }
            }

            switch (dm)
            {
                case DimensionKind.XY: points.AddRange(ParsePntList2D(value, separator, options, formatProvider, converter)); break;
                case DimensionKind.XYZ: points.AddRange(ParsePntList3D(value, separator, options, formatProvider, converter)); break;
                case DimensionKind.Z: points.AddRange(ParsePntList1D(value, separator, options, formatProvider, converter)); break;
            }
            return points.Count > 0;
        }

        /// <summary>
        /// Each token is one height. With a converter, (0, 0, z) is converted and only the
        /// converted Z is kept. The yielded points have NaN X and Y and kind Z. Parsing stops at
        /// the first token that fails to parse or convert.
        /// </summary>
        private IEnumerable<IPoint3> ParsePntList1D(string value, string[] separator, StringSplitOptions options, IFormatProvider formatProvider, Converter converter)
        {
            double z;
            if (string.IsNullOrEmpty(value))
                yield break;

            var splittedValues = value.Trim().Split(separator, options);

            foreach (var svj in splittedValues)
            {
                if (!double.TryParse(svj, NumberStyles.Any, formatProvider, out z))
                    yield break;

                if (converter != null)
                {
                    IPoint3 targetValue;
                    if (!converter.TryConvert(new Point3(0, 0, z, DimensionKind.XYZ), Direction.Forward, out targetValue))
                        yield break;
                    z = targetValue.GetZ();
                }

                yield return new Point3(double.NaN, double.NaN, z, DimensionKind.Z);
            }
        }

        /// <summary>
        /// Needs an even token count and reads tokens in pairs; an odd count yields nothing at all.
        /// Output order differs by path. A geodetic converter gives latitude from target Y and
        /// longitude from target X. A non-geodetic converter, or a non-geographic kind with no
        /// converter, stores (second, first). Example: grid text "10 20 30 40" yields (20, 10) and
        /// (40, 30).
        /// </summary>
        private IEnumerable<IPoint3> ParsePntList2D(string value, string[] separator, StringSplitOptions options, IFormatProvider formatProvider, Converter converter)
        {
            double x, y;

            if (string.IsNullOrEmpty(value))
                yield break;

            var splittedValues = value.Trim().Split(separator, options);

            if (splittedValues.Length % 2 == 0)
            {
                int set = 0;
                while (set < splittedValues.Length)
                {
                    if (!double.TryParse(splittedValues[set++], NumberStyles.Any, formatProvider, out x))
                        yield break;
                    if (!double.TryParse(splittedValues[set++], NumberStyles.Any, formatProvider, out y))
                        yield break;

                    if (converter != null)
                    {
                        IPoint3 targetValue;
                        if (!converter.TryConvert(new Point3(x, y, 0, DimensionKind.XYZ), Direction.Forward, out targetValue))
                            yield break;

                        if (converter.IsTargetGeodetic)
                            yield return new Point3(((IPoint2)(targetValue)).GetY().ToLatitude(AngularUnit.DecimalDegrees), ((IPoint2)(targetValue)).GetX().ToLongitude(AngularUnit.DecimalDegrees), double.NaN, DimensionKind.XY);
                        else
                            yield return new Point3(((IPoint2)(targetValue)).GetY(), ((IPoint2)(targetValue)).GetX(), double.NaN, DimensionKind.XY);
                    }
                    else if (NativeCoordinateSystemKind == CoordinateSystemKind.Geographic)
                    {
                        yield return new Point3(InversedWGS84AxisOrder ? y.ToLatitude(AngularUnit.DecimalDegrees) : x.ToLatitude(AngularUnit.DecimalDegrees),
                                                InversedWGS84AxisOrder ? x.ToLongitude(AngularUnit.DecimalDegrees) : y.ToLongitude(AngularUnit.DecimalDegrees),
                                                double.NaN,
                                                DimensionKind.XY);
                    }
                    else
                    {
                        yield return new Point3(y, x, double.NaN, DimensionKind.XY);
                    }
                }
            }
        }

        /// <summary>
        /// Needs a token count divisible by three, otherwise nothing is yielded. Triples follow the
        /// same horizontal ordering as ParsePntList2D, with Z carried through and each point marked
        /// XYH. With a converter, Z is replaced by the converted Z unless the parsed value is NaN.
        /// </summary>
        private IEnumerable<IPoint3> ParsePntList3D(string value, string[] separator, StringSplitOptions options, IFormatProvider formatProvider, Converter converter)
        {
            double x, y, z;

            if (string.IsNullOrEmpty(value))
                yield break;

            var splittedValues = value.Trim().Split(separator, options);
            if (splittedValues.Length % 3 != 0)
                yield break;

            var result = 0;
            while (result < splittedValues.Length)
            {
                if (!double.TryParse(splittedValues[result++], NumberStyles.Any, formatProvider, out x))
                    yield break;
                if (!double.TryParse(splittedValues[result++], NumberStyles.Any, formatProvider, out y))
                    yield break;
                if (!double.TryParse(splittedValues[result++], NumberStyles.Any, formatProvider, out z))
                    yield break;

                if (converter != null)
                {
                    IPoint3 targetValue;
                    if (!converter.TryConvert(new Point3(x, y, !double.IsNaN(z) ? z : 0, DimensionKind.XYZ), Direction.Forward, out targetValue))
                        yield break;
                    x = converter.IsTargetGeodetic ? ((IPoint2)(targetValue)).GetY().ToLatitude(AngularUnit.DecimalDegrees) : ((IPoint2)(targetValue)).GetY();
                    y = converter.IsTargetGeodetic ? ((IPoint2)(targetValue)).GetX().ToLongitude(AngularUnit.DecimalDegrees) : ((IPoint2)(targetValue)).GetX();
                    if (!double.IsNaN(z))
                        z = targetValue.GetZ();
                    yield return new Point3(x, y, z, DimensionKind.XYH);
                }
                else if (NativeCoordinateSystemKind == CoordinateSystemKind.Geographic)
                {
                    yield return new Point3(InversedWGS84AxisOrder ? y.ToLatitude(AngularUnit.DecimalDegrees) : x.ToLatitude(AngularUnit.DecimalDegrees),
                                            InversedWGS84AxisOrder ? x.ToLongitude(AngularUnit.DecimalDegrees) : y.ToLongitude(AngularUnit.DecimalDegrees),
                                            z,
                                            DimensionKind.XYH);
                }
                else
                {
                    yield return new Point3(y, x, z, DimensionKind.XYH);
                }
            }
        }

        /// <summary>
        /// Deserializes the element into T and lets func build the curve, passing the converter
        /// through unchanged. It returns false when deserialization fails, func returns null or
        /// either step throws, because any exception is caught.
        /// </summary>
        protected bool TryGetCurve<T>(XElement gmlElement, Converter converter, Func<T, Converter, ICurve> func, out ICurve curve)
        {
            curve = null;
            if (gmlElement == null ||
                func == null)
                return false;
            try
            {
                T gmlTypeInstance;
                if (Serializer.Deserialize(gmlElement, out gmlTypeInstance))
                {
                    curve = func(gmlTypeInstance, converter);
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
        /// Derived importers supply these readers. Each takes the element and an optional
        /// converter, returns a success flag and gives the geometry through its out parameter.
        /// </summary>
        internal abstract bool TryGetCoordinates(XElement gmlElement, Converter converter, out double x, out double y, out double z);
        internal abstract bool TryGetCurveFromArc(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromArcString(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromCircle(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromCircleByCenterPoint(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromCompositeCurve(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromCurve(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromLinearRing(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromLineString(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromLineStringSegment(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromMultiCurve(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromMultiLineString(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetCurveFromRing(XElement gmlElement, Converter converter, out ICurve curve);
        internal abstract bool TryGetMultiShape(XElement gmlElement, Converter converter, out IList<IShape> shapes);
        internal abstract bool TryGetPoints(XElement gmlElement, Converter converter, out IList<IPoint3> points);
        internal abstract bool TryGetPolygon(XElement gmlElement, Converter converter, out Polygon polygon);
        internal abstract bool TryGetPolygons(XElement gmlElement, Converter converter, out IList<IShape> polygons);

        /// <summary>
        /// Wraps the centred local set in a provider with the DefaultHeight flag. It returns null
        /// when no set could be built. The caller owns the returned provider and disposes it, as
        /// CreateCircle does.
        /// </summary>
        protected static ITransformationSetProvider CreateLocalTransformationSetProvider(ICollection<IPoint3> points)
        {
            var ts = CreateLocalTransformationSet(points);
            if (ts == null)
                return null;
            ts.TransformationSetFlags = TransformationSetFlags.DefaultHeight;

            return new TransformationSetProvider(new[] { ts });
        }

        /// <summary>
        /// The unit string is trimmed and compared case-insensitively. A NaN value or a missing
        /// unit returns the value unchanged, and an unknown unit returns NaN. A non-string
        /// identifier throws InvalidCastException at the cast. Nautical miles are scaled by 1852
        /// metres each, so "NMILE" with 2 becomes 3704 metres.
        /// </summary>
        protected static double ToDistance(double value, object uomIdentifier)
        {
            var uom = uomIdentifier != null ? ((string)uomIdentifier).Trim() : null;
            if (double.IsNaN(value) ||
                string.IsNullOrEmpty(uom))
                return value;

            switch (uom.ToLowerInvariant())
            {
                case "m": return value.ToDistance(LinearUnit.Meter);
                case "km": return value.ToDistance(LinearUnit.Kilometer);
                case "ft": return value.ToDistance(LinearUnit.Foot);
                case "us_ft": return value.ToDistance(LinearUnit.UsSurveyFoot);
                case "mile": return value.ToDistance(LinearUnit.Mile);
                case "nmile": return (value * 1852.0).ToDistance(LinearUnit.Meter);
                default: break;
            }

            return double.NaN;
        }

        /// <summary>
        /// Follows the same rules as ToDistance, but only "deg" and "grad" are recognised. Any
        /// other unit yields NaN.
        /// </summary>
        protected static double ToAngle(double value, object uomIdentifier)
        {
            var uom = uomIdentifier != null ? ((string)uomIdentifier).Trim() : null;
            if (double.IsNaN(value) ||
                string.IsNullOrEmpty(uom))
                return value;

            switch (uom.ToLowerInvariant())
            {
                case "deg": return value.ToAngle(AngularUnit.DecimalDegrees);
                case "grad": return value.ToAngle(AngularUnit.Grads);
                default: break;
            }

            return double.NaN;
        }
    }
}
