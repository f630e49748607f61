/*
 * Builds the styled shapes that show an image entity in the local grid view: a position point and
 * symbol sprite, text labels, a camera frustum wireframe with an optional texture, and a lazily
 * built error ellipsoid. GetImageShapes is the entry point. For a panorama with an instrument
 * setup it returns only one frustum per tile. Otherwise it converts the image to the local grid
 * and adds the symbol shapes, the GetImageTexts labels, the GetCameraFrustum result and the
 * TryGetAbsoluteErrorEllipse result, each gated by layer visibility or pose state. All methods
 * read shared partial-class fields such as predefinedLayers and transformationSetProvider.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        #region Private Members

        /// <summary>
        /// Draws a pyramid from the camera position to the four image corners, unprojected at depth
        /// z, and returns null when any corner cannot be computed. The layer style is cloned, so
        /// the shading changes below apply only to this shape.
        /// </summary>
        private LayeredStyledShape GetCameraFrustum(IObjectReference objectReference, Dom.Imaging.IImage image, Dom.Imaging.ICameraPose cameraPose, IPosition position, Dom.Features.ILayer layer)
        {
            var layer1 = layer ?? predefinedLayers.CameraFrustum;
            var style = layer1.Style.Clone();
            var color = style.StrokeColor;

            // Without a view angle, the frustum is shaded with the stroke colour at alpha 100;
            // with one, only the outline is drawn.
            if (!image.IsViewAngleAvailable())
            {
                color.A = 100;
                style.ShadingColor = color;
            }
            else
            {
                style.ShadingColor = Color.Transparent;
            }

            // Depth shrinks as the focal length grows relative to the diagonal. For example, with
            // a max side of 4000 and FocalLength()/Diagonal() of 0.8 the divisor is 1600, so z is
            // 2/1600 = 0.00125, or 0.000125 for a panorama tile.
            var factor = image.ImageKind == Dom.Imaging.ImageKind.PanoramaTile ? 0.2 : 2.0;
            var z = factor / (0.5 * System.Math.Max(image.Width, image.Height) * image.FocalLength() / image.Diagonal());

            var cameraMatrix = cameraPose.GetCameraMatrix();

            IPoint3 topLeft;
            IPoint3 topRight;
            IPoint3 bottomLeft;
            IPoint3 bottomRight;

            // A local-grid attitude lets corners be unprojected straight from the given position.
            // Otherwise the camera is moved into the attitude CRS, the corners are unprojected
            // there and each is converted back to the local grid.
            if (cameraPose.IsLocalGridAttitude())
            {
                topLeft = new Point3(image.Unproject(position, cameraPose.AttitudeCRS, ref cameraMatrix, new Vector3D(0, 0, z)), DimensionKind.XYZ);
                topRight = new Point3(image.Unproject(position, cameraPose.AttitudeCRS, ref cameraMatrix, new Vector3D(image.Width, 0, z)), DimensionKind.XYZ);
                bottomRight = new Point3(image.Unproject(position, cameraPose.AttitudeCRS, ref cameraMatrix, new Vector3D(image.Width, image.Height, z)), DimensionKind.XYZ);
                bottomLeft = new Point3(image.Unproject(position, cameraPose.AttitudeCRS, ref cameraMatrix, new Vector3D(0, image.Height, z)), DimensionKind.XYZ);
            }
            else
            {
                var attitudeCRS = cameraPose.AttitudeCRS;
                var cameraPosition = transformationSetProvider.Convert(null, position).ToCRS(attitudeCRS);

                var topLeftPosition = new Position(image.Unproject(cameraPosition, attitudeCRS, ref cameraMatrix, new Vector3D(0, 0, z)), DimensionKind.XYZ);
                // The CRS must be set before Convert so the converter knows which system the
                // unprojected coordinates are in.
                topLeftPosition.CRS = attitudeCRS;
                topLeft = transformationSetProvider.Convert(null, topLeftPosition).LocalGridPosition;

                var topRightPosition = new Position(image.Unproject(cameraPosition, attitudeCRS, ref cameraMatrix, new Vector3D(image.Width, 0, z)), DimensionKind.XYZ);
                topRightPosition.CRS = attitudeCRS;
                topRight = transformationSetProvider.Convert(null, topRightPosition).LocalGridPosition;

                var bottomRightPosition = new Position(image.Unproject(cameraPosition, attitudeCRS, ref cameraMatrix, new Vector3D(image.Width, image.Height, z)), DimensionKind.XYZ);
                bottomRightPosition.CRS = attitudeCRS;
                bottomRight = transformationSetProvider.Convert(null, bottomRightPosition).LocalGridPosition;

                var bottomLeftPosition = new Position(image.Unproject(cameraPosition, attitudeCRS, ref cameraMatrix, new Vector3D(0, image.Height, z)), DimensionKind.XYZ);
                bottomLeftPosition.CRS = attitudeCRS;
                bottomLeft = transformationSetProvider.Convert(null, bottomLeftPosition).LocalGridPosition;
            }

            // A failed unprojection or conversion yields no frustum rather than a partial one.
            if (topLeft == null || bottomLeft == null || topRight == null || bottomRight == null)
            {
                return null;
            }

            var lineSegmentList = new LineSegmentList(DimensionKind.XYZ);

            // The eight segments are the four apex-to-corner edges followed by the four rectangle
            // edges.
            lineSegmentList.Capacity = 8;

            lineSegmentList.Add(new LineSegment(position, topLeft, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(position, topRight, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(position, bottomRight, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(position, bottomLeft, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(topLeft, topRight, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(topRight, bottomRight, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(bottomRight, bottomLeft, DimensionKind.XYZ));
            lineSegmentList.Add(new LineSegment(bottomLeft, topLeft, DimensionKind.XYZ));

            var cameraPoseFrustum = new CompositeShape(lineSegmentList, (IShapeStyle)style);

            // The texture quad takes its corners in the order top-left, bottom-left, bottom-right,
            // top-right.
            if (image.GetTexture() != null)
            {
                var imageSurface = new ImageTile(topLeft, bottomLeft, bottomRight, topRight, DimensionKind.XYZ);
                imageSurface.Texture.Source = image.GetTexture();

                cameraPoseFrustum.Add(new StyledShape(imageSurface, (IShapeStyle)style), true);
            }

            return new LayeredStyledShape(objectReference, cameraPoseFrustum, (IShapeStyle)style, layer1);
        }

        #endregion


        /// <summary>
        /// Casts the entity to IImage, so any other entity type throws InvalidCastException. An
        /// image with no local grid position yields an empty list.
        /// </summary>
        private IList<LayeredStyledShape> GetImageShapes(Identifyable entity, Dom.Features.ILayer layer)
        {
            var objectReference = ObjectReference.Create(entity);
            var image = (Dom.Imaging.IImage)entity;

            var shapes = new List<LayeredStyledShape>(8);

            // Panorama path: each tile gets its own camera pose from forwardIntersection. Tiles
            // without a local grid position or orientation are skipped. Passing null as the layer
            // makes every tile use the CameraFrustum layer, and no symbol or label is added for
            // the panorama itself.
            if (image.ImageKind == Dom.Imaging.ImageKind.Panorama && image.InstrumentSetup != null)
            {
                foreach (Dom.Imaging.IImage tile in queryCache.ImageToPanorama[image].Tiles)
                {
                    Dom.Imaging.CameraPose cameraPose = forwardIntersection.Value.CreateCameraPose(tile);

                    if (ToLocalGrid(image.InstrumentSetup.DataSource, cameraPose.CameraPosePosition(), out var position) &&
                        cameraPose.IsOrientated())
                    {
                        shapes.AddIfNotNull(GetCameraFrustum(objectReference, tile, cameraPose, position, null));
                    }
                }

                return shapes;
            }

            if (!ToLocalGrid(image, out var imagePosition))
            {
                return shapes;
            }

            var cameraPose1 = image.InstrumentSetup as Dom.Imaging.ICameraPose;
            var layer1 = layer ?? layerFactory.GetDefaultLayer(image);
            var featureStyle = layer1.Style;

            // Two shapes share the reference: the position point in the feature layer's style, and
            // a sprite in the ImageSymbol layer.
            if (predefinedLayers.ImageSymbol.IsVisible)
            {
                shapes.Add(new LayeredStyledShape(objectReference, (IShape)imagePosition, (IShapeStyle)featureStyle, layer1));

                // If the pose position is not WGS84 or the pose is MVS-orientated, the role is
                // MVSProcessed when MVS-orientated and default otherwise. A WGS84, non-MVS pose
                // takes the GNSS technical point's role, falling back to default when any link in
                // that chain is null.
                var pointRole = !image.CameraPosePosition().IsWGS84() || cameraPose1.IsMVSOrientated() ? (cameraPose1.IsMVSOrientated() ? PointRole.MVSProcessed : default(PointRole)) : cameraPose1?.GNSSInstrumentSetup?.TechnicalPoint?.PointRole ?? default(PointRole);

                // A default role draws the image symbol, and any other role draws the matching
                // point symbol.
                shapes.Add(new LayeredStyledShape(objectReference, new StaticSprite<PointRole>(pointRole, PointRoleComparer.Instance, imagePosition, true, PointSymbolInsertionPoint,
                    pointRole == default(PointRole) ? GetImageSymbolSourceRectangle(image) : GetPointSymbolSourceRectangle(pointRole), 0.0f, Color.White), (IShapeStyle)predefinedLayers.ImageSymbol.Style, predefinedLayers.ImageSymbol));
            }

            shapes.AddRange(GetImageTexts(objectReference, image, imagePosition));

            if (cameraPose1.IsOrientated())
            {
                // The caller's layer is passed through, so a null layer gives the CameraFrustum
                // layer.
                shapes.AddIfNotNull(GetCameraFrustum(objectReference, image, cameraPose1, imagePosition, layer));
            }

            var mvsProcessingResult = image.MvsProcessingResult?.Result;
            // An ellipsoid needs a non-empty MVS result, a visible error-ellipse layer with a
            // non-transparent stroke, and radii from TryGetAbsoluteErrorEllipse.
            if (!string.IsNullOrEmpty(mvsProcessingResult) && predefinedLayers.CameraPoseAbsoluteErrorEllipse is {} errorEllipseLayer && errorEllipseLayer.IsVisible && !errorEllipseLayer.Style.StrokeColor.IsTransparent() && TryGetAbsoluteErrorEllipse(cameraPose1, imagePosition, out double a,out double b,out double height,out double phi))
            {
                var imagingSettings = Context.ImagingSettings;
                height = MathUtil.ValueNaNAware(height, 0d);
                // Compares squared lengths to skip a square root. For example, a = 0.3, b = 0.4
                // and height = 0 give 0.25, which passes a threshold of 0.5 because 0.5 squared is
                // 0.25.
                if (a * a + b * b + height * height >= imagingSettings.VisualisationThreshold * imagingSettings.VisualisationThreshold)
                {
                    StyledShapeFactory painter = this;
                    var vector3 = Point3.ToVector3(imagePosition);
                    // The ellipsoid mesh is built only when the lazy shape is first read, from the
                    // values captured here.
                    var shape = new FastLazy<IShape>(() =>
                        painter.CreateEllipsoid(a, b, height, phi, vector3));
                    // Copies the layer style and shades the ellipsoid with the stroke RGB at alpha
                    // 127.
                    var style = new Dom.Features.FeatureStyle(errorEllipseLayer.Style)
                    {
                        ShadingColor = Color.FromArgb(127, errorEllipseLayer.Style.StrokeColor.R, errorEllipseLayer.Style.StrokeColor.G, errorEllipseLayer.Style.StrokeColor.B)
                    };
                    shapes.Add(new LazyLayeredStyledShape((IObjectReference)objectReference, shape, (Dom.Features.IFeatureStyle)style, (Dom.Features.ILayer)errorEllipseLayer));
                }
            }

            return shapes;
        }

        /// <summary>
        /// An iterator, so labels are built only as the caller enumerates them. Each visible
        /// overlay yields one label at the image position, or at the MVS position for the
        /// processing result.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetImageTexts(IObjectReference objectReference, Dom.Imaging.IImage image, IPosition localPosition)
        {
            var imagingSettings = Context.ImagingSettings;
            var addons = (ModelObjectExtension<Dom.Features.IFeatureStyle>)
                objectReference.GetAddons();

            // Gives the sprite the layer style and points the addon extension at that layer when
            // it differs. Because ad is then reset through the ref, addons is null after the first
            // label yielded, so only that label can retarget the addon.
            LayeredStyledShape AddLayeredStyledShape(ref StringSprite ss, PredefinedLayer pl, ref ModelObjectExtension<Dom.Features.IFeatureStyle> ad)
            {
                ss.FeatureStyle = pl.Style;

                if (ad != null && ad.Layer != pl)
                {
                    ad.Layer = pl;
                    ad.FeatureStyle = pl.Style;
                }

                var layeredStyledShape = new LayeredStyledShape(objectReference, ss, pl);

                ss = default;
                ad = default;

                return layeredStyledShape;
            }

            if (((PredefinedLayer)predefinedOverlays.ImageId).IsVisible)
            {
                StringSprite spr = new StringSprite(image.Name, localPosition, StringSprite.CaptionAlignment.Diagonal, 11.3f, ImageLabelOffset, 2f);

                yield return AddLayeredStyledShape(ref spr, ((PredefinedLayer)predefinedOverlays.ImageId), ref addons);
            }

            if (((PredefinedLayer)predefinedLayers.Reliability).IsVisible)
            {
                // The reliability text is the RMS reprojection error. When the setup is not a
                // camera pose or the error is null, the text is NaN.
                StringSprite spr = new StringSprite(((image.InstrumentSetup as Dom.Imaging.ICameraPose)?.RMSReprojectionError ?? double.NaN).ToString(), localPosition, StringSprite.CaptionAlignment.RightDown, 9.6f, ImageReliabilityOffset);
                yield return AddLayeredStyledShape(ref spr, ((PredefinedLayer)predefinedLayers.Reliability), ref addons);
            }

            if (((PredefinedLayer)predefinedLayers.Image).IsVisible && !string.IsNullOrWhiteSpace(image.MvsProcessingResult?.Result))
            {
                // The label position falls back in order: MVS local position, then the converted
                // GNSS reference, then the image's own local position.
                var localPosition2 = image.GetMVSPositionParts().LocalPosition1;

                if (localPosition2 == null)
                {
                    transformationSetProvider.ToLocalGrid(image.GetMVSPositionParts().GNSSReference, out localPosition2);
                }

                StringSprite spr = new StringSprite(image.MvsProcessingResult.Result, localPosition2 ?? localPosition, StringSprite.CaptionAlignment.Left, 11.3f, MVSProcessingResultOffset, 2f);

                yield return AddLayeredStyledShape(ref spr, ((PredefinedLayer)predefinedLayers.Image), ref addons);
            }
        }

        /// <summary>
        /// Derives the ellipsoid as half the per-axis gap between the pose's source position and
        /// the camera position: Y gives the major radius, X the minor, Z the height, and phi is
        /// always 0. For example, source (10, 20, 5) and camera (12, 26, 5.5) give 3, 1 and 0.25,
        /// and the method returns true.
        /// </summary>
        private bool TryGetAbsoluteErrorEllipse(Dom.Imaging.ICameraPose cameraPose, IPosition position, out double majorRadius, out double minorRadius, out double height, out double phi)
        {
            // Early returns leave every output as NaN.
            majorRadius = minorRadius = height = phi = double.NaN;

            IPosition position1;

            if (cameraPose.SourceTechnicalPoint != null)
            {
                if (!ToLocalGrid(cameraPose.SourceTechnicalPoint, out position1))
                {
                    return false;
                }
            }
            else
            {
                position1 = cameraPose.SourcePosition;

                // A WGS84 source is in degrees, not local grid units, so its differences from the
                // camera position cannot serve as radii.
                if (position1.IsWGS84())
                {
                    return false;
                }
            }

            majorRadius = System.Math.Abs(position1.Y - position.Y) / 2.0;
            minorRadius = System.Math.Abs(position1.X - position.X) / 2.0;
            height = System.Math.Abs(position1.Z - position.Z) / 2.0;
            phi = 0.0;

            // True only when all three half-extents exceed 1E-06, so a source that matches the
            // camera on any axis gives no ellipsoid.
            if (majorRadius > 1E-06 && minorRadius > 1E-06)
            {
                return height > 1E-06;
            }

            return false;
        }
    }
}
