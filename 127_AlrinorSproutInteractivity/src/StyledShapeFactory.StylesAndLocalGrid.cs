/*
 * Helpers for a partial shape factory that settle the style a shape is drawn with and convert
 * positions into local-grid coordinates. The style helpers walk a composite shape and,
 * recursively, its nested composite shapes, swapping styles in place through Replace. The block
 * and layer variants resolve the ByBlock and ByLayer placeholder colors against a block reference
 * or a layer style, and they replace only the styles whose colors changed. Each ToLocalGrid
 * overload returns a position unchanged when it is already local-grid, otherwise asks the
 * transformation set provider to convert it, and reports success as a non-null result. The image
 * overload feeds its camera pose position into the data-source overload.
 */
using Alrinor.Sprout.Media.Contracts;
using System;
using System.Linq;

using Media3D = System.Windows.Media.Media3D;
using MediaColor = System.Windows.Media.Color;
using Point = Alrinor.Sprout.Math.Vector2D;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Position = Alrinor.Sprout.Dom.Position;
using ShapeStyle = Alrinor.Sprout.Media.Styles.ShapeStyle;
using Text = Alrinor.Sprout.Geometry.Shapes.Text;

namespace Alrinor.Sprout.Interactivity
{
    #region Using Directives

    using Dom;
    using Dom.Features;
    using Dom.Imaging;
    using Dom.Persistence;
    using static Extensions;
    using Geometry;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Media;
    using Media.Styles;
    using Telemetry;
    using Utility;
    using Geomatics.Contracts.CoordinateSystems;

    using IPoint3 = Geometry.Contracts.IPoint3;
    using Offset = Dom.Offset;
    using Point3D = Media3D.Point3D;
    using Sprout.Model;

    #endregion

    #region Public Types

    /// <summary>
    ///   A shape factory that uses a shape's <see cref = "IFeatureStyle" /> and <see
    ///    cref = "IShapeStyle" /> to create the resulting shape.
    /// </summary>
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// A solid whose style comes from its layer and has transparent shading gets its stroke
        /// color copied into the shading of a new ShapeStyle, so the passed style is left
        /// untouched. Every other case returns the input style as it is.
        /// </summary>
        private static IShapeStyle EnhanceFeatureStyle(IFeature feature, IShapeStyle style, FeatureStyleSource featureStyleSource)
        {
            if (feature.Shape is ISolid && style.ShadingColor.IsTransparent() && featureStyleSource == FeatureStyleSource.Layer)
            {
                var styleColor = style.StrokeColor;
                var shapeStyle = new ShapeStyle(style);

                shapeStyle.ShadingColor = styleColor;

                style = shapeStyle;
            }

            return style;
        }


        private static LayeredStyledShape GetSegmentLabel(LineSegment segment, string text, Color textColor, ILayer layer)
        {
            // The label is anchored at the segment midpoint with a zero offset; for example, start
            // (0,0,0) and end (4,2,0) give (2,1,0).
            var textPoint = Point3.MidPoint(segment.Start, segment.End);

            var gtxt = new Text(text, textPoint, Point.Zero);

            // A default style with only the stroke color set, so the text is drawn in textColor.
            var style = new ShapeStyle();

            style.StrokeColor = textColor;

            return new LayeredStyledShape(gtxt, style, layer);
        }

        private static void ReplaceShapeStyle(CompositeShape compositeShape, IShapeStyle shapeStyle)
        {
            // ToList snapshots the styles first, so the loop does not enumerate the collection
            // that Replace changes.
            foreach (var style in compositeShape.GetStyles().ToList())
            {
                compositeShape.Replace(style, shapeStyle);
            }

            // Recursion reaches nested composites; OfType skips children that are not composite
            // shapes.
            foreach (CompositeShape shape in compositeShape.GetShapes().OfType<CompositeShape>())
            {
                ReplaceShapeStyle(shape, shapeStyle);
            }
        }

