using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using CoordGeom = Alrinor.Sprout.Data.LandXml.V10.CoordGeom;
using Curve = Alrinor.Sprout.Data.LandXml.V10.Curve;
using CurveInfo = Alrinor.Sprout.Data.LandXml.Import.LandXmlFileImport.CurveInfo;
using IrregularLine = Alrinor.Sprout.Data.LandXml.V10.IrregularLine;
using Line = Alrinor.Sprout.Data.LandXml.V10.Line;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// <see cref="LandXml10FileImport"/> class implements <see cref="LandXmlFileImport"/> to import LandXml 1.0.
    /// </summary>
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        #region Enumeration

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Lazily yields one curve record per geometry element, in document order. Consecutive
        /// lines and chains that share endpoints are merged into one strip. Null geometry or a null
        /// item list yields nothing.
        /// </summary>
        private IEnumerable<CurveInfo> GetCurveList(CoordGeom coordGeom, CoordGeomKind coordGeomKind)
        {
            var import = this;
            var items = coordGeom != null ? coordGeom.Items : null;
            if (items == null) { yield break; }

            double station = double.NaN;
            LineSegmentStrip strip = null;
            IPoint3 lastPoint = null;
            string lastPointRef = null;

            foreach (var c in items)
            {
                #region Line

                var line = c as Line;
                if (line != null)
                {
                    var start = import.GetOrCreatePoint3(line.Start);
                    var end = import.GetOrCreatePoint3(line.End);
                    var isZeroLength = Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, start, line.End.pntRef, end);

                    if (strip == null)
                    {
                        strip = new LineSegmentStrip(DimensionKind.Dim3);
                        // The station of a merged strip comes from its first line only. Stations
                        // on later joined lines are ignored.
                        station = line.staStartSpecified
                            ? line.staStart.ToDistance(LinearUnit)
                            : double.NaN;
                        // A zero-length line adds no start point. Its end point is still added
                        // below, unless it repeats the previous end, so the strip never gets a
                        // duplicate vertex.
                        if (!isZeroLength) { strip.Add(start); }
                    }
                    else if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, start, lastPointRef, lastPoint))
                    {
                        // The line does not continue from the previous end point, so the open
                        // strip is emitted and a new strip starts with this line's station.
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(strip), station);

                        strip = new LineSegmentStrip(DimensionKind.Dim3);
                        station = line.staStartSpecified
                            ? line.staStart.ToDistance(LinearUnit)
                            : double.NaN;
                        if (!isZeroLength) { strip.Add(start); }
                    }

                    // The end is skipped when it equals the last added point, which drops
                    // zero-length segments inside a strip. lastPoint only moves when a point was
                    // actually added.
                    if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.End.pntRef, end, lastPointRef, lastPoint))
                    {
                        strip.Add(end);
                        lastPointRef = line.End.pntRef;
                        lastPoint = end;
                    }

                    continue;
                }

                #endregion
                #region Curve

                var curve1 = c as Curve;
                if (curve1 != null)
                {
                    // Any non-line element ends the open strip, so polylines never span arcs,
                    // irregular lines or spirals. The station is reset so it cannot leak into the
                    // next strip.
                    if (strip != null)
                    {
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(strip), station);
                        strip = null;
                        station = double.NaN;
                    }

                    var startPoint = (PointType)LandXmlFileExtensions.ChoiceElement(curve1.Items,
                        curve1.ItemsElementName, ItemsChoiceType.Start);
                    var endPoint = (PointType)LandXmlFileExtensions.ChoiceElement(curve1.Items,
                        curve1.ItemsElementName, ItemsChoiceType.End);
                    var start = import.GetOrCreatePoint3(startPoint);
                    var end = import.GetOrCreatePoint3(endPoint);
                    // A curve whose start or end cannot be resolved is skipped entirely, not
                    // emitted as a gap.
                    if (start == null || end == null) { continue; }

                    var curveStation = curve1.staStartSpecified
                        ? curve1.staStart.ToDistance(LinearUnit)
                        : double.NaN;

                    // A FeatureAlias code that resolves to a technical point takes precedence. The
                    // arc is then built through that point as a three-point arc, and the center
                    // and rotation are ignored.
                    var featureAliasDictionary = LandXmlFileExtensions.ToDictionary(
                        curve1.Items.OfType<Feature>().FirstOrDefault(x => x.code == "FeatureAlias"));
                    string code;
                    if (featureAliasDictionary != null && featureAliasDictionary.TryGetValue("Code", out code))
                    {
                        var technicalPoint = import.GetTechnicalPoint(code);
                        if (technicalPoint != null)
                        {
                            // Plan features and parcels use the project's arc dimension setting.
                            // Every other geometry kind keeps arcs in 3D.
                            var dimension = coordGeomKind == CoordGeomKind.PlanFeature || coordGeomKind == CoordGeomKind.Parcel
                                ? ProjectSettings.ArcDimensionKind
                                : DimensionKind.Dim3;
                            yield return new CurveInfo(
                                new Alrinor.Sprout.Geometry.Shapes.Arc(start, (IPoint3)technicalPoint, end, dimension),
                                curveStation);
                            continue;
                        }
                    }

                    var center = import.GetOrCreatePoint3((PointType)LandXmlFileExtensions.ChoiceElement(curve1.Items,
                        curve1.ItemsElementName, ItemsChoiceType.Center));
                    if (center == null) { continue; }

