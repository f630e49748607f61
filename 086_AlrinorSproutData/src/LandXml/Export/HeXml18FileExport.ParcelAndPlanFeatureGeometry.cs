using System;
using System.Linq;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates an instance of <see cref="HexagonLandXMLParcelCoordGeom" /> from a <see cref="Feature.Polyline"/> or
        /// a <see cref="Feature.Polygon"/>.
        /// </summary>
        /// <param name="featureId">The oid value base for the geometry elements.</param>
        /// <returns>Returns a <see cref="HexagonLandXMLParcelCoordGeom"/> instance.</returns>
        private HexagonLandXMLParcelCoordGeom CreateHexagonLandXMLParcelCoordGeom(string featureId, IShape shape)
        {
            // Meshes produce no coordinate geometry; null tells the caller to leave the element
            // out.
            if (shape is IMesh)
            {
                // not supported
                return null;
            }

            var shapeLines = shape as IContainsLineSegments;
            var shapeFace = shape as IContainsTriangles;

            var result = new List<object>();

            // Each outer boundary is numbered with one shared index, so ids keep counting up from
            // one boundary to the next. A polygon with no outer boundaries falls through to the
            // checks below.
#if OTHER_DOMAIN_VERSION
            if(shapeFace is Polygon polygon && polygon.OuterBoundaries.Count > 0)
            {
                int index = 0;

                foreach (var boundary in polygon.OuterBoundaries)
                {
                    result.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, boundary, ref index));
                }

                var parcel = new HexagonLandXMLParcelCoordGeom();
                parcel.Items = result.ToArray();
                return parcel;
            }
