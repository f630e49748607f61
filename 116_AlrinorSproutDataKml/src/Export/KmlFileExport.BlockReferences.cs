/*
 * Turns block references placed on technical points into KML geometry: each curve of the block's
 * shape becomes a line string with WGS84 coordinates in degrees, and a block whose composite shape
 * holds line segments also gets a linked KMZ model at its corner position. The outer
 * AddBlockReference fetches the block's shape and view-style transitions, hands each curve to the
 * curve overload, and then sets a line style from the first shape style or the layer's style
 * override. Geometry builds up in the caller's MultipleGeometry passed by ref.
 */
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;
using SharpKml.Base;
using SharpKml.Dom;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using Color = Alrinor.Sprout.Media.Color;
using LineStyle = SharpKml.Dom.LineStyle;
using ColorMode = SharpKml.Dom.ColorMode;

namespace Alrinor.Sprout.Data.Kml.Export
{
    internal partial class KmlFileExport : KmlFile
    {
        /// <summary>
        /// Checks the vertex as a technical point, then as a position, then as a Point3, and uses
        /// the first match. A technical point whose position is already WGS84 ellipsoidal is
        /// returned as is; other matches go through the transformation set provider. A Point3 is
        /// wrapped in a Position that takes crs as its coordinate system. Any other vertex type
        /// gives null.
        /// </summary>
        private static IPosition GetWGS84EllipsoidalPosition(object dataSource, object transformationSetProvider, object crs, object vertex)
        {
            var technicalPoint = vertex as ITechnicalPoint;
            var position = vertex as IPosition;
            var vector3 = vertex as Point3;

            if (technicalPoint != null)
            {
                var wgs84EllipsoidalPosition = (IPosition)technicalPoint.Position;

                if (!wgs84EllipsoidalPosition.IsWGS84Ellipsoidal())
                    return (IPosition)((ITransformationSetProvider)transformationSetProvider).Convert(technicalPoint);

                return wgs84EllipsoidalPosition;
            }

            if (position != null)
                return (IPosition)((ITransformationSetProvider)transformationSetProvider).Convert((IDataSource)dataSource, position);

            if (vector3 != null)
            {
                var localGridPosition = new Position(vector3);

                localGridPosition.CoordinateSystem = (ICoordinateSystem)crs;

                return (IPosition)((ITransformationSetProvider)transformationSetProvider).Convert((IDataSource)dataSource, localGridPosition);
            }

            return null;
        }

