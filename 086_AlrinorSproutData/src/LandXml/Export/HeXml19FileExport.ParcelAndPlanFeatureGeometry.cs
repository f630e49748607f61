using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using ItemChoiceType1 = Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemChoiceType1;
using ItemsChoiceType2 = Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType2;

namespace Alrinor.Sprout.Data.LandXml.Export
{
  /// <summary>
  /// Provides LandXML data export, compatible with Hexagon/Alrinor LandXML schema 1.9/1.2.
  /// </summary>
  /// <seealso cref="T:Alrinor.Sprout.Data.LandXml.Export.LandXml12FileExport"/>
  internal sealed partial class HeXml19FileExport : LandXml12FileExport
  {
    /// <summary>
    /// Builds parcel geometry from a shape. Returns null for meshes, plane faces and shapes that
    /// are not curves; a polygon writes each outer boundary in turn with one shared segment
    /// counter. A polygon with no items goes on to the curve check below.
    /// </summary>
    private HexagonLandXMLParcelCoordGeom CreateHexagonLandXMLParcelCoordGeom(string featureId, IShape shape)
    {
      if (shape is IMesh)
        return null;

      switch (shape)
      {
        case IContainsTriangles containsTriangles:

          // Inner boundaries (holes) are not written; only the outer boundaries go to the parcel
          // geometry.
#if OTHER_DOMAIN_VERSION // Polygon.Count
          if (containsTriangles is Polygon polygon && polygon.Count > 0)
          {
            var parcelCoordGeom = new HexagonLandXMLParcelCoordGeom();
            var itemsList = new List<object>();
            int index = 0;
            foreach (var outerBoundary in polygon.OuterBoundaries)
              itemsList.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, outerBoundary, ref index));

            parcelCoordGeom.Items = itemsList.ToArray();
            return parcelCoordGeom;
          }
#endif

          if (containsTriangles is PlaneFace)
            return null;

          break;
      }

      IContainsLineSegments containsLineSegments = shape as IContainsLineSegments;

      if (containsLineSegments is ICurve curve)
      {
        HexagonLandXMLParcelCoordGeom parcelCoordGeom = new HexagonLandXMLParcelCoordGeom();
        int index = 0;
        parcelCoordGeom.Items = CreateHexagonLandXMLParcelCoordGeom(featureId, curve, ref index).ToArray();
        return parcelCoordGeom;
      }

      return null;
    }

    private IEnumerable<object> CreateHexagonLandXMLParcelCoordGeom(string featureId, ICurve curve, ref int index)
    {
      List<object> items = new List<object>();

      switch (curve)
      {
        case LineSegmentStrip lineSegmentStrip:
#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.SimplifyGeometry
          if (Options != null && Options.SimplifyGeometry)
          {
#if OTHER_DOMAIN_VERSION // LineSegmentStrip.ToPolyline
            items.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, lineSegmentStrip.ToPolyline(), ref index));
#endif
            return items;
          }