        private static void ReplaceShapeStyleByBlock(
            CompositeShape compositeShape,
            IBlockReference blockReference,
            ILayer layer)
        {
            // The layer style comes from the passed layer first, then from the block reference's
            // own layer. When neither gives a style and the block has none either, the shape is
            // left unchanged.
            IFeatureStyle layerStyle = null;
            if (layer != null)
            {
                layerStyle = layer.Style;
            }

            if (layerStyle == null)
            {
                var blockLayer = blockReference.Layer;
                if (blockLayer != null)
                {
                    layerStyle = blockLayer.Style;
                }
            }

            IFeatureStyle blockStyle = blockReference.Style;

            if (layerStyle == null && blockStyle == null)
            {
                return;
            }

            Color? layerStrokeColor = layerStyle?.StrokeColor;
            Color? layerShadingColor = layerStyle?.ShadingColor;

            // Works out the color that ByBlock children inherit: the block's stroke, or ByLayer
            // when the block has no style. ByBlock on the block itself becomes White, and ByLayer
            // takes the layer's stroke when a layer style exists. For example, block ByLayer with
            // a red layer gives red; block ByLayer with no layer style stays ByLayer.
            Color strokeColor = blockStyle != null ? blockStyle.StrokeColor : Color.ByLayer;

            if (strokeColor.Equals(Color.ByBlock))
            {
                strokeColor = Color.White;
            }
            else if (layerStrokeColor.HasValue && strokeColor.Equals(Color.ByLayer))
            {
                strokeColor = layerStrokeColor.Value;
            }

            // Same resolution as the stroke color, applied to shading.
            Color shadingColor = blockStyle != null ? blockStyle.ShadingColor : Color.ByLayer;

            if (shadingColor.Equals(Color.ByBlock))
            {
                shadingColor = Color.White;
            }
            else if (layerShadingColor.HasValue && shadingColor.Equals(Color.ByLayer))
            {
                shadingColor = layerShadingColor.Value;
            }

            foreach (var style in compositeShape.GetStyles().ToList())
            {
                // FastLazy delays the copy until the first color assignment, so IsValueCreated
                // shows whether anything changed. The checks below still read the original style.
                var nStyle = new FastLazy<FeatureStyle>(() => new FeatureStyle(style));

                Color color = style.StrokeColor;

                // ByBlock children take the block-resolved color, ByLayer children take the layer
                // color directly without going through the block, and explicit colors are kept.
                if (color.Equals(Color.ByBlock))
                {
                    nStyle.Value.StrokeColor = strokeColor;
                }
                else if (layerStrokeColor.HasValue && color.Equals(Color.ByLayer))
                {
                    nStyle.Value.StrokeColor = layerStrokeColor.Value;
                }

                var shadColor = style.ShadingColor;

                if (shadColor.Equals(Color.ByBlock))
                {
                    nStyle.Value.ShadingColor = shadingColor;
                }
                else if (layerShadingColor.HasValue && shadColor.Equals(Color.ByLayer))
                {
                    nStyle.Value.ShadingColor = layerShadingColor.Value;
                }

                if (nStyle.IsValueCreated)
                {
                    compositeShape.Replace(style, nStyle.Value);
                }
            }

            foreach (
                CompositeShape shape in
                    compositeShape.GetShapes()
                        .OfType<CompositeShape>())
            {
                // Nested composites are resolved against the same outer block reference and layer.
                ReplaceShapeStyleByBlock(shape, blockReference, layer);
            }
        }

        private static void ReplaceShapeStyleByLayer(
            CompositeShape compositeShape,
            IShapeStyle shapeStyle,
            ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // Only ByLayer placeholders are swapped for the given style's colors; explicit and
            // ByBlock colors stay as they are.
            foreach (var style in compositeShape.GetStyles().ToList())
            {
                var nStyle = new FastLazy<FeatureStyle>(
                    () => new FeatureStyle(style));

                Color color = style.StrokeColor;

                if (color.Equals(Color.ByLayer))
                {
                    nStyle.Value.StrokeColor = shapeStyle.StrokeColor;
                }

                color = style.ShadingColor;

                if (color.Equals(Color.ByLayer))
                {
                    nStyle.Value.ShadingColor = shapeStyle.ShadingColor;
                }

                if (nStyle.IsValueCreated)
                {
                    compositeShape.Replace(style, nStyle.Value);
                }
            }

            foreach (
                var shape in
                    compositeShape.GetShapes().OfType<CompositeShape>())
            {
                ReplaceShapeStyleByLayer(
                    shape,
                    shapeStyle,
                    shapeStyleQueryResult);
            }
        }

        /// <summary>
        /// A null point fails with a null output. A position already in local grid is returned
        /// directly; otherwise it is converted, and the call fails when the conversion yields no
        /// local-grid position.
        /// </summary>
        private bool ToLocalGrid(ITechnicalPoint technicalPoint, out IPosition localGridPosition)
        {
            if (technicalPoint == null)
            {
                localGridPosition = null;

                return false;
            }

            localGridPosition = technicalPoint.Position;

            if (localGridPosition.IsLocalGrid())
            {
                return true;
            }

            localGridPosition =
                this.transformationSetProvider.Convert(technicalPoint)
                .LocalGridPosition;

            return localGridPosition != null;
        }

        private bool ToLocalGrid(IDataSource dataSource, IPosition position, out IPosition localGridPosition)
        {
            if (position != null)
            {
                if (position.IsLocalGrid())
                {
                    localGridPosition = position;

                    return true;
                }

                // The conversion is given the data source as context; from the image overload this
                // may be null.
                localGridPosition =
                    this.transformationSetProvider.Convert(dataSource, position).LocalGridPosition;

                return localGridPosition != null;
            }

            localGridPosition = null;

            return false;
        }

        private bool ToLocalGrid(IImage image, out IPosition localGridPosition)
        {
            // An image without a camera pose fails at once. The data source is taken only when the
            // image is IGroupable; otherwise null is passed on.
            var globalPosition = image.CameraPosePosition();

            if (globalPosition == null)
            {
                localGridPosition = null;

                return false;
            }

            return this.ToLocalGrid(
                (image as Alrinor.Sprout.Dom.IGroupable)?.DataSource,
                globalPosition,
                out localGridPosition);
        }
    }

    #endregion
}
