using AutoMapper;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using Curve = Alrinor.Sprout.Data.LandXml.V12.Curve;
using IBoundary = Alrinor.Sprout.Dom.Features.IBoundary;

namespace Alrinor.Sprout.Data.LandXml.Export;

internal partial class LandXml12FileExport : LandXmlFileExport
{
    #region Coordinates

    /// <summary>
    /// Returns null when the boundary or its feature is missing, or when there are no points and no
    /// name. A polygon contributes points only when its feature has an id.
    /// </summary>
    private V12.Boundary CreateBoundary(IBoundary boundary)
    {
#if OTHER_DOMAIN_VERSION
        var feature = boundary?.GetFeatureOrNull();
#endif
#if OTHER_DOMAIN_VERSION
        if (feature is null)
            return null;
#endif
        var landXmlBoundary = new Alrinor.Sprout.Data.LandXml.V12.Boundary();
#if OTHER_DOMAIN_VERSION
        landXmlBoundary.Set_boundaryKind(boundary.BoundaryKind.ToEnum<BoundaryKind, clsBoundary_type>());
#endif
#if OTHER_DOMAIN_VERSION
        landXmlBoundary.edgeTrim = boundary.TrimKind is BoundaryTrimKind.Outside;
#endif

        var points = new List<IPoint3>();
#if OTHER_DOMAIN_VERSION
        if (feature.GetData() is Polygon polygon)
        {
            var name = feature.FeatureId;
            if (!string.IsNullOrEmpty(name))
            {
#if OTHER_DOMAIN_VERSION
                landXmlBoundary.name = name;
#endif
                // The parcel for this feature is added only once across the export, even when
                // several boundaries share the feature.
                if (!TryGetFeature(feature))
                    LandXmlItems.Add(new Parcels
                    {
                        Parcel = [CreateParcel(feature)]
                    });

                if (polygon.OuterBoundaries.Any())
                {
                    var paths = polygon.OuterBoundaries.Select(x => x.GetVertices().ToList());

                    foreach (var path in paths)
                    {
                        points.AddRange(path);
                        // Each outer ring is closed by repeating its first vertex, so two rings of
                        // 4 vertices give 10 points written in sequence.
                        points.Add(path.FirstOrDefault());
                    }
                }
            }
        }
        else if (feature.GetData() is ICurve curve)
        {
            points = curve.GetVertices().ToList();
            // A closed curve is closed explicitly only when it has at least two vertices and its
            // ends differ, so an already closed vertex list gets no duplicate end point.
            if (points.Count > 1 && curve.IsClosed && points.FirstOrDefault() != points.LastOrDefault())
                points.Add(points.FirstOrDefault());
        }
#endif

        // A boundary with no points is still exported when it has a name, so the named parcel
        // added above keeps a matching boundary.
#if OTHER_DOMAIN_VERSION
        if (points.Count == 0 && string.IsNullOrEmpty(landXmlBoundary.name))
            return null;
#endif

        // Conversion from Sprout to specific LandXml version
#if OTHER_DOMAIN_VERSION
        landXmlBoundary.Items = [Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, points, LinearUnit)];
#endif
        // Coordinates are written as CoordPointZT only when every point has both Z and t; a single
        // point missing either makes the whole list CoordPointZ. An empty list passes TrueForAll
        // and is written as CoordPointZT.
#if OTHER_DOMAIN_VERSION
        landXmlBoundary.ItemsElementName = points.TrueForAll(x => x is { Z: not null, t: not null }) ? [ItemChoiceType.CoordPointZT] : [ItemChoiceType.CoordPointZ];
#endif

        return landXmlBoundary;
    }

#if OTHER_DOMAIN_VERSION
    private V12.Breakline CreateBreakline(IBreakline breakline)
    {
        IFeature feature;
#if OTHER_DOMAIN_VERSION
        IGeometry geometry;
#endif
        // Only curve geometry can become a breakline; any other geometry yields null.
#if OTHER_DOMAIN_VERSION
        if (breakline is null || (feature = breakline.GetFeatureOrNull()) is null || (geometry = feature.GetData()) is not ICurve curve)
            return null;
#endif
        var landXmlBreakline = new Breakline();
        var name = feature.FeatureId;
        if (!string.IsNullOrEmpty(name))
        {
            landXmlBreakline.name = name;
            // A named breakline also registers its feature as a plan feature line, once per
            // feature.
            if (!TryGetFeature(feature))
                LandXmlItems.Add(new PlanFeatures { PlanFeature = [CreateLine(feature)] });
        }
        var points = curve.GetVertices().ToList();
        if (points.Count == 0 && string.IsNullOrEmpty(landXmlBreakline.name))
            return null;

        // Conversion from Sprout to specific LandXml version
        landXmlBreakline.Items = [Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, points, LinearUnit)];
        // Unlike boundaries, breaklines are never closed here; the vertices are written as they
        // come.