#if OTHER_DOMAIN_VERSION
                    var arc = import.CreateArc(start, import.CreatePosition(startPoint), center, end,
                        import.CreatePosition(endPoint), curve1.rot == clockwise.ccw);
#endif
#if OTHER_DOMAIN_VERSION
                    if (arc == null) { continue; }
#endif

                    // An arc with an effectively zero sweep angle is emitted as a straight segment
                    // between its ends.
#if OTHER_DOMAIN_VERSION
                    ICurve arcCurve = MathPrecision.AlmostZero(arc.Angle)
                        ? new LineSegment(arc.Start, arc.End, DimensionKind.Dim3)
                        : (ICurve)arc;
#endif
#if OTHER_DOMAIN_VERSION
                    yield return new CurveInfo(arcCurve, curveStation);
#endif
                    continue;
                }

                #endregion
                #region IrregularLine

                var irregularLine = c as IrregularLine;
                if (irregularLine != null)
                {
                    if (strip != null)
                    {
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(strip), station);
                        strip = null;
                        station = double.NaN;
                    }

                    var pList = new List<IPoint3>();
                    var start = import.GetOrCreatePoint3(irregularLine.Start);
                    var end = import.GetOrCreatePoint3(irregularLine.End);
                    var irregularStation = irregularLine.staStartSpecified
                        ? irregularLine.staStart.ToDistance(LinearUnit)
                        : double.NaN;

                    switch (irregularLine.ItemElementName)
                    {
                        case ItemChoiceType.PntList2D:
                            {
                                // 2D lists are parsed with NaN as the elevation, so interior
                                // vertices have no height.
#if OTHER_DOMAIN_VERSION
                                var pointList = import.ParsePntList2D((string)irregularLine.Item, double.NaN).ToList();
#endif
                                // An empty point list falls back to a straight segment from start
                                // to end.
                                if (pointList.Count == 0)
                                {
                                    yield return new CurveInfo(new LineSegment(start, end, DimensionKind.Dim3), irregularStation);
                                    continue;
                                }

                                // The Start and End points are matched against the list in plan
                                // (2D) only. When they match, the first and last list entries are
                                // replaced by the resolved points, so those points keep the
                                // Start/End objects. When they do not match, the points are added
                                // as extra vertices.
#if OTHER_DOMAIN_VERSION
                                if (Point2.AreEqual(start, pointList.First())) { pointList[0] = start; }
                                else { pList.Add(start); }
#endif

#if OTHER_DOMAIN_VERSION
                                if (Point2.AreEqual(end, pointList.Last())) { pointList[pointList.Count - 1] = end; }
                                else { pointList.Add(end); }
#endif

#if OTHER_DOMAIN_VERSION
                                pList.AddRange(pointList);
#endif
                            }
                            break;

                        case ItemChoiceType.PntList3D:
                            {
#if OTHER_DOMAIN_VERSION
                                var pointList = import.ParsePntList3D((string)irregularLine.Item).ToList();
#endif
                                if (pointList.Count == 0)
                                {
                                    yield return new CurveInfo(new LineSegment(start, end, DimensionKind.Dim3), irregularStation);
                                    continue;
                                }

#if OTHER_DOMAIN_VERSION
                                if (Point2.AreEqual(start, pointList.First())) { pointList[0] = start; }
                                else { pList.Add(start); }
#endif

#if OTHER_DOMAIN_VERSION
                                if (Point2.AreEqual(end, pointList.Last())) { pointList[pointList.Count - 1] = end; }
                                else { pointList.Add(end); }
#endif

#if OTHER_DOMAIN_VERSION
                                pList.AddRange(pointList);
#endif
                            }
                            break;
                    }

                    // An irregular line becomes a polyline-style spline with straight
                    // interpolation through all collected vertices.
                    yield return new CurveInfo(new Spline(InterpolationKind.Straight, pList, DimensionKind.Dim3), irregularStation);
                    continue;
                }

                #endregion
                #region Chain

                var chain = c as Chain;
                // Chains without text are treated like unknown elements and skipped.
                if (chain != null && chain.Text != null)
                {
                    if (chain.Text.Length == 0) { continue; }

                    // Only the first text entry of a chain is parsed into points. First() throws
                    // when that entry yields no points.
                    var chainPoints = import.ParsePntRefList(chain.Text[0]).ToList();
                    var first = chainPoints.First();

                    if (strip == null)
                    {
                        strip = new LineSegmentStrip(DimensionKind.Dim3);
                        strip.Add(first);
                    }
                    else if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(chain.Text[0], first, lastPointRef, lastPoint))
                    {
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(strip), station);

                        strip = new LineSegmentStrip(DimensionKind.Dim3);
                        strip.Add(first);
                        // A new strip started by a chain has no station, because chains carry none
                        // here.
                        station = double.NaN;
                    }

                    strip.AddRange(chainPoints.Skip(1));
                    // lastPointRef holds the last text entry, not an individual point reference.
                    // When there is more than one entry, that can differ from the reference of
                    // lastPoint.
                    lastPointRef = chain.Text.Last();
                    lastPoint = strip[strip.Count - 1];
                    continue;
                }

                #endregion
                #region Spiral

                var spiral = c as Spiral;
                // Element kinds other than line, curve, irregular line, chain and spiral are
                // ignored without closing the open strip.
                if (spiral == null) { continue; }

                if (strip != null)
                {
                    yield return new CurveInfo(LandXmlFileExtensions.Simplified(strip), station);
                    strip = null;
                    station = double.NaN;
                }

                IPoint3 spiralStart, spiralEnd;
                double length, rStart, rEnd;
                Vector3D direction;

                // A spiral whose components cannot be derived is skipped.
