/*
 * Builds the layered styled shapes used to draw a cut/fill contour and a measurement line segment.
 * For a contour, it resolves a layer and style, adds every contour line to one composite shape,
 * and can add label shapes to a second composite. Labels are added only when both the contour's
 * layer and the cut or fill label overlay are visible. Both methods are iterators, so no shape is
 * built until the result is enumerated. A contour gets an object reference only when the map is a
 * concrete CutFillMap.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using static Alrinor.Sprout.Geometry.Shapes.Sprite;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    ///   Default implementation of <see cref="IStyledShapeFactory"/>.
    /// </summary>
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        private IEnumerable<LayeredStyledShape> GetContourStyledShapes(
            ICutFillMap cutFillMap,
            int contourIndex,
            double spacing,
            ILayer layer)
        {
            IContour contour = cutFillMap.Contours[contourIndex];
            IShapeStyle contourStyle;

            // With no layer given, the layer and style come from the layer and style factories for
            // this contour. The out query results are not used afterwards.
            if (layer == null)
            {
                var layerSourceResult = default(LayerSource);
                var shapeStyleQueryResult = default(ShapeStyleQueryResult);
                layer = this.layerFactory.GetLayer(contour, out layerSourceResult);
                contourStyle = this.shapeStyleFactory.GetShapeStyle(contour, out shapeStyleQueryResult);
            }
            else
            {
                contourStyle = layer.Style;
            }

            bool isLayerVisible = layer.IsVisible;
            var contourShape = new CompositeShape();
            var labelShape = new CompositeShape();
            IPredefinedLayer labelLayer = contour.ContourKind == ContourKind.CutContour
                                              ? this.predefinedOverlays.CutContourLabel
                                              : this.predefinedOverlays.FillContourLabel;
            // Labels reuse the contour style unless the label overlay has its own style. In that
            // case a new style is made that carries only the overlay's brush color as its stroke
            // color.
            IShapeStyle labelStyle = contourStyle;

            if (labelLayer.OverlayStyle != null)
            {
                var style = new ShapeStyle();
                style.StrokeColor = labelLayer.OverlayStyle.BrushColor;
                labelStyle = style;
            }

            foreach (ICurve contourLine in contour.ContourLines)
            {
                contourShape.Add(new StyledShape(contourLine, contourStyle), true);

                // Labels are created for each contour line. The same visibility check decides
                // below whether the label shape is yielded at all.
                if (isLayerVisible && labelLayer.IsVisible)
                {
                    this.CreateContourLabels(contour, contourLine, spacing, labelShape, labelStyle);
                }
            }

            // Only a concrete CutFillMap can create an object reference from the contour index.
            // Any other map yields the same shapes without a reference.
            var map = cutFillMap as CutFillMap;

            if (map == null)
            {
                yield return new LayeredStyledShape(contourShape, contourStyle, layer);

                if (isLayerVisible && labelLayer.IsVisible)
                {
                    yield return new LayeredStyledShape(labelShape, labelStyle, labelLayer);
                }

                yield break;
            }

            var objectReference = map.CreateObjectReference(contourIndex);
            yield return new LayeredStyledShape(objectReference, contourShape, contourStyle, layer);

            if (isLayerVisible && labelLayer.IsVisible)
            {
                yield return new LayeredStyledShape(objectReference, labelShape, labelStyle, labelLayer);
            }
        }

        private IEnumerable<LayeredStyledShape> GetLineSegmentStyledShapes(
            IObjectReference objectReference,
            ILayer layer,
            IPosition sourcePosition,
            IPosition targetPosition)
        {
            // The segment is yielded first in the layer's style. A direction-indicator sprite tied
            // to the same segment instance is yielded after it.
            var shape = new LineSegment(sourcePosition, targetPosition, DimensionKind.XYZ);
            yield return new LayeredStyledShape(objectReference, shape, layer.Style, layer);

            SpritePositionProviderDelegate<LineSegment> spritePositionProvider =
                this.GetMeasurementDirectionIndicatorPosition;
            // The sprite's position is supplied by GetMeasurementDirectionIndicatorPosition. The
            // color lambda reads layer.Style.StrokeColor each time it runs rather than fixing the
            // color now.
            var sprite = new DynamicSprite<LineSegment>(
                shape, null, spritePositionProvider, DirectionIndicatorInsertionPoint, DirectionIndicatorSourceRectangle, _ => layer.Style.StrokeColor);
            yield return new LayeredStyledShape(objectReference, sprite, layer.Style, layer);
        }
    }
}
