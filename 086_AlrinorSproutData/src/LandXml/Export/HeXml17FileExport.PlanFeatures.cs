using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;
using Arc = Alrinor.Sprout.Geometry.Shapes.Arc;
using Shape = Alrinor.Sprout.Geometry.Contracts.IShape;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the vendor plan-feature element that accompanies each plain PlanFeature, carrying
        /// style, line code, geometry, description and images. A null feature throws; a null shape
        /// simply leaves CoordGeom unset.
        /// </summary>
        HexagonLandXMLPlanFeature CreateHexagonLandXMLPlanFeature(IFeature feature, IShape shape)
        {
            if (feature == null)
            {
                throw new ArgumentNullException(nameof(feature));
            }

            var hexagonPlanFeature = new HexagonLandXMLPlanFeature
                                     {
#if OTHER_DOMAIN_VERSION // IFeature.Name stands in no part
                                         name = feature.Name,
#endif
                                         LineCode = CreateLineCode(feature)
                                     };

#if OTHER_DOMAIN_VERSION // needs GetFeatureStyle (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            var style = GetFeatureStyle(feature);
#endif

#if OTHER_DOMAIN_VERSION // needs style (guarded above)
            if (style != null)
            {
                // Packs the fill colour as ARGB into one int. The cast makes any colour with alpha
                // of 128 or more negative, e.g. A=255, R=G=B=0 gives 0xFF000000 = -16777216, and
                // that signed value is what gets written.
                var fillColor = (int) ((style.FillColor.A << 24) +
                                       (style.FillColor.R << 16) +
                                       (style.FillColor.G << 8) +
                                       (style.FillColor.B << 0));

#if OTHER_DOMAIN_VERSION // Internals (no part)
                hexagonPlanFeature.FillColor = fillColor.ToString(Internals.Context);
#endif

                if (style.StrokeColor != null)
                {
                    // The stroke alpha is always forced to 255, so only RGB is kept. For example,
                    // R=255, G=0, B=0 gives 0xFFFF0000 = -65536.
                    var strokeColor = (int) ((255 << 24) +
                                             (style.StrokeColor.Value.R << 16) +
                                             (style.StrokeColor.Value.G << 8) +
                                             (style.StrokeColor.Value.B << 0));

#if OTHER_DOMAIN_VERSION // Internals (no part)
                    hexagonPlanFeature.LineColor = strokeColor.ToString(Internals.Context);
#endif
                }

                // Each dash-array entry maps to one lineStyle entry in order. An empty dash array
                // gives an empty array, not null.
#if OTHER_DOMAIN_VERSION // ToLineStyle (no part)
                hexagonPlanFeature.lineStyle = style.StrokeDashArray
                    .Select(ToLineStyle)
                    .ToArray();
#endif

                // Only write out if actually set.
#if OTHER_DOMAIN_VERSION // CoordinateHelper (no part)
                if (System.Math.Abs(style.StrokeThickness - 75) > CoordinateHelper.Eps)
                {
                    hexagonPlanFeature.lineWt = style.StrokeThickness;
                }
#endif
            }
#endif

            if (shape != null)
            {
                hexagonPlanFeature.CoordGeom = CreateHexagonLandXMLPlanFeatureCoordGeom(feature.FeatureId, shape);
            }

#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.IncludeFeatureDescriptions stands in no part
            if (Options.IncludeFeatureDescriptions)
            {
#if OTHER_DOMAIN_VERSION // CreateFeatureDescription (no part)
                hexagonPlanFeature.desc = CreateFeatureDescription(feature);
#endif
            }
#endif

            // assignedImages may be null when no images were assigned. A feature with no entry
            // gets no DocFileRef at all rather than an empty one.
            if (assignedImages != null && assignedImages.TryGetValue(feature, out var images))
            {
                var docs = new List<DocFileRef>(images.Count);

                docs.AddRange(images.Select(ToDocFileRef));

                hexagonPlanFeature.DocFileRef = docs.ToArray();
            }

            return hexagonPlanFeature;
        }

        /// <summary>
        /// Returns null when the arc has no technical points between its ends. Callers treat null
        /// as a skipped piece and still advance the index.
        /// </summary>
        HexagonLandXMLPlanFeatureCoordGeomBestFitCurve CreateHexagonLandXMLPlanFeatureBestFitCurve(BestFitArc bestFitArc)
        {
            var vertices = bestFitArc.GetConstructionVertices()
                .ToList();

            // Remove drops only the first vertex equal to each endpoint. This leaves the interior
            // construction vertices for the chain.
            vertices.Remove(bestFitArc.Start);
            vertices.Remove(bestFitArc.End);

            var technicalPoints = vertices.OfType<ITechnicalPoint>()
                .ToList();

            if (technicalPoints.Count == 0)
            {
                return null;
            }

            return new HexagonLandXMLPlanFeatureCoordGeomBestFitCurve
                   {
                       Item = CreateChain(technicalPoints),
                       ItemElementName = ItemChoiceType1.Chain
                   };
        }

        /// <summary>
        /// Meshes and triangle shapes are rejected before the line-segment test. Only shapes that
        /// are both line-segment containers and curves produce geometry; every other case returns
        /// null.
        /// </summary>
        HexagonLandXMLPlanFeatureCoordGeom CreateHexagonLandXMLPlanFeatureCoordGeom(string featureId, IShape shape)
        {
            if (shape is IMesh)
            {
                return null;
            }

            if (shape is IContainsTriangles)
            {
                return null;
            }

            var lineSegments = shape as IContainsLineSegments;

            if (lineSegments == null)
            {
                return null;
            }

            var curve = lineSegments as ICurve;

            if (curve == null)
            {
                return null;
            }

            // The running index numbers each curve piece of the feature. It is passed by ref
            // through the recursion so pieces nested in polylines keep one shared sequence.
            var index = 0;

            return new HexagonLandXMLPlanFeatureCoordGeom
                   {
                       Items = CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, curve, ref index)
                           .ToArray()
                   };
        }

        /// <summary>
        /// Every branch advances the index once per exported or skipped piece. This keeps later
        /// oIDs aligned with piece positions even when a piece produces no element.
        /// </summary>
        IEnumerable<object> CreateHexagonLandXMLPlanFeatureCoordGeom(string featureId, ICurve curve, ref int index)
        {
            var coordGeoms = new List<object>();

            #region Line Segment Strip.

            var strip = curve as LineSegmentStrip;

            if (strip != null)
            {
                // With simplification on, the strip is rebuilt as a polyline and exported through
                // the polyline branch instead.
                if (Options != null && Options.SimplifyGeometry)
                {
#if OTHER_DOMAIN_VERSION // LineSegmentStrip.ToPolyline stands in no part
                    coordGeoms.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, strip.ToPolyline(), ref index));
#endif
                    return coordGeoms;
                }

                var points = strip.Points;

                #region Create LandXml elements.

                // A plain strip emits no elements here. It only counts runs of ordinary points,
                // and each technical point closes one run and advances the index.
                var technicalPoints = new Queue<IPoint3>();

                // Starts at 1 because point 0 only opens the first segment.
                for (var i = 1; i < strip.Count; i++)
                {
                    var point = points[i];

                    if (point is TechnicalPoint)
                    {
                        // The index only advances for features that have an id, since it exists
                        // solely to build oIDs.
                        if (!String.IsNullOrEmpty(featureId))
                        {
                            index++;
                        }

                        if (technicalPoints.Count > 0)
                        {
                            technicalPoints.Clear();
                        }

                        continue;
                    }

                    technicalPoints.Enqueue(point);
                }

                #endregion

                // A trailing run after the last technical point counts as one more piece.
                if (technicalPoints.Count > 0 && !String.IsNullOrEmpty(featureId))
                {
                    index++;
                }

                return coordGeoms;
            }

            #endregion

            #region BestFitArc.

            var bestFitArc = curve as BestFitArc;

            if (bestFitArc != null)
            {
                var bestFitCurve = CreateHexagonLandXMLPlanFeatureBestFitCurve(bestFitArc);

                if (bestFitCurve == null)
                {
                    // A null element still consumes an index, even without a feature id, so the
                    // numbering of following pieces does not shift.
                    index++;
                    return coordGeoms;
                }

                if (!String.IsNullOrEmpty(featureId))
                {
                    bestFitCurve.oID = GetCurveIndex(featureId, ref index);
                }

                coordGeoms.Add(bestFitCurve);
                return coordGeoms;
            }

            #endregion

            #region Arc.

            var arc = curve as Arc;

            if (arc != null)
            {
                var curveElement = CreateHexagonLandXMLPlanFeatureCurve(arc);

                if (curveElement == null)
                {
                    index++;
                    return coordGeoms;
                }

                if (!String.IsNullOrEmpty(featureId))
                {
                    curveElement.oID = GetCurveIndex(featureId, ref index);
                }

                coordGeoms.Add(curveElement);
                return coordGeoms;
            }

            #endregion

            #region Polyline.

            var polyline = curve as Polyline;

            if (polyline != null)
            {
                // Each sub-curve recurses with the same index. Null entries are filtered out of
                // the nested results.
                foreach (var element in polyline.Curves)
                {
                    coordGeoms.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, element, ref index)
                        .WhereNotNull());
                }

                return coordGeoms;
            }

            #endregion

            #region Spline.

            var spline = curve as Spline;

            if (spline != null)
            {
                Polyline polylineCurve = null;

                // With no options, the export falls back to Spline, so the spline is written as
                // its own element.
                var splineExportKind = Options?.SplineExportKind ?? ShapeKind.Spline;

                switch (splineExportKind)
                {
                    case ShapeKind.CompoundCurve:

                        // If the compound-curve fit fails, polylineCurve stays null and the code
                        // falls through to the native spline element below.
#if OTHER_DOMAIN_VERSION // Numerics (no part)
                        Numerics.TryCalculateCompoundCurve(spline.FitPoints, ref polylineCurve);
#endif
                        break;

                    case ShapeKind.Polyline:

#if OTHER_DOMAIN_VERSION // Spline.ToPolyline stands in no part
                        polylineCurve = spline.ToPolyline();
#endif
                        break;
                }

                #region Polyline simplification.

                // A converted spline is exported as a polyline, and its pieces take their index
                // numbers from the polyline branch.
                if (polylineCurve != null)
                {
                    coordGeoms.AddRange(CreateHexagonLandXMLPlanFeatureCoordGeom(featureId, polylineCurve, ref index));
                    return coordGeoms;
                }

                #endregion

                #region Spline.

                var splineCurve = CreateHexagonLandXMLPlanFeatureSpline(spline);

                if (splineCurve == null)
                {
                    index++;
                    return coordGeoms;
                }

                if (!String.IsNullOrEmpty(featureId))
                {
                    splineCurve.oID = GetCurveIndex(featureId, ref index);
                }

                coordGeoms.Add(splineCurve);
                return coordGeoms;
            }

            #endregion

            #endregion

            // Unhandled curve types write nothing but still take an index slot when the feature
            // has an id.
            if (!String.IsNullOrEmpty(featureId))
            {
                index++;
            }

            return coordGeoms;
        }

        HexagonLandXMLPlanFeatureCoordGeomCurve CreateHexagonLandXMLPlanFeatureCurve(Arc arc)
        {
            // All three arc points are required. A missing one skips the arc, and the caller still
            // advances the index.
            if (arc.Start == null || arc.Mid == null || arc.End == null)
            {
                return null;
            }

            return new HexagonLandXMLPlanFeatureCoordGeomCurve
                   {
                       Items = new[]
                               {
                                   CreatePointType(arc.Start),
                                   CreatePointType(arc.Mid),
                                   CreatePointType(arc.End)
                               },
                       ItemsElementName = new[]
                                          {
                                              Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemsChoiceType1.Start,
                                              Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemsChoiceType1.Mid,
                                              Alrinor.Sprout.Data.LandXml.HeXml.V17.ItemsChoiceType1.End
                                          }
                   };
        }

        HexagonLandXMLPlanFeatureCoordGeomSpline CreateHexagonLandXMLPlanFeatureSpline(Spline spline)
        {
            // Only technical fit points go into the chain; a spline without any yields null.
            var technicalPoints = spline.FitPoints.OfType<ITechnicalPoint>()
                .ToList();

            if (technicalPoints.Count == 0)
            {
                return null;
            }

            return new HexagonLandXMLPlanFeatureCoordGeomSpline
                   {
                       Chain = CreateChain(technicalPoints)
                   };
        }

        IEnumerable<PlanFeature> CreateLines()
        {
            var planFeatures = new List<PlanFeature>();

            #region Lines.

            foreach (var line in DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var extendedLine = new ExtendedLine(line, DataContext.TransformationSetProvider);

                // Closed lines are left out unless closed geometry is exported as lines. This
                // matches the areas, which are added only under the same setting.
                if (extendedLine.IsClosed && Options.ClosedGeometryExportKind != ShapeKind.Line)
                {
                    continue;
                }

                // Each line adds one PlanFeature to the returned list and one vendor feature to
                // hexagonXmlPlanFeatures, so the two collections stay in the same order.
                planFeatures.Add(CreatePlanFeature(line, extendedLine.LocalGridShape.Value, false, String.Empty));
                hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(line, extendedLine.LocalGridShape.Value));
            }

            #endregion

            #region Area to lines.

            if (Options.ClosedGeometryExportKind == ShapeKind.Line)
            {
                foreach (var area in DataContext.GetFiltered(QueryCache.LibraryAreas))
                {
                    var extendedArea = new ExtendedArea(area, DataContext.TransformationSetProvider);

                    // Areas exported as lines go under LinesNamespace, while ordinary lines use an
                    // empty namespace.
#if OTHER_DOMAIN_VERSION // LinesNamespace (no part)
                    planFeatures.Add(CreatePlanFeature(area, extendedArea.LocalGridShape.Value, false, LinesNamespace));
#endif
                    hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(area, extendedArea.LocalGridShape.Value));
                }
            }

            #endregion

            return planFeatures;
        }

        /// <summary>
        /// Any network kind not listed maps to None rather than throwing.
        /// </summary>
        static GNSSNetworkType ToGNSSNetworkType(NetworkCorrectionKind networkCorrectionKind)
        {
            switch (networkCorrectionKind)
            {
                case NetworkCorrectionKind.Vrs:

                    return GNSSNetworkType.VRS;

                case NetworkCorrectionKind.Fkp:

                    return GNSSNetworkType.FKP;

                case NetworkCorrectionKind.MaxI:

                    return GNSSNetworkType.iMAX;

                case NetworkCorrectionKind.Mac:

                    return GNSSNetworkType.MAC;

                default:

                    return GNSSNetworkType.None;
            }
        }

        /// <summary>
        /// Any message format not listed maps to None rather than throwing.
        /// </summary>
        static GNSSRTKFormat ToGNSSRTKFormat(CorrectionMessageFormat correctionMessageFormat)
        {
            switch (correctionMessageFormat)
            {
                case CorrectionMessageFormat.ALRINOR4G:

                    return GNSSRTKFormat.Alrinor4G;

                case CorrectionMessageFormat.ALRINOR:

                    return GNSSRTKFormat.Alrinor;

                case CorrectionMessageFormat.RTCM_V3:

                    return GNSSRTKFormat.RTCMv3;

                case CorrectionMessageFormat.CMR_CMRPlus:

                    return GNSSRTKFormat.CMRCMR;

                case CorrectionMessageFormat.RTCM_V2_1_2:

                    return GNSSRTKFormat.RTCMv212;

                case CorrectionMessageFormat.RTCM_V2_9_2:

                    return GNSSRTKFormat.RTCMv292;

                case CorrectionMessageFormat.RTCM_V2_18_19:

                    return GNSSRTKFormat.RTCMv21819;

                case CorrectionMessageFormat.RTCM_V2_20_21:

                    return GNSSRTKFormat.RTCMv22021;

                case CorrectionMessageFormat.SBAS:

                    return GNSSRTKFormat.SBAS;

                default:
                    return GNSSRTKFormat.None;
            }
        }
    }
}