#if OTHER_DOMAIN_VERSION
                if (!import.TryGetTransitionCurveComponents(spiral, out spiralStart, out spiralEnd, out length,
                        out rStart, out rEnd, out direction))
                {
                    continue;
                }
#endif

                double stationStart = spiral.staStartSpecified
                    ? spiral.staStart.ToDistance(LinearUnit)
                    : double.NaN;

                switch (spiral.spiType)
                {
                    // All these spiral kinds, including the cosine, sinusoid and biquadratic
                    // families, are approximated as clothoids. Only cubic and Bloss get their own
                    // shapes. Any other spiral type emits nothing.
                    case spiralType.clothoid:
                    case spiralType.cosine:
                    case spiralType.sinusoid:
                    case spiralType.biquadratic:
                    case spiralType.revBiquadratic:
                    case spiralType.revBloss:
                    case spiralType.revCosine:
                        yield return new CurveInfo(new Alrinor.Sprout.Geometry.Shapes.Clothoid(direction, spiralStart, spiralEnd,
                            rStart, rEnd, length,
                            DimensionKind.Dim3
                        ), stationStart);
                        break;

                    case spiralType.cubic:
                        yield return new CurveInfo(new Alrinor.Sprout.Geometry.Shapes.CubicParabola(direction, spiralStart, spiralEnd,
                            rStart, rEnd, length, DimensionKind.Dim3), stationStart);
                        break;

                    case spiralType.bloss:
                        yield return new CurveInfo(new Alrinor.Sprout.Geometry.Shapes.Bloss(direction, spiralStart, spiralEnd,
                            rStart, rEnd, length,
                            DimensionKind.Dim3
                        ), stationStart);
                        break;
                }

                #endregion
            }

            // Flushes a strip still open at the end of the list, so a geometry made only of lines
            // yields exactly one record.
            if (strip != null)
            {
                yield return new CurveInfo(LandXmlFileExtensions.Simplified(strip), station);
            }
        }
#endif

        #endregion
    }
}