#endif

          // Only the index counter changes in this branch: straight runs add no items to the
          // output, but each run between technical points still uses one segment number so later
          // curves keep their oID positions.
          var points = lineSegmentStrip.Points;
          var newPoints = new Queue<IPoint3>();
          // Starts at 1 because a segment is closed by its end point; the first point only opens
          // the first run. A strip of one point or none therefore uses no index.
          for (var i = 1; i < lineSegmentStrip.Count; i++)
          {
            var point = points[i];
            // A technical point closes the current run, so it uses one segment number even when
            // the run is empty, for example two technical points in a row.
            if (point is TechnicalPoint)
            {
              if (!string.IsNullOrEmpty(featureId))
                index++;

              if (newPoints.Count > 0)
                newPoints.Clear();

              continue;
            }

            newPoints.Enqueue(point);
          }

          // Counts the last run if it ends on a plain point rather than a technical one. With
          // points A, T, B, C (T technical) the index goes up by 2: once at T and once for the
          // tail B, C.
          if (newPoints.Count > 0 && !string.IsNullOrEmpty(featureId))
            index++;

          break;
        case BestFitArc bestFitArc:
          var bestFitCurve = CreateHexagonLandXMLParcelBestFitCurve(bestFitArc);
          if (bestFitCurve == null)
          {
            // Keeps the numbering in step when no element is written. Unlike the other branches
            // this runs even when featureId is empty; the counter is then never read, so the
            // output is the same.
            index++;
            break;
          }

          if (!string.IsNullOrEmpty(featureId))
            bestFitCurve.oID = GetCurveIndex(featureId, ref index);

          items.Add(bestFitCurve);

          break;
        case Arc arc:
          var parcelCurve = CreateHexagonLandXMLParcelCurve(arc);
          if (parcelCurve == null)
          {
            index++;
            break;
          }

          if (!string.IsNullOrEmpty(featureId))
            parcelCurve.oID = GetCurveIndex(featureId, ref index);

          items.Add(parcelCurve);

          break;
        // The index is passed by ref through every segment, so each nested segment of a polyline
        // gets its own number within the shared count.
        case Polyline polyline:
          foreach (var seg in polyline.Curves)
            items.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, seg, ref index).WhereNotNull());

          break;
        case Spline spline:
          Polyline smoothedPolyline = null;

          // With no options the kind defaults to Spline, so neither case runs, smoothedPolyline
          // stays null and the spline is written as a chain of its fit points.
#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.SplineExportKind, Numerics missing
          switch (Options?.SplineExportKind ?? ShapeKind.Spline)
          {
            case ShapeKind.CubicSpline2X:
              // If the compound curve cannot be calculated, smoothedPolyline stays null and the
              // code falls through to the spline element below.
              Numerics.TryCalculateCompoundCurve(spline.FitPoints, ref smoothedPolyline);
              break;

            case ShapeKind.Polyline:
#if OTHER_DOMAIN_VERSION // Spline.ToPolyline
              smoothedPolyline = spline.ToPolyline();
#endif
              break;
          }
