/*
 * Builds the styled shapes for the profile (vertical alignment) view of alignments and roads. The
 * base factory's type-keyed table sends an Alignment or a Road to one of two handlers, and both
 * end in one shared builder. That builder draws one shape per vertical segment. For
 * centerline-like alignments it adds tangency-point and tangency-intersection marks with their
 * labels. It also overlays the target surface's cut along the horizontal shape, and that cut is
 * cached per curve until ClearTargetSurfaceCache is called.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class VerticalAlignmentStyledShapeFactory : StyledShapeFactory
    {
        /// <summary>
        /// Read again on every road request, so the chosen road alignment can change between
        /// redraws without rebuilding the factory.
        /// </summary>
        private readonly Func<int> alignmentIndexProvider;

        // Everytime the surface is changed, target surface shape should be cleaned
        // otherwise it won't refresh when the ground looks hasn't been changed apparently.
        private readonly ConcurrentDictionary<ICurve, ICurve> targetSurfaceIntersections;

        /// <summary>
        /// Read again on each build; a null surface just leaves out the target surface profile.
        /// </summary>
        private readonly Func<ISurface> surfaceProvider;

        public VerticalAlignmentStyledShapeFactory(ShapeManagerContext context, Func<XnaDrawTransformation> drawTransformationProvider, Func<ISurface> surfaceProvider, Func<int> alignmentIndexProvider)
            :base(context, drawTransformationProvider)
        {
            targetSurfaceIntersections = new ConcurrentDictionary<ICurve, ICurve>();

            // The handlers cast the entity to the type they are registered under, so these keys
            // must match the casts in GetVerticalAlignmentShapes and
            // GetRoadVerticalAlignmentShapes.
            this.LayeredStyledShapeFactory[typeof(Alignment)] = GetVerticalAlignmentShapes;
            this.LayeredStyledShapeFactory[typeof(Road)] = GetRoadVerticalAlignmentShapes;

            this.surfaceProvider = surfaceProvider;
            this.alignmentIndexProvider = alignmentIndexProvider;
        }

        /// <summary>
        /// Drops every cached surface intersection, so the next build computes each profile again
        /// from the current surface and mesh.
        /// </summary>
        public void ClearTargetSurfaceCache()
        {
            targetSurfaceIntersections.Clear();
        }

        public IList<LayeredStyledShape> GetRoadVerticalAlignmentShapes(Identifyable entity, ILayer layer)
        {
            Road road = (Road)entity;

            // The index is read once and used for both the reference and the alignment lookup
            // below, so the two stay on the same element.
            int roadAlignmentIndex = alignmentIndexProvider.Invoke();

            // A negative or too-large index, such as -1 or Count, yields an empty list rather than
            // throwing.
            if (roadAlignmentIndex < 0 || roadAlignmentIndex >= road.Alignments.Count)
            {
                return new List<LayeredStyledShape>();
            }
            else
            {
                // The reference resolves the alignment through the road by index, so hit-testing
                // and selection lead back to the owning road.
                ObjectReference<Road, IAlignment> roadAlignmentReference =
                        ObjectReference.Create(road, r => r.Alignments[roadAlignmentIndex]);

                IAlignment roadAlignment = road.Alignments[roadAlignmentIndex];

                return GetVerticalAlignmentShapes(roadAlignment, layer, roadAlignmentReference);
            }
        }

        public IList<LayeredStyledShape> GetVerticalAlignmentShapes(Identifyable entity, ILayer layer)
        {
            IAlignment alignment = (IAlignment)entity;
            // Standalone alignments get a reference to the alignment itself, unlike the road path,
            // which points through the road.
            IObjectReference objectReference = ObjectReference.Create((Alignment)alignment);

            return GetVerticalAlignmentShapes(alignment, layer, objectReference);
        }

        /// <summary>
        /// Pairs segment i with curve i of the vertical shape and picks the straight or curve layer
        /// from the segment's geometry type; this yields one LayeredStyledShape per segment, all
        /// sharing the same object reference.
        /// </summary>
        private List<LayeredStyledShape> CreateVerticalAlignmentStyledShapes(
                                            IVerticalAlignment verticalAlignment, IObjectReference objectReference)
        {
            List<LayeredStyledShape> results = new List<LayeredStyledShape>();

            // A Polyline shape is split into its curves, one per segment; any other shape is used
            // whole as the only curve.
            List<ICurve> curveList = (verticalAlignment.Shape as Polyline)?.Curves.ToList();

            if (curveList == null)
            {
                curveList = new List<ICurve>();
                curveList.Add(verticalAlignment.Shape);
            }

            for (int i = 0; i < verticalAlignment.Segments.Count; ++i)
            {
                IVerticalAlignmentSegment segment = verticalAlignment.Segments[i];
                ICurve shape = curveList[i];

                ILayer alignmentLayer;

                // Only VerticalLineSegment geometry counts as straight; every other geometry type
                // falls to the curve layer.
                if (segment.Geometry is VerticalLineSegment)
                {
                    alignmentLayer = Context.PredefinedLayers.AlignmentStraight;
                }
                else
                {
                    alignmentLayer = Context.PredefinedLayers.AlignmentCurve;
                }

                results.Add(new LayeredStyledShape(objectReference, shape, alignmentLayer.Style,
                                                   alignmentLayer));
            }

            return results;
        }

        /// <summary>
        /// Shared builder for both entry points. String lines get only their segment shapes. Other
        /// alignments also get tangency marks when they act as a centerline, and a target surface
        /// profile when a surface and its mesh are available.
        /// </summary>
        private IList<LayeredStyledShape> GetVerticalAlignmentShapes(IAlignment alignment,
                                                ILayer layer, IObjectReference objectReference)
        {
            // The early return means string lines never get tangency marks or a surface profile,
            // even when a vertical exists.
            if (alignment.IsStringLine())
            {
                if (alignment.Vertical?.Shape != null)
                {
                    return CreateVerticalAlignmentStyledShapes(alignment.Vertical, objectReference);
                }

                return new List<LayeredStyledShape>();
            }

            var results = new List<LayeredStyledShape>(3);

            // Only Road facility parts count here; other facility types linked to the alignment
            // are filtered out.
            List<Road> connectedRoads = Context.DocumentContext.QueryCache.AlignmentToFacilityPart[alignment]
                                                            .OfType<Road>().ToList();

            // True when no road uses the alignment, or when any road has it as its centerline or
            // has a road element located by it. For example, one road whose elements are placed
            // along it is enough to show the marks.
            bool isRoadCenterline = connectedRoads.Count == 0 || connectedRoads.Any(r =>
            {
                if (!r.IsCenterline(alignment))
                {
                    return r.RoadElements.Any(e => e.IsLocatedBy(alignment));
                }

                return true;
            });

            var vertical = alignment.Vertical;

            if (vertical != null)
            {
                results.AddRange(CreateVerticalAlignmentStyledShapes(vertical, objectReference));

                if (isRoadCenterline)
                {
                    results.AddRange(GetVerticalAlignmentTangencyMarks(alignment, layer, objectReference));
                    results.AddRange(GetVerticalAlignmentTangencyIntersectionMarks(alignment, layer, objectReference));
                }

                ISurface targetSurface = surfaceProvider.Invoke();
                // A vertical with no segments gets no surface profile, since there is nothing to
                // line it up with.
                IVerticalAlignmentSegment firstSegment = vertical.Segments.FirstOrDefault();

                if (targetSurface != null && firstSegment != null)
                {
                    // The octree for the surface may be missing from the query cache, and the null
                    // check below skips the profile in that case.
                    var mesh = Context.QueryCache.TargetSurfaceOctrees[targetSurface];

                    if (mesh != null)
                    {
                        // Keyed by the horizontal shape instance, so each horizontal curve is
                        // intersected once and reused on later redraws.
                        ICurve targetSurfaceGeometry = targetSurfaceIntersections.GetOrAdd(
                            alignment.Horizontal.Shape,
                            s => ShapeBuilder.CreateVerticalIntersectionAlong(s, mesh, (s.GetLength() / 500d)));

                        if (targetSurfaceGeometry != null)
                        {
                            // The profile is built in horizontal-alignment distance starting at
                            // zero, so it is shifted along X by the alignment's start distance
                            // less the vertical offset (the chainage labels show offset plus X)
                            // to line up with the drawn segments; a zero shift keeps the cached
                            // curve as is.
                            double alignmentOffset = alignment.StartDistanceAlong - vertical.AlignmentOffset;

                            if (!MathPrecision.AlmostZero(alignmentOffset))
                            {
                                // The shift is applied to a clone because the cached curve is
                                // shared; moving it in place would shift it again on every redraw.
                                targetSurfaceGeometry = targetSurfaceGeometry.Clone();
                                Matrix4D translate = Matrix4D.CreateTranslation(alignmentOffset, 0, 0);
                                targetSurfaceGeometry.Transform(ref translate);
                            }

                            var surfaceLayer = Context.PredefinedLayers.AlignmentTargetSurface;
                            results.Add(new LayeredStyledShape(targetSurfaceGeometry, surfaceLayer.Style,
                                                               surfaceLayer));
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// For each tangency intersection point of the vertical, this adds the two tangent legs, a
        /// PI sprite and a Position. Depending on which overlays are visible, it also adds
        /// elevation, PI, chainage and K or radius labels. The composites are then emitted per
        /// layer, with the overlay layers emitted only when visible.
        /// </summary>
        private IList<LayeredStyledShape> GetVerticalAlignmentTangencyIntersectionMarks(IAlignment alignment, ILayer layer, IObjectReference objectReference)
        {
            var results = new List<LayeredStyledShape>(16);

            if (alignment.Horizontal != null)
            {
                CompositeShape geometryShape = new CompositeShape();
                // A non-null layer argument replaces all three predefined drawing layers below, so
                // tangents, sprites and positions then share one layer and style.
                ILayer alignmentLayer = layer ?? Context.PredefinedLayers.TangencyLine;
                IFeatureStyle geometryStyle = alignmentLayer.Style;

                CompositeShape pointsShape = new CompositeShape();
                ILayer alignmentPointOfInterestLayer = layer ?? Context.PredefinedLayers.AlignmentPointOfInterest;
                IFeatureStyle alignmentPointOfInterestStyle = alignmentPointOfInterestLayer.Style;

                CompositeShape chainageShape = new CompositeShape();
                IPredefinedLayer geometryLayer = Context.PredefinedOverlays.AlignmentGeometry;
                ShapeStyle geometryOverlayStyle = new ShapeStyle {
                    StrokeColor = geometryLayer.OverlayStyle.BrushColor
                };

                CompositeShape pointOfInterestLabelsShape = new CompositeShape();
                IPredefinedLayer alignmentOverlayLayer = Context.PredefinedOverlays.AlignmentLabel;
                ShapeStyle alignmentOverlayStyle = new ShapeStyle
                {
                    StrokeColor = alignmentOverlayLayer.OverlayStyle.BrushColor
                };

                CompositeShape labelsShape = new CompositeShape();
                IPredefinedLayer alignmentPointOfInterestOverlay = Context.PredefinedOverlays.AlignmentPointOfInterestLabel;
                ShapeStyle alignmentPointOfInterestOverlayStyle = new ShapeStyle
                {
                    StrokeColor = alignmentPointOfInterestOverlay.OverlayStyle.BrushColor
                };

                ILayer pointOfInterestLayer = layer ?? Context.PredefinedLayers.AlignmentPointOfInterest;
                IFeatureStyle pointOfInterestStyle = pointOfInterestLayer.Style;

                Rectangle2 tangencyIntersectionPointSymbolRect=GetPointSymbolSourceRectangle(PointRole.TangencyIntersectionPoint);
                Vector2D offsetLabel = new Vector2D(Context.PredefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0d);

                // The PI label is the same for every point, so it is built once outside the loop;
                // an empty result turns the PI labels off.
                string tangencyPointOfInterestText = Conversion.ToVerticalPointOfInterestLabelString(PointOfInterest.PI, Context.InfrastructureSettings);

                foreach (TangencyIntersectionPoint tangencyPoint in ShapeBuilder.CreateVerticalTangencyIntersectionPoints(alignment.Vertical))
                {
                    Point3 tangencyIntersection = new Point3(tangencyPoint.Intersection, DimensionKind.BelowSurface);
                    LineSegment firstShape = new LineSegment(tangencyPoint.Start, tangencyPoint.End, DimensionKind.BelowSurface);
                    LineSegment secondShape = new LineSegment(tangencyPoint.Start, tangencyIntersection, DimensionKind.BelowSurface);
                    LineSegment thirdShape = new LineSegment(tangencyIntersection, tangencyPoint.End, DimensionKind.BelowSurface);
                    // Points are skipped when either leg is over 100000 times the start-to-end
                    // chord. For example, a chord of 2 allows legs up to 200000. A zero-length
                    // chord gives a limit of 0, so any point with a non-zero leg is skipped.
                    double incrasedTolerance = firstShape.GetLength() * 100000;

                    if(incrasedTolerance < secondShape.GetLength() || incrasedTolerance < thirdShape.GetLength())
                        continue;

                    geometryShape.Add(new StyledShape(secondShape, geometryStyle));
                    geometryShape.Add(new StyledShape(thirdShape, geometryStyle));
                    // Each intersection also gets its own Position result, separate from the
                    // shared sprite composite, so the point can be handled on its own.
                    results.Add(new LayeredStyledShape(objectReference, new Position(tangencyIntersection) { CRS = CoordinateReferenceSystem.LocalGrid }, pointOfInterestStyle,
                                                       pointOfInterestLayer));
                    pointsShape.Add(new StyledShape(
                        new StaticSprite<PointRole>(PointRole.TangencyIntersectionPoint, PointRoleComparer.Instance,
                                                    tangencyIntersection, true, PointSymbolInsertionPoint, tangencyIntersectionPointSymbolRect,
                                                    0, Color.White), alignmentPointOfInterestStyle));

                    if (geometryLayer.IsVisible)
                    {
                        // The elevation is the profile Y of the intersection point.
                        string elevation = this.ToFormattedDistance(tangencyIntersection.GetY(), true);
                        Text verticalTangencyIntersectionPointElevationText = new Text(elevation, tangencyIntersection, offsetLabel);
                        chainageShape.Add(new StyledShape(verticalTangencyIntersectionPointElevationText, geometryOverlayStyle));
                    }

                    if (!String.IsNullOrEmpty(tangencyPointOfInterestText) && alignmentPointOfInterestOverlay.IsVisible)
                    {
                        Text VerticalPointOfInterestLabel = new Text(tangencyPointOfInterestText, tangencyIntersection, offsetLabel)
                        {
                            RightAligned = true
                        };
                        pointOfInterestLabelsShape.Add(new StyledShape(VerticalPointOfInterestLabel, alignmentPointOfInterestOverlayStyle));
                    }

                    if (alignmentOverlayLayer.IsVisible)
                    {
                        // Chainage is the vertical offset plus the profile X. For example, an
                        // offset of 100 and an X of 25 label 125.
                        String distance = StyledShapeFactory.ToFormattedChainage(Context, alignment.Vertical.AlignmentOffset + tangencyIntersection.X);
                        Text alignmentChainageText = new Text(distance, tangencyIntersection, offsetLabel);
                        labelsShape.Add(new StyledShape(alignmentChainageText, alignmentOverlayStyle));
                    }

                    String verticalTangencyIntersectionPointText = null;
                    // K is used first, and the radius is used only when there is no K value; with
                    // neither, no attribute label is added.
                    if (tangencyPoint.PredecessorK.HasValue)
                    {
                        verticalTangencyIntersectionPointText = Resources.HorizontalAlignmentGeometry_Preffix_K + this.ToFormattedDistance(tangencyPoint.PredecessorK.Value, false);
                    }
                    else if (tangencyPoint.RadiusIn.HasValue)
                    {
                        verticalTangencyIntersectionPointText = Resources.HorizontalAlignmentGeometry_Preffix_R + this.ToFormattedDistance(tangencyPoint.RadiusIn.Value, true);
                    }

                    if (verticalTangencyIntersectionPointText != null && geometryLayer.IsVisible)
                    {
                        Text alignmentAttributesText = new Text(verticalTangencyIntersectionPointText, tangencyIntersection, offsetLabel);
                        chainageShape.Add(new StyledShape(alignmentAttributesText, geometryOverlayStyle));
                    }
                }

                // The tangent and sprite composites are always added, even when empty, while each
                // overlay composite is added only when its overlay is visible.
                results.Add(new LayeredStyledShape(objectReference, geometryShape, geometryStyle, alignmentLayer));
                results.Add(new LayeredStyledShape(objectReference, pointsShape, alignmentPointOfInterestStyle, alignmentPointOfInterestLayer));
                if (alignmentOverlayLayer.IsVisible)
                {
                results.Add(new LayeredStyledShape(objectReference, labelsShape, alignmentOverlayStyle, alignmentOverlayLayer));
                }
                if (geometryLayer.IsVisible)
                {
                    results.Add(new LayeredStyledShape(objectReference, chainageShape, geometryOverlayStyle, geometryLayer));
                }
                if (alignmentPointOfInterestOverlay.IsVisible )
                {
                    results.Add(new LayeredStyledShape(objectReference, pointOfInterestLabelsShape, alignmentPointOfInterestOverlayStyle, alignmentPointOfInterestOverlay));
                }
            }

            return results;
        }

        /// <summary>
        /// For each tangency point of the vertical, this adds a Position and a tangency sprite.
        /// When the matching overlays are visible, it also adds point-of-interest, elevation and
        /// chainage labels, and then emits each composite under its own layer.
        /// </summary>
        private IList<LayeredStyledShape> GetVerticalAlignmentTangencyMarks(IAlignment alignment, ILayer layer, IObjectReference objectReference)
        {
            var results = new List<LayeredStyledShape>(16);

            if (alignment.Vertical != null)
            {
                CompositeShape shape = new CompositeShape();
                // The same layer serves for both sprites and positions, and a caller-supplied
                // layer replaces it.
                ILayer alignmentLayer = layer ?? Context.PredefinedLayers.AlignmentPointOfInterest;
                IFeatureStyle style = alignmentLayer.Style;

                CompositeShape labelsShape = new CompositeShape();
                IPredefinedLayer alignmentLabelLayer = Context.PredefinedOverlays.AlignmentLabel;
                ShapeStyle alignmentLabelStyle = new ShapeStyle
                {
                    StrokeColor = alignmentLabelLayer.OverlayStyle.BrushColor
                };

                CompositeShape chainageShape = new CompositeShape();
                IPredefinedLayer geometryLayer = Context.PredefinedOverlays.AlignmentGeometry;
                ShapeStyle geometryStyle = new ShapeStyle
                {
                    StrokeColor = geometryLayer.OverlayStyle.BrushColor
                };

                CompositeShape pointOfInterestLabelsShape = new CompositeShape();
                IPredefinedLayer alignmentPointOfInterestOverlay = Context.PredefinedOverlays.AlignmentPointOfInterestLabel;
                ShapeStyle alignmentpointOfInterestStyle = new ShapeStyle
                {
                    StrokeColor = alignmentPointOfInterestOverlay.OverlayStyle.BrushColor
                };

                ILayer pointOfInterestLayer = layer ?? Context.PredefinedLayers.AlignmentPointOfInterest;
                IFeatureStyle pointOfInterestStyle = pointOfInterestLayer.Style;

                Rectangle2 tangencyPointSymbolRect = GetPointSymbolSourceRectangle(PointRole.TangencyPoint);
                Vector2D offsetLabel = new Vector2D(Context.PredefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0d);

                foreach (var tangencyPoint in ShapeBuilder.CreateVerticalTangencyPoints(alignment.Vertical))
                {
                    results.Add(new LayeredStyledShape(objectReference,
                                                       new Position(tangencyPoint.Position) { CRS = CoordinateReferenceSystem.LocalGrid }, pointOfInterestStyle, pointOfInterestLayer));

                    shape.Add(new StyledShape(
                        new StaticSprite<PointRole>(PointRole.TangencyPoint, PointRoleComparer.Instance,
                                                    tangencyPoint.Position, true, PointSymbolInsertionPoint, tangencyPointSymbolRect,
                                                    0, Color.White), style));

                    if (alignmentPointOfInterestOverlay.IsVisible )
                     {
                        // The label text depends on each point's own point of interest, so it is
                        // built per point, and only when the overlay is shown.
                        string tangencyPointOfinterestString = Conversion.ToVerticalPointOfInterestLabelString(tangencyPoint.PointOfInterest, Context.InfrastructureSettings);

                        if (!String.IsNullOrEmpty(tangencyPointOfinterestString))
                        {
                            Text verticalPointOfInterestLabel = new Text(tangencyPointOfinterestString, tangencyPoint.Position, offsetLabel)
                            {
                                 RightAligned = true
                            };
                            pointOfInterestLabelsShape.Add(new StyledShape(verticalPointOfInterestLabel, alignmentpointOfInterestStyle));
                        }
                    }

                    if (geometryLayer.IsVisible)
                    {
                        // Elevation labels use the point's Y, formatted with the same flag as the
                        // elevation labels of the intersection marks.
                        Text alignmentAttributesText = new Text(this.ToFormattedDistance(tangencyPoint.Position.GetY(), true), tangencyPoint.Position, offsetLabel);
                        chainageShape.Add(new StyledShape(alignmentAttributesText, geometryStyle));
                    }

                    if (alignmentLabelLayer.IsVisible)
                    {
                        // Chainage is the vertical offset plus the point's X, matching the
                        // chainage labels of the intersection marks.
                        Text chainageText = new Text(ToFormattedChainage(Context, alignment.Vertical.AlignmentOffset + tangencyPoint.Position.GetX()), tangencyPoint.Position, offsetLabel);
                        labelsShape.Add(new StyledShape(chainageText, alignmentLabelStyle));
                    }
                }

                // The sprite composite is always emitted; the label composites follow only for
                // visible overlays.
                results.Add(new LayeredStyledShape(objectReference, shape, style, alignmentLayer));
                if (alignmentLabelLayer.IsVisible)
                {
                    results.Add(new LayeredStyledShape(objectReference, labelsShape, alignmentLabelStyle, alignmentLabelLayer));
                }
                if (geometryLayer.IsVisible)
                {
                    results.Add(new LayeredStyledShape(objectReference, chainageShape, geometryStyle, geometryLayer));
                }
                if (alignmentPointOfInterestOverlay.IsVisible )
                {
                    results.Add(new LayeredStyledShape(objectReference, pointOfInterestLabelsShape, alignmentpointOfInterestStyle, alignmentPointOfInterestOverlay));
                }
            }

            return results;
        }
    }
}