        /// <summary>
        /// Nests otherContainer only when it holds at least one feature, so empty folders never
        /// reach the output; a null container throws.
        /// </summary>
        private static void TryAddFeature(Container container, Container otherContainer)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));

            if (otherContainer == null || otherContainer.Features.Any() == false)
                return;

            container.AddFeature(otherContainer);
        }

        private void AddBlockReference(ITechnicalPoint technicalPoint, IBlockReference blockReference, ref MultipleGeometry geometry, ref LineStyle lineStyle)
        {
            var localGridPosition = default(IPosition);
            var block = (IBlock)blockReference.Owner;
            var drawing = default(IShape);
            var featureStyle = default(IFeatureStyle);

            // The extended position supplies both the local grid origin used for the curves and
            // the WGS84 corner position used for the model.
            var extendedPosition = new ExtendedPosition(technicalPoint, dataContext.OrdinateProvider, (ITransformationSetProvider)dataContext.TransformationSetProvider);

            localGridPosition = (IPosition)extendedPosition.GetLocalGridPosition();
            drawing = (IShape)(block?.GetShape());

            // With no block or shape, nothing is added and the caller's lineStyle is left
            // unchanged.
            if (drawing == null)
                return;

            var viewStyleTransistions = default(ShapeStyleQueryResult);

            ((ShapeStyleFactory)dataContext.ShapeStyleFactory).GetShapeStyle(blockReference, ref viewStyleTransistions);

            var curve = drawing as ICurve;

            if (curve != null)
            {
                AddBlockReference(curve, block, ((IGroupable)technicalPoint).DataSource, localGridPosition, ref geometry);
            }
            else
            {
                var shape = drawing as CompositeShape;

                if (shape != null)
                {
                    var styles = shape.GetStyles();
                    var style = default(IShapeStyle);

                    // Only the first style of a composite shape is used for the whole reference.
                    style = styles.FirstOrDefault();

                    if (style != null)
                    {
                        featureStyle = new FeatureStyle(style);
                    }

                    var curves = shape.GetShapes().OfType<ICurve>();

                    foreach (var c in curves)
                    {
                        AddBlockReference(c, block, ((IGroupable)technicalPoint).DataSource, localGridPosition, ref geometry);
                    }

                    // A model is attached only when at least one styled shape of the composite is
                    // a LineSegment.
                    if (shape.GetStyledShapes().Any(ss => ss.Shape is LineSegment))
                    {
                        AddBlockReferenceModel(blockReference, technicalPoint, (IPosition)extendedPosition.GetWGS84CornerPosition(), ref geometry);
                    }
                }
            }

            var layerSource = default(LayerSource);
            var layer = ((LayerFactory)dataContext.LayerFactory).GetLayer(technicalPoint, ref layerSource);

            // The layer's style override is the fallback only when the shape gave no style.
            if (featureStyle == null && layer != null)
            {
                featureStyle = (IFeatureStyle)layer.StyleOverride;
            }

            // With no style from either source, lineStyle keeps the value the caller passed in.
            if (featureStyle == null)
                return;

            // The default colour and thickness come from the layer's override, or from the
            // workspace default layer when the layer or its override is missing.
            var color = featureStyle.GetStrokeColor(layer?.StyleOverride?.StrokeColor ?? dataContext.Workspace.DefaultLayer.StyleOverride.StrokeColor, viewStyleTransistions);
            var strokeThickness = featureStyle.GetStrokeThickness(layer?.StyleOverride?.StrokeThickness ?? dataContext.Workspace.DefaultLayer.StyleOverride.StrokeThickness, viewStyleTransistions);

            lineStyle = new LineStyle
            {
                ColorMode = ColorMode.Normal,
                Color = new SharpKml.Base.Color32(color.A, color.B, color.G, color.R),
                Width = strokeThickness == 0 ? ((float)1 / 4) : ((float)strokeThickness / 4),
            };
        }

        private void AddBlockReference(ICurve curve, IBlock block, IDataSource dataSource, IPosition localGridPosition, ref MultipleGeometry geometry)
        {
            var line = default(LineString);

            line = new LineString();
            line.Coordinates = new CoordinateCollection();
            line.AltitudeMode = AltitudeMode.RelativeToGround;

            var lineSegments = ((IContainsLineSegments)curve).GetLineSegments();

            // Flattens all segments into one point sequence, so every curve becomes a single line
            // string.
            foreach (var point in lineSegments.SelectMany(l => l))
            {
                var wgs84EllipsoidalPosition = GetWGS84EllipsoidalPosition(point, block, dataSource, localGridPosition);

                // Points that can't be resolved to a WGS84 position are skipped and don't break
                // the line.
                if (wgs84EllipsoidalPosition == null)
                    continue;

                // X is used as latitude and Y as longitude.
                line.Coordinates.Add(new Vector(
                    (wgs84EllipsoidalPosition.GetX()).ToLatitudeInUnit(AngularUnit.Degrees),
                    (wgs84EllipsoidalPosition.GetY()).ToLongitudeInUnit(AngularUnit.Degrees),
                    wgs84EllipsoidalPosition.GetZ()));
            }

            // Curves that yield no coordinates add no empty LineString.
            if (line.Coordinates.Count > 0)
            {
                geometry.AddGeometry(line);
            }
        }

        private void AddBlockReferenceModel(IBlockReference blockReference, ITechnicalPoint technicalPoint, IPosition origin, ref MultipleGeometry geometry)
        {
            var directoryPath = Path.Combine(path, ModelsDirectoryName);

            if (Directory.Exists(directoryPath) == false)
            {
                Directory.CreateDirectory(directoryPath);
            }

            // The block name becomes the file name: invalid characters turn into '_', colons are
            // removed, and ".kmz" is appended. References to blocks with the same name therefore
            // share one model file.
            var filename = string.Concat((blockReference.Owner as IBlock).Name.ToValidFileName('_'), ".kmz");

            if (filename.Contains(":"))
            {
                filename = filename.Replace(":", string.Empty);
            }

            var filePath = Path.Combine(directoryPath, filename);

            // Because of short-circuiting, TryCreateBlockModel runs only when the file is missing,
            // so an existing model is reused and not rebuilt. If creation fails, no Model geometry
            // is added.
            if (File.Exists(filePath) || TryCreateBlockModel(blockReference, technicalPoint, dataContext, filePath))
            {
                var model = new SharpKml.Dom.Model
                {
                    AltitudeMode = AltitudeMode.ClampToGround,
                    Link = new Link
                    {
                        Href = new Uri(directoryPath).MakeRelativeUri(new Uri(Path.Combine(directoryPath, filename)))
                    },
                    Location = new Location
                    {
                        Latitude = origin.GetX().ToLatitudeInUnit(AngularUnit.Degrees),
                        Longitude = origin.GetY().ToLongitudeInUnit(AngularUnit.Degrees),
                        Altitude = origin.GetZ()
                    }
                };

                geometry.AddGeometry(model);
            }
        }
    }
}
