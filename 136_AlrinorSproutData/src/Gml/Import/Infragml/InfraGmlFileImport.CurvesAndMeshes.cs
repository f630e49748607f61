/*
 * Converts InfraGML geometry records into the library's curve, mesh and vertical-alignment segment
 * objects, and writes the collected lines, surfaces and technical points into a catalog operation
 * unit. Circular arcs, placements, coordinates and distances go through the GML 3.2.1 importer
 * held in gmlImport, and the Converter is passed along to each of those calls. Transition curves
 * turn curvatures into radii and choose a spiral class from the lower-cased transition type.
 * Polyface meshes map string point indices to positions and build a QuadMesh, and vertical
 * segments are built as line, parabolic or circular arc segments depending on the element choice.
 * Most missing or unrecognised input gives a null result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
    /// <summary>
    /// Imports an InfraGML file.
    /// </summary>
    internal sealed partial class InfraGmlFileImport : InfraGmlFile
    {
        /// <summary>
        /// Hands each collected line to the shared Put extension together with dataSource, so every
        /// line is stored through the same unit of work.
        /// </summary>
        private void PutLines(ICatalogOperationUnit unit)
        {
            lines.ForEach(line => Base.Extensions.Put(unit, dataSource, line));
        }

        /// <summary>
        /// Same pattern as PutLines, applied to the collected surfaces.
        /// </summary>
        private void PutSurfaces(ICatalogOperationUnit unit)
        {
            surfaces.ForEach(surface => Base.Extensions.Put(unit, dataSource, surface));
        }

        /// <summary>
        /// Same pattern as PutLines, applied to the collected technical points.
        /// </summary>
        private void PutTechnicalPoints(ICatalogOperationUnit unit)
        {
            technicalPoints.ForEach(point => Base.Extensions.Put(unit, dataSource, point));
        }

        /// <summary>
        /// Builds a horizontal circular arc by handing the inner GML arc to the GML 3.2.1 importer;
        /// returns null if the geometry, its circularArcSegment or that segment's Item is missing.
        /// </summary>
        private ICurve CreateCurve(Alignment2DHorSegmentTypeGeometryCircularArcSegment geometry, Converter converter)
        {
            if (geometry != null)
            {
                var circularArcSegment = geometry.circularArcSegment;
                if (circularArcSegment != null && circularArcSegment.Item != null)
                {
                    return ((Gml321Import)this.gmlImport).CreateCurve(circularArcSegment.Item, converter);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a transition spiral starting at the reference placement, with radii taken from
        /// the start and end curvatures and the length converted by the importer.
        /// </summary>
        private ICurve CreateCurve(TransitionCurveType transitionCurveType, Converter converter)
        {
            string str;
            if (transitionCurveType == null)
            {
                str = null;
            }
            else
            {
                str = transitionCurveType.transitionType;
            }
            if (str != null)
            {
                // Lower-casing makes the match in the switch below case-insensitive, so "Clothoid"
                // and "clothoid" select the same class.
                str = str.ToLowerInvariant();
            }
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            var referenceLocation = transitionCurveType.ReferenceLocation;
            // Without a position and start direction from the affine placement the spiral cannot
            // be placed, so a missing or unreadable placement gives null.
            if (!((Gml321Import)this.gmlImport).TryGetPositionAndDirection(referenceLocation != null ? referenceLocation.AffinePlacement : null, converter, out var item, out var unitX))
            {
                return null;
            }
            // Curvature is the inverse of radius: a curvature of 0.002 gives a radius of 500. A
            // zero or infinite curvature means a straight end, written as an infinite radius so
            // that 1 / 0 is never computed. A negative curvature gives a negative radius.
            var startCurvature = transitionCurveType.startCurvature;
            double startRadius;
            if (startCurvature == 0 || double.IsInfinity(startCurvature))
            {
                startRadius = double.PositiveInfinity;
            }
            else
            {
                startRadius = 1 / startCurvature;
            }
            var endCurvature = transitionCurveType.endCurvature;
            double endRadius;
            if (endCurvature == 0 || double.IsInfinity(endCurvature))
            {
                endRadius = double.PositiveInfinity;
            }
            else
            {
                endRadius = 1 / endCurvature;
            }
            // The length is converted by the importer, while the radii above are used as 1 /
            // curvature with no conversion.
            var length = Gml321Import.ToDistance(transitionCurveType.length, converter);
            switch (str)
            {
                // "bloss", "biquadraticparabola" and "straight" all produce a Bloss curve; every
                // spiral is built around the Z axis with the dimension of its start point.
                case "bloss":
                case "biquadraticparabola":
                case "straight":
                case "cubicSpline":
                    {
                        return new Bloss(Vector3D.UnitZ, item, unitX, startRadius, endRadius, length, item.GetDimension());
                    }
                case "clothoid":
                    {
                        return new Clothoid(Vector3D.UnitZ, item, unitX, startRadius, endRadius, length, item.GetDimension());
                    }
                // "cubicspline" produces a CubicParabola; transition types not listed here give
                // null.
                case "cubicspline":
                    {
                        return new CubicParabola(Vector3D.UnitZ, item, unitX, startRadius, endRadius, length, item.GetDimension());
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Builds a triangle/quad mesh from an indexed point list and polygons that refer to those
        /// points by their string index. Returns null if either list is missing or empty, or if no
        /// polygon resolves.
        /// </summary>
        private IMesh CreateMesh(PolyfaceMeshType polyfaceMeshType, Converter converter)
        {
            var indexedPointList = polyfaceMeshType != null ? polyfaceMeshType.indexedPointList : null;
            if (indexedPointList == null || polyfaceMeshType.indexedPointList.Length == 0)
            {
                return null;
            }
            if (polyfaceMeshType.simpleIndexedPolygonList == null || polyfaceMeshType.simpleIndexedPolygonList.Length == 0)
            {
                return null;
            }
            // Maps each point's string index to its position in point3s. A repeated index points
            // to the later point, and points with no index or unreadable coordinates are skipped.
            var strs = new Dictionary<string, int>();
            var point3s = new ChunkedCollection<IPoint3>();
            var indexedPointTypes = polyfaceMeshType.indexedPointList;
            for (var i = 0; i < indexedPointTypes.Length; i++)
            {
                var indexedPointType = indexedPointTypes[i];
                if (string.IsNullOrEmpty(indexedPointType.index))
                {
                    continue;
                }
                if (!((GmlImport)this.gmlImport).TryGetCoordinates(indexedPointType.coordinates, new string[] { " ", "\t", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries, CultureInfo.InvariantCulture, converter, out var num, out var num1, out var num2))
                {
                    continue;
                }
                strs[indexedPointType.index] = point3s.Count;
                // The first two parsed values are given to Point3 in swapped order, so the second
                // coordinate read becomes the point's first component.
                point3s.Add(new Point3(num1, num, num2, DimensionKind.XYZ));
            }
            var chunkedCollection = new ChunkedCollection<IndexedQuad>();
            foreach (var item in (
                from x in polyfaceMeshType.simpleIndexedPolygonList
                where x != null
                select x).Select(x => x.index))
            {
                // Indices are split on whitespace. Four indices give a quad and three give a
                // triangle stored as an IndexedQuad. Any other count, or any index with no
                // resolved point, drops the polygon.
                var strArrays = item.Trim().Split(new string[] { " ", "\t", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (strArrays.Length == 4
                    && strs.TryGetValue(strArrays[3], out var num3)
                    && strs.TryGetValue(strArrays[2], out var num4)
                    && strs.TryGetValue(strArrays[1], out var num5)
                    && strs.TryGetValue(strArrays[0], out var num6))
                {
                    // The indices are passed in reverse order, 3-2-1-0, which reverses the winding
                    // of the face as it appears in the file.
                    chunkedCollection.Add(new IndexedQuad(num3, num4, num5, num6));
                }
                else if (strArrays.Length == 3
                    && strs.TryGetValue(strArrays[2], out var num7)
                    && strs.TryGetValue(strArrays[1], out var num8)
                    && strs.TryGetValue(strArrays[0], out var num9))
                {
                    chunkedCollection.Add(new IndexedQuad(num7, num8, num9));
                }
            }
            if (chunkedCollection.Count == 0)
            {
                return null;
            }
            var quadMesh = new QuadMesh(DimensionKind.XYZ);
            // Adds all points and faces starting at offset 0, then computes averaged vertex
            // normals so the mesh can be shaded.
            quadMesh.Add(point3s, chunkedCollection, 0);
            quadMesh.CalculateNormals(MeshNormalCalculationMethod.Averaged);
            return quadMesh;
        }

        /// <summary>
        /// Builds a circular vertical arc whose Item must be a LengthType radius; any other Item
        /// gives null. The lefthand flag makes the radius negative, so a radius of 3000 becomes
        /// -3000, and otherwise the absolute value is kept.
        /// </summary>
        private static IVerticalCurveSegment CreateVerticalArcSegment(object alignment2DVertSegmentType, double startDistanceAlong, double horizontalLength, double startGradient, double startHeight, object converter)
        {
            double distance;
            if (!(((Alignment2DVertSegmentType)alignment2DVertSegmentType).Item is LengthType item))
            {
                return null;
            }
            else
            {
                distance = Gml321Import.ToDistance(item, (Converter)converter);
            }
            VerticalArcSegment verticalArcSegment = new VerticalArcSegment()
            {
                StartDistanceAlong = startDistanceAlong,
                HorizontalLength = horizontalLength,
                StartGradient = startGradient,
                StartHeight = startHeight,
                Radius = ((Alignment2DVertSegmentType)alignment2DVertSegmentType).lefthand ? -System.Math.Abs(distance) : System.Math.Abs(distance)
            };
            return verticalArcSegment;
        }

        /// <summary>
        /// Reads the shared segment values and then chooses the segment type from ItemElementName.
        /// A missing startDistance counts as 0 along the alignment.
        /// </summary>
        private static IVerticalCurveSegment CreateVerticalCurveSegment(object alignment2DVertSegmentType, object converter)
        {
            if (alignment2DVertSegmentType == null)
            {
                return null;
            }
            var startDistanceAlong = ((Alignment2DVertSegmentType)alignment2DVertSegmentType).startDistance != null ? Gml321Import.ToDistance(((Alignment2DVertSegmentType)alignment2DVertSegmentType).startDistance, (Converter)converter) : 0;
            var horizontalLength = Gml321Import.ToDistance(((Alignment2DVertSegmentType)alignment2DVertSegmentType).horizontalLen, (Converter)converter);
            // The gradient is stored in the file as a percentage, so 2.5 becomes a slope of 0.025.
            var startGradient = ((Alignment2DVertSegmentType)alignment2DVertSegmentType).startGradient / 100;
            var startHeight = Gml321Import.ToDistance(((Alignment2DVertSegmentType)alignment2DVertSegmentType).startConstHeightOrRadius, (Converter)converter);
            var item = ((Alignment2DVertSegmentType)alignment2DVertSegmentType).ItemElementName;
            switch (item)
            {
                // With no curve parameter the segment is a straight grade line defined by its
                // start height and gradient.
                case ItemChoiceAlignment2DVertSegmentType.undefined:
                    {
                        var verticalLineSegment = new VerticalLineSegment()
                        {
                            StartDistanceAlong = startDistanceAlong,
                            HorizontalLength = horizontalLength,
                            StartGradient = startGradient,
                            StartHeight = startHeight
                        };
                        return verticalLineSegment;
                    }
                case ItemChoiceAlignment2DVertSegmentType.constant:
                    {
                        return InfraGmlFileImport.CreateVerticalParabolicArcSegment(alignment2DVertSegmentType, startDistanceAlong, horizontalLength, startGradient, startHeight);
                    }
                case ItemChoiceAlignment2DVertSegmentType.radius:
                    {
                        return InfraGmlFileImport.CreateVerticalArcSegment(alignment2DVertSegmentType, startDistanceAlong, horizontalLength, startGradient, startHeight, converter);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Builds a parabolic vertical curve whose Item must be a boxed double used as the K value;
        /// any other Item gives null. As with arcs, lefthand makes K negative: 40 becomes -40.
        /// </summary>
        private static IVerticalCurveSegment CreateVerticalParabolicArcSegment(object alignment2DVertSegmentType, double startDistanceAlong, double horizontalLength, double startGradient, double startHeight)
        {
            if (!(((Alignment2DVertSegmentType)alignment2DVertSegmentType).Item is double))
            {
                return null;
            }
            var item = (double)((Alignment2DVertSegmentType)alignment2DVertSegmentType).Item;
            VerticalParabolicArcSegment verticalParabolicArcSegment = new VerticalParabolicArcSegment()
            {
                StartDistanceAlong = startDistanceAlong,
                HorizontalLength = horizontalLength,
                StartGradient = startGradient,
                StartHeight = startHeight,
                K = ((Alignment2DVertSegmentType)alignment2DVertSegmentType).lefthand ? -System.Math.Abs(item) : System.Math.Abs(item)
            };
            return verticalParabolicArcSegment;
        }
    }
}