#endif

            // Plane faces are skipped like meshes.
            if (shapeFace is PlaneFace)
            {
                return null;
            }

            if (shapeLines is ICurve curve)
            {
                int index = 0;

                result.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, curve, ref index));

                var parcel = new HexagonLandXMLParcelCoordGeom();
                parcel.Items = result.ToArray();
                return parcel;
            }

            return null;
        }

        /// <summary>
        /// Turns one curve into coordinate geometry elements and advances index for each element,
        /// including those it skips. The result can be empty even though index has moved.
        /// </summary>
        private IEnumerable<object> CreateHexagonLandXMLParcelCoordGeom(string featureId, ICurve curve, ref int index)
        {
            var list = new List<object>();

            if (curve is LineSegmentStrip strip)
            {
                if (Options != null && Options.SimplifyGeometry)
                {
                    // With SimplifyGeometry set, the strip is rebuilt as a polyline and goes
                    // through the polyline branch below.
                    list.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, Conversion.ToPolyline(strip), ref index));
                    return list;
                }

                var points = strip.Points;
                Queue<IPoint3> queue = new Queue<IPoint3>();
                // Starts at 1, so the first point of the strip never counts as a break. Each
                // TechnicalPoint ends a run and advances the index by one, whether or not points
                // were queued before it.
                for (int i = 1; i < strip.Count; i++)
                {
                    if (points[i] is TechnicalPoint)
                    {
                        if (!string.IsNullOrEmpty(featureId))
                        {
                            // The index advances only when there is a featureId to build ids from.
                            index++;
                        }

                        if (queue.Count > 0)
                        {
                            queue.Clear();
                        }
                        continue;
                    }
                    queue.Enqueue(points[i]);
                }

                // Points left in the queue after the last TechnicalPoint count as one more run.
                // This branch adds no elements to the list; it only moves the index, so elements
                // that follow in the same polyline keep the ids they would get if the runs had
                // been written.
                if (queue.Count > 0 && !string.IsNullOrEmpty(featureId))
                {
                    index++;
                }

                return list;
            }

            if (curve is BestFitArc bestFit)
            {
                var item = CreateHexagonLandXMLParcelBestFitCurve(bestFit);

                if (item == null)
                {
                    // A best-fit arc that yields no element still uses up an index, even when
                    // featureId is empty, so the ids of later elements keep their place.
                    index++;
                    return list;
                }

                if (!string.IsNullOrEmpty(featureId))
                {
                    // GetCurveIndex receives the running index by reference, so the id depends on
                    // how many elements came before this one in the same feature.
                    item.oID = GetCurveIndex(featureId, ref index);
                }

                list.Add(item);

                return list;
            }

            if (curve is Arc arc)
            {
                var item = CreateHexagonLandXMLParcelCurve(arc);
                if (item == null)
                {
                    index++;
                    return list;
                }

                if (!string.IsNullOrEmpty(featureId))
                {
                    item.oID = GetCurveIndex(featureId, ref index);
                }

                list.Add(item);

                return list;
            }

            if (curve is Polyline polyline)
            {
                foreach (var item in polyline.Curves)
                {
                    // Every child curve shares one index by reference, so ids keep counting up
                    // across the whole polyline and across nested polylines.
                    list.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, item, ref index).WhereNotNull());
                }

                return list;
            }

            if (curve is Spline spline)
            {
                Polyline result = null;

                // Without Options the spline is written as a spline element. Polyline mode asks
                // for a compound curve through the fit points. If that fails, result stays null
                // and the spline element is written instead.
                var splineKind = Options?.SplineExportKind ?? ShapeKind.Spline;
                switch (splineKind)
                {
                    case ShapeKind.Polyline:
#if OTHER_DOMAIN_VERSION
                        Numerics.TryCalculateCompoundCurve(spline.FitPoints, out result);
#endif
                        break;

                    case ShapeKind.ControlPolygon:
                        result = Conversion.ToPolyline(spline);
                        break;
                }

                if (result != null)
                {
                    list.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, result, ref index));
                    return list;
                }

                var item = CreateHexagonLandXMLParcelSpline(spline);

                if (item == null)
                {
                    index++;
                    return list;
                }

                if (!string.IsNullOrEmpty(featureId))
                {
                    item.oID = GetCurveIndex(featureId, ref index);
                }

                list.Add(item);

                return list;
            }

            // A curve of a kind not handled above adds nothing, but it still takes an index so the
            // numbering stays aligned.
            if (!string.IsNullOrEmpty(featureId))
            {
                index++;
            }

            return list;
        }

        /// <summary>
        /// Writes the arc as start, mid and end points. If any of the three is missing, no element
        /// is made.
        /// </summary>
        private HexagonLandXMLParcelCoordGeomCurve CreateHexagonLandXMLParcelCurve(Arc arc)
        {
            HexagonLandXMLParcelCoordGeomCurve item;

            if (arc.Start == null)
            {
                return null;
            }

            if (arc.Mid == null)
            {
                return null;
            }

            if (arc.End == null)
            {
                return null;
            }

            item = new HexagonLandXMLParcelCoordGeomCurve();
            item.Items = new[] { CreatePointType(arc.Start), CreatePointType(arc.Mid), CreatePointType(arc.End) };
            // The element names must match the order of Items one to one.
            item.ItemsElementName = new[] { ItemsChoiceType2.Start, ItemsChoiceType2.Mid, ItemsChoiceType2.End };

            return item;
        }

        private HexagonLandXMLParcelCoordGeomSpline CreateHexagonLandXMLParcelSpline(Spline spline)
        {
            // Only fit points that are technical points go into the chain. If none are, no spline
            // element is made.
            var points = spline.FitPoints.OfType<ITechnicalPoint>().ToList();

            if (points.Count == 0)
            {
                return null;
            }

            return new HexagonLandXMLParcelCoordGeomSpline() { Items = CreateChain(points) };
        }

        /// <summary>
        /// Creates an instance of <see cref="HexagonLandXMLPlanFeature" /> from a <see cref="Feature.Polyline"/> or
        /// a <see cref="Feature.Polygon"/>.
        /// </summary>
        /// <param name="feature">Instance of <see cref="Feature.Polyline"/> or <see cref="Feature.Polygon"/> used to create
        ///     resulting instance of <see cref="HexagonLandXMLPlanFeature"/>
        ///</param>
        /// <returns>Returns a <see cref="HexagonLandXMLPlanFeature"/> instance.</returns>
        private HexagonLandXMLPlanFeature CreateHexagonLandXMLPlanFeature(IFeature feature, IShape shape)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            var feat = new HexagonLandXMLPlanFeature();
            feat.name = feature.FeatureId;
            // The feature id doubles as the element name and as the base for element ids.
            feat.code = CreateLineCode(feature);

#if OTHER_DOMAIN_VERSION
            var style = GetFeatureStyle(feature);
#endif

#if OTHER_DOMAIN_VERSION
            if (style != null)
            {
#if OTHER_DOMAIN_VERSION
                feat.lineStyle = style.LineType.ToString();
#endif
                feat.lineStyleSpecified = true;
                // Invariant culture keeps the decimal separator the same on every machine.
#if OTHER_DOMAIN_VERSION
                feat.scale = style.Scale.ToString(System.Globalization.CultureInfo.InvariantCulture);
#endif
            }
