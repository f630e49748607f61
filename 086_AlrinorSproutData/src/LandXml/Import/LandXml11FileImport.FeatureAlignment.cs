using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

using ChainCoordGeom     = Alrinor.Sprout.Geometry.Shapes.LineSegmentStrip;
using LxmlArc            = Alrinor.Sprout.Data.LandXml.V11.Curve;
using LxmlCoordGeom      = Alrinor.Sprout.Data.LandXml.V11.CoordGeom;
using LxmlLine           = Alrinor.Sprout.Data.LandXml.V11.Line;
using LxmlSpiral         = Alrinor.Sprout.Data.LandXml.V11.Spiral;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Lazily yields one CurveInfo per drawable piece of the block, in file order. Lines and
        /// chains accumulate in a shared polyline that is flushed when a gap appears, when any
        /// other element follows, or at the end.
        /// </summary>
        private IEnumerable<CurveInfo> GetFeatureAlignment(LxmlCoordGeom coordGeom, CoordGeomKind coordGeomKind)
        {
            if (coordGeom?.Items == null)
            {
                yield break;
            }

            // Station of the polyline being built, NaN when the file gives none. lastRef and
            // lastPoint track the polyline's end so the next line or chain can tell whether it
            // connects.
            double          station   = double.NaN;
            ChainCoordGeom  chain     = null;
            IPoint3         lastPoint = null;
            string          lastRef   = null;

            foreach (object coordGeomElement in coordGeom.Items)
            {
                switch (coordGeomElement)
                {
                    // Consecutive connected lines are collected in one polyline
                    case LxmlLine line:
                    {
                        IPoint3 startPoint   = this.GetOrCreatePoint3(line.Start);
                        IPoint3 endPoint     = this.GetOrCreatePoint3(line.End);
                        // A line whose start and end compare equal adds only one point, so a
                        // zero-length line does not put a duplicate vertex into a new polyline.
                        bool    isDegenerate = Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, startPoint, line.End.pntRef, endPoint);

                        // A line that does not start where the polyline ended begins a new
                        // polyline; the finished one is emitted first with its own station.
                        if (chain != null && !Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, startPoint, lastRef, lastPoint))
                        {
                            yield return new CurveInfo(chain.Simplified(), station);
                            chain = null;
                        }

                        if (chain == null)
                        {
                            chain   = new ChainCoordGeom(DimensionKind.Dimension3d);
                            // The polyline takes the station of its first line only; stations on
                            // later joined lines are ignored.
                            station = line.staStartSpecified ? line.staStart.ToDistance(this.LinearUnit) : double.NaN;
                            lastRef   = null;
                            lastPoint = null;

                            if (!isDegenerate)
                            {
                                chain.Add(startPoint);
                                lastRef   = line.Start.pntRef;
                                lastPoint = startPoint;
                            }
                        }

                        // Skipping an end equal to the previous end keeps repeated points out of
                        // the polyline. lastRef and lastPoint then stay on the earlier end.
                        if (!Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.End.pntRef, endPoint, lastRef, lastPoint))
                        {
                            chain.Add(endPoint);
                            lastRef   = line.End.pntRef;
                            lastPoint = endPoint;
                        }

                        break;
                    }

                    case LxmlArc curve:
                    {
                        // Arcs are never part of a polyline, so any open polyline is emitted first
                        // to keep the output in file order.
                        if (chain != null)
                        {
                            yield return new CurveInfo(chain.Simplified(), station);
                            chain   = null;
                            station = double.NaN;
                        }

                        PointType startElement = (PointType)curve.Items.ChoiceElement(curve.ItemsElementName, ItemsChoiceType.Start);
                        PointType endElement   = (PointType)curve.Items.ChoiceElement(curve.ItemsElementName, ItemsChoiceType.End);
                        IPoint3   arcStart     = startElement != null ? this.GetOrCreatePoint3(startElement) : null;
                        IPoint3   arcEnd       = endElement != null ? this.GetOrCreatePoint3(endElement) : null;

                        // An arc missing its start or end is skipped without output.
                        if (arcStart == null || arcEnd == null)
                        {
                            break;
                        }

                        // An arc may reference a technical point as its middle point
#if OTHER_DOMAIN_VERSION
                        Dictionary<string, string> properties = curve.Items.OfType<Feature>().FirstOrDefault(f => f.code == FEATURECODE_PLAN).ToDictionary();
#endif
                        string name;

                        // When the plan feature names a technical point that resolves, the arc
                        // runs through that point instead of using the center. Plan features and
                        // parcels use the project's horizontal dimension, and everything else is
                        // 3D.
#if OTHER_DOMAIN_VERSION
                        if (properties != null && properties.TryGetValue(PROPERTYNAME_TECHPOINT, out name))
                        {
                            TechnicalPoint tP = this.GetTechnicalPoint(name);

                            if (tP != null)
                            {
                                yield return new CurveInfo(
                                    new Arc(
                                        arcStart,
                                        (IPoint3)tP,
                                        arcEnd,
                                        coordGeomKind == CoordGeomKind.PlanFeature || coordGeomKind == CoordGeomKind.Parcel ? this.ProjectSettings.HorizontalSystemXYZH : DimensionKind.Dimension3d),
                                    curve.staStartSpecified ? curve.staStart.ToDistance(this.LinearUnit) : double.NaN
                                );

                                break;
                            }
                        }
#endif

                        PointType centerElement = (PointType)curve.Items.ChoiceElement(curve.ItemsElementName, ItemsChoiceType.Center);
                        IPoint3   center        = this.GetOrCreatePoint3(centerElement);

                        if (center == null)
                        {
                            break;
                        }

                        // The raw start and end points are passed next to the shared ones,
                        // presumably so CreateArc can use the file's own coordinates; it may
                        // return null, and the arc is then dropped.
#if OTHER_DOMAIN_VERSION
                        Arc arc = this.CreateArc(
                            arcStart,
                            this.CreatePoint3(startElement),
                            center,
                            arcEnd,
                            this.CreatePoint3(endElement),
                            curve.rot == clockwise.ccw
                        );
#endif

#if OTHER_DOMAIN_VERSION
                        if (arc == null)
                        {
                            break;
                        }
#endif

                        // An infinite radius means the arc is straight, so it is emitted as a line
                        // segment between the same ends.
#if OTHER_DOMAIN_VERSION
                        ICurve shape = double.IsInfinity(arc.Radius)
                            ? (ICurve)new LineSegment(((ArcBase)arc).Start, arc.End, DimensionKind.Dimension3d)
                            : arc;
#endif

#if OTHER_DOMAIN_VERSION
                        yield return new CurveInfo(
                            shape,
                            curve.staStartSpecified ? curve.staStart.ToDistance(this.LinearUnit) : double.NaN
                        );
#endif

                        break;
                    }

                    case IrregularLine irregularLine:
                    {
                        if (chain != null)
                        {
                            yield return new CurveInfo(chain.Simplified(), station);
                            chain   = null;
                            station = double.NaN;
                        }

                        List<IPoint3> hullPoints  = new List<IPoint3>();
                        IPoint3       lineStart   = this.GetOrCreatePoint3(irregularLine.Start);
                        IPoint3       lineEnd     = this.GetOrCreatePoint3(irregularLine.End);
                        double        lineStation = irregularLine.staStartSpecified ? irregularLine.staStart.ToDistance(this.LinearUnit) : double.NaN;

                        if (irregularLine.ItemElementName == ItemChoiceType.PntList2D)
                        {
                            // 2D list points are parsed with NaN as the third coordinate, so start
                            // and end are matched in plan only.
#if OTHER_DOMAIN_VERSION
                            List<IPoint3> points = this.ParsePntList2D((string)irregularLine.Item, double.NaN).ToList();
#endif

                            // With no listed points the irregular line falls back to a straight
                            // segment from start to end.
#if OTHER_DOMAIN_VERSION
                            if (points.Count == 0)
                            {
                                yield return new CurveInfo(new LineSegment(lineStart, lineEnd, DimensionKind.Dimension3d), lineStation);
                                break;
                            }
#endif

                            // A listed first point that matches the start is replaced by the
                            // shared start point, and otherwise the start is put in front. The end
                            // is handled the same way, so the spline always begins and ends at the
                            // element's own points.
#if OTHER_DOMAIN_VERSION
                            if (lineStart.IsEqual2D(points.First()))
                            {
                                points[0] = lineStart;
                            }
                            else
                            {
                                hullPoints.Add(lineStart);
                            }
#endif

#if OTHER_DOMAIN_VERSION
                            if (lineEnd.IsEqual2D(points.Last()))
                            {
                                points[points.Count - 1] = lineEnd;
                            }
                            else
                            {
                                points.Add(lineEnd);
                            }
#endif

#if OTHER_DOMAIN_VERSION
                            hullPoints.AddRange(points);
#endif
                        }
                        else if (irregularLine.ItemElementName == ItemChoiceType.PntList3D)
                        {
#if OTHER_DOMAIN_VERSION
                            List<IPoint3> points = this.ParsePntList3D(irregularLine.Item).ToList();
#endif

#if OTHER_DOMAIN_VERSION
                            if (points.Count == 0)
                            {
                                yield return new CurveInfo(new LineSegment(lineStart, lineEnd, DimensionKind.Dimension3d), lineStation);
                                break;
                            }
#endif

#if OTHER_DOMAIN_VERSION
                            if (lineStart.IsEqual3D(points.First()))
                            {
                                points[0] = lineStart;
                            }
                            else
                            {
                                hullPoints.Add(lineStart);
                            }
#endif

#if OTHER_DOMAIN_VERSION
                            if (lineEnd.IsEqual3D(points.Last()))
                            {
                                points[points.Count - 1] = lineEnd;
                            }
                            else
                            {
                                points.Add(lineEnd);
                            }
#endif

#if OTHER_DOMAIN_VERSION
                            hullPoints.AddRange(points);
#endif
                        }

                        // If the list kind is neither 2D nor 3D, hullPoints stays empty and the
                        // spline is built with no points.
                        yield return new CurveInfo(
                            new Spline(
                                default(InterpolationKind),
                                hullPoints,
                                DimensionKind.Dimension3d
                            ),
                            lineStation);

                        break;
                    }

                    // A chain of referenced points is appended to the current polyline
                    case Chain chainElement:
                    {
                        // A chain without text adds nothing and leaves the open polyline as it is.
                        if (chainElement.Text == null || chainElement.Text.Length == 0)
                        {
                            break;
                        }

                        // Only the first text entry is parsed. First() throws when that entry
                        // resolves to no points.
                        List<IPoint3> chainPoints = this.ParsePntRefList(chainElement.Text[0]).ToList();
                        IPoint3       firstPoint  = chainPoints.First();

                        // The whole first text entry is compared as a reference with the last line
                        // end reference. The chain joins the polyline only when that comparison
                        // holds, and otherwise a new polyline is started.
                        if (chain != null && !Alrinor.Sprout.Data.LandXml.Conversion.Equals(chainElement.Text[0], firstPoint, lastRef, lastPoint))
                        {
                            yield return new CurveInfo(chain.Simplified(), station);
                            chain   = null;
                            station = double.NaN;
                        }

                        if (chain == null)
                        {
                            // A new polyline started here keeps station NaN, because a chain
                            // carries no start station.
                            chain = new ChainCoordGeom(DimensionKind.Dimension3d);
                            chain.Add(firstPoint);
                        }

                        // The first point is skipped because it is either the connecting point
                        // already in the polyline or was just added.
                        chain.AddRange(chainPoints.Skip(1));
                        lastRef   = chainElement.Text.Last();
                        // lastRef takes the last text entry while lastPoint takes the polyline's
                        // final vertex. The next connection test compares against both.
                        lastPoint = chain[chain.Count - 1];

                        break;
                    }

                    case LxmlSpiral spiral:
                    {
                        if (chain != null)
                        {
                            yield return new CurveInfo(chain.Simplified(), station);
                            chain   = null;
                            station = double.NaN;
                        }

                        IPoint3  spiralStart;
                        IPoint3  spiralEnd;
                        double   length;
                        double   radStart;
                        double   radEnd;
                        Vector3D direction;

                        // A spiral whose components cannot be derived is skipped without output.
                        if (!this.TryGetTransitionCurveComponents(spiral, out spiralStart, out spiralEnd, out length, out radStart, out radEnd, out direction))
                        {
                            break;
                        }

                        double spiralStation = spiral.staStartSpecified ? spiral.staStart.ToDistance(this.LinearUnit) : double.NaN;

                        // Cubic and cubic parabola become a cubic parabola, and bloss becomes a
                        // bloss. The other listed types are all drawn as a clothoid, and a type
                        // not listed here produces nothing.
                        switch (spiral.spiType)
                        {
                            case spiralType.cubic:
                            case spiralType.cubicParabola:

                                yield return new CurveInfo(
                                    new CubicParabola(direction, spiralStart, spiralEnd, radStart, radEnd, length, DimensionKind.Dimension3d),
                                    spiralStation);
                                break;

                            case spiralType.bloss:

                                yield return new CurveInfo(
                                    new Bloss(direction, spiralStart, spiralEnd, radStart, radEnd, length, DimensionKind.Dimension3d),
                                    spiralStation);
                                break;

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

                                yield return new CurveInfo(
                                    new Clothoid(direction, spiralStart, spiralEnd, radStart, radEnd, length, DimensionKind.Dimension3d),
                                    spiralStation);
                                break;
                        }

                        break;
                    }
                }
            }

            // The polyline still open after the last element is emitted here, or it would be lost.
            if (chain != null)
            {
                yield return new CurveInfo(chain.Simplified(), station);
            }
        }
    }
}
