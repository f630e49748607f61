/*
 * Turns parsed GML 3.2.1 objects into the library's geometry: clothoids and rings become curves,
 * surfaces become meshes, and an arc's centre becomes a point. Every method takes a Converter and
 * passes it on to the shared TryGet helpers, which read the raw coordinates. Each method returns
 * null when its input is missing or cannot be read, and does not throw. The ring methods collect
 * partial curves into a list and hand that list to GmlImport.CreateCurve to be combined.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Data.Gml.V330;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using ArcByCenterPointType = Alrinor.Sprout.Data.Gml.V321.ArcByCenterPointType;
using AbstractRingType = Alrinor.Sprout.Data.Gml.V321.AbstractRingType;
using DirectPositionListType = Alrinor.Sprout.Data.Gml.V321.DirectPositionListType;
using DirectPositionType = Alrinor.Sprout.Data.Gml.V321.DirectPositionType;
using LinearRingType = Alrinor.Sprout.Data.Gml.V321.LinearRingType;
using PointPropertyType = Alrinor.Sprout.Data.Gml.V321.PointPropertyType;
using PointType = Alrinor.Sprout.Data.Gml.V321.PointType;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Clothoid = Alrinor.Sprout.Geometry.Shapes.Clothoid;
using RectangleType = Alrinor.Sprout.Data.Gml.V321.RectangleType;
using RingType = Alrinor.Sprout.Data.Gml.V321.RingType;
using SimpleTrianglePatchType = Alrinor.Sprout.Data.Gml.V330.SimpleTrianglePatchType;
using SurfaceType = Alrinor.Sprout.Data.Gml.V321.SurfaceType;
using Vector3D = Alrinor.Sprout.Math.Vector3D;

namespace Alrinor.Sprout.Data.Gml.Import
{
	/// <summary>
	/// Imports GML version 3.2.1.
	/// </summary>
	internal sealed partial class Gml321Import: GmlImport
	{
        internal ICurve CreateCurve(
            ClothoidType clothoidType, 
            Converter converter)
        {
            // Only clothoid interpolation is handled, so any other interpolation value gives null.
            if ((clothoidType == null) || (clothoidType.interpolation != CurveInterpolationType.clothoid))
                return null;

            // If refLocation is not a ClothoidTypeRefLocation, the cast gives null and that null
            // placement goes to TryGetPositionAndDirection.
            var placement = (clothoidType.refLocation as ClothoidTypeRefLocation)?.AffinePlacement;
            if (!TryGetPositionAndDirection(
                placement,
                converter,
                out var position,
                out var direction))
            {
                return null;
            }

            if (!TryGetClothoidParameters(
                clothoidType,
                out var A0,
                out var R0,
                out var L))
            {
                return null;
            }

            // The clothoid lies in the plane whose normal is UnitZ. It starts at the placement's
            // position and direction and uses the A0, R0 and L values read from the GML.
            return new Clothoid(Vector3D.UnitZ, position, direction, A0, R0, L, DimensionKind.XYZ);
        }

        internal ICurve CreateCurve(
            LinearRingType linearRingType,
            Converter converter)
        {
            // Items and ItemsElementName are parallel arrays: entry i of ItemsElementName says
            // which choice Items[i] holds. They must be the same length, or the pairing would be
            // wrong.
            if ((linearRingType == null) ||
                (linearRingType.Items == null) ||
                (linearRingType.ItemsElementName == null) ||
                (linearRingType.Items.Length != linearRingType.ItemsElementName.Length))
            {
                return null;
            }

            // Single positions (coordinates, pointProperty, pointRep, pos) all build up in one
            // points list. Each posList instead becomes its own curve straight away.
            var curves = new List<ICurve>();
            var points = new List<IPoint3>();

            for (int i = 0; i < linearRingType.Items.Length; i++)
            {
                var itemType = linearRingType.ItemsElementName[i];

                switch (itemType)
                {
                    case ItemsChoiceType6.coordinates:
                        if (!(linearRingType.Items[i] is CoordinatesType coordinatesType) ||
                            !TryGetCoordinates(
                            coordinatesType,
                            converter,
                            out var tmpPoints))
                        {
                            // An item that cannot be read is skipped, and the rest of the ring is
                            // still imported.
                            continue;
                        }

                        points.AddRange(tmpPoints);
                        break;

                    case ItemsChoiceType6.pointProperty:
                    case ItemsChoiceType6.pointRep:
                        // pointProperty and pointRep are both read as a PointPropertyType and use
                        // its Point.
                        var point = (linearRingType.Items[i] as PointPropertyType)?.Point;
                        if ((point == null) ||
                            !TryGetCoordinates(
                            point,
                            converter,
                            out var x,
                            out var y,
                            out var z))
                        {
                            continue;
                        }

                        points.Add(new Point3(y, x, z, DimensionKind.XYZ));
                        break;

                    case ItemsChoiceType6.pos:
                        if (!(linearRingType.Items[i] is DirectPositionType directPositionType) ||
                            !TryGetCoordinates(
                            directPositionType,
                            converter,
                            out x,
                            out y,
                            out z))
                        {
                            continue;
                        }
                        points.Add(new Point3(y, x, z, DimensionKind.XYZ));
                        break;

                    // A posList strip goes into curves before the strip of single points, whatever
                    // the document order. For example, items pos, pos, posList, pos give curves =
                    // [posList strip, strip of the three pos points].
                    case ItemsChoiceType6.posList:
                        if (!(linearRingType.Items[i] is DirectPositionListType directPositionListType) ||
                            string.IsNullOrWhiteSpace(directPositionListType.Text))
                        {
                            continue;
                        }

                        // srsDimension tells how many values make one position.
                        if (!TryGetCoordinates(
                            directPositionListType.Text,
                            new[] { " ", "\t", "\n" },
                            StringSplitOptions.RemoveEmptyEntries,
                            CultureInfo.InvariantCulture,
                            converter,
                            directPositionListType.srsDimension?.Trim(),
                            out var pointPatch))
                        {
                            continue;
                        }

                        // An empty list adds no curve. The strip's dimension is taken from its
                        // first point.
                        if (pointPatch.Count > 0)
                            curves.Add(new LineSegmentStrip(pointPatch, pointPatch[0].GetDimension()));

                        break;
                }
            }

            // A line strip needs at least two points, so a lone single position is dropped.
            if (points.Count > 1)
                curves.Add(new LineSegmentStrip(points, points.FirstOrDefault().GetDimension()));

            return GmlImport.CreateCurve(curves);
        }

        internal ICurve CreateCurve(
            RingType ringType,
            Converter converter)
        {
            if (ringType == null)
                return null;

            var curves = new List<ICurve>();
            // Each curve member is imported through the general CreateCurve overload.
            var curveMembers = ringType.curveMember;

            for (int i = 0; i < curveMembers.Length; i++)
            {
                var curveMember = curveMembers[i];
                // Members with no AbstractCurve are skipped, and AddIfNotNull also drops members
                // whose import gave null.
                if (curveMember.AbstractCurve != null)
                    curves.AddIfNotNull(CreateCurve(curveMember.AbstractCurve, converter));
            }

            return GmlImport.CreateCurve(curves);
        }

        internal ICurve CreateCurve(
			AbstractRingType abstractRingType, 
			Converter converter)
		{
			// Chooses the overload by runtime type. Any other ring type, including null, is logged
			// and gives null.
			if (abstractRingType is RingType ringType)
				return CreateCurve(ringType, converter);

			if (abstractRingType is LinearRingType linearRingType)
				return CreateCurve(linearRingType, converter);

			Logger.Info("Unknown AbstractRingType {0} encountered. Cannot create curve.", abstractRingType);
			return null;
		}

		internal IMesh CreateMesh(SurfaceType surfaceType, Converter converter)
		{
			if (surfaceType == null)
				return null;

            // Without any patches there is nothing to build a mesh from.
            var patches = surfaceType.patches?.AbstractSurfacePatch;
            if ((patches == null) || (patches.Length == 0))
                return null;

            // Only one kind of patch is used, tried in this order: TriangleType, then
            // RectangleType, then SimpleTrianglePatchType. For example, two TriangleType patches
            // and one RectangleType give a TIN mesh of the two triangles, and the rectangle is
            // ignored.
            var triangles = patches.OfType<TriangleType>().ToList();
            if (triangles.Count > 0)
                return CreateTinMesh(triangles, converter);

            var rectangles = patches.OfType<RectangleType>().ToList();
            if (rectangles.Count > 0)
                return CreateQuadMesh(rectangles, converter);

            // The simple triangle patches come from the GML 3.3 types but are turned into a TIN
            // mesh the same way as TriangleType.
            var simpleTriangles = patches.OfType<SimpleTrianglePatchType>().ToList();
            if (simpleTriangles.Count > 0)
                return CreateTinMesh(simpleTriangles, converter);

            return null;
        }

        /// <summary>
        /// Reads the arc's centre from whichever location choice ItemElementName names.
        /// </summary>
        internal IPoint3 CreatePoint(ArcByCenterPointType arcByCenterPointType, Converter converter)
        {
            if ((arcByCenterPointType == null) || (arcByCenterPointType.Item == null))
                return null;

            var locationType = arcByCenterPointType.ItemElementName;
            switch (locationType)
            {
                case ItemChoiceType1.coordinates:
                    // For a coordinates item only the first position is used. FirstOrDefault gives
                    // null if none was parsed.
                    return !(arcByCenterPointType.Item is CoordinatesType coordinatesType) ||
                        !TryGetCoordinates(
                        coordinatesType,
                        converter,
                        out var points)
                        ? null
                        : points.FirstOrDefault();

                case ItemChoiceType1.pointProperty:
                case ItemChoiceType1.pointRep:
                    if (!(arcByCenterPointType.Item is PointPropertyType point3Property) 
                        || point3Property.Point == null)
                    {
                        return null;
                    }

                    // Here the point is built with named arguments, while the pos branch passes
                    // the same values by position.
                    return TryGetCoordinates(
                        point3Property.Point,
                        converter,
                        out var px,
                        out var py,
                        out var pz) ? new Point3(y: py, x: px, z: pz, dimension: DimensionKind.XYZ) : null;

                case ItemChoiceType1.pos:
                    if (!(arcByCenterPointType.Item is DirectPositionType positionType) ||
                        !TryGetCoordinates(
                        positionType,
                        converter,
                        out px,
                        out py,
                        out pz))
                    {
                        return null;
                    }

                    return new Point3(py, px, pz, DimensionKind.XYZ);

                case ItemChoiceType1.posList:
                    if (!(arcByCenterPointType.Item is DirectPositionListType listType) ||
                        string.IsNullOrWhiteSpace(listType.Text))
                    {
                        return null;
                    }

                    // For a posList only the first position is used. The rest of the list is
                    // parsed but then dropped.
                    return !TryGetCoordinates(
                        listType.Text,
                        new[] { " ", "\t", "\n" },
                        StringSplitOptions.RemoveEmptyEntries,
                        CultureInfo.InvariantCulture,
                        converter,
                        listType.srsDimension?.Trim(),
                        out var pointList)
                        ? null
                        : pointList.FirstOrDefault();
            }

            // A location choice not handled above gives no point.
            return null;

        }
    }
}
