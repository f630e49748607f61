/*
 * Turns parts of a project into KML for export. Each instrument setup fills a container with
 * schema data, a balloon style and one feature per measurement, in order of observation time. The
 * style builders make icon, line and polygon styles and register each one on the shared document.
 * Surfaces are written as .dae model files and placed as KML Model placemarks. Schemas are created
 * on first use and added to the document at that point, and icon and model links are made relative
 * to their folder under the export path.
 */
using Alrinor.Sprout.Data.Kml.Assets;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Extensions;
using SharpKml.Base;
using SharpKml.Dom;
using Alrinor.Sprout.Media;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ColorMode = SharpKml.Dom.ColorMode;
using LineStyle = SharpKml.Dom.LineStyle;

namespace Alrinor.Sprout.Data.Kml.Export
{
    internal partial class KmlFileExport : KmlFile
    {
        #region Private Methods

        private void CreateSetupFeatures(ITPSInstrumentSetup tpsInstrumentSetup, Container setupContainer, CoordinateOrder coordinateOrder)
        {
            // A null setup adds nothing, and the container is left unchanged.
            if (tpsInstrumentSetup == null) return;

            // The setup schema is built and added to the document only for the first setup that
            // reaches here. Later setups reuse it, so the document holds it once.
            if (tpsInstrumentSetupSchema == null)
            {
                tpsInstrumentSetupSchema = new TPSInstrumentSetupSchema(path);
                document.AddSchema(tpsInstrumentSetupSchema.GetSchema());
            }

            // Any ExtendedData already on the container is replaced.
            setupContainer.ExtendedData = new ExtendedData();
            setupContainer.ExtendedData.AddSchemaData(tpsInstrumentSetupSchema.GetSchemaData(tpsInstrumentSetup, dataContext));

            ITechnicalPoint pointTarget = tpsInstrumentSetup.PointTarget;

            // Images are looked up in the query cache by the target point. A setup with no target
            // counts as having no images.
            var hasTargetImages = pointTarget != null
                && queryCache.EntityToImage[pointTarget].Count > 0;

            // Custom data is added only when images exist, which matches the balloon chosen below.
            if (hasTargetImages)
                setupContainer.ExtendedData.AddRange(tpsInstrumentSetupSchema.GetCustomData(tpsInstrumentSetup, dataContext));

            // With images, the balloon is built for this setup. Otherwise the shared balloon style
            // for the coordinate order is used.
            setupContainer.AddStyle(
                new Style
                {
                    Balloon = hasTargetImages ? CreateBalloon(tpsInstrumentSetup, queryCache, coordinateOrder)
                                              : TPSInstrumentSetupSchema.GetSharedBalloonStyle(coordinateOrder)
                });

            var tpsMeasurements = queryCache.SetupToTPSMeasurement[tpsInstrumentSetup];
            // This returns before the measurement schema is created, so a document whose setups
            // have no measurements never gets that schema.
            if (tpsMeasurements.Count <= 0) return;
            if (tpsMeasurementSchema == null)
            {
                tpsMeasurementSchema = new TPSMeasurementSchema(path);
                document.AddSchema(tpsMeasurementSchema.GetSchema());
            }

            // Measurements are sorted by observation time, and any null results from CreateFeature
            // are dropped before they reach the container.
            var features = tpsMeasurements
                        .OrderBy(t => t.ObservationTime)
                        .Select(t => CreateFeature(t))
                        .Where(x => x != null)
                        .GetEnumerator();
            // The enumerator is disposed in finally, even if adding a feature throws.
            try
            {
                while (features.MoveNext())
                {
                    var feature = features.Current;
                    setupContainer.AddFeature(feature);
                }
            }
            finally
            {
                if (features != null) features.Dispose();
            }
        }

        private Style CreateStyle(string key)
        {
            // Icons are looked up in the asset folder under the export path.
            var kmlFilePath = Path.Combine(path, AssetsProvider.GetAssetRelativePath());

            // The key itself is used as the icon file name inside the asset folder.
            var iconPath = Path.Combine(kmlFilePath, key);
            // The link is relative to the asset folder, so it resolves next to the exported
            // assets. The icon is drawn at half scale.
            var style = new Style { Id = key, Icon = new IconStyle {
                Icon = string.IsNullOrEmpty(iconPath) ? null : new IconStyle.IconLink(new Uri(kmlFilePath).MakeRelativeUri(new Uri(iconPath))),
                Scale = 0.5,
                ColorMode = ColorMode.Normal
                },
                Balloon = TechnicalPointSchema.GetSharedBalloonStyle(dataContext.ProjectSettings.CoordinateOrder)
            };

            document.AddStyle(style);
            return style;
        }

