/*
 * Turns GML 3.2.1 geometry elements into the program's curve, point, polygon and multi-shape
 * objects for the Gml321Import importer. Each reader deserializes an XElement into a generated
 * V321 type through Serializer.Deserialize. It then hands the result to a builder such as
 * TryGetCurve, CreateShape or CreatePolygon, passing the caller's Converter along. Readers report
 * success as a bool and swallow exceptions, returning false instead; the multi line string and
 * polygon collection readers always return false. The ordinate helpers parse whitespace-separated
 * position text with the invariant culture.
 */
namespace Alrinor.Sprout.Data.Gml.Import
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Xml.Linq;
  using Alrinor.Sprout.Data.Gml.V321;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geometry.Shapes;
  using Alrinor.Sprout.Geomatics.Geospatial;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using NLog;

  internal sealed partial class Gml321Import : GmlImport
  {
    #region Methods

    /// <summary>
    /// Each curve reader below follows one pattern: the type argument picks the generated GML type
    /// to deserialize into, and the CreateCurve method group passed with it is resolved by overload
    /// against that type.
    /// </summary>
    internal override bool TryGetCurveFromArc(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<ArcType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromArcString(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<ArcStringType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromCircle(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<CircleType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromCircleByCenterPoint(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<CircleByCenterPointType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromCompositeCurve(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<CompositeCurveType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromCurve(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<CurveType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromLinearRing(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<LinearRingType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromLineString(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<LineStringType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromLineStringSegment(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<LineStringSegmentType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetCurveFromMultiCurve(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<MultiCurveType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    /// <summary>
    /// Returns false with a null curve for any input; the element is not read.
    /// </summary>
    internal override bool TryGetCurveFromMultiLineString(XElement gmlElement, Converter converter, out ICurve curve)
    {
      curve = null;
      return false;
    }

    internal override bool TryGetCurveFromRing(XElement gmlElement, Converter converter, out ICurve curve)
    {
      return this.TryGetCurve<RingType>(gmlElement, converter, this.CreateCurve, out curve);
    }

    internal override bool TryGetMultiShape(XElement gmlElement, Converter converter, out IList<IShape> shapes)
    {
      // The list is created before the try, so callers always receive a non-null list, even on
      // failure. Shapes added before an exception stay in it while the method returns false.
      shapes = new List<IShape>();

      try
      {
        MultiSurfaceType multiSurface;
        if (!Serializer.Deserialize(gmlElement, out multiSurface))
        {
          return false;
        }

        // Both GML forms are gathered into one list. surfaceMember holds one property per surface,
        // and entries with a null AbstractSurface are skipped. surfaceMembers holds an array of
        // surfaces.
        if (multiSurface.surfaceMember != null)
        {
          foreach (var surface in multiSurface.surfaceMember.Select(sp => sp.AbstractSurface).WhereNotNull())
          {
            shapes.AddIfNotNull(this.CreateShape(surface, converter));
          }
        }

        AbstractSurfaceType[] surfaceMember = null;
        if (multiSurface.surfaceMembers != null)
        {
          var surfaceArrayProperty = multiSurface.surfaceMembers;
          surfaceMember = surfaceArrayProperty.AbstractSurface;
        }

        if (surfaceMember != null)
        {
          for (var i = 0; i < surfaceMember.Length; i++)
          {
            shapes.AddIfNotNull(this.CreateShape(surfaceMember[i], converter));
          }
        }

        // Success needs at least one built shape, so a multi-surface with no members, or whose
        // members all fail CreateShape, yields false.
        return shapes.Count > 0;
      }
      catch
      {
      }

      return false;
    }

    internal bool TryGetOrdinates(DirectPositionType directPositionType, out double x, out double y, out double z)
    {
      // A missing position yields NaN for all three ordinates and false, without calling the
      // shared parser.
      if (directPositionType == null)
      {
        x = double.NaN;
        y = double.NaN;
        z = double.NaN;
        return false;
      }

      // Tokens are split on space, LF and CR with empty entries dropped, so "1.5  2.5\n3" gives
      // three tokens; tabs are not separators.
      return GmlImport.TryGetOrdinates(
        directPositionType.text,
        new[] { " ", "\n", "\r" },
        StringSplitOptions.RemoveEmptyEntries,
        CultureInfo.InvariantCulture,
        out x,
        out y,
        out z);
    }

    internal override bool TryGetPoints(XElement gmlElement, Converter converter, out IList<IPoint3> points)
    {
      points = new List<IPoint3>();

      try
      {
        MultiPointType multiPoint;
        // When deserialization fails, false comes back with an empty list; on success the
        // MultiPointType overload decides the result and replaces points.
        if (Serializer.Deserialize(gmlElement, out multiPoint))
        {
          return this.TryGetPoints(multiPoint, converter, out points);
        }
      }
      catch
      {
      }

      return false;
    }

    internal override bool TryGetPolygon(XElement gmlElement, Converter converter, out Polygon polygon)
    {
      try
      {
        PolygonType p;
        if (Serializer.Deserialize(gmlElement, out p))
        {
          // A deserialized polygon that CreatePolygon cannot build still reports false.
          polygon = this.CreatePolygon(p, converter);
          return polygon != null;
        }
      }
      catch
      {
      }

      polygon = null;
      return false;
    }

    internal override bool TryGetPolygons(XElement gmlElement, Converter converter, out IList<IShape> polygons)
    {
      // Returns false with a null list for any input.
      polygons = null;
      return false;
    }

    internal bool TryGetPositionAndDirection(
      AffinePlacementType affinePlacementType,
      Converter converter,
      out IPoint3 position,
      out Vector3D direction)
    {
      double x = double.NaN, y = double.NaN, z = double.NaN;
      // The outputs start as a NaN point and a default vector, so every false return leaves them
      // defined.
      position = new Point3(double.NaN, double.NaN, double.NaN, DimensionKind.XYZ);
      direction = new Vector3D();

      // Both a location and a refDirection array are required before any coordinates are read.
      if (affinePlacementType?.location == null)
      {
        return false;
      }

      if (affinePlacementType.refDirection == null)
      {
        return false;
      }

      if (!TryGetCoordinates(affinePlacementType.location, converter, out x, out y, out z))
      {
        return false;
      }

      // Only the first refDirection entry with non-empty text is used; later entries are ignored.
      var refDirection = affinePlacementType.refDirection.Select(v => v.text)
                                            .FirstOrDefault(t => !string.IsNullOrEmpty(t));

      if (string.IsNullOrEmpty(refDirection))
      {
        return false;
      }

      var doubles = refDirection.Split(new[] { " ", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
      var dx = double.NaN;
      // If the text has fewer than two tokens, or either of the first two fails to parse, dx or dy
      // stays NaN and the method returns false.
      if (doubles.Length > 0 && double.TryParse(
        doubles[0],
        NumberStyles.Any,
        CultureInfo.InvariantCulture,
        out dx) == false)
      {
        dx = double.NaN;
      }

      var dy = double.NaN;
      if (doubles.Length > 1 && double.TryParse(
        doubles[1],
        NumberStyles.Any,
        CultureInfo.InvariantCulture,
        out dy) == false)
      {
        dy = double.NaN;
      }

      if (double.IsNaN(dx) || double.IsNaN(dy))
      {
        return false;
      }

      var dz = 0d;
      var num = 0;
      // The z direction is read only when outDimension parses as an integer above 2 and a third
      // token exists. Otherwise, or when that token fails to parse, dz is 0, so a 2D placement
      // gets a flat direction.
      if (int.TryParse(affinePlacementType.outDimension, NumberStyles.Any,
                       CultureInfo.InvariantCulture, out num) && num > 2 && doubles.Length > 2 && double.TryParse(
        doubles[2],
        NumberStyles.Any,
        CultureInfo.InvariantCulture,
        out dz) == false)
      {
        dz = 0d;
      }

      // Both results swap the first two values. For example, with a direction of "0.6 0.8 0" and
      // outDimension 3, position is built as (y, x, z) and direction as (0.8, 0.6, 0).
      position = new Point3(y, x, z, DimensionKind.XYZ);
      direction = new Vector3D(dy, dx, dz);
      return true;
    }

    #endregion
  }
}
