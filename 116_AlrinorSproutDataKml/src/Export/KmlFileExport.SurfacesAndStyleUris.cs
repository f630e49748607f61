namespace Alrinor.Sprout.Data.Kml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using SharpKml.Dom;
    using Alrinor.Sprout.Data.Kml.Base;
    using Alrinor.Sprout.Data.Kml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// This class represents a kml export file.
    /// </summary>
    internal partial class KmlFileExport : KmlFile
    {
        /// <summary>
        /// Creates the surfaces.
        /// </summary>
        private void CreateSurfaces()
        {
            DataContext context = this.dataContext;
            ICollectionCacheRule<Surface> source;

            if (this.dataContext.EntityFilter == null && this.dataContext.ObjectReferenceFilter == null)
            {
                source = this.queryCache.LibrarySurfaces;
            }
            else
            {
                source = this.queryCache.Surfaces;
            }

            List<Surface> filteredSurfaces = context.GetFiltered<Surface>(source).ToList();

            if (filteredSurfaces.Count > 0)
            {
                // The surfaces folder is created once and reused if it already exists.
                if (this.surfaces == null)
                {
                    this.surfaces = this.CreateFolder(Resources.Folder_Surfaces, "surfaces");
                }

                // The schema is added only when at least one surface passes the filter, so an
                // empty export adds no surface schema.
                this.surfaceSchema = new SurfaceSchema(this.path);
                this.document.AddSchema(this.surfaceSchema);
            }

            // Sorting by translated name gives a stable order for the surfaces in the folder.
            foreach (Surface surface in filteredSurfaces.OrderBy(s => s.Name.TranslatableContent.Translation))
            {
                this.CreateSurface(surface);
            }
        }

        /// <summary>
        /// Gets or creates a list style uri.
        /// </summary>
        /// <param name="key">The style key.</param>
        /// <returns>The resulting list style uri.</returns>
        private Uri GetOrCreateListStyleUri(string key)
        {
            string styleKey = Resources.Prefix_ListStyle + key;
            Style style;

            // The new style is stored under its own Id, so later lookups find it only when that Id
            // equals the prefixed key.
            if (!this.listStyles.TryGetValue(styleKey, out style))
            {
                style = this.CreateListStyle(key);
                this.listStyles.Add(style.Id, style);
            }

            return new Uri(style.Id, UriKind.Relative);
        }

        /// <summary>
        /// Gets or creates a style uri based on a measurement and an icon key.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="iconKey">The icon key.</param>
        /// <returns>The resulting style uri.</returns>
        private Uri GetOrCreateStyleUri(IMeasurement measurement, string iconKey)
        {
            CoordinateOrder? coordinateOrder = this.dataContext.ProjectSettings?.CoordinateOrderSettings?.CoordinateOrder;
            // Missing project or coordinate order settings fall back to the default enum value.
            CoordinateOrder order = coordinateOrder.GetValueOrDefault();
            ISetupStyle setupStyle = measurement.Setup != null ? measurement.Setup.Style : null;
            IPredefinedLayer layer = null;

            if (measurement is IGNSSBaseline)
            {
                layer = this.dataContext.PredefinedLayers.IGNSSVector;
            }
            else if (measurement is ITPSMeasurement)
            {
                layer = this.dataContext.PredefinedLayers.TPSObservation;
            }

            Color color;
            // Colour precedence is the setup stroke colour, then the predefined layer colour, then
            // orange.
            if (setupStyle != null)
            {
                color = setupStyle.StrokeColor;
            }
            else if (layer != null)
            {
                color = layer.Style.Color;
            }
            else
            {
                color = Color.Orange;
            }

            // The key holds only the icon key and ARGB colour, so measurements sharing both reuse
            // one style. Its balloon is set by whichever measurement type created it first, and
            // its width is always 1.
            string styleKey = string.Format(
                CultureInfo.InvariantCulture, Resources.Prefix_LineStyle, iconKey, color.ToArgb());
            Style style;

            if (!this.styles.TryGetValue(styleKey, out style))
            {
                style = this.CreateStyle(styleKey, color, iconKey, 1);
                if (measurement is ITPSMeasurement)
                {
                    style.Balloon = CreateLineBalloonStyle(order);
                }
                else if (measurement is IGNSSBaseline)
                {
                    style.Balloon = CreateBaselineBalloonStyle(order);
                }

                this.styles.Add(styleKey, style);
            }

            return new Uri(style.Id, UriKind.Relative);
        }

        /// <summary>
        /// Gets or creates a style uri based on a feature and an icon key.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="iconKey">The icon key.</param>
        /// <returns>The resulting style uri.</returns>
        private Uri GetOrCreateStyleUri(IFeature feature, string iconKey)
        {
            // A feature without a style is keyed and styled with a default FeatureStyle.
            IFeatureStyle featureStyle = feature.Style ?? new FeatureStyle();
            // Features that are neither lines nor areas, such as surfaces, use an empty key part.
            string key = feature is ILine ? "Lines/Line" : feature is IArea ? "Lines/Area" : string.Empty;
            string styleId = string.Format(CultureInfo.InvariantCulture, Resources.Prefix_LineStyle, key, featureStyle.Color.ToArgb(), featureStyle.Width, featureStyle.Transparency.ToArgb());
            Style style;

            // Features with the same key, colour, width and transparency share one style, so a
            // shared style's balloon comes from the first feature that created it.
            if (!this.styles.TryGetValue(styleId, out style))
            {
                style = this.CreateStyle(styleId, feature, iconKey);
                if (feature is ILine)
                {
                    style.Balloon = LineSchema.GetSharedBalloonStyle();
                }
                else if (feature is IArea)
                {
                    style.Balloon = CreateAreaBalloonStyle();
                }
                else if (feature is ISurface)
                {
                    style.Balloon = CreateSurfaceBalloonStyle();
                }

                this.styles.Add(styleId, style);
            }

            return new Uri(style.Id, UriKind.Relative);
        }

        /// <summary>
        /// Gets or creates a style uri based on a Gnss chain and an icon key.
        /// </summary>
        /// <param name="gnssChain">The GNSS chain.</param>
        /// <param name="iconKey">The icon key.</param>
        /// <returns>The resulting style uri.</returns>
        private Uri GetOrCreateStyleUri(IGNSSChain gnssChain, string iconKey)
        {
            if (gnssChain == null)
            {
                // A null chain yields a null uri, so the caller gets no style reference.
                return null;
            }

            ILayer layer = this.dataContext.PredefinedLayers.IGNSSVector;
            Color color = layer != null ? layer.Style.Color : Color.Orange;
            int? layerWidth = layer != null ? layer.Style.Width : (int?)null;
            // Without a layer or layer width, the line width defaults to 1.
            double width = layerWidth.HasValue ? layerWidth.Value : 1d;

            string styleKey = string.Format(
                CultureInfo.InvariantCulture, Resources.Prefix_LineStyle, iconKey, color.ToArgb());
            Style style;

            // The key has the same form as the measurement style key, so a chain and a measurement
            // with equal icon key and colour share the style created first.
            if (!this.styles.TryGetValue(styleKey, out style))
            {
                style = this.CreateStyle(styleKey, color, iconKey, width);
                this.styles.Add(styleKey, style);
            }

            return new Uri(style.Id, UriKind.Relative);
        }

        /// <summary>
        /// Gets or creates a uri for a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The resulting style uri.</returns>
        private Uri GetOrCreateStyleUri(string key)
        {
            Style style;

            if (!this.styles.TryGetValue(key, out style))
            {
                style = this.CreateStyle(key);
                this.styles.Add(key, style);
            }

            return new Uri(style.Id, UriKind.Relative);
        }

        /// <summary>
        /// Gets a position relative to an ellipsoid (wgs84) from a vertex, a block and a data source.
        /// </summary>
        /// <param name="vertex">The vertex.</param>
        /// <param name="block">The block.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="localGridPosition">The local grid position.</param>
        /// <returns>The resulting block ellipsoidal position.</returns>
        private IPosition GetWGS84EllipsoidalPosition(IPoint3 vertex, IBlock block, IDataSource dataSource, IPosition localGridPosition)
        {
            // Blocks whose origin has no CRS are treated as local grid.
            ICoordinateReferenceSystem sourceCRS = block.Origin.CRS ?? CoordinateReferenceSystem.LocalGrid;
            // The initializer replaces the copied X, Y and Z with block origin plus vertex plus
            // the local grid offset. For example, origin X 100, vertex X 2 and offset X 5 give X
            // 107.
            IPoint3 point = new Point3(this.GetLocalGridPosition(dataSource, this.dataContext.CreatorWorkspace, sourceCRS, vertex))
            {
                X = block.Origin.X + vertex.X + localGridPosition.X,
                Y = block.Origin.Y + vertex.Y + localGridPosition.Y,
                Z = block.Origin.Z + vertex.Z + localGridPosition.Z
            };

            IPosition ellipsoidicPosition = this.GetWGS84EllipsoidalPosition(dataSource, this.dataContext.CreatorWorkspace, sourceCRS, point);
            // The height is replaced by block origin Z plus vertex Z. It drops the transformed
            // height and the localGridPosition Z offset. For example, origin Z 10 and vertex Z 1.5
            // give Z 11.5.
            ellipsoidicPosition.Z = block.Origin.Z + vertex.Z;

            return ellipsoidicPosition;
        }
    }
}