#endif

          if (smoothedPolyline != null)
          {
            items.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, smoothedPolyline, ref index));
            break;
          }

          // Only reached when no polyline was made, either because it was not asked for or because
          // building it failed.
          var splineCurve = CreateHexagonLandXMLParcelSpline(spline);
          if (splineCurve == null)
          {
            index++;
            break;
          }

          if (!string.IsNullOrEmpty(featureId))
            splineCurve.oID = GetCurveIndex(featureId, ref index);

          items.Add(splineCurve);

          break;
        // Other curve types are not written but still use one segment number, so later segments
        // keep their positions.
        default:
          if (!string.IsNullOrEmpty(featureId))
            index++;

          break;
      }

      return items;
    }

    private HexagonLandXMLParcelCoordGeomCurve CreateHexagonLandXMLParcelCurve(Arc arc)
    {
      HexagonLandXMLParcelCoordGeomCurve parcelGeometryCurvePoints;

      // All three points are needed to write the Start, Mid and End elements; the caller counts a
      // null result as one segment.
#if OTHER_DOMAIN_VERSION // Arc.MidPoint
      if (arc.Start == null || arc.MidPoint == null || arc.End == null)
        return null;
#endif

      parcelGeometryCurvePoints = new HexagonLandXMLParcelCoordGeomCurve
      {
        ItemsElementName = new[] { ItemsChoiceType2.Start, ItemsChoiceType2.Mid, ItemsChoiceType2.End },
#if OTHER_DOMAIN_VERSION // Arc.MidPoint
        Items = new[] { CreatePointType(arc.Start), CreatePointType(arc.MidPoint), CreatePointType(arc.End) }
#endif
      };

      return parcelGeometryCurvePoints;
    }

    private HexagonLandXMLParcelCoordGeomSpline CreateHexagonLandXMLParcelSpline(Spline spline)
    {
      // Only technical fit points go into the chain; a spline with none of them gives null.
      List<ITechnicalPoint> fitPoints = spline.FitPoints.OfType<ITechnicalPoint>().ToList();
      if (fitPoints.Count == 0)
      {
        return null;
      }

      HexagonLandXMLParcelCoordGeomSpline splineCurve = new HexagonLandXMLParcelCoordGeomSpline();
      splineCurve.@Items = CreateChain(fitPoints);
      return splineCurve;
    }

    private HexagonLandXMLPlanFeature CreateHexagonLandXMLPlanFeature(IFeature feature, IShape shape)
    {
      if (feature == null)
        throw new ArgumentNullException(nameof(feature));

      HexagonLandXMLPlanFeature supFeature = new HexagonLandXMLPlanFeature
      {
#if OTHER_DOMAIN_VERSION // IFeature.Name
        name = feature.Name,
#endif
#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'HexagonLandXMLPlanFeatureLineCode' to 
        desc = CreateLineCode(feature)
#endif
      };

#if OTHER_DOMAIN_VERSION // LandXml12FileExport.GetFeatureStyle stands nowhere built
      FeatureStyle featureStyle = GetFeatureStyle(feature);
#endif
#if OTHER_DOMAIN_VERSION // featureStyle guarded above
      if (featureStyle != null)
      {
        // A line weight is only written when there is a stroke colour. Line style and colour are
        // always written once a style exists.
#if OTHER_DOMAIN_VERSION // Color.IsNull, FeatureStyle.StrokeWidth
        if (!featureStyle.StrokeColor.IsNull())
        {
          supFeature.lineWeight = featureStyle.StrokeWidth.ToLineWeight();
          supFeature.lineWeightSpecified = true;
        }
#endif

#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'Color' to 'int'
        supFeature.lineStyle = ToLineStyleType(featureStyle.StrokeColor);
#endif
        supFeature.lineStyleSpecified = true;

#if OTHER_DOMAIN_VERSION // CS0030 Cannot convert type 'Color' to 'int'
        supFeature.color = ((int)featureStyle.StrokeColor).ToString(CultureInfo.InvariantCulture);
#endif
        // Sets the displaysymbol flag rather than a colour flag; the colour string is written from
        // the colour's integer value using invariant culture.
        supFeature.displaysymbolSpecified = true;
      }
#endif

#if OTHER_DOMAIN_VERSION // IFeature.Name
      if (shape != null)
        supFeature.CoordGeom = CreateHexagonLandXMLPlanFeatureCoordGeom(feature.Name, shape);
#endif

      // Images are linked only when a map is present and this feature has an entry in it.
      if (assignedImages == null)
        return supFeature;

      IList<Image> assigned;

      if (!assignedImages.TryGetValue(feature, out assigned))
        return supFeature;

      var docFiles = new List<DocFileRef>(assigned.Count);
      docFiles.AddRange(assigned.Select(ToDocFileRef));

      supFeature.File = docFiles.ToArray();

      return supFeature;
    }

    private HexagonLandXMLPlanFeatureCoordGeomBestFitCurve CreateHexagonLandXMLPlanFeatureBestFitCurve(ArcBase bestFitArc)
    {
      // Start and end are removed so only the inner construction points go into the chain. Remove
      // takes out the first equal entry only.
      var inner = bestFitArc.GetConstructionVertices().ToList();
      inner.Remove(bestFitArc.Start);
      inner.Remove(bestFitArc.End);
      List<ITechnicalPoint> innerFitPoints = inner.OfType<ITechnicalPoint>().ToList();

      // Returns null when there are no inner technical points; the caller then counts the segment
      // without writing it.
      if (innerFitPoints.Count == 0)
        return null;

      return new HexagonLandXMLPlanFeatureCoordGeomBestFitCurve
      {
        ItemElementName = ItemChoiceType1.Chain,
        Item = CreateChain(innerFitPoints)
      };
    }

    private HexagonLandXMLPlanFeatureCoordGeom CreateHexagonLandXMLPlanFeatureCoordGeom(string featureId, IShape shape)
    {
      switch (shape)
      {
        // Meshes are checked before triangle containers so they never reach the line segment case.
        case IMesh _:
          return null;
        case IContainsTriangles _:
          return null;
        case IContainsLineSegments containsLineSegments:
          if (!(containsLineSegments is ICurve curve))
            return null;

          int index = 0;
          return new HexagonLandXMLPlanFeatureCoordGeom
          {
            Items = CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, curve, ref index).ToArray()
          };
        default:
          return null;
      }
    }

    /// <summary>
    /// Plan feature version of the parcel builder; it must keep the same segment numbering so oIDs
    /// agree between the two outputs.
    /// </summary>
    private IEnumerable<object> CreateHexagonLandXMLPlanFeatureCoordGeom(string featureId, ICurve curve, ref int index)
    {
      List<object> items = new List<object>();

      switch (curve)
      {
        case LineSegmentStrip lineSegmentStrip:
#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.SimplifyGeometry
          if (Options != null && Options.SimplifyGeometry)
          {
#if OTHER_DOMAIN_VERSION // LineSegmentStrip.ToPolyline
            items.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, lineSegmentStrip.ToPolyline(), ref index));
#endif
            return items;
          }