#endif

            // assign the CoordGeom
            var coordGeom = CreateHexagonLandXMLPlanFeatureCoordGeom(feature.FeatureId, shape);

            // If the shape gives no coordinate geometry, Item stays unset and the feature is still
            // written.
            if (coordGeom != null)
            {
                feat.Item = coordGeom;
            }

            // assign the associated images
            if (this.assignedImages == null)
            {
                return feat;
            }

            if (!this.assignedImages.TryGetValue(feature, out var images))
            {
                return feat;
            }

            var imageRefs = new List<DocFileRef>(images.Count);
            imageRefs.AddRange(images.Select(ToDocFileRef));

            feat.DocFileRef = imageRefs.ToArray();

            return feat;
        }

        private HexagonLandXMLPlanFeatureCoordGeomBestFitCurve CreateHexagonLandXMLPlanFeatureBestFitCurve(ArcBase bestFitArc)
        {
            if (bestFitArc.Start == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            if (bestFitArc.Mid == null)
            {
                return null;
            }
#endif

            if (bestFitArc.End == null)
            {
                return null;
            }

            // The chain holds only the construction vertices between the ends. Start and End are
            // removed, and so are vertices that are not technical points.
            var vertices = bestFitArc.GetConstructionVertices().ToList();
            vertices.Remove(bestFitArc.Start);
            vertices.Remove(bestFitArc.End);
            var points = vertices.OfType<ITechnicalPoint>().ToList();

            // With only end points there is nothing to fit, so no element is made.
            if (points.Count == 0)
            {
                //we did not find additional points
                return null;
            }

            var bestFitCurve = new HexagonLandXMLPlanFeatureCoordGeomBestFitCurve() { ItemElementName = ItemChoiceType1.Chain };
            bestFitCurve.Item = CreateChain(points);

            return bestFitCurve;
        }

        private HexagonLandXMLPlanFeatureCoordGeom CreateHexagonLandXMLPlanFeatureCoordGeom(string featureId, IShape shape)
        {
            if (shape is IMesh)
            {
                // not supported
                return null;
            }

            // Shapes that are not made of line segments, or that also carry triangles, are not
            // written as plan features.
            if (!(shape is IContainsLineSegments shapeLines))
            {
                return null;
            }

            if (shapeLines is IContainsTriangles)
            {
                return null;
            }

            if (!(shapeLines is ICurve curve))
            {
                return null;
            }

            // Numbering starts at 0 for each feature.
            int index = 0;

            var containingGeometry = new HexagonLandXMLPlanFeatureCoordGeom() { Items = CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, curve, ref index).ToArray() };
            return containingGeometry;
        }

        /// <summary>
        /// Does the same as the parcel version above, but for plan feature types. Both must advance
        /// index at the same points so that ids stay alike between the two outputs.
        /// </summary>
        private IEnumerable<object> CreateHexagonLandXMLPlanFeatureCoordGeom(string featureId, ICurve curve, ref int index)
        {
            var list = new List<object>();

            if (curve is LineSegmentStrip strip)
            {
                if (Options != null && Options.SimplifyGeometry)
                {
                    list.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, Conversion.ToPolyline(strip), ref index));
                    return list;
                }

                var points = strip.Points;
                Queue<IPoint3> queue = new Queue<IPoint3>();
                // The loop skips index 0, as in the parcel version.
                for (int i = 1; i < strip.Count; i++)
                {
                    if (points[i] is TechnicalPoint)
                    {
                        if (!string.IsNullOrEmpty(featureId))
                        {
                            index++;
                        }

                        if (queue.Count > 0)
                        {
                            queue.Clear();
                        }
                        continue;
                    }
                    queue.Enqueue(points[i]);
                }

                if (queue.Count > 0 && !string.IsNullOrEmpty(featureId))
                {
                    index++;
                }

                return list;
            }

            if (curve is BestFitArc bestFit)
            {
                var item = CreateHexagonLandXMLPlanFeatureBestFitCurve(bestFit);

                if (item == null)
                {
                    // A best-fit curve that yields no element still uses up an index, even without
                    // a featureId.
                    index++;
                    return list;
                }

                if (!string.IsNullOrEmpty(featureId))
                {
                    item.oID = GetCurveIndex(featureId, ref index);
                }

                list.Add(item);

                return list;
            }

            if (curve is Arc arc)
            {
                var item = CreateHexagonLandXMLPlanFeatureCurve(arc);
                if (item == null)
                {
                    index++;
                    return list;
                }

                if (!string.IsNullOrEmpty(featureId))
                {
                    item.oID = GetCurveIndex(featureId, ref index);
                }

                list.Add(item);

                return list;
            }

            if (curve is Polyline polyline)
            {
                foreach (var item in polyline.Curves)
                {
                    list.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, item, ref index).WhereNotNull());
                }

                return list;
            }

            if (curve is Spline spline)
            {
                Polyline result = null;

                // This spline fallback works the same way as in the parcel version.
                var splineKind = Options?.SplineExportKind ?? ShapeKind.Spline;
                switch (splineKind)
                {
                    case ShapeKind.Polyline:
#if OTHER_DOMAIN_VERSION
                        Numerics.TryCalculateCompoundCurve(spline.FitPoints, out result);
#endif
                        break;

                    case ShapeKind.ControlPolygon:
                        result = Conversion.ToPolyline(spline);
                        break;
                }

                if (result != null)
                {
                    list.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, result, ref index));
                    return list;
                }

                var item = CreateHexagonLandXMLPlanFeatureSpline(spline);

                if (item == null)
                {
                    index++;
                    return list;
                }

                if (!string.IsNullOrEmpty(featureId))
                {
                    item.oID = GetCurveIndex(featureId, ref index);
                }

                list.Add(item);

                return list;
            }

            if (!string.IsNullOrEmpty(featureId))
            {
                index++;
            }

            return list;
        }
    }
}
