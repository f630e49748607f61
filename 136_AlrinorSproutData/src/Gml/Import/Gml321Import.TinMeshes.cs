/*
 * Turns parsed TIN and surface-patch records from the V321 and V330 schema types into terrain
 * features: boundaries, breaklines, quad and triangle meshes, and point lists. Each builder walks
 * the input elements, converts coordinates through the shared Converter via TryGetCoordinates or
 * CreateCurve, and skips any element that yields no usable geometry. All of them return null
 * rather than an empty collection when nothing was produced, so callers test for null. Points are
 * built as Point3(easting, northing, height), so X is easting and Y is northing, although
 * TryGetCoordinates hands them back northing first.
 */
namespace Alrinor.Sprout.Data.Gml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Dom.Features;
    using Dom.Persistence;
    using Extensions;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Geomatics.Geospatial;
    using Geomatics.Math;
    using Math;
    using Model;
    using Persistence.Contracts;
    using Utility;

    using Arc = V321.ArcType;

    using Boundary = Dom.Features.Boundary;
    using IBoundary = Dom.Features.IBoundary;

    internal sealed partial class Gml321Import : GmlImport
    {
        /// <summary>
        /// Builds trim boundaries from the polygon geometries of TIN elements that carry an element
        /// type. Curve geometries in the same elements are read by the V330 CreateBreakLines
        /// overload instead.
        /// </summary>
        private IList<IBoundary> CreateBoundaries(V330.TINType tinType, Converter converter)
        {
            if (tinType?.tinElement == null || tinType.tinElement.Length == 0)
            {
                return null;
            }

            // Elements with no elementType are dropped here, so they become neither boundaries nor
            // breaklines.
            var simpleTrianglePatchTypes = tinType.tinElement.Where(t => t.TINElement.elementType != null).ToList();
            if (simpleTrianglePatchTypes.Count == 0)
            {
                return null;
            }

            var boundaries = new List<IBoundary>();
            // The type test both filters the geometries and makes the cast in the next statement
            // valid.
            foreach (var polygonType in simpleTrianglePatchTypes.Where(t => t.TINElement.elementGeometry.AbstractGeometry is V321.PolygonType))
            {
                var polygon = this.CreatePolygon(
                    (V321.PolygonType)polygonType.TINElement.elementGeometry.AbstractGeometry,
                    converter);
                if (polygon != null)
                {
                    // Only the exact, case-sensitive text "softBreak" gives a soft boundary; any
                    // other non-null element type, for example "hardBreak" or "stopLine", becomes
                    // a hard break. Every boundary trims the outside.
                    boundaries.Add(new Boundary(polygon)
                                       {
                                           BoundaryKind = "softBreak".Equals(polygonType.TINElement.elementType)
                                                              ? BoundaryKind.SoftBreak
                                                              : BoundaryKind.HardBreak, TrimKind = BoundaryTrimKind.Outside
                                       });
                }
            }

            // An empty result is reported as null to keep the shared null-means-nothing
            // convention.
            return boundaries.Count > 0 ? boundaries : null;
        }

        /// <summary>
        /// Makes one soft-break boundary from each stop-line entry by joining its line-string
        /// segments into a single curve.
        /// </summary>
        private IList<IBoundary> CreateBoundaries(V321.TinType tinType, Converter converter)
        {
            if (tinType?.stopLines == null || tinType.stopLines.Length == 0)
            {
                return null;
            }

            var boundaries = new List<IBoundary>();
            // Entries with no segment array are skipped, and segments that CreateCurve cannot
            // convert are left out of the joined curve.
            foreach (var lineStringSegmentArrayPropertyType in tinType.stopLines.Where(p => p.LineStringSegment != null))
            {
                var curves = new List<ICurve>();
                foreach (var lineStringSegmentType in lineStringSegmentArrayPropertyType.LineStringSegment)
                {
                    curves.AddIfNotNull(this.CreateCurve(lineStringSegmentType, converter));
                }

                if (curves.Count > 0)
                {
                    // A stop line whose segments all failed to convert adds no boundary at all,
                    // rather than an empty one.
                    boundaries.Add(new Boundary(CreateCurve(curves)) { BoundaryKind = BoundaryKind.SoftBreak, TrimKind = BoundaryTrimKind.Outside });
                }
            }

            return boundaries.Count > 0 ? boundaries : null;
        }

        /// <summary>
        /// Collects breaklines from the curve-typed geometries of TIN elements that have an element
        /// type, whatever that type's value is.
        /// </summary>
        private IList<IBreakline> CreateBreakLines(V330.TINType tinType, Converter converter)
        {
            if (tinType?.tinElement == null || tinType.tinElement.Length == 0)
            {
                return null;
            }

            var simpleTrianglePatchTypes = tinType.tinElement.Where(t => t.TINElement.elementType != null).ToList();
            if (simpleTrianglePatchTypes.Count == 0)
            {
                return null;
            }

            var breaklines = new List<IBreakline>();

            // WhereNotNull removes missing geometries before OfType keeps only curves, so polygons
            // handled by CreateBoundaries are ignored here.
            foreach (var curveType in simpleTrianglePatchTypes.Select(t => t.TINElement.elementGeometry.AbstractGeometry).WhereNotNull().OfType<V321.AbstractCurveType>())
            {
                var curve = this.CreateCurve(curveType, converter);
                if (curve != null)
                {
                    breaklines.Add(new Breakline(curve));
                }
            }

            return breaklines.Count > 0 ? breaklines : null;
        }

        /// <summary>
        /// Same segment-joining walk as the stop-line overload, but over breakLines, and it yields
        /// Breakline objects instead of boundaries.
        /// </summary>
        private IList<IBreakline> CreateBreakLines(V321.TinType tinType, Converter converter)
        {
            if (tinType?.breakLines == null || tinType.breakLines.Length == 0)
            {
                return null;
            }

            var breaklines = new List<IBreakline>();
            foreach (var lineStringSegmentArrayPropertyType in tinType.breakLines.Where(p => p.LineStringSegment != null))
            {
                var curves = new List<ICurve>();
                foreach (var lineStringSegmentType in lineStringSegmentArrayPropertyType.LineStringSegment)
                {
                    curves.AddIfNotNull(this.CreateCurve(lineStringSegmentType, converter));
                }

                if (curves.Count > 0)
                {
                    breaklines.Add(new Breakline(CreateCurve(curves)));
                }
            }

            return breaklines.Count > 0 ? breaklines : null;
        }

        /// <summary>
        /// Makes one quad from each rectangle whose exterior ring gives exactly four construction
        /// vertices, then computes averaged normals.
        /// </summary>
        private QuadMesh CreateQuadMesh(IEnumerable<V321.RectangleType> rectangleTypes, Converter converter)
        {
            var mesh = new QuadMesh(DimensionKind.XYZ);
            foreach (var ring in rectangleTypes.Select(t => t.exterior?.AbstractRing).WhereNotNull())
            {
                var points = this.CreateCurve(ring, converter).GetConstructionVertices().ToList();
                // Rings with any other vertex count are skipped silently; for example, a ring that
                // repeats its first point as a fifth vertex is not used.
                if (points.Count == 4)
                {
                    mesh.Add(new Quad(points[0], points[1], points[2], points[3], points[0].GetDimension()));
                }
            }

            // The vertex count stands in for the face count here: with no quads added the mesh is
            // discarded as null.
            if (mesh.VertexCount == 0)
            {
                return null;
            }

            mesh.CalculateNormals(MeshNormalCalculationMethod.Averaged);
            return mesh;
        }

        /// <summary>
        /// Reads each triangle patch from a mix of point properties, single positions and position
        /// lists, and keeps the patch only if exactly three points result.
        /// </summary>
        private TinMesh CreateTinMesh(List<V330.SimpleTrianglePatchType> simpleTrianglePatchTypes, Converter converter)
        {
            var tin = new TinMesh(DimensionKind.XYZ);
            foreach (var p in simpleTrianglePatchTypes.Select(
                t => t.Item).WhereNotNull())
            {
                var points = new List<IPoint3>();
                // Items of a patch are added in order, so the triangle's winding follows the
                // document order of its points.
                for (var i = 0; i < p.Length; i++)
                {
                    if (p[i] is V321.PointPropertyType propertyType && propertyType.Point != null)
                    {
                        if (!TryGetCoordinates(propertyType.Point, converter, out var northing, out var easting, out var height))
                        {
                            // A coordinate that cannot be read ends the reading of this patch; the
                            // patch can still be added if it already holds three points.
                            break;
                        }

                        points.Add(new Point3(easting, northing, height, DimensionKind.XYZ));
                    }
                    else if (p[i] is V321.DirectPositionType position)
                    {
                        if (!TryGetCoordinates(position, converter, out var northing, out var easting, out var height))
                        {
                            break;
                        }

                        points.Add(new Point3(easting, northing, height, DimensionKind.XYZ));
                    }
                    else if (p[i] is V321.DirectPositionListType positionList && !string.IsNullOrEmpty(positionList.Text))
                    {
                        // A position list may be split by spaces, commas or semicolons, and its
                        // optional srsDimension is trimmed and passed on to size each tuple, so
                        // nine numbers with srsDimension 3 give three points.
                        if (!TryGetCoordinates(
                            positionList.Text,
                            new[] { " ", ",", ";" },
                            StringSplitOptions.RemoveEmptyEntries,
                            CultureInfo.InvariantCulture,
                            converter,
                            positionList.srsDimension?.Trim(),
                            out var pointsB))
                        {
                            break;
                        }

                        if (pointsB.Count > 0)
                        {
                            points.AddRange(pointsB);
                        }
                    }
                }

                // Patches with fewer or more than three points, such as a four-point ring closed
                // on its first point, are dropped.
                if (points.Count == 3)
                {
                    tin.Add(new Triangle(points[0], points[1], points[2], points[0].GetDimension()));
                }
            }

            if (tin.VertexCount == 0)
            {
                return null;
            }

            // Duplicate faces are removed before normals are averaged, so a repeated triangle does
            // not count twice in a vertex normal.
            tin.RemoveDuplicatedFaces();
            tin.CalculateNormals(MeshNormalCalculationMethod.Averaged);
            return tin;
        }

        /// <summary>
        /// Same triangle rule as the patch overload, but the vertices come from each triangle's
        /// exterior ring through CreateCurve.
        /// </summary>
        private TinMesh CreateTinMesh(IEnumerable<V321.TriangleType> triangleTypes, Converter converter)
        {
            var mesh = new TinMesh(DimensionKind.XYZ);
            foreach (var ring in triangleTypes.Select(t => t.exterior?.AbstractRing).WhereNotNull())
            {
                var points = this.CreateCurve(ring, converter).GetConstructionVertices().ToList();
                if (points.Count == 3)
                {
                    mesh.Add(new Triangle(points[0], points[1], points[2], points[0].GetDimension()));
                }
            }

            if (mesh.VertexCount == 0)
            {
                return null;
            }

            mesh.RemoveDuplicatedFaces();
            mesh.CalculateNormals(MeshNormalCalculationMethod.Averaged);
            return mesh;
        }

        private bool TryGetClothoidParameters(V321.ClothoidType clothoidType, out double radiusIn, out double radiusOut, out double length)
        {
            radiusIn = double.NaN;
            radiusOut = double.NaN;
            length = double.NaN;
            return false;
        }

        /// <summary>
        /// Gathers points from both the single pointMember list and the pointMembers array; points
        /// whose coordinates cannot be read are left out without failing the call.
        /// </summary>
        private bool TryGetPoints(V321.MultiPointType multiPointType, Converter converter, out IList<IPoint3> points)
        {
            // The list is created before the null check, so callers get an empty list rather than
            // null even when false is returned.
            points = new List<IPoint3>();
            if (multiPointType == null)
            {
                return false;
            }

            if (multiPointType.pointMember != null)
            {
                foreach (var pointType in multiPointType.pointMember.Select(t => t.Point).WhereNotNull())
                {
                    if (TryGetCoordinates(pointType, converter, out var northing, out var easting, out var height))
                    {
                        points.Add(new Point3(easting, northing, height, DimensionKind.XYZ));
                    }
                }
            }

            var pointsArray = multiPointType.pointMembers?.Point;
            if (pointsArray != null)
            {
                foreach (var pointType in pointsArray.WhereNotNull())
                {
                    if (TryGetCoordinates(pointType, converter, out var northing, out var easting, out var height))
                    {
                        points.Add(new Point3(easting, northing, height, DimensionKind.XYZ));
                    }
                }
            }

            // Success means at least one point was read, not that every member converted.
            return points.Count > 0;
        }
    }
}
