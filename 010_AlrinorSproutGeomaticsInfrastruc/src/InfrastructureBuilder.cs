/*
 * Places road cross-section templates into world coordinates along an alignment, derives templates
 * back from placed points, and keeps alignments and road-element string lines in step with the
 * cross sections. AssignCrossSectionTo samples the alignment at a station and takes the horizontal
 * normal of its tangent. It offsets each template point along that normal, and it drops side-slope
 * points onto a triangle octree surface. The template builders do the inverse projection, and
 * CreateCrossSectionInterpolation blends the templates of the two cross sections that bracket a
 * station. The alignment factories turn raw curves into horizontal and vertical alignments. The
 * Update methods rebuild shapes, string lines and boundaries via ShapeBuilder and
 * StringLineBuilder, changing the passed-in model objects in place.
 */
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public abstract partial class InfrastructureBuilder
    {
        #region methods

        /// <summary>
        /// Assigns a <see cref="ICrossSection"/> to an <see cref="IAlignment"/>.
        /// </summary>
        /// <param name="crossSection">The cross section.</param>
        /// <param name="alignmentFrom">The original alignment.</param>
        /// <param name="alignmentTo">The aligment to assign to.</param>
        /// <param name="horizontalAlignmentPartitions">The horizontal alignment partitions.</param>
        /// <param name="distanceAlong">The distance along the alignment.</param>
        /// <param name="targetSurface">The terrain surface.</param>
        /// <param name="normalize">if set to <c>true</c> normalizes and partitions the components.</param>
        /// <exception cref="System.ArgumentNullException">crossSection
        /// or
        /// alignmentTo</exception>
        public static bool AssignCrossSectionTo(
            ICrossSection crossSection,
            IAlignment alignmentFrom,
            IAlignment alignmentTo,
            IEnumerable<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions,
            double distanceAlong,
            Octree<Triangle> targetSurface,
            bool normalize = false)
        {
            if (crossSection == null)
            {
                throw new ArgumentNullException(Properties.Resources.crossSection);
            }

            if (alignmentTo == null)
            {
                throw new ArgumentNullException(Properties.Resources.alignment);
            }

            // A null partition set leaves the cross section completely untouched and reports
            // false; the two null checks above throw instead because those arguments are required.
            if (horizontalAlignmentPartitions == null)
            {
                return false;
            }

            // Samples the partitions together with the target alignment's vertical profile at
            // distanceAlong, giving the world position and tangent that every component below is
            // placed against.
            var curve = ShapeBuilder.CreatePoint(
                horizontalAlignmentPartitions,
                alignmentTo.Vertical,
                alignmentTo.StartDistanceAlong,
                distanceAlong,
                0d);

            var point = curve.Position;
            // When the station cannot be located, the cross section still records its station and
            // alignment, but its components keep their old points and the call reports false.
            if (point == null)
            {
                crossSection.DistanceAlong = distanceAlong;
                crossSection.LocatedAlong = alignmentTo;
                return false;
            }

            // The tangent passes through ValueNaNAware with a fallback of zero before it feeds the
            // normal below.
            var tangent = curve.Tangent.ValueNaNAware(0d);

            crossSection.PointAlong = point.ToVector3();

            // calculcate orthogonal vector.
            var xAxis = new Vector3D(-tangent.Y, tangent.X, 0d);
            // The normal is the tangent turned a quarter turn in the XY plane, (-Y, X), with the
            // tangent's Z dropped. A tangent heading +X, (1,0), gives (0,1), so a positive
            // template X lies to the left of travel. Normalizing makes template X a true
            // horizontal distance whatever the grade.
            xAxis.Normalize();

            foreach (var component in crossSection.Components)
            {
                // Each component gets its own copy of the flag, because a template that is freshly
                // derived or discarded below must not be rewritten.
                var normalizeComponent = normalize;

                var template = component.Template;
                if (template == null)
                {
                    // A component without a template gets one derived from its current world
                    // points relative to alignmentFrom, or failing that the cross section's own
                    // alignment. If that fails, the component is skipped and keeps its old points,
                    // so the removal at the end keeps it.
                    template = CreateCrossSectionComponentTemplate(alignmentFrom, crossSection, component);
                    if (template == null)
                    {
                        continue;
                    }

                    normalizeComponent = false;
                }
                else
                {
                    // A template with neither name nor material is detached from the component but
                    // still used for this placement. Later calls therefore derive a fresh template
                    // from the points placed here, which is also why it is never normalized.
                    if (component.Template != null
                        && component.Template.Name == null
                        && component.Template.Material == null)
                    {
                        component.Template = null;
                        normalizeComponent = false;
                    }
                }

                // Existing points are indexed by name plus "_" plus construction index, for
                // example "EP_3", or "_3" for an unnamed one. Re-placement then updates the same
                // point objects instead of creating new ones; ToDictionaryDistinct settles
                // duplicate keys.
                var points = component.Points.OfType<CrossSectionPoint>().ToDictionaryDistinct(p => (p.Name ?? string.Empty) + "_" + p.ConstructionPointIndex);

                // Points are cleared and then re-added only when placed, so side-slope points that
                // miss the surface disappear from the component.
                component.Points.Clear();

                // A template with a vertical origin holds heights relative to the alignment
                // elevation; without one (NaN), template Y is used as an absolute height.
                var heightNotNaN = !double.IsNaN(template.VerticalOrigin);

                // By operator precedence, placement runs when the template heights are absolute,
                // or when the sampled point has a real Z and its dimension kind is not Z.
                // Otherwise the component keeps no points and is removed at the end.
                if (!heightNotNaN || !double.IsNaN(point.GetZ()) && ((Geometry.Contracts.IShape)point).GetDimension() != Geometry.Contracts.DimensionKind.Z)
                {
                    // A template is treated as closed when it has more than two points and its
                    // first and last entries compare equal; this matters only to the normalization
                    // step below.
                    var hasPointAlongTop = template.Points.Count > 2 && template.Points.First() == template.Points.Last();

                    component.Points.Capacity = template.Points.Count;
                    for (var i = 0; i < template.Points.Count; i++)
                    {
                        var constructionPoint = template.Points[i];
                        // Points with any NaN coordinate get no world point, but i still advances,
                        // so construction indices keep matching template positions.
                        if (constructionPoint.Position.IsPartialNaN)
                        {
                            continue;
                        }

                        // Template X runs along the horizontal normal and template Y becomes the
                        // vertical component.
                        var crossPoint = xAxis * constructionPoint.Position.X;
                        crossPoint.Z = constructionPoint.Position.Y;

                        // The lookup key uses the one-based template index, so the third template
                        // point named "CL" reuses the earlier point stored under "CL_3" if there
                        // is one.
                        var crossSectionPoint = points.GetOrAdd(
                            (constructionPoint.Name ?? string.Empty) + "_" + (i + 1),
                            name => new CrossSectionPoint());

                        crossSectionPoint.Name = constructionPoint.Name;
                        crossSectionPoint.ConstructionPointIndex = i + 1;
                        crossSectionPoint.X = point.GetX() + crossPoint.X;
                        crossSectionPoint.Y = point.GetY() + crossPoint.Y;
                        // With relative heights, Z is alignment Z plus vertical origin plus
                        // template Y; for example 100 + 0.5 + (-0.2) = 100.3. With absolute
                        // heights, template Y is taken unchanged.
                        crossSectionPoint.Z = heightNotNaN
                            ? point.GetZ() + template.VerticalOrigin + crossPoint.Z
                            : crossPoint.Z;

                        // Side-slope points are not kept at their template position; they are
                        // projected onto the target surface. Without a surface, or when neither
                        // slope hits it, the point is left out of the component.
                        if (constructionPoint.IsSideSlope())
                        {
                            if (targetSurface != null)
                            {
                                var intersectionPoint = Vector3D.NaN;
                                var rayDistance = double.NaN;
                                var intersectionFound = false;

                                // The cut probe sits one unit further out from the centre (X+1 on
                                // the positive side, X-1 otherwise, so X = 0 goes negative) and
                                // CutSlope higher. CutSlope is thus a rise per unit of horizontal
                                // distance. For X = 5 and CutSlope 0.5 the ray climbs 0.5 for
                                // every unit outward from the placed point.
                                if (!double.IsNaN(constructionPoint.CutSlope))
                                {
                                    var sideSlopeX = constructionPoint.Position.X > 0
                                        ? constructionPoint.Position.X + 1
                                        : constructionPoint.Position.X - 1;
                                    crossPoint = xAxis * sideSlopeX;
                                    crossPoint.Z = constructionPoint.Position.Y + constructionPoint.CutSlope;

                                    var point2 = new Vector3D(
                                        point.GetX() + crossPoint.X,
                                        point.GetY() + crossPoint.Y,
                                        heightNotNaN
                                            ? point.GetZ() + template.VerticalOrigin + crossPoint.Z
                                            : crossPoint.Z);

                                    intersectionFound = ShapeBuilder.IntersectTargetSurface(
                                        new Ray3(crossSectionPoint.ToVector3(), point2 - crossSectionPoint.ToVector3()),
                                        targetSurface,
                                        out intersectionPoint,
                                        out rayDistance);
                                }

                                // The fill probe mirrors the cut probe, descending by FillSlope
                                // per unit outward, and it is tested even when the cut ray already
                                // hit.
                                if (!double.IsNaN(constructionPoint.FillSlope))
                                {
                                    var sideSlopeX = constructionPoint.Position.X > 0
                                        ? constructionPoint.Position.X + 1
                                        : constructionPoint.Position.X - 1;
                                    crossPoint = xAxis * sideSlopeX;
                                    crossPoint.Z = constructionPoint.Position.Y - constructionPoint.FillSlope;

                                    var point2 = new Vector3D(
                                        point.GetX() + crossPoint.X,
                                        point.GetY() + crossPoint.Y,
                                        heightNotNaN
                                            ? point.GetZ() + template.VerticalOrigin + crossPoint.Z
                                            : crossPoint.Z);

                                    Vector3D intersectionPoint2;
                                    double rayDistance2;
                                    var intersectionFound2 = ShapeBuilder.IntersectTargetSurface(
                                        new Ray3(crossSectionPoint.ToVector3(), point2 - crossSectionPoint.ToVector3()),
                                        targetSurface,
                                        out intersectionPoint2,
                                        out rayDistance2);

                                    // When both rays hit, the hit with the smaller ray distance
                                    // wins; a fill hit alone is taken as it stands.
                                    if (intersectionFound2)
                                    {
                                        if (!intersectionFound || rayDistance2 < rayDistance)
                                        {
                                            intersectionPoint = intersectionPoint2;
                                            rayDistance = rayDistance2;
                                            intersectionFound = true;
                                        }
                                    }
                                }

                                // The placed point is moved onto the surface hit, so the template
                                // position only served as the ray origin.
                                if (intersectionFound)
                                {
                                    crossSectionPoint.X = intersectionPoint.X;
                                    crossSectionPoint.Y = intersectionPoint.Y;
                                    crossSectionPoint.Z = intersectionPoint.Z;
                                    component.Points.Add(crossSectionPoint);
                                }
                            }
                        }
                        else
                        {
                            component.Points.Add(crossSectionPoint);
                        }

                        // With absolute template heights, normalizing rewrites the shared template
                        // so each Y becomes relative to the alignment elevation at this station.
                        // For example, Y = 102 at alignment Z = 100 becomes 2. In a closed
                        // template the first entry is not shifted here, while the equal last entry
                        // is.
                        if (normalizeComponent && !heightNotNaN)
                        {
                            if (!hasPointAlongTop || i > 0)
                            {
                                constructionPoint.Position = new Vector2D(
                                    constructionPoint.Position.X,
                                    constructionPoint.Position.Y - point.GetZ());
                            }
                        }
                    }

                    if (normalizeComponent && !heightNotNaN)
                    {
                        // A vertical origin of zero turns the template into relative form, so
                        // later calls on this template take the relative-height branch and need no
                        // further normalization.
                        template.VerticalOrigin = 0;
                    }
                }
            }

            // Components left without points, because every point was NaN, missed the surface, or
            // failed the placement condition, are removed from the cross section.
            crossSection.Components.RemoveWhere(component => component.Points.Count == 0);
            crossSection.DistanceAlong = distanceAlong;
            crossSection.LocatedAlong = alignmentTo;

            // Point is known to be non-null here, so a completed placement reports true.
            return point != null;
        }

        /// <summary>
        /// Creates the cross section component template.
        /// </summary>
        /// <param name="pointAlong">The point along.</param>
        /// <param name="tangentPointAlong">The tangent at the point along.</param>
        /// <param name="crossSectionComponent">The cross section component.</param>
        /// <param name="verticalOffset">The vertical offset.</param>
        /// <exception cref="System.ArgumentNullException">
        /// pointAlong
        /// or
        /// crossSectionComponent
        /// </exception>
        public static ICrossSectionComponentTemplate CreateCrossSectionComponentTemplate(
            Geometry.Contracts.IPoint3 pointAlong,
            Vector3D tangentPointAlong,
            ICrossSectionComponent crossSectionComponent,
            double verticalOffset = double.NaN)
        {
            if (pointAlong == null)
            {
                throw new ArgumentNullException(Properties.Resources.pointAlongCurve);
            }

            if (crossSectionComponent == null)
            {
                throw new ArgumentNullException(Properties.Resources.crossSectionComponent);
            }

            // This normal is built exactly as in AssignCrossSectionTo, which makes the projection
            // below its inverse for the same position and tangent.
            var offsetX = new Vector3D(-tangentPointAlong.Y, tangentPointAlong.X, 0d);
            offsetX.Normalize();

            // Name and material both come from the road element. With no road element, both stay
            // null, and AssignCrossSectionTo will treat such a template as disposable.
            var template = new CrossSectionComponentTemplate
            {
                Name = crossSectionComponent.RoadElement?.Name,
                Material = crossSectionComponent.RoadElement?.Name
            };

            // Heights are made relative only when the point has a real Z, and the vertical offset
            // is folded into the reference height. When Z is NaN, heights stay absolute (reference
            // 0) and VerticalOrigin is left as constructed.
            var pointAlongZ = 0.0;
            if (!double.IsNaN(pointAlong.GetZ()))
            {
                pointAlongZ = pointAlong.GetZ();

                if (double.IsNaN(verticalOffset))
                {
                    template.VerticalOrigin = 0.0;
                }
                else
                {
                    template.VerticalOrigin = verticalOffset;
                    pointAlongZ += verticalOffset;
                }
            }

            foreach (var point in crossSectionComponent.Points)
            {
                // X is the dot product of the horizontal displacement with the unit normal: the
                // signed sideways offset, with any along-track part discarded. Example: pointAlong
                // (0,0,100), tangent (1,0,0), offset 0.5, point (3,4,101) gives X = 4 and Y = 101
                // - 100.5 = 0.5. Placing that back gives 100 + 0.5 + 0.5 = 101.
                template.Points.Add(
                    new CrossSectionConstructionPoint
                    {
                        Name = point.Name,
                        Position = new Vector2D(
                            (point.GetX() - pointAlong.GetX()) * offsetX.X + (point.GetY() - pointAlong.GetY()) * offsetX.Y,
                            point.GetZ() - pointAlongZ)
                    });
            }

            return template;
        }

        /// <summary>
        /// Creates the cross section component template.
        /// </summary>
        /// <param name="locatedAlong">The aligment along.</param>
        /// <param name="crossSection">The cross section.</param>
        /// <param name="crossSectionComponent">The cross section component.</param>
        /// <exception cref="System.ArgumentNullException">crossSection</exception>
        public static ICrossSectionComponentTemplate CreateCrossSectionComponentTemplate(
            IAlignment locatedAlong,
            ICrossSection crossSection,
            ICrossSectionComponent crossSectionComponent)
        {
            if (crossSection == null)
            {
                throw new ArgumentNullException(Properties.Resources.crossSection);
            }

            // An explicit alignment takes precedence over the one the cross section already
            // records; with neither, no template can be derived.
            var alignment = locatedAlong ?? crossSection.LocatedAlong;

            if (alignment == null)
            {
                return null;
            }

            // The alignment's own horizontal and optional vertical shapes are evaluated at the
            // cross section's recorded station, not at any caller-supplied distance.
            var curve = CurveUtils.CreatePoint(alignment.Horizontal.Shape, alignment.Vertical?.Shape, alignment.StartDistanceAlong, crossSection.DistanceAlong, 0d, 0.001);

            if (curve.Position == null)
            {
                return null;
            }

            // No vertical offset is passed, so when the position has a Z the template gets
            // VerticalOrigin 0 and heights relative to that Z.
            return CreateCrossSectionComponentTemplate(
                curve.Position,
                curve.Tangent.ValueNaNAware(0),
                crossSectionComponent);
        }

        /// <summary>
        /// Creates the cross section interpolation.
        /// </summary>
        /// <param name="distanceAlong">The distance along.</param>
        /// <param name="crossSections">The cross sections.</param>
        /// <param name="alignment">The alignment.</param>
        public static CrossSection CreateCrossSectionInterpolation(double distanceAlong, IList<ICrossSection> crossSections, IAlignment alignment)
        {
            ICrossSection before = null;
            ICrossSection after = null;

            // The scan relies on the list being ordered by DistanceAlong. With stations 0, 20 and
            // 40 and a target of 25, before ends at 20 and after at 40. A target of exactly 20
            // also picks 20 and 40, and null entries are ignored.
            foreach (var crossSection in crossSections)
            {
                if (crossSection == null)
                {
                    continue;
                }

                if (crossSection.DistanceAlong > distanceAlong)
                {
                    after = crossSection;
                    break;
                }
                else
                {
                    before = crossSection;
                }
            }

            // A target before the first station, at the last one or beyond it has no bracketing
            // pair and yields null.
            if (after == null
                || before == null)
            {
                return null;
            }

            var result = new CrossSection { DistanceAlong = distanceAlong, LocatedAlong = alignment };

            // Components are grouped by road element under reference identity, so only components
            // of the same road element instance are ever paired.
            var before_roadElement_component = before.Components.GroupBy(c => c.RoadElement).ToDictionary(
                g => g.Key,
                g => g,
                IdentityComparer<IRoadElement>.Instance);
            var after_roadElement_component = after.Components.GroupBy(c => c.RoadElement).ToDictionary(
                g => g.Key,
                g => g,
                IdentityComparer<IRoadElement>.Instance);

            foreach (var kv in before_roadElement_component)
            {
                if (after_roadElement_component.ContainsKey(kv.Key))
                {
                    var siblingsByBefore = kv.Value.ToList();
                    var siblingsByAfter = after_roadElement_component[kv.Key].ToList();

                    for (var j = 0; j < siblingsByBefore.Count; j++)
                    {
                        var beforeComponent = siblingsByBefore[j];

                        ICrossSectionComponent afterComponent = null;

                        // Components with a defined side are paired by side and side position, and
                        // are skipped when the later section has no such partner. Components with
                        // an undefined side are paired by their index within the group.
                        if (beforeComponent.Side != SideOfAlignment.Undefined)
                        {
                            afterComponent = siblingsByAfter.FirstOrDefault(a => a.Side == beforeComponent.Side && a.SidePosition == beforeComponent.SidePosition);

                            if (afterComponent == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            afterComponent = siblingsByAfter[j];
                        }

                        // Both stations are sampled here only to derive a template for a component
                        // that has none, from its placed world points.
                        var curveBefore = ShapeBuilder.CreatePoint(
                            alignment.Horizontal,
                            alignment.Vertical,
                            alignment.StartDistanceAlong,
                            before.DistanceAlong,
                            0d);
                        var curveAfter = ShapeBuilder.CreatePoint(
                            alignment.Horizontal,
                            alignment.Vertical,
                            alignment.StartDistanceAlong,
                            after.DistanceAlong,
                            0d);

                        var t1 = beforeComponent.Template
                                 ?? CreateCrossSectionComponentTemplate(curveBefore.Position,
                                     curveBefore.Tangent,
                                     beforeComponent);
                        var t2 = afterComponent.Template
                                 ?? CreateCrossSectionComponentTemplate(curveAfter.Position,
                                     curveAfter.Tangent,
                                     afterComponent);

                        var crossSectionComponent = new CrossSectionComponent
                        {
                            RoadElement = beforeComponent.RoadElement,
                            Side = beforeComponent.Side,
                            SidePosition = beforeComponent.SidePosition
                        };

                        // The span is the distance between the two stations and the position is
                        // the target's distance past the first. For 20, 40 and target 25 that is
                        // span 20, position 5, a quarter of the way.
                        var template = CreateCrossSectionComponentTemplateInterpolation(
                            t1,
                            t2,
                            after.DistanceAlong - before.DistanceAlong,
                            distanceAlong - before.DistanceAlong);
                        // The interpolated template takes its identity from the road element and
                        // keeps the earlier template's vertical origin, since interpolation itself
                        // sets neither.
                        template.Name = template.Material = crossSectionComponent.RoadElement?.Name;
                        template.VerticalOrigin = t1.VerticalOrigin;

                        crossSectionComponent.Template = template;
                        result.Components.Add(crossSectionComponent);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the cross section component template interpolation.
        /// </summary>
        /// <param name="from">The from.</param>
        /// <param name="to">To.</param>
        /// <param name="distanceAlong">The distance along.</param>
        /// <param name="position">The position.</param>
        public static CrossSectionComponentTemplate CreateCrossSectionComponentTemplateInterpolation(ICrossSectionComponentTemplate from,
            ICrossSectionComponentTemplate to, double distanceAlong, double position)
        {
            if (from == null)
            {
                throw new ArgumentNullException(Properties.Resources.crossSectionComponentFrom);
            }

            if (to == null)
            {
                throw new ArgumentNullException(Properties.Resources.crossSectionComponentTo);
            }

            var result = new CrossSectionComponentTemplate();

            // Target points are indexed by name; TryAdd keeps the first point of each name.
            var to_point = new Dictionary<string, ICrossSectionConstructionPoint>();
            foreach (var toPoint in to.Points.Where(cp => cp != null && !string.IsNullOrEmpty(cp.Name) && !cp.Position.IsPartialNaN))
            {
                to_point.TryAdd(toPoint.Name, toPoint);
            }

            // Only named, fully numeric points present in both templates are interpolated, and a
            // point whose side-slope status differs between the two is dropped.
            foreach (var point in from.Points.Where(cp => cp != null && !string.IsNullOrEmpty(cp.Name) && !cp.Position.IsPartialNaN))
            {
                if (!to_point.TryGetValue(point.Name, out var p2))
                {
                    continue;
                }

                if (point.IsSideSlope() != p2.IsSideSlope())
                {
                    continue;
                }

                // Position moves linearly. From X = 3.5 to X = 4.5 over span 20, position 5 gives
                // 3.5 + 5 × 0.05 = 3.75.
                var dir = (p2.Position - point.Position) / distanceAlong;

                var p = point.Clone();
                p.Position = point.Position + (position * dir);
                // The clone keeps the source point's other properties, but Slope is cleared.
                p.Slope = double.NaN;

                if (point.IsSideSlope())
                {
                    // Side slopes blend by angle rather than by ratio: atan of each, linear blend,
                    // tan back. Halfway between 0.5 and 1 this gives about 0.72 instead of 0.75. A
                    // NaN slope at either end gives NaN, because atan of NaN is NaN.
                    var cutSlopeDir = (System.Math.Atan(p2.CutSlope) - System.Math.Atan(point.CutSlope)) / distanceAlong;
                    var fillSlopeDir = (System.Math.Atan(p2.FillSlope) - System.Math.Atan(point.FillSlope)) / distanceAlong;

                    p.CutSlope = System.Math.Tan(System.Math.Atan(point.CutSlope) + (position * cutSlopeDir));
                    p.FillSlope = System.Math.Tan(System.Math.Atan(point.FillSlope) + (position * fillSlopeDir));
                }
                else
                {
                    // Ordinary points carry no cut or fill slope in the result.
                    p.CutSlope = double.NaN;
                    p.FillSlope = double.NaN;
                }

                result.Points.Add(p);
            }

            return result;
        }

        /// <summary>
        /// Creates the horizontal alignment.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public static IHorizontalAlignment CreateHorizontalAlignment(Geometry.Contracts.ICurve curve)
        {
            if (curve == null)
            {
                return null;
            }

            var result = new HorizontalAlignment();

            // The curve is broken into line segments, with nearly collinear neighbours merged
            // under the given tolerances, and each surviving segment becomes one alignment
            // segment.
            result.Segments.AddRange(
                CurveUtils.GetLineSegmentsDistinctCollinear2D(curve, 0.001, ShapeBuilder.MaxCollinearityError, 5d)
                     .Select(c => new HorizontalAlignmentSegment { Geometry = new HorizontalCurveSegment { Shape = c } }));

            result.Name = Properties.Resources.defaultHorizontalAlignmentName;
            // The shape is rebuilt from the segments, so it reflects the merged geometry rather
            // than the input curve.
            result.Shape = ShapeBuilder.CreateCurve(result);
            result.DateTime = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Creates the vertical alignment.
        /// </summary>
        /// <param name="startDistanceAlong">The start distance along.</param>
        /// <param name="curve">The curve.</param>
        public static IVerticalAlignment CreateVerticalAlignment(double startDistanceAlong, Geometry.Contracts.ICurve curve)
        {
            if (curve == null)
            {
                return null;
            }

            // The curve is rewritten as a profile whose X is distance along and whose Y is height,
            // which is how CreateVerticalLineSegment reads it; if no profile results, no alignment
            // is made.
            curve = Geometry.CurveUtils.CreateVerticalProfile(startDistanceAlong, curve, false, 1e-3);

            if (curve == null)
            {
                return null;
            }

            var result = new VerticalAlignment();
            result.DateTime = System.DateTime.Now;

            var lineSegmentsByInterval = new List<IVerticalAlignmentSegment>();
            LineSegment last = null;
            foreach (var subCurves in curve.Decompose())
            {
                foreach (var lineSegment in ((Geometry.Contracts.IContainsLineSegments)subCurves).GetLineSegments())
                {
                    // A segment equal to the last one kept, per LineSegmentComparer, removes the
                    // last added entry and is itself skipped. Last is not moved forward here, so a
                    // further equal segment removes another entry.
                    if (last != null
                        && LineSegmentComparer.Instance.Equals(lineSegment, last)
                        && lineSegmentsByInterval.Count > 0)
                    {
                        lineSegmentsByInterval.RemoveAt(lineSegmentsByInterval.Count - 1);
                        continue;
                    }

                    last = lineSegment;

                    lineSegmentsByInterval.Add(
                        new VerticalAlignmentSegment
                        {
                            Geometry = CreateVerticalLineSegment(lineSegment)
                        });
                }
            }

            // The per-interval segments are merged into the final vertical segments using the
            // given tolerances, and the shape is then built from them.
            var segments = VerticalAlignmentSegmentBuilder.Assemble(lineSegmentsByInterval, 0.001, 1.5707963267948967e-06, 5d);
            result.Segments.AddRange(segments);
            result.Shape = ShapeBuilder.CreateCurve(result);

            return result;
        }

        /// <summary>
        /// Creates the vertical line segment.
        /// </summary>
        /// <param name="lineSegment">The line segment.</param>
        private static VerticalLineSegment CreateVerticalLineSegment(object lineSegment)
        {
            // A profile segment from (100, 50) to (200, 52) starts at distance 100 and height 50,
            // with horizontal length 100 and gradient 2 / 100 = 0.02.
            var start = (Geometry.Contracts.IPoint3)((LineSegment)lineSegment).Start;
            var end = (Geometry.Contracts.IPoint3)((LineSegment)lineSegment).End;
            var horizontalLength = end.GetX() - start.GetX();

            var coordinate = new VerticalLineSegment();
            coordinate.StartDistanceAlong = start.GetX();
            coordinate.StartHeight = start.GetY();
            coordinate.HorizontalLength = horizontalLength;
            coordinate.StartGradient = (end.GetY() - start.GetY()) / horizontalLength;

            return coordinate;
        }

        /// <summary>
        /// Tries to get the string lines of the road element ordered along the top surface of its cross sections.
        /// </summary>
        /// <param name="road">The road.</param>
        /// <param name="roadElement">The road element.</param>
        /// <param name="includeAlignments">if set to <c>true</c> includes the alignments.</param>
        /// <param name="stringLines">The string lines.</param>
        /// <exception cref="System.ArgumentNullException">
        /// road
        /// or
        /// roadElement
        /// </exception>
        public static bool TryGetOrderedTopSurfaceStringLines(IRoad road, IRoadElement roadElement, bool includeAlignments, out List<IRoadElementComponent> stringLines)
        {
            if (road == null)
            {
                throw new ArgumentNullException(Properties.Resources.road);
            }

            if (roadElement == null)
            {
                throw new ArgumentNullException(Properties.Resources.roadElement);
            }

            // Candidates are gathered first, so even the false return below hands back the string
            // lines in component order.
            stringLines = new List<IRoadElementComponent>();

            foreach (var component in roadElement.Components)
            {
                var alignment = component.Feature as IAlignment;

                if (alignment.IsStringLine() || (includeAlignments && alignment.IsAlignment()))
                {
                    stringLines.Add(component);
                }
            }

            var locatedBy = roadElement.LocatedBy;

            // Without a located-by alignment that has a shape there is nothing to order against,
            // and the result is false.
            if (locatedBy == null || locatedBy.Shape == null)
            {
                return false;
            }

            var crossSections = road.CrossSectionComponents(roadElement.Name).ToList();

            // With no cross sections for this road element, the unordered candidates are returned
            // and count as success.
            if (crossSections.Count <= 0)
            {
                return true;
            }

            // Missing horizontal or vertical alignments are built from the located-by shape, so
            // ordering still works for an alignment defined only by a curve.
            IHorizontalAlignment horizontalAlignment = locatedBy.Horizontal ?? CreateHorizontalAlignment(locatedBy.Shape as Geometry.Contracts.ICurve);
            IVerticalAlignment verticalAlignment = locatedBy.Vertical ?? CreateVerticalAlignment(locatedBy.StartDistanceAlong, locatedBy.Shape as Geometry.Contracts.ICurve);
            double startAlong = locatedBy.StartDistanceAlong;

            var pointExtensions = new List<Pair<ICrossSectionPoint, Vector2D>>();

            foreach (var cs in crossSections)
            {
                // Each cross section is sampled at its own station so its top-surface points can
                // be expressed against that station's position and tangent.
                var curveCrossSection = ShapeBuilder.CreatePoint(
                    horizontalAlignment,
                    verticalAlignment,
                    startAlong,
                    cs.First.DistanceAlong,
                    0d);

                if (curveCrossSection.Position == null)
                {
                    continue;
                }

                pointExtensions.AddRange(cs.Second.TopSurfacePoints(curveCrossSection.Position, curveCrossSection.Tangent.ValueNaNAware(0)));
            }

            // All points from every station are sorted by the X of the 2D value that
            // TopSurfacePoints paired with them.
            pointExtensions.Sort(p => p.Second.X);

            var pointNames = new StringIdSet();
            // After sorting, only the first point of each name is kept, so each name is placed by
            // its smallest X.
            for (var i = 0; i < pointExtensions.Count; i++)
            {
                if (!pointNames.Add(pointExtensions[i].First.Name))
                {
                    pointExtensions.RemoveAt(i--);
                }
            }

            var remainingComponents = new List<IRoadElementComponent>();
            // String lines whose FeatureId matches no top-surface point name are moved aside as
            // new components. They are flagged ExcludeFromSurface whenever any named points exist.
            for (var i = 0; i < stringLines.Count; i++)
            {
                var featureId = stringLines[i]?.Feature?.FeatureId;
                if (featureId == null || pointNames.Contains(featureId))
                {
                    continue;
                }

                remainingComponents.Add(new RoadElementComponent
                {
                    RoadElementComponentFlags = pointNames.Count > 0
                        ? RoadElementComponentFlags.ExcludeFromSurface
                        : RoadElementComponentFlags.None,
                    Feature = stringLines[i].Feature
                });

                stringLines.RemoveAt(i--);
            }

            // Matching is by FeatureId equal to point name; the remaining string lines are grouped
            // by it and re-added in top-surface order.
            var featureIdToComponents = stringLines.GroupBy(c => c.Feature.FeatureId).ToDictionary(g => g.Key);

            stringLines.Clear();

            foreach (var p in pointExtensions)
            {
                if (featureIdToComponents.TryGetValue(p.First.Name, out var components))
                {
                    stringLines.AddRange(components);
                }
            }

            // Unmatched string lines come last, as the new components built above rather than the
            // original ones.
            stringLines.AddRange(remainingComponents);

            return true;
        }

        /// <summary>
        /// Updates the shapes of the alignment. Creates the 3D alignment if not specified.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">alignment</exception>
        public static void UpdateAlignment(IAlignment alignment)
        {
            if (alignment == null)
            {
                throw new ArgumentNullException(Properties.Resources.alignment);
            }

            // Each level depends on the one before it: no horizontal means nothing changes, and no
            // vertical means only the horizontal shape is refreshed.
            if (alignment.Horizontal == null)
            {
                return;
            }

            alignment.Horizontal.Shape = ShapeBuilder.CreateCurve(alignment.Horizontal);

            if (alignment.Vertical == null)
            {
                return;
            }

            alignment.Vertical.Shape = ShapeBuilder.CreateCurve(alignment.Vertical);

            // The 3D alignment is created on demand and then always reshaped from the refreshed
            // horizontal and vertical parts at the alignment's start distance.
            if (alignment.Alignment3D == null)
            {
                alignment.Alignment3D = new Alignment3D { Vertical = alignment.Vertical };
            }

            alignment.Alignment3D.Shape = ShapeBuilder.CreateCurve(
                alignment.Horizontal,
                alignment.Vertical,
                alignment.StartDistanceAlong);
        }

        /// <summary>
        /// Updates the road.
        /// </summary>
        /// <param name="road">The road.</param>
        /// <param name="targetSurface">The target surface.</param>
        /// <exception cref="System.ArgumentNullException">road</exception>
        public static void UpdateRoad(IRoad road, Octree<Triangle> targetSurface)
        {
            if (road == null)
            {
                throw new ArgumentNullException(Properties.Resources.road);
            }

            if (road.RoadElements.Count > 0 && road.CrossSections.Count > 0)
            {
                // The string-line alignments referenced before regeneration are captured first so
                // the ones dropped by it can be found afterwards.
                var alignments = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(road.RoadElements.SelectMany(re => re.Components).Select(c => c.Feature).OfType
                    <IAlignment>().Where(a => a.IsStringLine()));

                // Cross sections are grouped by their alignment's entity id, and each group
                // regenerates the string lines of the road elements along it.
                road.CrossSections.Where(cs => cs.LocatedAlong != null).GroupBy(
                    cs => cs.LocatedAlong,
                    cs => cs,
                    EntityIdComparer<IAlignment>.Instance).ForEach(
                    g => UpdateRoadElements(road, targetSurface, g));

                // Subtracting the non-transient string lines still referenced leaves those that
                // are no longer referenced, plus referenced transient ones. Each of these is
                // removed from the road.
                alignments.RemoveRange(
                    road.RoadElements
                        .SelectMany(re => re.Components)
                        .Select(c => c.Feature)
                        .OfType<IAlignment>().Where(a => !a.IsTransient() && a.IsStringLine()));

                if (alignments.Count > 0)
                {
                    foreach (var alignment in alignments)
                    {
                        road.RemoveAlignment(alignment);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the road element.
        /// </summary>
        /// <param name="road">The road.</param>
        /// <param name="roadElement">The road element.</param>
        /// <param name="targetSurface">The target surface.</param>
        /// <exception cref="System.ArgumentNullException">
        /// road
        /// or
        /// roadElement
        /// </exception>
        public static void UpdateRoadElement(IRoad road, IRoadElement roadElement, Octree<Triangle> targetSurface)
        {
            if (road == null)
            {
                throw new ArgumentNullException(Properties.Resources.road);
            }

            if (roadElement == null)
            {
                throw new ArgumentNullException(Properties.Resources.roadElement);
            }

            if (road.CrossSections.Count <= 0)
            {
                return;
            }

            // String lines are built from all of the road's cross sections; this method keeps only
            // the boundary and replaces it only when one is produced.
            StringLineBuilder.CreateStringLines(road.CrossSections, roadElement, targetSurface, out Polygon boundary);

            if (boundary != null)
            {
                roadElement.Boundary = boundary;
            }
        }

        /// <summary>
        /// Updates the road elements.
        /// </summary>
        /// <param name="road">The road.</param>
        /// <param name="alignment">The alignment.</param>
        /// <param name="targetSurface">The target surface.</param>
        /// <exception cref="System.ArgumentNullException">
        /// road
        /// or
        /// alignment
        /// </exception>
        public static void UpdateRoadElements(IRoad road, IAlignment alignment, Octree<Triangle> targetSurface)
        {
            if (road == null)
            {
                throw new ArgumentNullException(Properties.Resources.road);
            }

            if (alignment == null)
            {
                throw new ArgumentNullException(Properties.Resources.alignment);
            }

            // Cross sections whose alignment is identical to the given one form the group; null
            // entries are tolerated through the null-conditional access.
            UpdateRoadElements(road, targetSurface, new Grouping<IAlignment, ICrossSection>(alignment, road.CrossSections.Where(cs => alignment.IsIdentical(cs?.LocatedAlong))));
        }

        /// <summary>
        /// Updates the road elements.
        /// </summary>
        /// <param name="road">The road.</param>
        /// <param name="targetSurface">The target surface.</param>
        /// <param name="groupedCrossSections">The grouped cross sections.</param>
        /// <exception cref="System.ArgumentNullException">
        /// road
        /// or
        /// groupedCrossSections
        /// </exception>
        public static void UpdateRoadElements(IRoad road, Octree<Triangle> targetSurface, IGrouping<IAlignment, ICrossSection> groupedCrossSections)
        {
            if (road == null)
            {
                throw new ArgumentNullException(Properties.Resources.road);
            }

            if (groupedCrossSections == null)
            {
                throw new ArgumentNullException(Properties.Resources.groupedCrossSections);
            }

            Dictionary<string, Polygon> boundaries;

            // A null result from StringLineBuilder means nothing to apply. Otherwise string lines
            // are grouped by material, which is then matched against road element names.
            var stringLines = StringLineBuilder.CreateStringLines(groupedCrossSections.ToList(), groupedCrossSections.Key, targetSurface, out boundaries);

            var stringLinesByMaterial = stringLines == null
                ? null
                : stringLines.GroupBy(
                    p => p.Material).ToDictionary(g => g.Key, g => g);

            if (stringLinesByMaterial == null)
            {
                return;
            }

            // Road elements are indexed by name, so duplicate names make ToDictionary throw, while
            // null elements are skipped.
            var roadElements = road.RoadElements.WhereNotNull().ToDictionary(k => k.Name);

            foreach (var roadElement in stringLinesByMaterial.Keys.Where(k => roadElements.ContainsKey(k)).Select(k => roadElements[k]))
            {
                // Features currently excluded from the surface are recorded so the flag can be
                // restored on the rebuilt components.
                var features = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(roadElement.Components.Where(c => c.ExcludeFromSurface()).Select(c => c.Feature));
                // Existing derived alignments are indexed by FeatureId so the rebuild below can
                // reuse their objects instead of replacing them.
                var roadElementsByIdentity = roadElement.Components.Select(c => c.Feature).OfType<IAlignment>().Where(a => a.IsDerivedByCrossSections()).ToDictionaryDistinct(k => k.FeatureId);

                // All derived alignments are removed before re-adding, so any not produced again
                // by this regeneration are dropped from the element.
                roadElement.RemoveWhere<IAlignment>(a => a.IsDerivedByCrossSections());
                if (stringLinesByMaterial.TryGetValue(roadElement.Name, out var crossSections))
                {
                    // The string line sharing the element's located-by FeatureId is skipped so the
                    // element's own alignment is not added as a derived component.
                    crossSections.Select(c => c.StringLine).Where(sl => !string.Equals(sl.FeatureId, roadElement.LocatedBy.FeatureId)).ForEach(
                        newAlignment =>
                        {
                            IAlignment previous;
                            // A known alignment keeps its identity and only takes over the new 3D
                            // shape; an unknown one is added as produced.
                            if (roadElementsByIdentity.TryGetValue(newAlignment.FeatureId, out previous))
                            {
                                previous.Alignment3D.Shape = newAlignment.Alignment3D.Shape;
                            }
                            else
                            {
                                previous = newAlignment;
                            }

                            var rec = new RoadElementComponent
                                      {
                                          Feature = previous
                                      };

                            // The exclusion flag returns only for non-transient features that
                            // carried it before the rebuild.
                            if (!previous.IsTransient() && features.Contains(previous))
                            {
                                rec.RoadElementComponentFlags |= RoadElementComponentFlags.ExcludeFromSurface;
                            }

                            roadElement.Components.Add(rec);
                        });

                    // The boundary is replaced only when StringLineBuilder produced one under this
                    // element's name.
                    if (boundaries.TryGetValue(roadElement.Name, out var polygon))
                    {
                        roadElement.Boundary = polygon;
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the cross point.
        /// </summary>
        /// <param name="pointAlong">The point along.</param>
        /// <param name="tangent">The tangent.</param>
        /// <param name="offset">The offset.</param>
        /// <exception cref="System.ArgumentNullException">pointAlong</exception>
        internal static Vector3D CalculateCrossPoint(object pointAlong, Vector3D tangent, Vector2D offset)
        {
            // PointAlong must implement both IPoint2 and IPoint3; the casts below throw otherwise.
            if (pointAlong == null)
            {
                throw new ArgumentNullException(Properties.Resources.pointAlongCurve);
            }

            // Same normal as in AssignCrossSectionTo. For pointAlong (10,20,100), tangent (0,1,0)
            // and offset (2, 0.5), the normal is (-1,0,0) and the result is (8, 20, 100.5). Offset
            // Y is added directly to Z, with no vertical origin.
            var xAxis = new Vector3D(-tangent.Y, tangent.X, 0d);
            xAxis.Normalize();

            var crossPointLocated = xAxis * offset.X;

            crossPointLocated.Z = offset.Y;

            return new Vector3D(
                ((Geometry.Contracts.IPoint2)pointAlong).GetX() + crossPointLocated.X,
                ((Geometry.Contracts.IPoint2)pointAlong).GetY() + crossPointLocated.Y,
                ((Geometry.Contracts.IPoint3)pointAlong).GetZ() + crossPointLocated.Z);
        }

        #endregion
    }
}
