using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using HeXml17 = Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using static System.Double;
using static System.FormattableString;
using static System.String;
using static System.Math;
using Alrinor.Sprout.Geometry;


namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        private object CreateTraverseMercatorProjectionParameters(ITransverseMercator projectionParam)
        {
            // No transverse Mercator parameters means no projection element.
            if (projectionParam == null)
                return null;

            // False easting and northing use the linear unit. Lambda0 and phi0 are written as text
            // in the lat-long angular unit, and rotation uses the general angular unit.
            var returnVal = new HeXml17.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // ITransverseMercator.Rotation stands in no part
                rotation = projectionParam.Rotation.ToAngleInUnit(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // ITransverseMercator.ScaleFactor stands in no part
                scaleFactor = projectionParam.ScaleFactor
#endif
            };

            return returnVal;
        }

        protected override V12.Parcel CreateArea(IFeature feature)
        {
            var returnVal = new V12.Parcel { name = feature.FeatureId };

            returnVal.Items = new List<object> { CreateCoordGeom(feature.FeatureId, feature.Shape) }.ToArray();
            // Besides returning the standard parcel, this records an extended parcel for the same
            // feature in the shared collection.
            hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(feature, (IShape)feature.Shape));

            return returnVal;
        }

        protected override V12.PlanFeature CreateLine(IFeature feature)
        {
            var returnVal = new V12.PlanFeature{ name = feature.FeatureId };
            returnVal.Items = new List<object> {CreateCoordGeom(feature.FeatureId, (IShape) feature.Shape)}.ToArray();
            // The extended plan feature is recorded as a side effect, alongside the standard one
            // that is returned.
            hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(feature, (IShape) feature.Shape));
            return returnVal;
        }

        private IEnumerable<V12.Parcel> CreateAreas()
        {
            var returnVal = new List<V12.Parcel>();

            // Areas and closed lines are exported as parcels only when the closed geometry option
            // is All. Otherwise the list is empty.
            if (Options.ClosedGeometryExportKind != ShapeKind.All)
                return returnVal;

            foreach (var area in DataContext.GetFiltered(QueryCache.LibraryAreas))
            {
                var extArea = new ExtendedArea(area, DataContext.TransformationSetProvider);
                // Each parcel is added to both the standard list and the extended list, one for
                // one, so both keep the same order.
                returnVal.Add(CreateParcel(area, extArea.LocalGridShape.Value, false, ""));
                hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(area, extArea.LocalGridShape.Value));
            }

            foreach (var line in DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var extLine = new ExtendedLine(line, DataContext.TransformationSetProvider);
                // Open lines are skipped here. Only closed lines become parcels, and they are
                // tagged "Closed".
                if (!extLine.IsClosed)
                    continue;

                returnVal.Add(CreateParcel(line, extLine.LocalGridShape.Value, false, "Closed"));
                hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(line, extLine.LocalGridShape.Value));
            }

            return returnVal;
        }

        private V12.Chain CreateChain(ICollection<ITechnicalPoint> technicalPoints)
        {
            // The chain's text is one space-separated string of point references.
            V12.Chain returnVal = new V12.Chain();
            var stringBuilder = new StringBuilder();
            var i = 0;
            foreach (var technicalPoint in technicalPoints)
            {
                var point = technicalPoint;
                if (TryGetCgPointReference(ref point, out string reference))
                {
                    // A space separator is added after every point except the last. The counter i
                    // includes points that yield no reference, so it tracks the position in the
                    // input, not the number of references written.
                    stringBuilder.Append(
                        $"{reference}{(i != technicalPoints.Count - 1 ? " " : Empty)}");
                }
                i++;
            }
            returnVal.Text = new[] { stringBuilder.ToString() };

            return returnVal;
        }

        private HeXml17.HexagonLandXMLParcel CreateHexagonLandXMLParcel(IFeature feature, IShape shape)
        {
            HeXml17.HexagonLandXMLParcel returnVal;

            if (feature == null)
                throw new ArgumentNullException(feature?.FeatureId);

            returnVal = new HeXml17.HexagonLandXMLParcel {name = feature.FeatureId};

            returnVal.Attributes = CreateAreaCode(feature);

#if OTHER_DOMAIN_VERSION // needs GetFeatureStyle (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            var featureStyle = GetFeatureStyle(feature);
#endif
#if OTHER_DOMAIN_VERSION // needs featureStyle (guarded above)
            if (featureStyle != null)
            {
                // A transparent stroke omits only the border color. The border style and width are
                // still written whenever a style exists.
                if (!featureStyle.Stroke.IsTransparent())
                {
                    returnVal.areaBorderColor = Conversion.ToString(featureStyle.Stroke);
                    returnVal.addAreaBorderColor = true;
                }

                returnVal.areaBorderStyle = ToLineStyleType(featureStyle.StrokePattern).ToString();
                returnVal.areaBorderStyleSpecified = true;

                // Invariant culture keeps the decimal separator a dot whatever the export culture
                // is.
                returnVal.areaBorderWidth = featureStyle.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);
                returnVal.addAreaBorderWidth = true;

                // A transparent fill writes no fill color, and its add flag stays unset.
                if (!featureStyle.Fill.IsTransparent())
                {
                    returnVal.fillColor = Conversion.ToString(featureStyle.Fill);
                    returnVal.addFillColor = true;
                }
            }