#endif

          // As in the parcel builder, straight runs write no items here but each one still uses a
          // segment number.
          var points = lineSegmentStrip.Points;
          var newPoints = new Queue<IPoint3>();
          for (var i = 1; i < lineSegmentStrip.Count; i++)
          {
            var point = points[i];
            if (point is TechnicalPoint)
            {
              if (!string.IsNullOrEmpty(featureId))
                index++;

              if (newPoints.Count > 0)
                newPoints.Clear();

              continue;
            }

            newPoints.Enqueue(point);
          }

          if (newPoints.Count > 0 && !string.IsNullOrEmpty(featureId))
            index++;

          break;
        case BestFitArc bestFitArc:
          var bestFitCurve = CreateHexagonLandXMLPlanFeatureBestFitCurve(bestFitArc);
          if (bestFitCurve == null)
          {
            // The counter goes up even with no feature id, just as in the parcel builder.
            index++;
            break;
          }

          if (!string.IsNullOrEmpty(featureId))
            bestFitCurve.oID = GetCurveIndex(featureId, ref index);

          items.Add(bestFitCurve);

          break;
        case Arc arc:
          var parcelCurve = CreateHexagonLandXMLPlanFeatureCurve(arc);
          if (parcelCurve == null)
          {
            index++;
            break;
          }

          if (!string.IsNullOrEmpty(featureId))
            parcelCurve.oID = GetCurveIndex(featureId, ref index);

          items.Add(parcelCurve);

          break;
        case Polyline polyline:
          foreach (var seg in polyline.Curves)
            items.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, seg, ref index).WhereNotNull());

          break;
        case Spline spline:
          Polyline smoothedPolyline = null;

          // Same spline choice as for parcels: by default the spline is written directly,
          // otherwise as a smoothed or plain polyline.
#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.SplineExportKind, Numerics missing
          switch (Options?.SplineExportKind ?? ShapeKind.Spline)
          {
            case ShapeKind.CubicSpline2X:
              Numerics.TryCalculateCompoundCurve(spline.FitPoints, ref smoothedPolyline);
              break;

            case ShapeKind.Polyline:
#if OTHER_DOMAIN_VERSION // Spline.ToPolyline
              smoothedPolyline = spline.ToPolyline();
#endif
              break;
          }
#endif

          if (smoothedPolyline != null)
          {
            items.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, smoothedPolyline, ref index));
            break;
          }

          var splineCurve = CreateHexagonLandXMLPlanFeatureSpline(spline);
          if (splineCurve == null)
          {
            index++;
            break;
          }

          if (!string.IsNullOrEmpty(featureId))
            splineCurve.oID = GetCurveIndex(featureId, ref index);

          items.Add(splineCurve);

          break;
        default:
          if (!string.IsNullOrEmpty(featureId))
            index++;

          break;
      }

      return items;
    }
  }
}
