using System;
using Alrinor.Sprout.Dom;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory
    {
        /// <summary>
        /// Shape factories by exact entity type; the constructors of this class and its subclasses
        /// register theirs.
        /// </summary>
        private readonly Dictionary<Type, Func<Identifyable, ILayer, IList<LayeredStyledShape>>> layeredStyledShapeFactory =
            new Dictionary<Type, Func<Identifyable, ILayer, IList<LayeredStyledShape>>>();

        /// <summary>
        /// Symbols are 12x12 cells drawn centred on their point; decorators sit to the upper left
        /// of it. The 9x9 direction indicator is the cell after the last point symbol (x 516) on
        /// row 0 and is drawn centred on its position.
        /// </summary>
        static StyledShapeFactory()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
            PointSymbolInsertionPoint = new Point2(6.0, 6.0);
            PointDecoratorUpperLeftInsertionPoint = new Point2(12.0, 12.0);
            DirectionIndicatorSymbolInsertionPoint = new Point2(DirectionIndicatorSymbolSize / 2.0, DirectionIndicatorSymbolSize / 2.0);
            DirectionIndicatorSymbolSourceRectangle = new Rectangle2(516.0, 0.0, DirectionIndicatorSymbolSize, DirectionIndicatorSymbolSize);
        }

        /// <summary>
        /// A measurement whose target is hidden (from a kinematic track or inside an MVS trajectory)
        /// is filtered out of the display.
        /// </summary>
        private static bool IsFilteredMeasurement(Alrinor.Sprout.Dom.MeasurementEntity measurement)
        {
            return measurement?.TargetTechnicalPoint().IsHiddenMeasurementTarget() == true;
        }

        /// <summary>
        /// A TPS instrument setup whose station point is a hidden target is filtered out.
        /// </summary>
        private static bool IsFilteredSetup(Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup setup)
        {
            return setup?.TechnicalPoint.IsHiddenMeasurementTarget() == true;
        }

        /// <summary>
        /// Positions the mark at the target end of the segment, turned along the segment.
        /// </summary>
        private static IPoint3 GetTargetPosition(DynamicSprite<LineSegment> sprite, object param, out bool isWCS, out float rotation)
        {
            isWCS = true;
            var start = sprite.Value.Start;
            var end = sprite.Value.End;
            rotation = (float)System.Math.Atan2(end.GetY() - start.GetY(), end.GetX() - start.GetX());
            return end;
        }

        /// <summary>Every part of the composite takes the style.</summary>
        private static void ApplyShapeStyle(CompositeShape compositeShape, IShapeStyle shapeStyle)
        {
            compositeShape.Restyle(_ => shapeStyle);
        }

        /// <summary>
        /// The parts of the composite take the stroke and shading colours that the style query
        /// picked; the rest of each part's own style stays.
        /// </summary>
        private static void ApplyPickedShapeStyle(CompositeShape compositeShape, IShapeStyle shapeStyle, Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult styleQueryResult)
        {
            var strokePicked = Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult.IsStylePicked(styleQueryResult.StrokeColor);
            var shadingPicked = Alrinor.Sprout.Dom.Features.ShapeStyleQueryResult.IsStylePicked(styleQueryResult.ShadingColor);
            compositeShape.Restyle(part => new Alrinor.Sprout.Media.Styles.ShapeStyle(part.ShapeStyle)
            {
                StrokeColor = strokePicked ? shapeStyle.StrokeColor : part.ShapeStyle.StrokeColor,
                ShadingColor = shadingPicked ? shapeStyle.ShadingColor : part.ShapeStyle.ShadingColor,
            });
        }

        /// <summary>
        /// The texture a georeferenced image is drawn with. The image data of georeferenced images
        /// is not loaded by this assembly, so there is none and the surface keeps its colours.
        /// </summary>
        private object GetTexture(Alrinor.Sprout.Dom.Imaging.IGeoreferencedImage image)
        {
            return null;
        }

        /// <summary>Screen offsets of the image captions: name up right, reliability down right, MVS result left.</summary>
        private static readonly Alrinor.Sprout.Math.Vector2D ImageLabelOffset = new Alrinor.Sprout.Math.Vector2D(8.0, 8.0);
        private static readonly Alrinor.Sprout.Math.Vector2D ImageReliabilityOffset = new Alrinor.Sprout.Math.Vector2D(8.0, -8.0);
        private static readonly Alrinor.Sprout.Math.Vector2D MVSProcessingResultOffset = new Alrinor.Sprout.Math.Vector2D(-8.0, 0.0);

        /// <summary>An error ellipsoid about the centre.</summary>
        private IShape CreateEllipsoid(double majorRadius, double minorRadius, double heightRadius, double phi, Alrinor.Sprout.Math.Vector3D center)
        {
            return new Ellipsoid(center, majorRadius, minorRadius, heightRadius, phi);
        }

        private static IPoint2 DirectionIndicatorInsertionPoint(Sprite sprite)
        {
            return DirectionIndicatorSymbolInsertionPoint;
        }

        private static Rectangle2 DirectionIndicatorSourceRectangle(Sprite sprite)
        {
            return DirectionIndicatorSymbolSourceRectangle;
        }

        /// <summary>
        /// The colour after each of the changes in turn.
        /// </summary>
        private static Color Invert(Color color, params Func<Color, Color>[] changes)
        {
            foreach (var change in changes)
            {
                color = change(color);
            }

            return color;
        }
    }
}