#if OTHER_DOMAIN_VERSION
        landXmlBreakline.ItemsElementName = points.All(x => x.GetZ() is not null && x.t is not null) ? [ItemChoiceType.CoordPointZT] : [ItemChoiceType.CoordPointZ];
#endif

        return landXmlBreakline;
    }
#endif

    private Breaklines CreateBreakLines(List<IBreakline> breaklines)
    {
        // Null entries from CreateBreakline are kept in the array when a breakline cannot be
        // exported. An empty list gives null, so no empty Breaklines element is written.
        if (breaklines.Any())
            return new Breaklines
            {
#if OTHER_DOMAIN_VERSION
                Breakline = breaklines.Select(CreateBreakline).ToArray()
#endif
            };
        return null;
    }

    #endregion

    #region Alignments

    #region Curves

    /// <summary>
    /// A best-fit arc has no mid point, so no mid point feature is written for it.
    /// </summary>
    private Curve CreateCircularArc(BestFitArc bestFitArc) => CreateCircularArc(bestFitArc.Start, bestFitArc.Center, bestFitArc.End, null, bestFitArc.IsClockwise());
#if OTHER_DOMAIN_VERSION
    private Curve CreateCircularArc(Arc arc) => CreateCircularArc(arc.Start, arc.Center, arc.End, arc.Mid, arc.IsClockwise);
#endif

    /// <summary>
    /// Items are always in Start, Center, End order, and ItemsElementName must stay aligned with it
    /// index by index. The mid point is appended last as a feature, and only when it carries a
    /// unique id.
    /// </summary>
    private Curve CreateCircularArc(IPoint3 startPoint, IPoint3 centerPoint, IPoint3 endPoint, IPoint3 midPoint, bool isClockwise)
    {
        if (startPoint is null || centerPoint is null || endPoint is null)
            return null;

        var start = CreatePointType(startPoint);
        var end = CreatePointType(endPoint);
        var center = CreatePointType(centerPoint);
        var items = new List<object>
        {
            start,
            center,
            end,
        };
        var itemsElementName = new List<ItemsChoiceType>
        {
            ItemsChoiceType.Start,
            ItemsChoiceType.Center,
            ItemsChoiceType.End
        };
        if (midPoint is not null)
        {
            var technicalPoint = midPoint as ITechnicalPoint;
            if (TryGetUniqueId(ref technicalPoint, out var pointId))
            {
                var userOverrides = new Dictionary<string, string>();
#if OTHER_DOMAIN_VERSION
                userOverrides.TryAdd(PropertyName.UniqueId, pointId);
#endif
                var direction = userOverrides.ToFeature("midPoint");
                if (direction != null)
                {
                    items.Add(direction);
                    itemsElementName.Add(ItemsChoiceType.Feature);
                }
            }
        }

        var curve = new Curve
        {
            Items = [.. items],
            ItemsElementName = [.. itemsElementName]
        };
        curve.rot = isClockwise ? clockwise.cw : clockwise.ccw;

        return curve;
    }

    private V12.Contour CreateContour(ContourLine2? contourLine)
    {
        if (contourLine is null)
            return null;
        var contour = new Alrinor.Sprout.Data.LandXml.V12.Contour();
        contour.elev = contourLine.Elevation;
#if OTHER_DOMAIN_VERSION
        contour.Items = [Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, contourLine.Points.ToList(), LinearUnit)];
