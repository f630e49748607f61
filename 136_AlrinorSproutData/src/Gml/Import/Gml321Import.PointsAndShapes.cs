/*
 * Turns parsed GML 3.2.1 geometry objects into the program's point, polygon, position and shape
 * types, with an optional Converter passed down to the coordinate parsers. The arc-string point
 * builders and the surface and polygon builders gather raw coordinates through the
 * TryGetCoordinates overloads. Those overloads either parse text directly or pass a
 * whitespace-split string to a general parser. Positions are tagged with WGS84 when the converter
 * targets a geodetic system, otherwise with the native reference system, and are dropped when
 * neither applies. Input that is missing or cannot be read is skipped or yields null or false
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Xml.Linq;

namespace Alrinor.Sprout.Data.Gml.Import;

internal sealed partial class Gml321Import : GmlImport
{
    #region CreatePoints

    /// <summary>
    /// Returns null when the items and their element names are missing or differ in length, because
    /// the two arrays are read in step by index. Any other input returns a list, which may be
    /// empty.
    /// </summary>
    internal List<IPoint3> CreatePoints(ArcStringType arcStringType, Converter converter)
    {
        if (arcStringType?.Items == null || 
            arcStringType.ItemsElementName == null || 
            arcStringType.Items.Length != arcStringType.ItemsElementName.Length)
            return null;
        List<IPoint3> pointList = new List<IPoint3>();
        for (var index = 0; index < arcStringType.Items.Length; ++index)
        {
            // Names with no case here are ignored. An item that fails its type check or parse is
            // skipped with continue, so one bad item does not discard the rest of the arc.
            switch (arcStringType.ItemsElementName[index])
            {
                case ItemsChoiceType2.coordinates:
                    if (!(arcStringType.Items[index] is CoordinatesType items1) ||
                        !TryGetCoordinates(items1, converter, out var points))
                        continue;
                    pointList.AddRange(points);
                    break;
                case ItemsChoiceType2.pointProperty:
                case ItemsChoiceType2.pointRep:
                    if (!(arcStringType.Items[index] is PointPropertyType items2) || items2.Point == null ||
                        !TryGetCoordinates(items2.Point, converter, out var x1, out var y1, out var z1))
                        continue;
                    // The single-point branches build Point3 with the parsed y first and x second,
                    // while the coordinates and posList branches add points as their parsers
                    // return them.
                    pointList.Add(new Point3(y1, x1, z1));
                    break;
                case ItemsChoiceType2.pos:
                    if (!(arcStringType.Items[index] is DirectPositionType items3) ||
                        !TryGetCoordinates(items3, converter, out var x2, out var y2, out var z2))
                        continue;
                    pointList.Add(new Point3(y2, x2, z2));
                    break;
                case ItemsChoiceType2.posList:
                    if (!(arcStringType.Items[index] is DirectPositionListType items4) ||
                        string.IsNullOrEmpty(items4.Text) ||
                        !TryGetCoordinates(items4.Text, new[] { " ", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries,
                            CultureInfo.InvariantCulture, converter, items4.srsDimension?.Trim(), out var posListPoints) ||
                        posListPoints.Count <= 0)
                        continue;
                    pointList.AddRange(posListPoints);
                    break;
            }
        }
        return pointList;
    }

    /// <summary>
    /// Does the same work as the ArcStringType overload, with cases taken from ItemsChoiceType3
    /// instead of ItemsChoiceType2.
    /// </summary>
    internal List<IPoint3> CreatePoints(ArcStringByBulgeType arcStringByBulgeType, Converter converter)
    {
        if (arcStringByBulgeType?.Items == null ||
            arcStringByBulgeType.ItemsElementName == null ||
            arcStringByBulgeType.Items.Length != arcStringByBulgeType.ItemsElementName.Length)
            return null;
        List<IPoint3> pointList = new List<IPoint3>();
        for (var index = 0; index < arcStringByBulgeType.Items.Length; ++index)
        {
            switch (arcStringByBulgeType.ItemsElementName[index])
            {
                case ItemsChoiceType3.coordinates:
                    if (!(arcStringByBulgeType.Items[index] is CoordinatesType items1) ||
                        !TryGetCoordinates(items1, converter, out var points))
                        continue;
                    pointList.AddRange(points);
                    break;
                case ItemsChoiceType3.pointProperty:
                case ItemsChoiceType3.pointRep:
                    if (!(arcStringByBulgeType.Items[index] is PointPropertyType items2) || items2.Point == null ||
                        !TryGetCoordinates(items2.Point, converter, out var x1, out var y1, out var z1))
                        continue;
                    // As in the ArcStringType overload, the parsed y is passed first and x second.
                    pointList.Add(new Point3(y1, x1, z1));
                    break;
                case ItemsChoiceType3.pos:
                    if (!(arcStringByBulgeType.Items[index] is DirectPositionType items3) ||
                        !TryGetCoordinates(items3, converter, out var x2, out var y2, out var z2))
                        continue;
                    pointList.Add(new Point3(y2, x2, z2));
                    break;
                case ItemsChoiceType3.posList:
                    if (!(arcStringByBulgeType.Items[index] is DirectPositionListType items4) ||
                        string.IsNullOrEmpty(items4.Text) ||
                        !TryGetCoordinates(items4.Text, new[] { " ", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries,
                            CultureInfo.InvariantCulture, converter, items4.srsDimension?.Trim(), out var posListPoints) ||
                        posListPoints.Count <= 0)
                        continue;
                    pointList.AddRange(posListPoints);
                    break;
            }
        }
        return pointList;
    }

    #endregion
    #region CreatePolygon

    /// <summary>
    /// Returns null when the exterior ring is absent or CreateCurve cannot build it. Interior rings
    /// are optional.
    /// </summary>
    internal Polygon CreatePolygon(PolygonType polygonType, Converter converter)
    {
        if (polygonType?.exterior?.AbstractRing == null)
            return null;

        var result = CreateCurve(polygonType.exterior.AbstractRing, converter);
        if (result == null)
            return null;
        // The polygon takes its dimension from the exterior curve, and interior rings are added
        // without checking their own dimension against it.
        var polygon = new Polygon(result.GetDimension());
        // A ring that is not already a Polyline is rebuilt from its points.
        polygon.AddOuter(result is Polyline polyline ? polyline : new Polyline(result.GetConstructionVertices(), result.GetDimension()));

        if (polygonType.interior == null)
            return polygon;

        // Interior rings that CreateCurve cannot build are dropped by WhereNotNull, so the polygon
        // keeps its outer ring and the holes that did parse.
        foreach (var curve in polygonType.interior
                     .Select(n => CreateCurve(n.AbstractRing, converter))
                     .WhereNotNull())
        {
            var interior = curve is Polyline pLine ? pLine : new Polyline(curve.GetConstructionVertices(), curve.GetDimension());
            polygon.AddInner(interior);
        }
        return polygon;
    }

    #endregion
    #region CreatePosition

    /// <summary>
    /// A geodetic target takes priority, and the point is tagged WGS84. Without one, the native
    /// reference system is used if its kind is defined, and otherwise the parsed point is
    /// discarded.
    /// </summary>
    internal IPosition CreatePosition(PointType pointType, Converter converter)
    {
        if (!TryGetCoordinates(pointType, converter, out var x, out var y, out var z))
            return null;
        if (converter != null && converter.IsTargetGeodetic)
            return new Position(CoordinateReferenceSystem.WGS84, x, y, z);
        if (NativeCoordinateSystemKind != CoordinateSystemKind.Undefined)
            return new Position(NativeCoordinateReferenceSystem, x, y, z);
        return null;
    }

    #endregion
    #region CreatePositions

    internal IList<IPosition> CreatePositions(MultiPointType multiPointType, Converter converter)
    {
        if (multiPointType == null || !TryGetPoints(multiPointType, converter, out var points))
            return null;
        List<IPosition> positionList = new List<IPosition>();
        foreach (IPoint3 shape in points)
        {
            // The two checks are independent. When the converter targets a geodetic system and the
            // native kind is defined, each point adds two positions, one per reference system.
            if (converter != null && converter.IsTargetGeodetic)
                positionList.Add(new Position(CoordinateReferenceSystem.WGS84, shape));
            if (NativeCoordinateSystemKind != CoordinateSystemKind.Undefined)
                positionList.Add(new Position(NativeCoordinateReferenceSystem, shape));
        }
        // When neither check holds, the result is an empty list rather than null.
        return positionList;
    }

    #endregion
    #region CreateShape
    
    /// <summary>
    /// Only PolygonType is converted. Any other surface type is logged at info level and yields
    /// null.
    /// </summary>
    internal IShape CreateShape(AbstractSurfaceType abstractSurfaceType, Converter converter)
    {
        if (abstractSurfaceType == null)
            return null;
        if (abstractSurfaceType is PolygonType polygonType)
            return CreatePolygon(polygonType, converter);
        Logger.Info<AbstractSurfaceType>("unsupported geometry: {AbstractSurfaceType}", abstractSurfaceType);
        return null;
    }

    #endregion
    #region TryGetCoordinates

    /// <summary>
    /// Reads the position's text as whitespace-separated invariant-culture numbers. A null position
    /// sets all three outputs to NaN and returns false.
    /// </summary>
    internal bool TryGetCoordinates(DirectPositionType directPositionType, Converter converter, out double x, out double y, out double z)
    {
        if (directPositionType == null)
        {
            x = y = z = double.NaN;
            return false;
        }
        return TryGetCoordinates(directPositionType.Value, new string[3]
        {
            " ",
            "\n",
            "\r"
        }, StringSplitOptions.RemoveEmptyEntries, CultureInfo.InvariantCulture, converter, out x, out y, out z);
    }

    /// <summary>
    /// Deserializes the element as a gml Point first. Both a failed deserialize and any exception
    /// return false with all outputs left as NaN.
    /// </summary>
    internal override bool TryGetCoordinates(XElement gmlElement, Converter converter, out double x, out double y, out double z)
    {
        x = y = z = double.NaN;
        try
        {
            if (!Serializer.Deserialize(gmlElement, out PointType result))
                return false;
            return TryGetCoordinates(result, converter, out x, out y, out z);
        }
        catch (Exception)
        {
            return false;
        }
    }

    internal bool TryGetCoordinates(PointType pointType, Converter converter, out double x, out double y, out double z)
    {
        // Outputs start as NaN so every false return leaves them defined.
        x = y = z = double.NaN;
        if (pointType == null)
            return false;
        switch (pointType.Item)
        {
            case CoordinatesType items1:
                if (!TryGetCoordinates(items1, converter, out var points))
                    return false;
                // Only the first parsed tuple is used. Any further tuples in the coordinates text
                // are ignored.
                IPoint3 shape = points.FirstOrDefault();
                if (shape == null)
                    return false;
                x = shape.GetX();
                y = shape.GetY();
                z = shape.GetZ();
                // Success needs only x and y to be numbers. A two-value tuple still succeeds, and
                // z keeps whatever value the parser returned.
                return !double.IsNaN(x) && !double.IsNaN(y);
            case DirectPositionType items2:
                return TryGetCoordinates(items2, converter, out x, out y, out z);
            default:
                return false;
        }
    }

    /// <summary>
    /// The points list is always created, even on failure. Returns false when the decimal,
    /// coordinate or tuple separator is empty.
    /// </summary>
    internal bool TryGetCoordinates(CoordinatesType coordinatesType, Converter converter, out List<IPoint3> points)
    {
        points = new List<IPoint3>();
        if (string.IsNullOrEmpty(coordinatesType?.@decimal) ||
            string.IsNullOrEmpty(coordinatesType.cs) ||
            string.IsNullOrEmpty(coordinatesType.ts))
            return false;
        // Tuples are split on ts. For example, with cs ",", ts " " and decimal "." the text
        // "1.5,2.5 3,4" gives the tuples "1.5,2.5" and "3,4".
        string[] strArray = coordinatesType.Value.Trim().Split(new[] { coordinatesType.ts }, StringSplitOptions.RemoveEmptyEntries);
        for (var index = 0; index < strArray.Length; ++index)
        {
            string coordinates = strArray[index];
            // Each tuple is split again on cs, and also on ts, using a NumberFormatInfo whose
            // decimal separator comes from the element. So "1.5,2.5" is read as 1.5 and 2.5, and a
            // tuple that fails to parse is skipped.
            if (TryGetCoordinates(coordinates, new[]
                {
                    coordinatesType.cs,
                    coordinatesType.ts
                }, StringSplitOptions.RemoveEmptyEntries, new NumberFormatInfo {NumberDecimalSeparator = coordinatesType.@decimal}, converter, out var x, out var y, out var z))
                points.Add(new Point3(x, y, z));
        }
        // True as soon as one tuple parsed, even if others failed.
        return points.Count > 0;
    }

    #endregion
}
