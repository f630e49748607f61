/*
 * Turns shapefile polyline and polygon records into geometry shapes. Both walk each part's point
 * range through GetPartPoints, which builds 3D points with GetOrCreatePoint, keyed by record
 * number and point index. Z comes from the Z variant's heights and is NaN otherwise.
 */
namespace Alrinor.Sprout.Data.ShapeFile
{
  using System.Collections.Generic;
  using Geometry.Contracts;
  using Geometry.Shapes;
  using Records;

  internal sealed partial class ShapeFileImport
  {
    /// <summary>
    /// Builds one polyline from a polyline record, one curve per part. Records without parts or
    /// points give null.
    /// </summary>
    private Shape CreatePolyline(Record record)
    {
      if (!(record is PolyLine polyLine) || polyLine.NumParts == 0 || polyLine.NumPoints == 0)
      {
        return null;
      }

      // Plain records without heights give null here, which makes every Z NaN.
      var heights = (record as PolyLineZ)?.Heights;
      var curves = new List<ICurve>();
      for (var part = 0; part < polyLine.NumParts; part++)
      {
        // A part spans from its start index in Parts up to IndexOfLastPoint(part).
        var points = this.GetPartPoints(record, polyLine.Points, heights, polyLine.Parts[part], polyLine.IndexOfLastPoint(part));
        // Parts with fewer than two points are dropped without error.
        if (points.Count > 1)
        {
          curves.Add(new Polyline(points, DimensionKind.XYZ));
        }
      }

      if (curves.Count == 0)
      {
        return null;
      }

      // A single curve is returned as that polyline. Example: three parts, one of them with a
      // single point, give two curves, which are combined into one polyline.
      return curves.Count == 1 ? (Polyline)curves[0] : new Polyline(curves, DimensionKind.XYZ);
    }

    /// <summary>
    /// Builds one polygon from a polygon record: clockwise rings are outer rings, the others are
    /// holes. Records without parts or points give null.
    /// </summary>
    private Shape CreatePolygon(Record record)
    {
      if (!(record is Records.Polygon polygonRecord) || polygonRecord.NumParts == 0 || polygonRecord.NumPoints == 0)
      {
        return null;
      }

      var heights = (record as PolygonZ)?.Heights;
      var polygon = new Geometry.Shapes.Polygon(DimensionKind.XYZ);
      var hasOuter = false;
      for (var part = 0; part < polygonRecord.NumParts; part++)
      {
        var points = this.GetPartPoints(record, polygonRecord.Points, heights, polygonRecord.Parts[part], polygonRecord.IndexOfLastPoint(part));
        // Rings with fewer than three points are skipped.
        if (points.Count < 3)
        {
          continue;
        }

        var ring = new Polyline(points, DimensionKind.XYZ);
        // Without orientation data every ring counts as outer; only rings marked CounterClockwise
        // become holes.
        if (polygonRecord.PartOrientations == null || polygonRecord.PartOrientations[part] != PartOrientation.CounterClockwise)
        {
          polygon.AddOuter(ring);
          hasOuter = true;
        }
        else
        {
          polygon.AddInner(ring);
        }
      }

      // A polygon whose kept rings are all holes, or that has no rings at all, yields null.
      return hasOuter ? polygon : null;
    }

    private List<IPoint3> GetPartPoints(Record record, Point[] points, double[] heights, int firstPoint, int lastPoint)
    {
      var result = new List<IPoint3>();
      // The Length check stops an over-long range. Example: with first 4, last 9 and 8 points,
      // only indices 4 to 7 are read.
      for (var i = firstPoint; i <= lastPoint && i < points.Length; i++)
      {
        // A heights array shorter than the points gives NaN for the remaining points.
        var z = heights != null && i < heights.Length ? heights[i] : double.NaN;
        result.Add(this.GetOrCreatePoint(record.Header.RecordNumber, i, points[i].X, points[i].Y, z));
      }

      return result;
    }
  }
}