#endif

            if (shape != null)
                returnVal.Item = CreateHexagonLandXMLParcelCoordGeom(feature.FeatureId, shape);

            if (assignedImages != null)
            {
                IList<Image> images;
                if (assignedImages.TryGetValue(feature, out images))
                {
                    // References from CreateDocFileRef come first, followed by one reference per
                    // assigned image.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS7036)
                    var tmpDocFileRefs = new List<V12.DocFileRef>(CreateDocFileRef(images));
#endif
#if OTHER_DOMAIN_VERSION // needs tmpDocFileRefs (guarded above)
                    tmpDocFileRefs.AddRange(images.Select(ToDocFileRef));
#endif
#if OTHER_DOMAIN_VERSION // needs tmpDocFileRefs (guarded above)
                    returnVal.DocFileRef = tmpDocFileRefs.ToArray();
#endif
                }
            }

            return returnVal;
        }

        private HeXml17.HexagonLandXMLParcelCoordGeomBestFitCurve CreateHexagonLandXMLParcelBestFitCurve(BestFitArc bestFitArc)
        {
            var bestFitArcPoints = bestFitArc.GetConstructionVertices().ToList();
            // Start and end are removed so that the chain lists only the interior construction
            // vertices. Remove drops only the first equal occurrence of each.
            bestFitArcPoints.Remove(bestFitArc.Start);
            bestFitArcPoints.Remove(bestFitArc.End);
            var technicalPoints = bestFitArcPoints.OfType<ITechnicalPoint>().ToList();

            if (technicalPoints.Count == 0)
                return null;

            var returnVal = new HeXml17.HexagonLandXMLParcelCoordGeomBestFitCurve();
            returnVal.ItemElementName = HeXml17.ItemChoiceType2.Chain;
            returnVal.Item = CreateChain(technicalPoints);

            return returnVal;
        }

        private HeXml17.HexagonLandXMLParcelCoordGeom CreateHexagonLandXMLParcelCoordGeom(string featureId, IShape shape)
        {
            IContainsLineSegments containsLineSegments;
            Polygon polygon;

            var index = 0;

            var containsTriangles = shape as IContainsTriangles;
            // Meshes are rejected before the triangle check, so they never reach the polygon path.
            if (shape is IMesh)
                return null;
            if (containsTriangles != null)
            {
                polygon = containsTriangles as Polygon;
                if (polygon != null)
                {
                    // Only outer boundaries are exported. They share one subIndex counter starting
                    // at 0, so oIDs run on across boundaries.
                    if (polygon.OuterBoundaries.Count() > 0)
                    {
                        var items = new List<object>();
                        var subIndex = 0;

                        foreach (var curve in polygon.OuterBoundaries)
                            items.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, curve, ref subIndex));

                        var returnVal = new HeXml17.HexagonLandXMLParcelCoordGeom();
                        returnVal.Items = items.ToArray();
                        return returnVal;
                    }
                }
                // A plane face without outer boundaries yields no geometry. Other triangle shapes
                // fall through to the line-segment check.
                if (containsTriangles is PlaneFace)
                    return null;
            }

            containsLineSegments = shape as IContainsLineSegments;
            if (containsLineSegments != null)
            {
                // Segment containers that are not curves produce no coordinate geometry.
                var curve = containsLineSegments as ICurve;
                if (curve == null)
                    return null;

                return new HeXml17.HexagonLandXMLParcelCoordGeom
                { Items = CreateHexagonLandXMLParcelCoordGeom(featureId, curve, ref index).ToArray() };
            }

            return null;
        }

        /// <summary>
        /// Index is a running position shared across all curves of one feature. Every curve
        /// advances it, even when no element is emitted, so the oID values given to arcs and
        /// splines stay aligned with their position in the whole boundary.
        /// </summary>
        private IEnumerable<object> CreateHexagonLandXMLParcelCoordGeom(string featureId, ICurve curve, ref int index)
        {
            var returnVal = new List<object>();

            LineSegmentStrip lineSegmentStrip = curve as LineSegmentStrip;
            if (lineSegmentStrip != null)
            {
                if (Options != null && Options.SimplifyGeometry)
                {
                    // With SimplifyGeometry set, the strip is rebuilt as a polyline and exported
                    // through the polyline path instead of being counted as one strip.
                    returnVal.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, (ICurve)Conversion.ToPolyline(lineSegmentStrip), ref index));
                    return returnVal;
                }

                var linePoints = lineSegmentStrip.Points;

                var points = new Queue<IPoint3>();
                // This starts at 1, so the first vertex only opens the strip. A technical point
                // closes the current run of plain vertices. Each closed run counts as one segment
                // position when the feature has an id.
                for (var i = 1; i < lineSegmentStrip.Count; i++)
                {
                    if (linePoints[i] is TechnicalPoint)
                    {
                        if (!string.IsNullOrEmpty(featureId))
                            index++;

                        if (points.Count > 0)
                            points.Clear();
                    }
                    else
                        points.Enqueue(linePoints[i]);
                }

                // A trailing run of plain vertices after the last technical point is one more
                // segment position.
                if (points.Count > 0 && !string.IsNullOrEmpty(featureId))
                    index++;

                // Straight strips add no elements here. They only advance the index so that later
                // curves receive the right oID.
                return returnVal;
            }

            BestFitArc bestFitArc = curve as BestFitArc;
            if (bestFitArc != null)
            {
                var bestFitArcCoordGeom = CreateHexagonLandXMLParcelBestFitCurve(bestFitArc);
                if (bestFitArcCoordGeom == null)
                {
                    // A null best-fit element still uses up one index position. Unlike the named
                    // case, this happens even when the feature id is empty.
                    index++;
                    return returnVal;
                }

                if (!string.IsNullOrEmpty(featureId))
                    bestFitArcCoordGeom.oID = GetCurveIndex(featureId, ref index);
                returnVal.Add(bestFitArcCoordGeom);
                return returnVal;
            }

            Arc arc = curve as Arc;
            if (arc != null)
            {
                var arcCoordGeom = CreateHexagonLandXMLParcelCurve(arc);
                if (arcCoordGeom == null)
                {
                    index++;
                    return returnVal;
                }

                if (!string.IsNullOrEmpty(featureId))
                    arcCoordGeom.oID = GetCurveIndex(featureId, ref index);
                returnVal.Add(arcCoordGeom);
                return returnVal;
            }

            Polyline polyline = curve as Polyline;
            if (polyline != null)
            {
                foreach (var c in polyline.Curves)
                    returnVal.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, c, ref index).WhereNotNull());
                return returnVal;
            }

            Spline spline = curve as Spline;
            if (spline != null)
            {
                // Export option to set the spline curve as a Polyline instead of a HeXml17 Spline
                Polyline convertedSplineCurve = null;
                // Without options, splines are exported natively. For Arcline, if the compound
                // curve fit fails and leaves the result null, the code falls through to the native
                // spline export below.
                switch (Options?.SplineExportKind ?? ShapeKind.Spline)
                {
                    case ShapeKind.Arcline:
#if OTHER_DOMAIN_VERSION // Numerics (no part)
                        Numerics.TryCalculateCompoundCurve(spline.FitPoints, ref convertedSplineCurve);
#endif
                        break;
                    case ShapeKind.Polyline:
                        convertedSplineCurve = Conversion.ToPolyline(spline);
                        break;
                }

                if (convertedSplineCurve != null)
                {
                    returnVal.AddRange(CreateHexagonLandXMLParcelCoordGeom(featureId, convertedSplineCurve, ref index));
                    return returnVal;
                }

                var splineCoordGeom = CreateHexagonLandXMLParcelSpline(spline);
                // A spline with no technical fit points gives no element. The index still
                // advances, so the following curves keep their positions.
                if (splineCoordGeom == null)
                {
                    index++;
                    return returnVal;
                }

                if (!string.IsNullOrEmpty(featureId))
                    splineCoordGeom.oID = GetCurveIndex(featureId, ref index);
                returnVal.Add(splineCoordGeom);
                return returnVal;
            }

            // Left as else in case other curve types are added, at which point they should be handled before this.
            if (!string.IsNullOrEmpty(featureId))
                index++;

            return returnVal;
        }

        private HeXml17.HexagonLandXMLParcelCoordGeomCurve CreateHexagonLandXMLParcelCurve(Arc arc)
        {
            HeXml17.HexagonLandXMLParcelCoordGeomCurve returnVal;
            // An arc is written only when its start, mid and end points all exist. Otherwise null
            // is returned and the caller advances the index.
            if (arc.Start == null || arc.Mid == null || arc.End == null)
                return null;

            returnVal = new HeXml17.HexagonLandXMLParcelCoordGeomCurve();
            returnVal.Items = new[] { CreatePointType(arc.Start), CreatePointType(arc.Mid), CreatePointType(arc.End) };
            returnVal.ItemsElementName = new[]
            { HeXml17.ItemsChoiceType2.Start, HeXml17.ItemsChoiceType2.Mid, HeXml17.ItemsChoiceType2.End };

            return returnVal;
        }

        private HeXml17.HexagonLandXMLParcelCoordGeomSpline CreateHexagonLandXMLParcelSpline(Spline spline)
        {
            // Only want technical points so filter out the null and non technical
            var points = spline.FitPoints.OfType<ITechnicalPoint>().ToList();
            // Returning null lets the caller skip the element while still counting its index
            // position.
            if (points.Count == 0)
                return null;

            HeXml17.HexagonLandXMLParcelCoordGeomSpline returnVal = new HeXml17.HexagonLandXMLParcelCoordGeomSpline();
            returnVal.Chain = CreateChain(points);
            return returnVal;
        }
    }
}