        private Style CreateStyle(string key, Media.Color color, string iconKey, double strokeThickness = 1.0D)
        {
            var kmlFilePath = Path.Combine(path, AssetsProvider.GetAssetRelativePath());

            // When no icon path is returned, the style gets neither a list item icon nor an icon
            // link.
            var iconPath = AssetsProvider.GetIconPath(kmlFilePath, iconKey);

            var listStyleForPoint = new ListStyle();
            if (!string.IsNullOrEmpty(iconPath))
                listStyleForPoint.AddItemIcon(new ItemIcon() { Href = new Uri(kmlFilePath).MakeRelativeUri(new Uri(iconPath)) });

            // Color32 takes A, B, G, R in that order, matching KML's aabbggrr colors, so the media
            // color's channels are passed reversed.
            var style = new Style { 
                Id = key, 
                Icon = new IconStyle {
                    Icon = string.IsNullOrEmpty(iconPath) ? null : new IconStyle.IconLink(new Uri(kmlFilePath).MakeRelativeUri(new Uri(iconPath))),
                    Scale = 1.0,
                    ColorMode = ColorMode.Normal
                },
                Line = new LineStyle { 
                    ColorMode = ColorMode.Normal,
                    Color = new Color32(color.A, color.B, color.G, color.R),
                    Width = strokeThickness
                }
            };
            // The list style holds the item icon when one was found, and is empty otherwise.
            style.List = listStyleForPoint;

            document.AddStyle(style);
            return style;
        }

        private Style CreateStyle(string key, Alrinor.Sprout.Dom.Features.IFeature feature, string iconKey)
        {
            // Line features take fallback colors and thickness from the Line layer, and all other
            // features take them from the LineFeature layer.
            var isPolyline = feature is Sprout.Dom.Features.Line;

            var iconPath = Path.Combine(path, AssetsProvider.GetAssetRelativePath());

            var iconPathSelected = Path.Combine(iconPath, iconKey);

            var listStyleForPoint = new ListStyle();
            if (!string.IsNullOrEmpty(iconPathSelected))
                listStyleForPoint.AddItemIcon(new ItemIcon() { Href = new Uri(iconPath).MakeRelativeUri(new Uri(iconPathSelected)) });

            var queryResult = default(ShapeStyleQueryResult);
            // The factory fills the query result by ref. Each getter below returns null when the
            // feature has no value, and the predefined layer's style fills that gap.
            dataContext.ShapeStyleFactory.GetShapeStyle(feature, ref queryResult);

            var lineColor = queryResult.GetStrokeStyleColor(feature) ??
                            (isPolyline ? dataContext.PredefinedLayers.Line :
                                          dataContext.PredefinedLayers.LineFeature).Style.StrokeColor;

            var fillColor = queryResult.GetFillStyleColor(feature) ??
                            (isPolyline ? dataContext.PredefinedLayers.Line :
                                          dataContext.PredefinedLayers.LineFeature).Style.FillColor;

            var strokeThickness = queryResult.GetStrokeThicknessStyle(feature) ??
                            (isPolyline ? dataContext.PredefinedLayers.Line :
                                          dataContext.PredefinedLayers.LineFeature).Style.StrokeThickness;

            // The KML width is a quarter of the stroke thickness, so 2 gives 0.5. A thickness of 0
            // is mapped to 0.25 instead. Polygons are both filled and outlined.
            var style = new Style { 
                Id = key, 
                Icon = new IconStyle {
                    Icon = string.IsNullOrEmpty(iconPathSelected) ? null : new IconStyle.IconLink(new Uri(iconPath).MakeRelativeUri(new Uri(iconPathSelected))),
                    Scale = 1.0,
                    ColorMode = ColorMode.Normal },
                Line = new LineStyle {
                    ColorMode = ColorMode.Normal,
                    Color = new Color32(lineColor.A, lineColor.B, lineColor.G, lineColor.R),
                    Width = strokeThickness == 0 ? 0.25 : strokeThickness * 0.25,
                },
                Polygon = new PolygonStyle {
                    ColorMode = ColorMode.Normal,
                    Color = new Color32(fillColor.A, fillColor.B, fillColor.G, fillColor.R),
                    Fill = true,
                    Outline = true
                },
                List = listStyleForPoint
            };

            document.AddStyle(style);
            return style;
        }

