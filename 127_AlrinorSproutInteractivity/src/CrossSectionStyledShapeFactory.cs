/*
 * Builds the drawable shapes for a road's selected cross section in a two-dimensional
 * cross-section view. GetCrossSectionShapes is registered in the constructor for Road entities and
 * reads the selected cross section, target surface and road element name from providers on each
 * call. It gathers the components' template construction points into one polyline strip per
 * component and adds slope segments and point markers. Cut and fill slopes are cast as rays from a
 * component's end points against the target surface's intersection curve, which is built once per
 * cross section and cached until ClearTargetSurfaceCache runs. Point markers come from
 * GetPointShapes and a fixed centre cross from GetCenterLineShapes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using IAlignment = Alrinor.Sprout.Dom.Infrastructure.IAlignment;
using IRoadElement = Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElement;
using ISurfaceElement = Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Creates shapes for cross sections for road elements. Only one cross section can be selected at any point in time.
    /// </summary>
    public sealed class CrossSectionStyledShapeFactory : StyledShapeFactory
    {
        /// <summary>
        /// These providers are called during every shape build, so the shapes reflect the current
        /// selection rather than one captured at construction.
        /// </summary>
        private readonly Func<ICrossSection> crossSectionProvider;
        private readonly Func<string> selectedRoadElementNameProvider;
        private readonly Func<ISurface> surfaceProvider;
        /// <summary>
        /// Holds one surface intersection curve per cross section. GetOrAdd stores whatever the
        /// builder returns, null included, so a cross section keeps its first curve until
        /// ClearTargetSurfaceCache empties the cache, even if its points' X range later changes.
        /// </summary>
        private readonly ConcurrentDictionary<ICrossSection, ICurve> targetSurfaceIntersections = new ConcurrentDictionary<ICrossSection, ICurve>();

        /// <summary>
        /// Initializes a new instance of <see cref="CrossSectionStyledShapeFactory"/>.
        /// </summary>
        public CrossSectionStyledShapeFactory(
            ShapeManagerContext context,
            Func<XnaDrawTransformation> drawTransformationProvider,
            Func<ICrossSection> crossSectionProvider,
            Func<string> selectedRoadElementNameProvider,
            Func<ISurface> surfaceProvider)
            : base(context, drawTransformationProvider)
        {
            // Routes shape creation for Road entities to GetCrossSectionShapes, which casts the
            // entity it receives to Road.
            LayeredStyledShapeFactory[typeof(Dom.Infrastructure.Road.Road)] = GetCrossSectionShapes;

            this.crossSectionProvider = crossSectionProvider;
            this.selectedRoadElementNameProvider = selectedRoadElementNameProvider;
            this.surfaceProvider = surfaceProvider;
        }

        /// <summary>
        /// Clears the target surface intersection cache.
        /// </summary>
        public void ClearTargetSurfaceCache()
        {
            // Cached curves are otherwise reused as they are, so this must run whenever the target
            // surface or the cross section geometry changes.
            targetSurfaceIntersections.Clear();
        }

        /// <summary>
        /// Returns null instead of a point when the position reports IsPartialNaN; callers skip
        /// such points entirely.
        /// </summary>
        internal static IPoint3 GetConstructionPointPosition(ICrossSectionConstructionPoint constructionPoint)
        {
            var pnt = constructionPoint.GetPosition();
            if (pnt.IsPartialNaN)
            {
                return null;
            }

            return new Point3(pnt);
        }

        /// <summary>
        /// Casts a ray from the construction point's Position at z 0. The ray points outward (+X
        /// when pnt's X is zero or more, otherwise -X) and rises by CutSlope per unit of X. It
        /// walks the curve's segments and stops at the first one hit within a tolerance of
        /// 0.000001, which is the first in segment order, not necessarily the nearest. Example:
        /// CutSlope 0.5 on the positive side gives a unit direction of about (0.894, 0.447), so a
        /// default length of 2 offsets the origin by about (1.79, 0.89).
        /// </summary>
        internal static IPoint3 GetCutSlopePoint(ICrossSectionConstructionPoint p, IPoint3 pnt, ICurve targetSurfaceIntersection, double defaultSlopeLength, out bool isDefault)
        {
            var origin = new Vector3D(p.Position, 0);
            var direction = new Vector3D((pnt.GetX() >= 0 ? 1 : -1), p.CutSlope, 0);
            direction.Normalize();

            if (targetSurfaceIntersection != null)
            {
                var ray = new Ray3(origin, direction);

                double? distanceToIntersection = null;
                double firstRayParameter;
                // The explicit cast throws if the curve does not implement IContainsLineSegments.
                var target = (IContainsLineSegments)targetSurfaceIntersection;

                foreach (var lineSegment in target.GetLineSegments())
                {
                    distanceToIntersection = lineSegment.Intersects(ref ray, 0.000001, out firstRayParameter);

                    if (distanceToIntersection != null)
                    {
                        break;
                    }
                }

                // A miss on every segment falls back to the default length, the same result as
                // having no curve at all.
                if (distanceToIntersection == null)
                {
                    isDefault = true;
                    return new Point3(origin.X + (direction.X * defaultSlopeLength), origin.Y + (direction.Y * defaultSlopeLength), origin.Z + (direction.Z * defaultSlopeLength), DimensionKind.XY);
                }

                // The hit distance is applied along the unit direction, which places the point
                // where the slope meets the surface curve.
                isDefault = false;
                return new Point3(origin.X + (direction.X * distanceToIntersection.Value),
                    origin.Y + (direction.Y * distanceToIntersection.Value),
                    origin.Z + (direction.Z * distanceToIntersection.Value),
                    DimensionKind.XY);
            }

            // Without a curve, isDefault is true and the slope gets the default length.
            isDefault = true;
            return new Point3(origin.X + (direction.X * defaultSlopeLength), origin.Y + (direction.Y * defaultSlopeLength), origin.Z + (direction.Z * defaultSlopeLength), DimensionKind.XY);
        }

        /// <summary>
        /// Works like GetCutSlopePoint, but the ray descends by FillSlope per unit of X. For
        /// example, FillSlope 1 on the positive side gives a unit direction of about (0.707,
        /// -0.707).
        /// </summary>
        internal static IPoint3 GetFillSlopePoint(ICrossSectionConstructionPoint p, IPoint3 pnt, ICurve targetSurfaceIntersection, double defaultSlopeLength, out bool isDefault)
        {
            var origin = new Vector3D(p.Position, 0);
            var direction = new Vector3D((pnt.GetX() >= 0 ? 1 : -1), -p.FillSlope, 0);
            direction.Normalize();

            if (targetSurfaceIntersection != null)
            {
                var ray = new Ray3(origin, direction);

                double? distanceToIntersection = null;
                double firstRayParameter;
                var target = (IContainsLineSegments)targetSurfaceIntersection;

                foreach (var lineSegment in target.GetLineSegments())
                {
                    distanceToIntersection = lineSegment.Intersects(ref ray, 0.000001, out firstRayParameter);

                    if (distanceToIntersection != null)
                    {
                        break;
                    }
                }

                if (distanceToIntersection == null)
                {
                    isDefault = true;
                    return new Point3(origin.X + direction.X * defaultSlopeLength, origin.Y + direction.Y * defaultSlopeLength, origin.Z + direction.Z * defaultSlopeLength, DimensionKind.XY);
                }

                isDefault = false;
                return new Point3(origin.X + (direction.X * distanceToIntersection.Value),
                    origin.Y + (direction.Y * distanceToIntersection.Value),
                    origin.Z + (direction.Z * distanceToIntersection.Value),
                    DimensionKind.XY);
            }

            isDefault = true;
            return new Point3(origin.X + (direction.X * defaultSlopeLength), origin.Y + (direction.Y * defaultSlopeLength), origin.Z + (direction.Z * defaultSlopeLength), DimensionKind.XY);
        }

        /// <summary>
        /// Returns two shapes: a construction symbol at the origin, and a cross of two segments
        /// reaching 10000 units each way along X and Y. Both use the given layer or, when it is
        /// null, the centreline grid layer.
        /// </summary>
        internal static IList<LayeredStyledShape> GetCenterLineShapes(Alrinor.Sprout.Dom.Features.ILayer layer, ShapeManagerContext context)
        {
            var result = new List<LayeredStyledShape>();
            var l = layer ?? context.PredefinedLayers.CrossSectionCenterlineGrid;
            var s = l.Style;
            var p = Vector2D.Zero;
            var symbolSourceRectangle = GetPointSymbolSourceRectangle(Dom.PointRole.CrossSectionConstruction);

            result.Add(new LayeredStyledShape(
                new StaticSprite<Dom.PointRole>(
                    Dom.PointRole.CrossSectionConstruction,
                    Dom.PointRoleComparer.Instance,
                    new Point3(p),
                    true,
                    PointSymbolInsertionPoint,
                    symbolSourceRectangle,
                    0,
                    Color.White),
                s,
                l));

            var centerLine = new CompositeShape();
            centerLine.Add(new StyledShape(new LineSegment(new Point3(-10000 + p.X, p.Y), new Point3(10000 + p.X, p.Y), DimensionKind.XY), s));
            centerLine.Add(new StyledShape(new LineSegment(new Point3(p.X, -10000 + p.Y), new Point3(p.X, 10000 + p.Y), DimensionKind.XY), s));

            result.Add(new LayeredStyledShape(centerLine, s, l));

            return result;
        }

        /// <summary>
        /// Returns three shapes that share one reference: the construction point symbol and the
        /// name label, both in the layer's style, and the bare point in activeRoadElementStyle. The
        /// label is shifted horizontally by the alignment label overlay's OffsetX. A null layer
        /// falls back to the construction point layer.
        /// </summary>
        internal static List<LayeredStyledShape> GetPointShapes(
            IObjectReference pointReference,
            IPoint3 pnt,
            string name,
            Alrinor.Sprout.Dom.Features.ILayer layer,
            IShapeStyle activeRoadElementStyle,
            ShapeManagerContext context)
        {
            var symbolSourceRectangle = GetPointSymbolSourceRectangle(Dom.PointRole.CrossSectionConstruction);

            var nameOverlayStyle = context.PredefinedOverlays.AlignmentLabel.OverlayStyle;
            var nameOffset = new Vector2D(nameOverlayStyle.OffsetX, 0);

            var l = layer ?? context.PredefinedLayers.CrossSectionContructionPoint;
            var style = l.Style;
            return new List<LayeredStyledShape>
            {
                new LayeredStyledShape(
                    pointReference,
                    new StaticSprite<Dom.PointRole>(
                        Dom.PointRole.CrossSectionConstruction,
                        Dom.PointRoleComparer.Instance,
                        pnt,
                        true,
                        PointSymbolInsertionPoint,
                        symbolSourceRectangle,
                        0,
                        Color.White),
                    style,
                    l),
                new LayeredStyledShape(
                    pointReference,
                    new Text(
                        name,
                        pnt,
                        nameOffset),
                    style,
                    l),
                new LayeredStyledShape(
                    pointReference,
                    pnt,
                    activeRoadElementStyle,
                    l)
            };
        }

        /// <summary>
        /// Shapes are appended in this order: the surface intersection curve, then the
        /// per-component strips with their slope segments and point markers, then the centre cross.
        /// Point markers, and the construction point style and layer, are used only for the road
        /// element whose name matches the selected name. All other road elements get the cross
        /// section style.
        /// </summary>
        private IList<LayeredStyledShape> GetCrossSectionShapes(Identifyable entity, Alrinor.Sprout.Dom.Features.ILayer layer)
        {
            var shapes = new List<LayeredStyledShape>();

            var road = (Dom.Infrastructure.Road.Road)entity;
            var selectedCrossSection = crossSectionProvider();

            // With nothing selected, the result is empty, centre cross included.
            if (selectedCrossSection == null)
            {
                return shapes;
            }

            // The selected cross section may belong to another road. In that case the index is -1
            // and every object reference built below stays null.
            var indexSelectedCrossSection = road.CrossSections.FindIndex(
                cs => IdentityComparer<ICrossSection>.Instance.Equals(cs, selectedCrossSection));

            var noCrossSectionSelected = indexSelectedCrossSection < 0;

            // A non-null layer argument replaces both predefined layers, so strips and points then
            // share one layer and style.
            var crossSectionLayer = layer ?? Context.PredefinedLayers.CrossSection;
            var crossSectionStyle = crossSectionLayer.Style;
            var constructionPointLayer = layer ?? Context.PredefinedLayers.ActiveRoadElement;
            var constructionPointStyle = constructionPointLayer.Style;
            // The slope segments use these variants. StrokePattern is set on the object returned
            // by Clone rather than on the layer's Style itself.
            var darkConstructionPointStyle = constructionPointLayer.Style.Clone();
            darkConstructionPointStyle.StrokePattern = 0xf0f0;

            var activeCrossSectionStyle = crossSectionLayer.Style.Clone();
            activeCrossSectionStyle.StrokePattern = 0xf0f0;

            // Starting at MaxValue and MinValue means that when no point is valid, maxX - minX
            // overflows to negative infinity. The infinity check below uses that to skip the
            // surface intersection.
            double minX = double.MaxValue, maxX = double.MinValue;
            // Each component's index is paired before filtering, so it still addresses the right
            // slot in Components for the object references. Components without a template are
            // dropped and the rest are grouped by road element. ToList keeps the grouping for the
            // two passes below.
            var components = selectedCrossSection.Components
                .Select((component, index) => new Pair<ICrossSectionComponent, int>(component, index))
                .Where(cs => cs.First.Template != null)
                .GroupBy(cs => cs.First.RoadElement, IdentifyableComparer<IRoadElement>.Instance)
                .ToList();
            // The first pass only collects the X range of all valid points across every component.
            foreach (var component in components)
            {
                foreach (var pair in component)
                {
                    var componentCount = pair.First.Template.Points.Count;
                    for (var k = 0; k < componentCount; k++)
                    {
                        var p = pair.First.Template.Points[k];

                        var pnt = GetConstructionPointPosition(p);
                        if (pnt == null)
                        {
                            continue;
                        }

                        minX = System.Math.Min(minX, pnt.GetX());
                        maxX = System.Math.Max(maxX, pnt.GetX());
                    }
                }
            }

            ICurve targetSurfaceIntersection = null;
            var targetSurface = surfaceProvider();
            if (targetSurface != null)
            {
                // The mesh is the query cache's octree for that surface; a null mesh means no
                // intersection curve is built.
                var mesh = Context.QueryCache.TargetSurfaceOctrees[targetSurface];

                if (mesh != null)
                {
                    var extentX = maxX - minX;

                    // Example: points from X -5 to 5 give extentX 10, so the curve spans -35 to 35
                    // with extentX / 100 = 0.1 passed as the step argument. The builder runs only
                    // when this cross section is not yet cached, so the span reflects the points
                    // at that moment.
                    if (!double.IsInfinity(extentX))
                    {
                        targetSurfaceIntersection = targetSurfaceIntersections.GetOrAdd(selectedCrossSection, crossSection => ShapeBuilder.CreateVerticalIntersectionAcross(
                            crossSection.LocatedAlong,
                            crossSection.DistanceAlong,
                            minX - (3 * extentX),
                            maxX + (3 * extentX),
                            mesh,
                            extentX / 100,
                            true));
                        // A null curve, cached or fresh, leaves every slope at the default length
                        // and draws nothing here.
                        if (targetSurfaceIntersection != null)
                        {
                            var layerSurfaceAlignTarget = Context.PredefinedLayers.AlignmentTargetSurface;
                            shapes.Add(new LayeredStyledShape(
                                targetSurfaceIntersection,
                                layerSurfaceAlignTarget.Style,
                                layerSurfaceAlignTarget));
                        }
                    }
                }
            }

            // The default slope length is a quarter of the X extent but never below 1. An extent
            // of 10 gives 2.5 and an extent of 2 gives 1; with no valid points, the negative
            // infinite extent also gives 1.
            var defaultSlopeLength = System.Math.Max((maxX - minX) / 4, 1);

            // The second pass builds the output for each road element group. arcs collects the
            // slope segments of the group's components as they are processed.
            foreach (var roadElementToConstructionPoints in components)
            {
                var arcs = new List<IShape>();

                foreach (var pair in roadElementToConstructionPoints)
                {
                    var line = new LineSegmentStrip(DimensionKind.XY);
                    var points = pair.First.Template.Points;
                    var componentCount = points.Count;
                    // v0 and v1 copy the indices for the component reference lambda built after
                    // the point loop.
                    var v0 = indexSelectedCrossSection;
                    var v1 = pair.Second;

                    // We need to keep track of the construction point that is on the alignment for moving
                    // construction point indicators.
                    var indexAlignmentPoint = -1;
                    // For a left-side component whose road element has no flags, the origin is
                    // inserted into the strip just before the first point with positive X, so the
                    // strip passes through the alignment. FindIndex gives -1 when no such point
                    // exists, and then no origin is inserted.
                    if (pair.First.Side == Dom.Infrastructure.SideOfAlignment.Left && roadElementToConstructionPoints.Key.RoadElementFlags == 0)
                    {
                        indexAlignmentPoint = points.FindIndex(p => p.Position.X > 0);
                    }

                    for (var k = 0; k < componentCount; k++)
                    {
                        var p = points[k];
                        var pnt = GetConstructionPointPosition(p);

                        // A for-loop variable is a single variable shared by all iterations, so a
                        // lambda capturing k could see a later value. Copying the indices into
                        // this object ties the reference to this point no matter when the lambda
                        // is read.
                        var cidx = new
                        {
                            indexCrossSection = indexSelectedCrossSection,
                            indexComponent = pair.Second,
                            indexPoint = k
                        };

                        var constructionPointReference = noCrossSectionSelected ? null : ObjectReference.Create(road, x => x.CrossSections[cidx.indexCrossSection].Components[cidx.indexComponent].Template.Points[cidx.indexPoint]);

                        // A point with a NaN position adds neither a strip vertex nor markers.
                        if (pnt != null)
                        {
                            var leftShapes = new List<IShape>();
                            var rightShapes = new List<IShape>();

                            var leftPointShapes = new List<LayeredStyledShape>();
                            var rightPointShapes = new List<LayeredStyledShape>();

                            IPoint3 left = null, right = null;
                            var hasCutSlope = true;
                            var hasFillSlope = true;

                            var points2 = new List<LayeredStyledShape>();

                            // The origin marker gets a null object reference, so it is not tied to
                            // any template point.
                            if (k == indexAlignmentPoint)
                            {
                                line.Add(Point3.Zero);

                                var points3 = GetPointShapes(null, Point3.Zero, Resources.CrossSection_ConstructionPoint_Centerline, layer, constructionPointStyle, Context);

                                points2.AddRange(points3);
                            }

                            // Slopes are considered only at the first and last point of a
                            // component with at least two points. Inner points and single-point
                            // components never get slopes.
                            if (componentCount > 1)
                            {
                                if (k == 0 || k == (componentCount - 1))
                                {
                                    if (!double.IsNaN(p.CutSlope))
                                    {
                                        // hasCutSlope receives isDefault, so it is true when the
                                        // slope fell back to the default length and false when it
                                        // met the surface.
                                        left = GetCutSlopePoint(p, pnt, targetSurfaceIntersection, defaultSlopeLength, out hasCutSlope);
                                        var pointShapes = GetPointShapes(constructionPointReference, left, p.Name, layer, constructionPointStyle, Context);
                                        leftPointShapes.AddRange(pointShapes);

                                        if (hasCutSlope)
                                        {
                                            // A default-length slope is kept as a separate
                                            // segment. At the first point it joins the slope end
                                            // to the next template point; at the last point it
                                            // runs from the strip's latest vertex to the slope
                                            // end.
                                            if (k == 0)
                                            {
                                                var secondPoint = GetConstructionPointPosition(points[k + 1]);
                                                leftShapes.Add(new LineSegment(left, secondPoint, DimensionKind.XY));
                                            }
                                            else
                                            {
                                                var lastPoint = line.Last();
                                                leftShapes.Add(new LineSegment(lastPoint, left, DimensionKind.XY));
                                            }
                                        }
                                    }

                                    // The fill slope is tried only when the cut slope did not meet
                                    // the surface, so a cut hit takes precedence.
                                    if (hasCutSlope && !double.IsNaN(p.FillSlope))
                                    {
                                        right = GetFillSlopePoint(p, pnt, targetSurfaceIntersection, defaultSlopeLength, out hasFillSlope);
                                        var pointShapes = GetPointShapes(constructionPointReference, right, p.Name, layer, constructionPointStyle, Context);
                                        rightPointShapes.AddRange(pointShapes);

                                        if (hasFillSlope)
                                        {
                                            if (k == 0)
                                            {
                                                var secondPoint = GetConstructionPointPosition(points[k + 1]);
                                                rightShapes.Add(new LineSegment(right, secondPoint, DimensionKind.XY));
                                            }
                                            else
                                            {
                                                var lastPoint = line.Last();
                                                rightShapes.Add(new LineSegment(right, lastPoint, DimensionKind.XY));
                                            }
                                        }
                                    }
                                }
                            }

                            // A slope that met the surface becomes a strip vertex and keeps its
                            // markers. If neither slope met it, both sides' markers are kept and
                            // their default segments go to arcs. When no slope was computed, the
                            // lists are empty and nothing is added.
                            if (!hasCutSlope)
                            {
                                points2.AddRange(leftPointShapes);
                                line.Add(left);
                            }
                            else if (!hasFillSlope)
                            {
                                points2.AddRange(rightPointShapes);
                                line.Add(right);
                            }
                            else
                            {
                                points2.AddRange(leftPointShapes);
                                points2.AddRange(rightPointShapes);

                                arcs.AddRange(leftShapes);
                                arcs.AddRange(rightShapes);
                            }

                            // The construction point itself becomes a vertex only when it has
                            // neither slope. For example, an end point whose cut slope meets the
                            // surface is represented in the strip by the slope point instead.
                            if (double.IsNaN(p.FillSlope) && double.IsNaN(p.CutSlope))
                            {
                                line.Add(pnt);

                                var points3 = GetPointShapes(constructionPointReference, pnt, p.Name, layer, constructionPointStyle, Context);
                                points2.AddRange(points3);
                            }

                            // Markers are shown only for the road element whose name equals the
                            // provider's name, compared ordinally.
                            if (String.Equals(((ISurfaceElement)roadElementToConstructionPoints.Key).Name, selectedRoadElementNameProvider()))
                            {
                                shapes.AddRange(points2);
                            }
                        }
                    }

                    // The reference is null when the selected cross section is not part of this
                    // road.
                    var componentReference = noCrossSectionSelected ? null : ObjectReference.Create(road, x => x.CrossSections[v0].Components[v1]);

                    // The selected road element's strip uses the construction point style, and its
                    // arcs use the dark variant. The continue skips the cross section styling
                    // below.
                    if (String.Equals(((ISurfaceElement)roadElementToConstructionPoints.Key).Name, selectedRoadElementNameProvider()))
                    {
                        shapes.Add(new LayeredStyledShape(
                            componentReference,
                            line,
                            constructionPointStyle,
                            constructionPointLayer));

                        foreach (var subShape in arcs)
                        {
                            shapes.Add(new LayeredStyledShape(
                                componentReference,
                                subShape,
                                darkConstructionPointStyle,
                                constructionPointLayer));
                        }

                        continue;
                    }

                    // Other road elements draw their strip in the cross section style and their
                    // arcs in its stroke-pattern variant.
                    shapes.Add(new LayeredStyledShape(
                        componentReference,
                        line,
                        crossSectionStyle,
                        crossSectionLayer));

                    foreach (var subShape in arcs)
                    {
                        shapes.Add(new LayeredStyledShape(
                            componentReference,
                            subShape,
                            activeCrossSectionStyle,
                            crossSectionLayer));
                    }
                }
            }

            // The centre cross is appended last, after the shapes of all components.
            shapes.AddRange(GetCenterLineShapes(layer, Context));

            return shapes;
        }
    }
}
