/*
 * Builds the drawable shapes for one contour of a surface. The contour's lines go into one
 * composite in the contour style, and when both the layer and the matching label overlay are
 * visible, labels are placed along each line at the given spacing into a second composite. The
 * style comes from the supplied layer, or from the layer and style factories when none is given.
 * The shapes are yielded lazily, so none of this runs until the result is enumerated.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    // Represents a factory producing ILayeredStyleShapes.
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        #region IStyledShapeFactory Members

        // Returns the styled shapes of one contour of a surface and, if visible, the shapes of its labels.
        public IEnumerable<LayeredStyledShape> GetContourSpacingShapes(ISurface surface, int contourIndex, double spacing, ILayer layer)
        {
            // contourIndex is not range-checked here, so it must be valid for surface.Contours.
            var contour = surface.Contours[contourIndex];

            IShapeStyle contourStyle;

            if (layer != null)
            {
                // A supplied layer's Style must be an IShapeStyle, or the cast throws.
                contourStyle = (IShapeStyle)layer.Style;
            }
            else
            {
                layer = layerFactory.GetLayer(contour, out LayerSource layerSource);

                ShapeStyleQueryResult queryResult;

                contourStyle = shapeStyleFactory.GetShapeStyle(contour, out queryResult);
            }

            var wasLayerVisible = layer.IsVisible;
            var composite = new CompositeShape();
            var labelComposite = new CompositeShape();

            // Minor contours use the minor label overlay, and every other kind uses the major one.
            var predefinedLayer = contour.ContourKind == ContourKind.MinorContour
                ? predefinedOverlays.MinorContourLabel
                : predefinedOverlays.MajorContourLabel;

            IShapeStyle shapeStyle = contourStyle;

            // Bco0621.cl-0001: The predefined layer can have a specific color set via the workspace (if the user or
            // another workspace wants that).
            if (predefinedLayer.OverlayStyle != null)
            {
                // Only the stroke color comes from the overlay, and it applies to the labels
                // alone, since the lines keep contourStyle.
                var style = new ShapeStyle();

                style.StrokeColor = predefinedLayer.OverlayStyle.BrushColor;

                shapeStyle = style;
            }

            foreach (var contourLine in contour.ContourLines)
            {
                composite.Add(new StyledShape(contourLine, contourStyle), true);

                if (wasLayerVisible && predefinedLayer.IsVisible)
                {
                    // Labels for every line collect in the single labelComposite.
                    CreateContourLabels(contour, contourLine, spacing, labelComposite, shapeStyle);
                }
            }

            if (surface is Surface surf)
            {
                // The lambda captures contourIndex, so the reference finds whatever contour holds
                // that index when it is evaluated.
                var contourRef = ObjectReference.Create(surf, (Surface s) => s.Contours[contourIndex]);

                yield return new LayeredStyledShape(contourRef, composite, contourStyle, layer);

                if (wasLayerVisible && predefinedLayer.IsVisible)
                {
                    yield return new LayeredStyledShape(contourRef, labelComposite, shapeStyle, predefinedLayer);
                }
            }
            else
            {
                // Surfaces that are not Surface instances yield shapes with no contour reference.
                yield return new LayeredStyledShape(composite, contourStyle, layer);

                if (wasLayerVisible && predefinedLayer.IsVisible)
                {
                    yield return new LayeredStyledShape(labelComposite, shapeStyle, predefinedLayer);
                }
            }
        }

        #endregion
    }
}
