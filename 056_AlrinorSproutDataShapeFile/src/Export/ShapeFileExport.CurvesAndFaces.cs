/*
 * Builds shapefile PolyLine and Polygon records from curves and faces, adding each curve as one
 * more part of a record passed by reference. Nested polylines recurse into their child curves, and
 * a polygon face adds its outer boundaries and then its inner ones. Each vertex goes through
 * TryGetLocalGridPosition, and vertices it rejects are dropped. For Z records, heights and
 * measures are added one per kept point and stay aligned with Points.
 */
using Alrinor.Sprout.Data.ShapeFile.DBase;
using Alrinor.Sprout.Data.ShapeFile.Records;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using Polygon = Alrinor.Sprout.Data.ShapeFile.Records.Polygon;

namespace Alrinor.Sprout.Data.ShapeFile.Export
{
  internal partial class ShapeFileExport
  {
    private void AddCurve(IContainsVertices curve, IDataSource dataSource, ICoordinateReferenceSystem sourceCRS, ref PolyLine polyLine)
    {
      // A non-empty Polyline is split into its child curves, and each child becomes its own part.
      // The cast to IContainsVertices throws if a child curve does not implement it.
      if (curve is Polyline polyline2 && polyline2.Count > 0)
      {
        foreach (ICurve curve1 in polyline2.Curves)
        {
          this.AddCurve((IContainsVertices) curve1, dataSource, sourceCRS, ref polyLine);
        }

        return;
      }

      PolyLineZ polyLineZ = polyLine as PolyLineZ;
      // Copies the record's existing arrays into lists so new data is appended after earlier
      // parts. Null arrays start as empty lists.
      List<int> intList = ((IEnumerable<int>) polyLine.Parts)?.ToList<int>() ?? new List<int>();
      List<Point> toList = ((IEnumerable<Point>) polyLine.Points)?.ToList<Point>() ?? new List<Point>();
      List<double> doubleList = polyLineZ?.Heights?.ToList<double>() ?? new List<double>();
      List<double> measures = polyLineZ?.Measures?.ToList<double>() ?? new List<double>();
      // The new part's start offset is the current point count. For example, after 5 points the
      // part starts at index 5. It is recorded before any vertex is checked, so a curve whose
      // vertices are all rejected still adds a part.
      intList.Add(toList.Count);
      foreach (IPoint3 current in curve.GetVertices())
      {
        double num1;
        double num2;
        double num3;
        IPosition position;
        if (this.TryGetLocalGridPosition(current, dataSource, sourceCRS, out num1, out num2, out num3, out position))
        {
          Point point = new Point(num1, num2);
          polyLine.UpdateBoundingBox(point);
          toList.Add(point);
          // Adds one fixed measure per kept point so Measures keeps the same length as Points.
          measures.Add(-1.01E+39);
          doubleList.Add(num3);
        }
      }
      polyLine.NumParts = intList.Count;
      polyLine.Parts = intList.ToArray();
      polyLine.NumPoints = toList.Count;
      polyLine.Points = toList.ToArray();
      if (polyLineZ == null)
      {
        return;
      }
      // Max and Min throw on an empty list, hence the guard, which keeps the earlier bounds. The
      // lists include earlier parts, so the bounds cover the whole record.
      polyLineZ.MaxHeight = doubleList.Count > 0 ? doubleList.Max() : polyLineZ.MaxHeight;
      polyLineZ.MinHeight = doubleList.Count > 0 ? doubleList.Min() : polyLineZ.MinHeight;
      polyLineZ.Heights = doubleList.ToArray();
      polyLineZ.MaxM = measures.Count > 0 ? measures.Max() : polyLineZ.MaxM;
      polyLineZ.MinM = measures.Count > 0 ? measures.Min() : polyLineZ.MinM;
      polyLineZ.Measures = measures.ToArray();
    }

    private void AddCurve(IContainsVertices curve, IDataSource dataSource, ICoordinateReferenceSystem sourceCRS, PartOrientation partOrientation, ref Polygon polygon)
    {
      // None adds nothing to the record, not even a part offset.
      if (partOrientation == PartOrientation.None)
      {
        return;
      }
      PolygonZ polygonZ = polygon as PolygonZ;
      List<int> intList = ((IEnumerable<int>) polygon.Parts)?.ToList<int>() ?? new List<int>();
      List<Point> toList = ((IEnumerable<Point>) polygon.Points)?.ToList<Point>() ?? new List<Point>();
      List<double> doubleList2 = polygonZ?.Heights?.ToList<double>() ?? new List<double>();
      List<double> list = polygonZ?.Measures?.ToList<double>() ?? new List<double>();
      intList.Add(toList.Count);
      IList<IPoint3> list1 = curve.GetVertices().ToList<IPoint3>();
      IPoint3 first = list1.FirstOrDefault<IPoint3>();
      IPoint3 last = list1.LastOrDefault<IPoint3>();
      // Closes the ring if it is open, using IPoint3.Equals. For example, vertices A,B,C become
      // A,B,C,A; A,B,C,A is left as it is.
      if (first != null && last != null && !first.Equals(last))
      {
        list1.Add(first);
      }
      foreach (IPoint3 current in list1)
      {
        double x;
        double y;
        double height;
        IPosition position;
        if (this.TryGetLocalGridPosition(current, dataSource, sourceCRS, out x, out y, out height, out position))
        {
          Point point = new Point(x, y);
          polygon.UpdateBoundingBox(point);
          toList.Add(point);
          list.Add(-1.01E+39);
          doubleList2.Add(height);
        }
      }
      polygon.NumParts = intList.Count;
      polygon.Parts = intList.ToArray();
      polygon.NumPoints = toList.Count;
      polygon.Points = toList.ToArray();
      if (polygonZ == null)
      {
        return;
      }
      // As with polylines, bounds span all parts, and an empty list leaves them unchanged.
      polygonZ.MaxHeight = doubleList2.Count > 0 ? doubleList2.Max() : polygonZ.MaxHeight;
      polygonZ.MinHeight = doubleList2.Count > 0 ? doubleList2.Min() : polygonZ.MinHeight;
      polygonZ.Heights = doubleList2.ToArray();
      polygonZ.MaxM = list.Count > 0 ? list.Max() : polygonZ.MaxM;
      polygonZ.MinM = list.Count > 0 ? list.Min() : polygonZ.MinM;
      polygonZ.Measures = list.ToArray();
    }

    private void AddFace(IFace face, IDataSource dataSource, ICoordinateReferenceSystem sourceCRS, ref Polygon polygonRecord)
    {
      // Faces of any other type leave the record untouched.
      if (!(face is Geometry.Shapes.Polygon polygon1))
      {
        return;
      }

      if (polygon1.OuterBoundaries.Count() <= 0)
      {
        return;
      }

      // Outer rings go in first, so all outer parts come before the hole parts in Parts.
      foreach (Polyline outerBoundary in polygon1.OuterBoundaries)
      {
        this.AddCurve(outerBoundary, dataSource, sourceCRS, PartOrientation.Clockwise, ref polygonRecord);
      }

      // A polygon with no holes stops after its outer rings.
      if (polygon1.InnerBoundaries.Count() <= 0)
      {
        return;
      }

      foreach (Polyline innerBoundary in polygon1.InnerBoundaries)
      {
        this.AddCurve(innerBoundary, dataSource, sourceCRS, PartOrientation.CounterClockwise, ref polygonRecord);
      }
    }
  }
}
