using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using ILine = Alrinor.Sprout.Dom.Features.ILine;
using Surface = Alrinor.Sprout.Dom.Features.Surface;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Line = Alrinor.Sprout.Data.LandXml.V12.Line;
    using ILine = Alrinor.Sprout.Dom.Features.ILine;

    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        #region Methods

#if OTHER_DOMAIN_VERSION
        private IEnumerable<object> CreateCoordGeom(string featureId, Arc arc, ref int index, ref double stationStart, DimensionKind dimensionKind, bool stationStartSpecified)
        {
#if OTHER_DOMAIN_VERSION
            var curve = CreateCircularArc(arc);
#endif
#if OTHER_DOMAIN_VERSION
            if (curve != null && !string.IsNullOrEmpty(featureId))
            {
                curve.oID = GetCurveIndex(featureId, ref index);
            }
#endif

            if (stationStartSpecified)
            {
#if OTHER_DOMAIN_VERSION
                curve.staStartSpecified = true;
#endif
#if OTHER_DOMAIN_VERSION
                curve.staStart = stationStart.ToDistanceInUnit(LinearUnit);
#endif
                stationStart += arc.GetLength(dimensionKind);
            }

#if OTHER_DOMAIN_VERSION
            return new[] { curve };
#endif
        }
#endif

        private IEnumerable<object> CreateCoordGeom(string featureId, BestFitArc bestFitArc, ref int index, ref double stationStart, DimensionKind dimensionKind, bool stationStartSpecified)
        {
            var curve = CreateCircularArc(bestFitArc);
            if (curve != null && !string.IsNullOrEmpty(featureId))
            {
                curve.oID = GetCurveIndex(featureId, ref index);
            }

            if (stationStartSpecified)
            {
                curve.staStartSpecified = true;
                curve.staStart = stationStart.ToDistanceInUnit(LinearUnit);
                stationStart += bestFitArc.GetLength(dimensionKind);
            }

            return new[] { curve };
        }

        /// <summary>
        /// Splits a strip into LandXML segments: each TechnicalPoint closes a piece, emitted as a
        /// Line when no plain points came before it and as an IrregularLine when some did. Assumes
        /// at least one point, since index 0 is read unguarded.
        /// </summary>
        private IEnumerable<object> CreateCoordGeom(string featureId, LineSegmentStrip lineSegmentStrip, ref int index, ref double stationStart, DimensionKind dimensionKind, bool stationStartSpecified)
        {
            // With SimplifyGeometry on, the strip is recast as a polyline and sent through the
            // ICurve overload instead of being split at technical points.
            if (Options?.SimplifyGeometry == true)
            {
#if OTHER_DOMAIN_VERSION
                return CreateCoordGeom(featureId, (ICurve)lineSegmentStrip.ToPolyline(), ref index, ref stationStart, dimensionKind, stationStartSpecified);
#endif
            }

            var result = new List<object>();

            var lineSegments = lineSegmentStrip.Points;
            var tmp = new Queue<IPoint3>();
            var start = lineSegments[0];

            // A strip of 4 points [S, a, T, b] with T a TechnicalPoint gives an IrregularLine S..T
            // through a, then a trailing Line T..b.
            for (int i = 1; i < lineSegmentStrip.Count; i++)
            {
                var point = lineSegments[i] as TechnicalPoint;
                if (point != null)
                {
                    if (tmp.Count == 0)
                    {
                        // With nothing queued, the previous point is the last emitted end, so a
                        // single straight Line from it to this technical point covers the gap.
                        var line = CreateLine(lineSegments[i - 1], point);
                        if (line != null && !string.IsNullOrEmpty(featureId))
                        {
                            line.oID = GetCurveIndex(featureId, ref index);
                        }

                        if (stationStartSpecified)
                        {
                            line.staStartSpecified = true;
                            line.staStart = stationStart.ToDistanceInUnit(LinearUnit);
                            // Station advances by the length measured in the requested dimension,
                            // so a later staStart is the running sum of earlier piece lengths.
                            stationStart += new LineSegment(lineSegments[i - 1], point, DimensionKind.Plane3D).GetLength(dimensionKind);
                        }

                        result.Add(line);
                        start = lineSegments[i];
                    }
                    else
                    {
                        // The queued plain points become the interior vertices between the current
                        // start and this technical point.
                        var pts = tmp.ToList();
                        var irregularLine = CreateIrregularLine(start, point, pts);
                        if (irregularLine != null && !string.IsNullOrEmpty(featureId))
                        {
                            irregularLine.oID = GetCurveIndex(featureId, ref index);
                        }

                        if (stationStartSpecified)
                        {
                            irregularLine.staStartSpecified = true;
                            irregularLine.staStart = stationStart.ToDistanceInUnit(LinearUnit);
                            // This length is taken from start through the queued points up to the
                            // technical point, so the station adds the full piece.
                            stationStart += new LineSegmentStrip(new IPoint3[] { start }.Concat(pts).Concat(new IPoint3[] { point }).ToList(), DimensionKind.Plane3D).GetLength(dimensionKind);
                        }

                        result.Add(irregularLine);
                        // Clearing here keeps the next piece's interior list from holding this
                        // piece's points.
                        tmp.Clear();
                        start = point;
                    }
                }
                else
                {
                    tmp.Enqueue(lineSegments[i]);
                }
            }

            // Points left after the last technical point still form a tail that must be exported,
            // or the end of the strip would be lost.
            if (tmp.Count > 0)
            {
                if (tmp.Count == 1)
                {
                    // With one leftover point there is no interior, so a straight Line is used
                    // instead of an IrregularLine.
                    var last = tmp.Peek();
                    var line = CreateLine(start, last);
                    if (line != null && !string.IsNullOrEmpty(featureId))
                    {
                        line.oID = GetCurveIndex(featureId, ref index);
                    }

                    if (stationStartSpecified)
                    {
                        line.staStartSpecified = true;
                        line.staStart = stationStart.ToDistanceInUnit(LinearUnit);
                        stationStart += new LineSegment(start, last, DimensionKind.Plane3D).GetLength(dimensionKind);
                    }

                    result.Add(line);
                }
                else
                {
                    var pts = tmp.ToList();
                    // The last queued point becomes the end and the rest become the interior.
                    var irregularLine = CreateIrregularLine(start, pts);
                    if (irregularLine != null && !string.IsNullOrEmpty(featureId))
                    {
                        irregularLine.oID = GetCurveIndex(featureId, ref index);
                    }

                    if (stationStartSpecified)
                    {
                        irregularLine.staStartSpecified = true;
                        irregularLine.staStart = stationStart.ToDistanceInUnit(LinearUnit);
                        stationStart += new LineSegmentStrip(new IPoint3[] { start }.Concat(pts).ToList(), DimensionKind.Plane3D).GetLength(dimensionKind);
                    }

                    result.Add(irregularLine);
                }
            }

            return result;
        }

        private IEnumerable<object> CreateCoordGeom(string featureId, LineSegment lineSegment, ref int index, ref double stationStart, DimensionKind dimensionKind, bool stationStartSpecified)
        {
            var line = CreateLine(lineSegment.GetStartPoint(), lineSegment.GetEndPoint());
            if (line != null && !string.IsNullOrEmpty(featureId))
            {
                line.oID = GetCurveIndex(featureId, ref index);
            }

            if (stationStartSpecified)
            {
                line.staStartSpecified = true;
                line.staStart = stationStart.ToDistanceInUnit(LinearUnit);
                stationStart += lineSegment.GetLength(dimensionKind);
            }

            return new[] { line };
        }
        /// <summary>
        /// Closed faces are exported without oIDs or stationing.
        /// </summary>
        private IEnumerable<object> CreateCoordGeom(PlaneFace planeFace)
        {
            var result = new List<object>();

            var circle = planeFace as Circle;
            if (circle != null)
            {
                var evaluator = new CircularEvaluator(circle);
                var pts = new List<IPoint3>();
                // Samples the circle at 0, π/2, π and 3π/2, so the four points split it into two
                // half-circle arcs.
                for (var i = 0; i < 4; i++)
                {
                    Vector3D ptf = default;
#if OTHER_DOMAIN_VERSION
                    evaluator.Evaluate(Consts.HalfPI * i, ref ptf);
#endif
                    pts.Add(new Point3(ptf, DimensionKind.Plane3D));
                }

                if (pts.Count == 4)
                {
                    // Each arc runs start-mid-end through three of the four samples, and together
                    // they close the circle at pts[0].
                    var arc1 = new Arc(pts[0], pts[1], pts[2], DimensionKind.Plane3D);
                    var arc2 = new Arc(pts[2], pts[3], pts[0], DimensionKind.Plane3D);
#if OTHER_DOMAIN_VERSION
                    result.Add(CreateCircularArc(arc1));
#endif
#if OTHER_DOMAIN_VERSION
                    result.Add(CreateCircularArc(arc2));
#endif
                }
            }

            var triangle = planeFace as Triangle;
            if (triangle != null)
            {
                var lineSegments = triangle.GetLineSegments().ToList();
                if (lineSegments.Count > 0)
                {
                    var index = 0;
                    var stationStart = 0.0;
                    foreach (var lineSegment in lineSegments)
                    {
                        // Triangle edges pass a null feature id and no stationing, so no oID or
                        // staStart is written and index and stationStart stay local.
                        result.AddRange(CreateCoordGeom(null, (ICurve)lineSegment, ref index, ref stationStart, DimensionKind.Plane, false));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the LandXML Feature for a plan feature and returns null when there are no
        /// attributes to write, so callers must expect null.
        /// </summary>
        private Data.LandXml.V12.Feature CreateFeature(IFeature feature, string key)
        {
#if OTHER_DOMAIN_VERSION
            IDictionary<string, string> result = CreateFeatureDictionary(feature, DataContext.GetFactory());
#endif

#if OTHER_DOMAIN_VERSION
            if (result == null)
            {
                return null;
            }
#endif

            if (feature.CodeInstances != null)
            {
                // Only the first code instance's attributes are merged in; any further instances
                // are ignored.
#if OTHER_DOMAIN_VERSION
                result.TryMerge(CreateFeatureDictionary(feature.CodeInstances.FirstOrDefault()));
#endif
            }

            if (!string.IsNullOrEmpty(key))
            {
                // An explicit Area or Parcel key takes precedence over the kind worked out from
                // the feature type.
                if (string.Equals(nameof(Area), key, StringComparison.Ordinal) || string.Equals(nameof(Parcel), key, StringComparison.Ordinal))
                {
#if OTHER_DOMAIN_VERSION
                    if (result.Count == 0)
                    {
                        return null;
                    }
#endif

#if OTHER_DOMAIN_VERSION
                    return result.ToFeature(key);
#endif
                }
            }

            // Without such a key, a line feature is labelled Area and an area feature is labelled
            // Parcel.
            if (feature is ILine)
            {
#if OTHER_DOMAIN_VERSION
                if (result.Count > 0)
                {
                    return result.ToFeature(nameof(Area));
                }
#endif

                return null;
            }

            if (feature is IArea)
            {
#if OTHER_DOMAIN_VERSION
                if (result.Count > 0)
                {
                    return result.ToFeature(nameof(Parcel));
                }
#endif

                return null;
            }

            return null;
        }

        /// <summary>
        /// Needs at least two points: the first and last become the ends and the rest the interior,
        /// so two points give an empty interior.
        /// </summary>
        private IrregularLine CreateIrregularLine(List<IPoint3> points)
        {
            if (points.Count < 2)
            {
                return null;
            }

            return CreateIrregularLine(points.FirstOrDefault(), points.LastOrDefault(), points.GetRange(1, points.Count - 2));
        }

        /// <summary>
        /// The last point of the list is the end, and all earlier ones form the interior, excluding
        /// startPoint.
        /// </summary>
        private IrregularLine CreateIrregularLine(IPoint3 startPoint, List<IPoint3> points)
        {
            return CreateIrregularLine(startPoint, points.LastOrDefault(), points.GetRange(0, points.Count - 1));
        }

        private IrregularLine CreateIrregularLine(IPoint3 startPoint, IPoint3 endPoint, IList<IPoint3> points)
        {
            if (startPoint == null || endPoint == null)
            {
                return null;
            }

            var start = CreatePointType(startPoint);
            var end = CreatePointType(endPoint);

            var result = new IrregularLine { Start = start, End = end };

            // If any point is 2D, every point, including both ends, is cast to IPoint2 and written
            // as PntList2D; a 3D-only point in such a list would fail that cast.
            if (points.Any(item => item is IPoint2))
            {
                var sb = new StringBuilder();
                // Points are separated by newlines, and none is added after the end point.
                sb.Append(Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, (IPoint2)startPoint, LinearUnit) + "\n");
                foreach (var point in points)
                {
                    sb.Append(Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, (IPoint2)point, LinearUnit) + "\n");
                }

                sb.Append(Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, (IPoint2)endPoint, LinearUnit));

                result.Item = sb.ToString();
                result.ItemElementName = ItemChoiceType.PntList2D;
            }
            else
            {
                var sb = new StringBuilder();
                sb.Append(Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, startPoint, LinearUnit) + "\n");
                foreach (var point in points)
                {
                    sb.Append(Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, point, LinearUnit));
                    sb.Append("\n");
                }

                sb.Append(Alrinor.Sprout.Data.LandXml.Conversion.ToString(DataContext, endPoint, LinearUnit));

                result.Item = sb.ToString();
                result.ItemElementName = ItemChoiceType.PntList3D;
            }

            return result;
        }

        private Line CreateLine(IPoint3 startPoint, IPoint3 endPoint)
        {
            if (startPoint == null || endPoint == null)
            {
                return null;
            }

            var start = CreatePointType(startPoint);
            var end = CreatePointType(endPoint);

            return new Line { Start = start, End = end };
        }

        private IEnumerable<Data.LandXml.V12.PlanFeature> CreateLines()
        {
            var result = new List<Data.LandXml.V12.PlanFeature>();

            //-- Lines
            foreach (var l in DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var lineFeature = new ExtendedLine(l, DataContext.TransformationSetProvider);
                // A closed line is skipped unless closed geometry is exported as areas.
                if (lineFeature.IsClosed && Options.ClosedGeometryExportKind != ShapeKind.Area)
                {
                    continue;
                }

                result.Add(CreatePlanFeature(l, lineFeature.LocalGridShape.Value, true, string.Empty));
            }

            //-- Areas
            if (Options.ClosedGeometryExportKind == ShapeKind.Area)
            {
                foreach (var f in DataContext.GetFiltered(QueryCache.LibraryAreas))
                {
                    var areaFeature = new ExtendedArea(f, DataContext.TransformationSetProvider);
                    result.Add(CreatePlanFeature(f, areaFeature.LocalGridShape.Value, true, nameof(Area)));
                }
            }

            return result;
        }

        private void CreateSurface(Surface surface, bool canCreateSurfaceDefinition)
        {
            var result = new Data.LandXml.V12.Surface();
#if OTHER_DOMAIN_VERSION
            result.name = surface.GetDecoratedCodeString();
#endif
            // The definition is built only when the caller allows it, and any null parts are
            // dropped so Items holds only real content.
            result.Items = new List<object>
                               {
#if OTHER_DOMAIN_VERSION
                                   canCreateSurfaceDefinition ? CreateSurfaceDefinition(surface.LocalGridShape) : null,
#endif
                                   CreateSurfaceSourceData(surface),
                               }.WhereNotNull().ToArray();

            // A surface with neither definition nor source data is not registered.
            if (result.Items.Length == 0)
            {
                return;
            }

            // Surfaces are keyed by display name, so two surfaces sharing a display name collide
            // in ProcessedSurfaces.
#if OTHER_DOMAIN_VERSION
            ProcessedSurfaces.Add(surface.GetDisplayName(), result);
#endif
        }

        #endregion
    }
}
