namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Dom;
    using Dom.Persistence.Settings;
    using Geometry;
    using Geomatics.Contracts;
    using Geomatics.Contracts.CoordinateSystems;
    using Geomatics.Contracts.Geospatial;
    using Geomatics.Geospatial;
    using Geomatics.Geospatial.Esri;
    using Geomatics.Geospatial.Wmts;
    using NLog;
    using Operations;
    using Utility.Events;
    using Workspace;
    using Workspace.Project;
    using static Extensions;
    using Geomatics.Geospatial.Wms;

    public sealed partial class TileDisplayManager :
        IHandle<ModelClearedEventArgs>, IHandle<ModelChangingEventArgs>, IHandle<ModelChangedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>, IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
        IGeoreferencedImageFactory
    {
        private void RefreshTileSource()
        {
            ClearVisibleTiles();
            ClearBacklog();

            tileSource = null;

            // Relief needs both the user setting and a master transformation in the active
            // project; the flag is kept in a field and also picks the Mercator coordinate system
            // for ArcGIS sources.
            bool useRelief = userSettingsGovernor.Current.ReliefEnabled && activeProject?.TransformationSetProvider?.Master != null;
            this.reliefEnabled = useRelief;

            List<IGeospatialServiceSettings> services = serviceSettingsGovernor.Current.GeospatialServices;

            // Inactive services are dropped; a null settings list stays null through the
            // conditional access and is caught by the check below.
            services = services?.Where(gs => gs.IsActive).ToList();

            // Returning here leaves nothing displayed, because tiles, backlog and tileSource were
            // already cleared above.
            if (services == null || services.Count == 0)
            {
                Logger.Error("No services found.");
                return;
            }

            // An active service whose kind equals ServiceType.None is preferred over the others;
            // otherwise the first active one in settings order is used.
            var service = services.FirstOrDefault(setting => setting.ServiceKind == ServiceType.None);

            if (service == null)
            {
                service = services.First();
            }

            this.service = service;

            if (services.Count > 1)
            {
                Logger.Info($"Several services found, using '{service.Name}'.");
            }

            if (service == null)
            {
                return;
            }

            // The stored password is decrypted here; the same credential feeds both the server
            // objects and the tile sources.
            var credentials = new NetworkCredential(service.Username, ServiceServer.DecryptPassword(service.EncryptedPassword));

            string providerType = service.ServiceKind;

            if (providerType.Equals(ServiceType.ArcGISMapImage))
            {
                var arcGisServer = new ArcGISMapImageServer(service.Name, service.Url, credentials.UserName, credentials.SecurePassword);
                bool isDefaultMercatorLayer;
                // Reading IsDefaultMercatorLayer and merging disabled layers are guarded together,
                // and a ServiceException aborts the refresh with tileSource still null.
                try
                {
                    isDefaultMercatorLayer = arcGisServer.IsDefaultMercatorLayer;
                    // UnionWith adds the layers disabled in settings to the server's own set
                    // without duplicating entries.
                    arcGisServer.DisabledLayers.UnionWith(service.DisabledLayers);
                }
                catch (ServiceException e)
                {
                    Logger.Error(e, $"An exception occured while disabling layers for '{arcGisServer.Address}'.");
                    return;
                }

                if (!isDefaultMercatorLayer)
                {
                    Logger.Warn("The service does not provide a supported layer.");
                    return;
                }

                Logger.Info($"Set up to ArcGIS MapImage tile server at {service.Url}.");

                // The coordinate system depends on whether relief is on, so toggling relief needs
                // a full refresh.
                tileSource = new ArcGISMapImageTileSource(
                    arcGisServer,
                    MercatorSridMapper.CoordinateSystem(useRelief),
                    credentials);
            }
            else if (providerType.Equals(ServiceType.WebMapService))
            {
                var wmsServer = new WmsServer(service.Name, service.Url,
                    credentials.UserName, credentials.SecurePassword);

                bool isDefaultMercatorLayer;
                try
                {
                    isDefaultMercatorLayer = wmsServer.IsDefaultMercatorLayer;
                    wmsServer.DisabledLayers.UnionWith(service.DisabledLayers);
                }
                catch (ServiceException e)
                {
                    Logger.Error(e, $"An exception occured while disabling layers for '{wmsServer.Address}'.");
                    return;
                }

                if (!isDefaultMercatorLayer)
                {
                    Logger.Warn("The service does not provide a supported layer.");
                    return;
                }

                Logger.Info($"Set up to WMS tile server at {service.Url}.");

                var layer = wmsServer.Layer;
                // Takes the first CRS code in the layer's order that Conversion.IsValidEpsgCode
                // accepts; without one no WMS source is built.
                var crs = layer.CrsCodes.FirstOrDefault(Conversion.IsValidEpsgCode);

                if (string.IsNullOrEmpty(crs))
                {
                    Logger.Warn("No valid CRS found for the layer.");
                    return;
                }

                Logger.Info($"Selected corresponding CRS {crs}.");
                Logger.Info($"Selected layer {layer}.");

                tileSource = new WmsTileSource(wmsServer, crs, credentials);
            }
            else if (providerType.Equals(ServiceType.WebMapTileService))
            {
                var wmtsServer = new WmtsServer(service.Name, service.Url, credentials.UserName, credentials.SecurePassword);

                bool isDefaultMercatorLayer;
                try
                {
                    isDefaultMercatorLayer = wmtsServer.IsDefaultMercatorLayer;
                }
                catch (ServiceException e)
                {
                    Logger.Error(e, $"An exception occured while disabling layers for '{wmtsServer.Address}'.");
                    return;
                }

                if (!isDefaultMercatorLayer)
                {
                    Logger.Warn("The service does not provide a supported layer.");
                    return;
                }

                Logger.Info($"Set up to OGC WMTS tile server at {service.Url}.");

                WmtsLayer layer;
                // A missing or unknown configured layer name falls back to the server's first
                // layer instead of aborting.
                if (string.IsNullOrEmpty(service.LayerName) || !wmtsServer.Layers.TryGetValue(service.LayerName, out layer))
                {
                    Logger.Warn($"Layer '{service.LayerName}' not found, using the first layer.");
                    layer = wmtsServer.Layers.Values.First();
                }

                // Tile matrix sets are preferred in this order, names compared case-insensitively:
                // WebMercatorQuad, then WorldCRS84Quad, then whichever comes first; null only when
                // the layer has none.
                var tileMatrixSet = layer.TileMatrixSet.Values.FirstOrDefault(tms => string.Equals(tms.Name, "WebMercatorQuad", StringComparison.OrdinalIgnoreCase))
                    ?? layer.TileMatrixSet.Values.FirstOrDefault(tms => string.Equals(tms.Name, "WorldCRS84Quad", StringComparison.OrdinalIgnoreCase))
                    ?? layer.TileMatrixSet.Values.FirstOrDefault();

                if (tileMatrixSet == null)
                {
                    Logger.Error("No tile matrix set found.");
                    return;
                }

                Logger.Info($"Selected tile matrix set {tileMatrixSet.Name}.");

                WmtsStyle style;
                // The style falls back from the configured name to one named "default" in any
                // casing, then to the first style, and may stay null if the layer has no styles.
                if (string.IsNullOrEmpty(service.StyleName) || !layer.Styles.TryGetValue(service.StyleName, out style))
                {
                    style = layer.Styles.Values.FirstOrDefault(s => string.Equals(s.Name, "default", StringComparison.OrdinalIgnoreCase)) ?? layer.Styles.Values.FirstOrDefault();
                }

                Logger.Info($"Selected layer {layer}.");

                tileSource = new WmtsTileSource(wmtsServer, layer, tileMatrixSet, style, credentials: credentials);
            }
            else
            {
                // Every other kind, including ServiceType.None, goes straight to a generic tiled
                // source built from the name and URL, with no capability check.
                tileSource = new GenericTiledMapSource(service.Name, service.Url, credentials);
            }

            // Telemetry is only recorded after a source was built, since every failure path above
            // returns first.
            Telemetry.TelemetryClient.Instance.TrackFeature("MapService", "Creation", new Dictionary<string, string> { { "State", "Success" }, { "Name", service.Name }, { "ServiceType", service.ServiceKind }, { "Layer", service.LayerName }, { "Style", service.StyleName } });

            RaiseCopyrightInfoRefreshRequired(service.Copyright, isRequired: IsServiceCopyrightInfoRequired);
            LoadTiles();
        }

        private void RefreshTileSourceAsync()
        {
            // The task is discarded, so the caller returns at once and neither waits for nor
            // observes the refresh.
            _ = Task.Factory.StartNew(RefreshTileSource);
        }

        private void Reload()
        {
            // The flag is reset before the work so a request raised while reloading is not lost.
            reloadRequired = false;
            ClearBacklog();
            ClearVisibleTiles();
            // service is null until a refresh has selected one, hence the conditional access.
            RaiseCopyrightInfoRefreshRequired(service?.Copyright, isRequired: IsServiceCopyrightInfoRequired);
            LoadTilesAsync();
        }
    }
}
