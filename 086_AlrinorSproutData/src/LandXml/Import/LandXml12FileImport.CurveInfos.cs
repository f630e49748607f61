using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Chain = Alrinor.Sprout.Data.LandXml.V12.Chain;
using Curve = Alrinor.Sprout.Data.LandXml.V12.Curve;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;
using Line = Alrinor.Sprout.Data.LandXml.V12.Line;
using Spiral = Alrinor.Sprout.Data.LandXml.V12.Spiral;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Lazily yields one CurveInfo per geometry element. Lines and chains are the exception:
        /// connected ones gather into one LineSegmentStrip, which is yielded, simplified, only when
        /// something breaks the run or the input ends. A start station that is not specified is
        /// passed on as NaN.
        /// </summary>
        private IEnumerable<CurveInfo> CurveInfos(CoordGeom coordGeom, CoordGeomKind coordGeomKind)
        {
            if (coordGeom?.Items == null)
                yield break;

            // Holds the station of the first element of the open strip. It stays NaN while no
            // strip is open or when that element gives no staStart.
            var staStart = double.NaN;
            LineSegmentStrip lnStrip = null;
            // lastPnt and lastPntRef describe the strip's current end. Continuity of the next line
            // or chain is checked against them by reference or by position.
            IPoint3 lastPnt = null;
            string lastPntRef = null;

            foreach (var crv in coordGeom.Items)
            {
                // Line section

                var line = crv as Line;

                if (line != null) {
                    var pntStart = GetOrCreatePoint3(line.Start);
                    var pntEnd = GetOrCreatePoint3(line.End);
                    // A degenerate line starts and ends at the same point. Its start is not added
                    // when a strip opens, so only the end check below adds that point, once.
                    var isDegenerate = Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, pntStart, line.End.pntRef, pntEnd);

                    if (lnStrip == null) {
                        lnStrip = new LineSegmentStrip(DimensionKind.ThreeD);
                        staStart = line.staStartSpecified ? line.staStart.ToDistance(LinearUnit) : double.NaN;
                        lastPntRef = null;
                        lastPnt = null;

                        if (!isDegenerate)
                            lnStrip.Add(pntStart);
                    }
                    else if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, pntStart, lastPntRef, lastPnt)) {
                        // The line does not continue the strip: emit the strip and start a new one.
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(lnStrip), staStart);

                        lnStrip = new LineSegmentStrip(DimensionKind.ThreeD);
                        staStart = line.staStartSpecified ? line.staStart.ToDistance(LinearUnit) : double.NaN;
                        lastPntRef = null;
                        lastPnt = null;

                        if (!isDegenerate)
                            lnStrip.Add(pntStart);
                    }

                    // The end point is appended only when it differs from the strip's current last
                    // point. This keeps a line that ends where the strip already ends from adding
                    // a duplicate vertex, and it is also how a degenerate line contributes its
                    // single point.
                    if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.End.pntRef, pntEnd, lastPntRef, lastPnt)) {
                        lnStrip.Add(pntEnd);
                        lastPntRef = line.End.pntRef;
                        lastPnt = pntEnd;
                    }

                    continue;
                }

                // Curve section

                var curve = crv as Curve;

                if (curve != null) {
                    // Any curve, irregular line or spiral ends the current run of lines and
                    // chains, so the strip is flushed first. Lines after it start a new strip even
                    // if they touch the strip's end.
                    if (lnStrip != null) {
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(lnStrip), staStart);

                        lnStrip = null;
                        staStart = double.NaN;
                    }

                    var start = (PointType)LandXmlFileExtensions.ChoiceElement(curve.Items, curve.ItemsElementName, ItemsChoiceType.Start);
                    var end = (PointType)LandXmlFileExtensions.ChoiceElement(curve.Items, curve.ItemsElementName, ItemsChoiceType.End);
                    var pntStart = start != null ? GetOrCreatePoint3(start) : null;
                    var pntEnd = end != null ? GetOrCreatePoint3(end) : null;

                    // A curve missing its start or end cannot be built and is dropped without
                    // output.
                    if (pntStart == null || pntEnd == null)
                        continue;

#if OTHER_DOMAIN_VERSION
                    var propValues = LandXmlFileExtensions.ToDictionary(curve.Items
                        .OfType<Feature>()
                        .FirstOrDefault(x => x.propertyType == DescriptorType.SC1.ToString()));