#endif

        return contour;
    }

    private Contours CreateContours(List<ICurve> contourLines)
    {
        if (contourLines.Any())
            return new Contours
            {
                Contour = contourLines.OfType<ContourLine2>().Select(CreateContour).ToArray()
            };
        return null;
    }

    /// <summary>
    /// Method to generate the coordinate geometry items of an alignment for a curve.
    /// </summary>
    private IEnumerable<object> CreateCoordGeom(string? featureId, ICurve? curve, ref int index, ref double stationStart, DimensionKind dimensionKind = DimensionKind.XY, bool stationStartSpecified = false)
    {
        var results = new List<object>();
        switch (curve)
        {
            case LineSegment lineSegment:
                return CreateCoordGeom(featureId, lineSegment, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case LineSegmentStrip lineStrip:
                return CreateCoordGeom(featureId, lineStrip, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case BestFitArc bestFitArc:
                return CreateCoordGeom(featureId, bestFitArc, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case Arc arc:
                return CreateCoordGeom(featureId, arc, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case Polyline polyline:
            {
                foreach (var innerCurve in polyline.Curves)
                    results.AddRange(CreateCoordGeom(featureId, innerCurve, ref index, ref stationStart, dimensionKind, stationStartSpecified));
                return results;
            }
            case Clothoid clothoid:
                return CreateCoordGeom(featureId, clothoid, spiralType.clothoid, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case Bloss bloss:
                return CreateCoordGeom(featureId, bloss, spiralType.bloss, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case CubicParabola cubicParabola:
                return CreateCoordGeom(featureId, cubicParabola, spiralType.cubic, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            case Spline spline:
                return CreateCoordGeom(featureId, spline, ref index, ref stationStart, dimensionKind, stationStartSpecified);
            default:
                // Unsupported curves produce no items but still take an index, so the object ids
                // of later segments stay in step with the curve position.
                if (!string.IsNullOrEmpty(featureId))
                    index++;
                return results;
        }
    }

    private IEnumerable<object> CreateCoordGeom(string? featureId, Spline spline, ref int index, ref double stationStart, DimensionKind dimensionKind, bool stationStartSpecified)
    {
        Polyline polyline = null;
        // With no options the spline stays a spline. As a compound curve or polyline it is
        // exported segment by segment instead. If the compound curve cannot be calculated,
        // polyline stays null and the spline falls back to an irregular line through its fit
        // points.
        switch (Options?.SplineExportKind ?? ShapeKind.Spline)
        {
            case ShapeKind.CompoundCurve:
#if OTHER_DOMAIN_VERSION
                Numerics.TryCalculateCompoundCurve(spline.FitPoints, ref polyline);
#endif
                break;
            case ShapeKind.Polyline:
#if OTHER_DOMAIN_VERSION
                polyline = spline.ToPolyline();
#endif
                break;
        }

        if (polyline != null)
            return CreateCoordGeom(featureId, polyline, ref index, ref stationStart, dimensionKind, stationStartSpecified);

        var irregularLine = CreateIrregularLine(spline.FitPoints.ToList());
        if (irregularLine != null && !string.IsNullOrEmpty(featureId))
            irregularLine.oID = GetCurveIndex(featureId, ref index);
        if (stationStartSpecified)
        {
            // staStart is written in the export unit, but stationStart keeps accumulating in
            // internal lengths. For example, 100 plus a 25 long spline gives the next segment 125
            // before unit conversion.
            if (irregularLine != null)
            {
                irregularLine.staStartSpecified = true;
                irregularLine.staStart = stationStart.ToDistanceInUnit(LinearUnit);
            }
            stationStart += spline.GetLength(dimensionKind);
        }
        return [irregularLine];
    }

    /// <summary>
    /// The spiral kind is passed in by the dispatcher: clothoid, bloss or cubic parabola.
    /// </summary>
    private IEnumerable<object> CreateCoordGeom(string? featureId, TransitionCurve transitionCurve, spiralType spiralType, ref int index, ref double stationStart, DimensionKind dimensionKind, bool stationStartSpecified)
    {
        var spiral = CreateTransitionCurve(transitionCurve, spiralType);
        if (spiral != null && !string.IsNullOrEmpty(featureId))
            spiral.oID = GetCurveIndex(featureId, ref index);
        if (stationStartSpecified)
        {
            if (spiral != null)
            {
                spiral.staStartSpecified = true;
                spiral.staStart = stationStart.ToDistanceInUnit(LinearUnit);
            }
            // The length is measured in the requested dimension, so stations follow either
            // horizontal or other lengths consistently along the alignment.
            stationStart += transitionCurve.GetLength(dimensionKind);
        }
        return [spiral];
    }
    #endregion

    #endregion
}
