/*
 * Builds drawable shapes for walkthrough data, extending the shared StyledShapeFactory. A view
 * point whose camera and target points both have XY and Z becomes several shapes: a
 * camera-to-target line segment, an optional direction indicator sprite, a point symbol at each
 * end, and the view point's name as a label at the camera end. A walkthrough path with more than
 * one view point becomes two splines, one through its camera points and one through its target
 * points. Overlay rectangles for the two points of a view point are built separately and carry the
 * point ids. Where no layer is given, the lookup and point-shape methods use the predefined camera
 * flight layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using static Alrinor.Sprout.Geometry.Shapes.Sprite;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator
{
    internal sealed class WalkthroughStyledShapeFactory : StyledShapeFactory
    {
        internal WalkthroughStyledShapeFactory(ShapeManagerContext context, Func<Alrinor.Sprout.Graphics.Xna.Contracts.XnaDrawTransformation> drawTransformationProvider)
            : base(context, drawTransformationProvider)
        {
        }

        /// <summary>
        /// Returns one rectangle for the camera point and one for the target point, each width by
        /// height (8 by 8 unless given), styled from the geometry layer. If either point lacks XY
        /// or Z, the list is empty.
        /// </summary>
        internal IList<OverlayShape> CreateOverlayShapes(ViewPoint viewPoint, IPredefinedLayer geometryLayer, double width = 8.0, double height = 8.0)
        {
            if (viewPoint == null)
            {
                throw new ArgumentNullException("viewPoint");
            }

            var overlayShapes = new List<OverlayShape>();
            if (viewPoint.CameraPoint.HasXY() && viewPoint.CameraPoint.HasZ() && viewPoint.TargetPoint.HasXY() && viewPoint.TargetPoint.HasZ())
            {
                // Each rectangle takes the id of the point it marks, so the overlay can be matched
                // back to that point.
                overlayShapes.Add(new OverlayRectangle(width, height, viewPoint.CameraPoint, geometryLayer, geometryLayer.Style) { Id = viewPoint.CameraPointId });
                overlayShapes.Add(new OverlayRectangle(width, height, viewPoint.TargetPoint, geometryLayer, geometryLayer.Style) { Id = viewPoint.TargetPointId });
            }

            return overlayShapes;
        }

        /// <summary>
        /// Takes untyped arguments and casts them to WalkthroughPath and ILayer. A path with zero
        /// or one view point yields an empty list.
        /// </summary>
        private static IList<LayeredStyledShape> CreateLayeredStyledShape(object walkthroughPath, object layer)
        {
            var styledShapes = new List<LayeredStyledShape>();
            if (((WalkthroughPath)walkthroughPath).ViewPoints.Count > 1)
            {
                // View points whose camera point lacks XY or Z are skipped, so the spline can have
                // fewer vertices than the path has view points.
                styledShapes.Add(new LayeredStyledShape(new Spline(InterpolationKind.None, ((WalkthroughPath)walkthroughPath).ViewPoints.Select(v => (IPoint3)v.CameraPoint).Where(p => p.HasXY() && p.HasZ()), DimensionKind.XYZ), ((ILayer)layer).Style, (ILayer)layer));
                styledShapes.Add(new LayeredStyledShape(new Spline(InterpolationKind.None, ((WalkthroughPath)walkthroughPath).ViewPoints.Select(v => (IPoint3)v.TargetPoint).Where(p => p.HasXY() && p.HasZ()), DimensionKind.XYZ), ((ILayer)layer).Style, (ILayer)layer));
            }
            return styledShapes;
        }

        private IList<LayeredStyledShape> CreateLayeredStyledShape(ViewPoint viewPoint, ILayer layer)
        {
            var styledShapes = new List<LayeredStyledShape>();
            // All four coordinate checks must pass; otherwise no shapes are produced for this view
            // point.
            if (viewPoint.CameraPoint.HasXY() && viewPoint.CameraPoint.HasZ() && viewPoint.TargetPoint.HasXY() && viewPoint.TargetPoint.HasZ())
            {
                var lineSegment = new LineSegment(viewPoint.CameraPoint, viewPoint.TargetPoint, DimensionKind.XYZ);
                styledShapes.Add(new LayeredStyledShape(lineSegment, layer.Style, layer));
                // The direction indicator sprite is drawn with the stroke colour, so it is left
                // out when that colour is transparent.
                if (layer.Style.StrokeColor.IsTransparent() is false)
                {
                    // The sprite's position comes from the base class's direction indicator
                    // position function, applied to this segment.
                    styledShapes.Add(new LayeredStyledShape(new DynamicSprite<LineSegment>(lineSegment, null, GetMeasurementDirectionIndicatorPosition, s => DirectionIndicatorSymbolInsertionPoint, s => DirectionIndicatorSymbolSourceRectangle, s => Color.Transparent), layer.Style, layer));
                }

                styledShapes.AddRange(CreatePointShapes(viewPoint.CameraPoint, viewPoint.Name, layer));
                // The target point is passed a null label, so only its symbol is drawn.
                styledShapes.AddRange(CreatePointShapes(viewPoint.TargetPoint, null, layer));
            }
            return styledShapes;
        }

        private IEnumerable<LayeredStyledShape> CreatePointShapes(IPoint3 point, string label, ILayer layer)
        {
            // The symbol and its tint both come from the control point role; the label offset is
            // horizontal only and is taken from the PointId overlay style.
            var symbolSourceRectangle = GetPointSymbolSourceRectangle(PointRole.Control);
            var overlayShapeStyle = Context.PredefinedOverlays.PointId.OverlayStyle;
            var offset = new Vector2D(overlayShapeStyle.OffsetX, 0.0);

            var effectiveLayer = layer ?? Context.PredefinedLayers.CameraFlight;
            var featureStyle = effectiveLayer.Style;
            var layeredStyledShapes = new List<LayeredStyledShape> { new LayeredStyledShape(new StaticSprite<PointRole>(PointRole.Control, PointRoleComparer.Instance, point, true, PointSymbolInsertionPoint, symbolSourceRectangle, 0.0f, featureStyle.StrokeColor), featureStyle, effectiveLayer) };
            // Null and empty labels both skip the text shape.
            if (string.IsNullOrEmpty(label) is false)
            {
                layeredStyledShapes.Add(new LayeredStyledShape(new Text(label, point, offset), featureStyle, effectiveLayer));
            }

            return layeredStyledShapes;
        }

        /// <summary>
        /// Returns null for anything that is not a ViewPoint, so callers can try another shape
        /// builder.
        /// </summary>
        private IList<LayeredStyledShape> GetViewPointShapes(Identifyable identifyable, ILayer layer)
        {
            if (identifyable is ViewPoint viewPoint)
            {
                return CreateLayeredStyledShape(viewPoint, layer ?? Context.PredefinedLayers.CameraFlight);
            }

            return null;
        }

        /// <summary>
        /// Returns null for anything that is not a WalkthroughPath.
        /// </summary>
        private IList<LayeredStyledShape> GetWalkthroughPathShapes(Identifyable identifyable, ILayer layer)
        {
            if (identifyable is WalkthroughPath walkthroughPath)
            {
                return CreateLayeredStyledShape(walkthroughPath, layer ?? Context.PredefinedLayers.CameraFlight);
            }

            return null;
        }
    }
}