#endif
                    TechnicalPoint point;

                    // An SC1 feature carrying a resolvable technical point defines the arc by
                    // three points. This takes precedence over the center and rotation route
                    // below.
                    if (propValues != null
                        && propValues.TryGetValue("value", out var value)
                        && (point = GetTechnicalPoint(value)) != null) {
                        // Plan features and parcels use the project's arc dimension setting; every
                        // other kind of geometry gets a 3D arc.
                        var arc1 = new Arc(pntStart, (IPoint3)point, pntEnd, coordGeomKind == CoordGeomKind.PlanFeature || coordGeomKind == CoordGeomKind.Parcel ?
                            ProjectSettings.ArcDimensionKind :
                            DimensionKind.ThreeD);

                        yield return
                            new CurveInfo(arc1, curve.staStartSpecified ? curve.staStart.ToDistance(LinearUnit) : double.NaN);

                        continue;
                    }

                    var pntCenter = GetOrCreatePoint3((PointType)LandXmlFileExtensions.ChoiceElement(curve.Items, curve.ItemsElementName, ItemsChoiceType.Center));

                    // Without an SC1 point the center is required; a curve with neither is
                    // skipped.
                    if (pntCenter == null)
                        continue;

                    var arc = CreateArc(
                        pntStart,
                        CreatePoint3(start),
                        pntCenter,
                        pntEnd,
                        CreatePoint3(end),
                        curve.rot == clockwise.ccw);

                    if (arc == null)
                        continue;

                    // An arc without a usable radius is kept as a straight segment.
                    var arcCurve = double.IsNaN(arc.Radius)
                        ? new LineSegment(arc.Start, arc.End, DimensionKind.ThreeD)
                        : (ICurve)arc;

                    yield return
                        new CurveInfo(arcCurve, curve.staStartSpecified ? curve.staStart.ToDistance(LinearUnit) : double.NaN);

                    continue;
                }

                // IrregularLine section

                var irregularLine = crv as IrregularLine;

                if (irregularLine != null) {
                    if (lnStrip != null) {
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(lnStrip), staStart);

                        lnStrip = null;
                        staStart = double.NaN;
                    }

                    var pnts = new List<IPoint3>();
                    var pntStart = GetOrCreatePoint3(irregularLine.Start);
                    var pntEnd = GetOrCreatePoint3(irregularLine.End);

                    if (irregularLine.ItemElementName == ItemChoiceType.PntList2D) {
                        // A 2D point list carries no elevation, so its points are parsed with NaN
                        // Z.
                        var pnts2 = ParsePntList2D(irregularLine.Item, double.NaN).ToList();

                        // An empty list falls back to a straight segment between the declared
                        // start and end.
                        if (pnts2.Count == 0) {
                            yield return new CurveInfo(new LineSegment(pntStart, pntEnd, DimensionKind.ThreeD),
                                irregularLine.staStartSpecified ? irregularLine.staStart.ToDistance(LinearUnit) : double.NaN);

                            continue;
                        }

                        // Force endpoints.
#if OTHER_DOMAIN_VERSION
                        if (CoincidesXY(pntStart, pnts2.First()))
                            pnts2[0] = pntStart;
                        else
                            pnts.Add(pntStart);
#endif

                        // The same rule applies at the end: a matching last point is replaced,
                        // otherwise the end point is appended after it.
#if OTHER_DOMAIN_VERSION
                        if (CoincidesXY(pntEnd, pnts2.Last()))
                            pnts2[pnts2.Count - 1] = pntEnd;
                        else
                            pnts2.Add(pntEnd);
#endif

                        pnts.AddRange(pnts2);
                    }
                    else if (irregularLine.ItemElementName == ItemChoiceType.PntList3D) {
                        var pnts3 = ParsePntList3D((string)irregularLine.Item).ToList();

                        if (pnts3.Count == 0) {
                            yield return new CurveInfo(new LineSegment(pntStart, pntEnd, DimensionKind.ThreeD),
                                irregularLine.staStartSpecified ? irregularLine.staStart.ToDistance(LinearUnit) : double.NaN);

                            continue;
                        }

                        // Force endpoints.
#if OTHER_DOMAIN_VERSION
                        if (CoincidesXYZ(pntStart, pnts3.First()))
                            pnts3[0] = pntStart;
                        else
                            pnts.Add(pntStart);
#endif

#if OTHER_DOMAIN_VERSION
                        if (CoincidesXYZ(pntEnd, pnts3.Last()))
                            pnts3[pnts3.Count - 1] = pntEnd;
                        else
                            pnts3.Add(pntEnd);
#endif

                        pnts.AddRange(pnts3);
                    }

                    yield return new CurveInfo(new Spline(InterpolationKind.CubicParabola, pnts, DimensionKind.ThreeD),
                        irregularLine.staStartSpecified ? irregularLine.staStart.ToDistance(LinearUnit) : double.NaN);

                    continue;
                }

                // Chain section

                var chainEdge = crv as Chain;

                if (chainEdge?.Text != null) {
                    // A chain with no text contributes nothing and leaves the open strip as it is.
                    if (chainEdge.Text.Length == 0)
                        continue;

                    var pntCol = ParsePntRefList(chainEdge.Text[0]).ToList();
                    var pnt_chain_start = pntCol.First();

                    // The chain's first referenced point opens a strip, or continues the current
                    // one when it matches the strip's end. Only the remaining points are appended,
                    // so the shared vertex is not doubled.
                    if (lnStrip == null) {
                        lnStrip = new LineSegmentStrip(DimensionKind.ThreeD);
                        lnStrip.Add(pnt_chain_start);
                        staStart = chainEdge.staStartSpecified ? chainEdge.staStart.ToDistance(LinearUnit) : double.NaN;
                    }
                    else if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(chainEdge.Text[0], pnt_chain_start, lastPntRef, lastPnt)) {
                        // The chain does not continue the strip: emit the strip and start a new one.
                        yield return new CurveInfo(LandXmlFileExtensions.Simplified(lnStrip), staStart);

                        lnStrip = new LineSegmentStrip(DimensionKind.ThreeD);
                        lnStrip.Add(pnt_chain_start);
                        staStart = chainEdge.staStartSpecified ? chainEdge.staStart.ToDistance(LinearUnit) : double.NaN;
                    }

                    lnStrip.AddRange(pntCol.Skip(1));
                    // The continuity reference is taken from the last Text entry, while the points
                    // came from Text[0].
                    lastPntRef = chainEdge.Text.Last();
                    // The strip's real last vertex, not the parsed list, becomes the point the
                    // next element must continue from.
                    lastPnt = lnStrip[lnStrip.Count - 1];

                    continue;
                }

                // Spiral section

                var spiral = crv as Spiral;

                // Elements that are none of the handled kinds are ignored and do not break the
                // open strip.
                if (spiral == null)
                    continue;

                if (lnStrip != null) {
                    yield return new CurveInfo(LandXmlFileExtensions.Simplified(lnStrip), staStart);

                    lnStrip = null;
                    staStart = double.NaN;
                }

                IPoint3 pntSpiral_start, pntSpiral_end;

                double spiral_length, spiral_radiusStart, spiral_radiusEnd;

                Vector3D spiral_azStart;

                // A spiral whose start, end, length, radii or start direction cannot be resolved
                // is skipped.
                if (!TryGetTransitionCurveComponents(spiral,
                    out pntSpiral_start,
                    out pntSpiral_end,
                    out spiral_length,
                    out spiral_radiusStart,
                    out spiral_radiusEnd,
                    out spiral_azStart))
                    continue;

                // This value is the spiral's start station; it is not a length.
                var length_pv = spiral.staStartSpecified ? spiral.staStart.ToDistance(LinearUnit) : double.NaN;

                // Spiral types not listed here produce no curve.
                switch (spiral.spiType) {
                    case spiralType.biquadratic:
                    case spiralType.clothoid:
                    case spiralType.cosine:
                    case spiralType.sinusoid:
                    case spiralType.revBiquadratic:
                    case spiralType.revBloss:
                    case spiralType.revCosine:
                    case spiralType.sineHalfWave:
                    case spiralType.biquadraticParabola:
                    case spiralType.japaneseCubic:
                    case spiralType.radioid:
                    case spiralType.weinerBogen:
                        // All of these types are represented by the Clothoid shape.
                        yield return new CurveInfo(new Clothoid(
                            spiral_azStart,
                            pntSpiral_start,
                            pntSpiral_end,
                            spiral_radiusStart,
                            spiral_radiusEnd,
                            spiral_length,
                            DimensionKind.ThreeD),
                            length_pv);
                        break;

                    case spiralType.bloss:
                        yield return new CurveInfo(new Bloss(
                            spiral_azStart,
                            pntSpiral_start,
                            pntSpiral_end,
                            spiral_radiusStart,
                            spiral_radiusEnd,
                            spiral_length,
                            DimensionKind.ThreeD),
                            length_pv);
                        break;

                    case spiralType.cubic:
                    case spiralType.cubicParabola:
                        yield return new CurveInfo(new CubicParabola(
                            spiral_azStart,
                            pntSpiral_start,
                            pntSpiral_end,
                            spiral_radiusStart,
                            spiral_radiusEnd,
                            spiral_length,
                            DimensionKind.ThreeD),
                            length_pv);
                        break;
                }
            }

            // Flushes a strip still open when the input ends, so trailing lines and chains are not
            // lost.
            if (lnStrip != null)
                yield return new CurveInfo(LandXmlFileExtensions.Simplified(lnStrip), staStart);
        }
#endif
    }
}
