/*
 * Builds the drawable shapes for a cross-section template. The constructor registers the builder
 * for the CrossSectionTemplate type in the base factory's table. The builder turns each non-null
 * component into a strip through its construction points, with dashed slope lines at the strip's
 * ends. Components are grouped by material. Only the group whose material matches the injected
 * provider's value gets per-point markers and the active-element layer; the other groups are drawn
 * on the cross-section layer. Static helpers of CrossSectionStyledShapeFactory supply point
 * positions, slope end points, point markers and center-line shapes, and the slope length is
 * scaled from the template's overall width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Interactivity
{
    public sealed class CrossSectionTemplateStyledShapeFactory : StyledShapeFactory
    {
        /// <summary>
        /// Invoked for every point and every component while shapes are built, so the selection is
        /// read at build time rather than fixed at construction.
        /// </summary>
        readonly Func<string> selectedMaterialProvider;

        public CrossSectionTemplateStyledShapeFactory(ShapeManagerContext context, Func<XnaDrawTransformation> drawTransformationProvider, Func<string> selectedMaterialProvider)
            : base(context, drawTransformationProvider)
        {
            // This entry in the base table is what routes CrossSectionTemplate entities to the
            // builder below.
            this.LayeredStyledShapeFactory[typeof(CrossSectionTemplate)] = this.GetCrossSectionTemplateShapes;
            this.selectedMaterialProvider = selectedMaterialProvider;
        }

        /// <summary>
        /// Returns an empty list for any entity that is not a CrossSectionTemplate; otherwise the
        /// list holds component shapes followed by the center-line shapes.
        /// </summary>
        IList<LayeredStyledShape> GetCrossSectionTemplateShapes(Identifyable entity, ILayer layer)
        {
            var result = new List<LayeredStyledShape>();
            var cst = entity as CrossSectionTemplate;

            if (cst == null)
            {
                return result;
            }

            // When no layer is passed, pairs 1 and 4 (strip and slope lines for other materials)
            // fall back to CrossSection, and pairs 2 and 3 (selected material) fall back to
            // ActiveRoadElement; a passed layer is used for all four.
            var layer1 = layer ?? Context.PredefinedLayers.CrossSection;
            var style1 = layer1.Style;

            var layer2 = layer ?? Context.PredefinedLayers.ActiveRoadElement;
            var style2 = layer2.Style;

            var layer3 = layer ?? Context.PredefinedLayers.ActiveRoadElement;
            // Styles 3 and 4 are clones given a stroke pattern for the slope lines, so the pattern
            // is set on the clone rather than assigned to the layer's own Style object.
            var style3 = layer3.Style.Clone();
            style3.StrokePattern = 0xF0F0;

            var layer4 = layer ?? Context.PredefinedLayers.CrossSection;
            var style4 = layer4.Style.Clone();
            style4.StrokePattern = 0xF0F0;

            var minX = double.MaxValue;
            var maxX = double.MinValue;

            // Each component is paired with its index in Components before nulls are dropped, so
            // object references built later still name the right slot; for example, [A, null, B]
            // keeps indices 0 and 2. Grouping ignores case, so "Asphalt" and "asphalt" share a
            // group, and ToList lets the groups be walked twice.
            var materialComponents = cst.Components.Select((c, i) => new Pair<ICrossSectionComponentTemplate, int>(c, i))
                                        .Where(c => c.First != null)
                                        .GroupBy(c => c.First.Material, StringComparer.InvariantCultureIgnoreCase).ToList();

            // First pass: finds the horizontal extent of all points across every group, which sets
            // the slope length used in the second pass.
            foreach (var materialComponent in materialComponents)
            {
                foreach (var component in materialComponent)
                {
                    var points = component.First.Points;

                    for (var i = 0; i < points.Count; i++)
                    {
                        var position = CrossSectionStyledShapeFactory.GetConstructionPointPosition(points[i]);
                        minX = System.Math.Min(minX, position.GetX());
                        maxX = System.Math.Max(maxX, position.GetX());
                    }
                }
            }

            // The slope length is a quarter of the width, with a minimum of 1. For example, x from
            // -6 to 10 gives 16 / 4 = 4, while a width of 2 gives 1. With no points,
            // double.MinValue - double.MaxValue overflows to negative infinity, so the offset is
            // 1.
            var   offset         = System.Math.Max((maxX - minX) / 4.0, 1);

            foreach (var materialComponent in materialComponents)
            {
                // Cleared for each component, so when the list is read after the point loop it
                // holds only that component's slope lines.
                var lineSegments = new List<IShape>();
                foreach (var component in materialComponent)
                {
                    // Collects the component's vertices in point order; it is added to the result
                    // once per component.
                    var segment = new LineSegmentStrip(DimensionKind.Z);
                    lineSegments.Clear();

                    var points  = component.First.Points;
                    var size    = points.Count;
                    var indexC  = component.Second;

                    for (var i = 0; i < size; i++)
                    {
                        var constructionPoint = points[i];
                        var position          = CrossSectionStyledShapeFactory.GetConstructionPointPosition(constructionPoint);
                        // Copied because the lambda below would otherwise capture the single loop
                        // variable i and see its value at call time rather than at this iteration.
                        var indexP            = i;
                        var pointReference    = ObjectReference.Create(cst, c => c.Components[indexC].Points[indexP]);

                        // A point without a position contributes nothing, not even markers.
                        if (position == null)
                        {
                            continue;
                        }

                        var extrusionPointSegments  = new List<IShape>();
                        var blendPointSegments      = new List<IShape>();

                        var cutPointShapes  = new List<LayeredStyledShape>();
                        var fillPointShapes = new List<LayeredStyledShape>();
                        IPoint3 cutPoint    = null;
                        IPoint3 fillPoint   = null;
                        var cutSuccess      = true;
                        var fillSuccess     = true;

                        var shapes = new List<LayeredStyledShape>();

                        // Slopes are evaluated only at the first and last point of components with
                        // two or more points. Elsewhere both flags stay true and the slope lists
                        // stay empty.
                        if (size > 1)
                        {
                            if ((i == 0) || (i == size - 1))
                            {
                                if (!double.IsNaN(constructionPoint.CutSlope))
                                {
                                    cutPoint     = CrossSectionStyledShapeFactory.GetCutSlopePoint(constructionPoint, position, null, offset, out cutSuccess);
                                    cutPointShapes = CrossSectionStyledShapeFactory.GetPointShapes(pointReference, cutPoint, constructionPoint.Name, layer, style2, Context).ToList();

                                    if (cutSuccess)
                                    {
                                        if (i == 0)
                                        {
                                            var adjacentPoint = CrossSectionStyledShapeFactory.GetConstructionPointPosition(points[i + 1]);
                                            extrusionPointSegments.Add(new LineSegment(cutPoint, adjacentPoint, DimensionKind.Z));
                                        }
                                        else
                                        {
                                            // For the last point, this is the strip's most
                                            // recently added position, or the previous point's
                                            // position when the strip is still empty.
                                            var adjacentPoint = segment.Any() ? segment.Last() : CrossSectionStyledShapeFactory.GetConstructionPointPosition(points[i - 1]);
                                            extrusionPointSegments.Add(new LineSegment(adjacentPoint, cutPoint, DimensionKind.Z));
                                        }
                                    }
                                }

                                // The fill slope is tried only if the cut step did not fail, so at
                                // most one of the two flags ends false.
                                if (cutSuccess && !double.IsNaN(constructionPoint.FillSlope))
                                {
                                    fillPoint     = CrossSectionStyledShapeFactory.GetFillSlopePoint(constructionPoint, position, null, offset, out fillSuccess);
                                    fillPointShapes = CrossSectionStyledShapeFactory.GetPointShapes(pointReference, fillPoint, constructionPoint.Name, layer, style2, Context).ToList();

                                    if (fillSuccess)
                                    {
                                        if (i == 0)
                                        {
                                            var adjacentPoint = CrossSectionStyledShapeFactory.GetConstructionPointPosition(points[i + 1]);
                                            blendPointSegments.Add(new LineSegment(fillPoint, adjacentPoint, DimensionKind.Z));
                                        }
                                        else
                                        {
                                            var adjacentPoint = segment.Any() ? segment.Last() : CrossSectionStyledShapeFactory.GetConstructionPointPosition(points[i - 1]);
                                            // Unlike the extrusion line, the fill line runs from
                                            // the fill point to its neighbour at both ends.
                                            blendPointSegments.Add(new LineSegment(fillPoint, adjacentPoint, DimensionKind.Z));
                                        }
                                    }
                                }
                            }
                        }

                        // For a failed slope, its markers are kept and the point returned by the
                        // helper becomes a strip vertex in place of a slope line. Successful
                        // results add their markers and queue their lines for this component.
                        if (!cutSuccess)
                        {
                            shapes.AddRange(cutPointShapes);
                            segment.Add(cutPoint);
                        }
                        else if (!fillSuccess)
                        {
                            shapes.AddRange(fillPointShapes);
                            segment.Add(fillPoint);
                        }
                        else
                        {
                            shapes.AddRange(cutPointShapes);
                            shapes.AddRange(fillPointShapes);
                            lineSegments.AddRange(extrusionPointSegments);
                            lineSegments.AddRange(blendPointSegments);
                        }

                        // Only points with neither slope add their own position and marker. A
                        // point with a slope appears through its slope point or lines, and an
                        // interior point with a slope adds nothing.
                        if (double.IsNaN(constructionPoint.FillSlope) && double.IsNaN(constructionPoint.CutSlope))
                        {
                            segment.Add(position);
                            var pointShapes = CrossSectionStyledShapeFactory.GetPointShapes(pointReference, position, constructionPoint.Name, layer, style2, Context).ToList();
                            shapes.AddRange(pointShapes);
                        }

                        // Per-point markers are emitted only for the selected material. This
                        // comparison is case-sensitive, whereas the grouping is not, and the key
                        // is the material of the group's first component.
                        if (string.Equals(materialComponent.Key, this.selectedMaterialProvider()))
                        {
                            result.AddRange(shapes);
                        }
                    }

                    // Shared by the strip and all of its slope lines, so picking any of them
                    // resolves to the same component.
                    var componentObjectReference = ObjectReference.Create(cst, (c => c.Components[indexC]));

                    if (string.Equals(materialComponent.Key, this.selectedMaterialProvider()))
                    {
                        // Selected material: the strip uses the active style and layer, and the
                        // slope lines use the patterned clone of that style.
                        result.Add(new LayeredStyledShape(componentObjectReference, segment, style2, layer2));

                        foreach (var lineSegment in lineSegments)
                        {
                            result.Add(new LayeredStyledShape(componentObjectReference, lineSegment, style3, layer3));
                        }
                    }

                    else
                    {
                        // Other materials: the strip and slope lines use the cross-section layer
                        // and its patterned clone.
                        result.Add(new LayeredStyledShape(componentObjectReference, segment, style1, layer1));
                        foreach (var lineSegment in lineSegments)
                        {
                            result.Add(new LayeredStyledShape(componentObjectReference, lineSegment, style4, layer4));
                        }
                    }
                }
            }
         
            // Center-line shapes are appended once, after all components, for every template that
            // passes the type check.
            result.AddRange(CrossSectionStyledShapeFactory.GetCenterLineShapes(layer, Context));
            return result;
        }
    }
}