        private void CreateSurface(ISurface surface)
        {
            // The surface's local grid shape is preferred over its stored shape. Anything that is
            // not an IFace is skipped below.
            var loadedSurface = new ExtendedSurface(surface, dataContext.TransformationSetProvider, dataContext.QueryCache, true);
            var modelPoint = loadedSurface.LocalGridShape.Value != null ?
               (loadedSurface.LocalGridShape.Value as IFace) :
                (surface.Shape as IFace);

            if (modelPoint == null) return;

            // The surface model folder is created under the export path if it does not exist.
            var path3D = Path.Combine(path, AssetsProvider.GetSurface());
            if (!Directory.Exists(path3D))
                Directory.CreateDirectory(path3D);

            // Hyphens are removed from the name. Unnamed surfaces get the Surface resource text,
            // an underscore and a counter that is incremented before use, so the first one gets 1.
            var surfaceName = surface.Name != null ? surface.Name.Replace("-", string.Empty) : null;
            if (string.IsNullOrEmpty(surfaceName))
                surfaceName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", Properties.Resources.Surface, ++nonLibrarySurfaceIndex);

            // The model file name is the name made file-safe, with .dae appended and any remaining
            // hyphens stripped.
            var modelName = (surfaceName.ToValidFileName('_') + ".dae").Replace("-", string.Empty);

            // If writing the model fails, no placemark is created.
            if (!ExportSurfaceModel(surface, dataContext, surfaceName, Path.Combine(path3D, modelName))) return;

            // The surface's own CRS is used, falling back to GeoPlanar.
            var crs = surface.CRS ?? CoordinateType.GeoPlanar.GetCoordinateReferenceSystem();

            // The first vertex of the mesh anchors the model's location.
            var corner1 = ((TinMesh)modelPoint).Vertices.FirstOrDefault();

            var origin = surface.DataSource.ToCoordinate(loadedSurface.TransformationSetProvider, crs, corner1);
            if (origin == null) return;

            // A second point 1000 units above the same corner is converted too. The two converted
            // points give the heading through ValidAzimuth.
            var position3D = new Position(CoordinateType.GeoPlanar.GetCoordinateReferenceSystem(), corner1);
            position3D.Z = position3D.Z + 1000d;

            var elevatedOrigin = surface.DataSource.ToCoordinate(loadedSurface.TransformationSetProvider, crs, position3D);
            if (elevatedOrigin == null) return;

            var position = ExtendedSurface.ValidAzimuth(origin, elevatedOrigin);

            // The model is clamped to the ground at the converted corner's latitude and longitude,
            // with the surface's minimum elevation as altitude. Its link is relative to the
            // surface folder.
            var model = new SharpKml.Dom.Model
            {
                AltitudeMode = AltitudeMode.ClampToGround,
                Link = new Link { Href = new Uri(path3D).MakeRelativeUri(new Uri(Path.Combine(path3D, modelName))) },
                Location = new Location
                {
                    Latitude = origin.Ltd.To(AngularUnit.DecimalDegree),
                    Longitude = origin.Lgd.To(AngularUnit.DecimalDegree),
                    Altitude = loadedSurface.MinElev
                },
                Orientation = new Orientation { Heading = position.To(AngularUnit.DecimalDegree) }
            };

            // The style comes from GetOrCreateStyleUri with the "Surface" key, and the extended
            // data from the surface schema.
            var placemark = new Placemark
            {
                Name = surfaceName,
                Geometry = model,
                StyleUrl = GetOrCreateStyleUri(surface, "Surface"),
                ExtendedData = new ExtendedData()
            };
            placemark.ExtendedData.AddSchemaData(surfaceSchema.GetSchemaData(surface, dataContext));

            // The placemark is added to the surfaces container.
            surfaces.AddFeature(placemark);
        }

        #endregion Private Methods
    }
}
