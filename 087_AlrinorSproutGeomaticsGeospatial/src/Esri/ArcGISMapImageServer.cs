/*
 * Wraps an ArcGIS map image service so it can be authenticated, loaded and drawn as 256-pixel
 * tiles. InitializeAsync sets up a credential and token, registers them with the runtime's
 * AuthenticationManager and then loads an ArcGISMapImageLayer. The layer's capabilities decide
 * whether initialization succeeds and whether feature queries are offered. GetMapRequestFormat
 * reads the loaded layer tree and the token to build an export URL template, and GetMapRequest
 * then fills that template once per tile. DisabledLayers is shared state whose names become hidden
 * layer ids when the template is built, while the static helpers flatten the sublayer tree into
 * its leaves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Esri.ArcGISRuntime;
using Esri.ArcGISRuntime.ArcGISServices;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Http;
using Esri.ArcGISRuntime.Mapping;
using Esri.ArcGISRuntime.Security;
using Alrinor.Sprout.Geomatics.Geospatial.Properties;
using AuthenticationManager = Esri.ArcGISRuntime.Security.AuthenticationManager;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Newtonsoft.Json;
using NLog;

namespace Alrinor.Sprout.Geomatics.Geospatial.Esri
{
    /// <summary>
    /// Layer stays null until InitializeLayer runs, and both GetMapRequestFormat and
    /// IsDefaultMercatorLayer depend on it.
    /// </summary>
    public sealed class ArcGISMapImageServer : ArcGISServiceServer
    {
        /// <summary>
        /// Keeps its default value unless the loaded service reports query support, in which case
        /// InitializeLayer sets FeatureQueryResult.
        /// </summary>
        private WebFeatureInfoKind webFeatureInfoKind;

        /// <summary>
        /// Uses the default string comparer, so names here must match layer names exactly,
        /// including case, unlike the case-insensitive name sets the static helpers return.
        /// </summary>
        private readonly HashSet<string> disabledLayers;

        public ArcGISMapImageServer(string name, string address, string userName, SecureString password)
            : base(name, address, userName, password)
        {
            this.disabledLayers = new HashSet<string>();
        }

        /// <summary>
        /// Hands out the live set, so callers edit it in place; a change only shows up in URL
        /// templates built afterwards by GetMapRequestFormat.
        /// </summary>
        public HashSet<string> DisabledLayers
        {
            get { return this.disabledLayers; }
        }

        public ArcGISMapImageLayer Layer { get; private set; }

        public override WebFeatureInfoKind WebFeatureInfoKind
        {
            get { return this.webFeatureInfoKind; }
        }

        public static IEnumerable<string> GetLayerNames(ArcGISMapImageLayer layer)
        {
            if (layer == null)
            {
                return Enumerable.Empty<string>();
            }

            // A null predicate keeps every leaf; the result is a case-insensitive set, so names
            // that differ only in case collapse into one entry.
            var names = GetLayerNames(layer.Sublayers, null);

            return names;
        }

        public static IEnumerable<string> GetLayerNames(ArcGISSublayer layer)
        {
            // For a sublayer without children the set holds just its own name.
            var names = GetLayers(layer, null).Select(l => l.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);

            return names;
        }

        public static IEnumerable<ArcGISMapImageSubLayer> GetLayers(ArcGISMapImageLayer layer, Func<ArcGISSublayer, bool> predicate)
        {
            if (layer == null)
            {
                return Enumerable.Empty<ArcGISMapImageSubLayer>();
            }

            // Only leaf sublayers are wrapped, and the query is deferred, so each enumeration
            // builds new ArcGISMapImageSubLayer wrappers.
            var layers = layer.Sublayers.SelectMany(sl => GetLayers(sl, predicate)).Select(sl => new ArcGISMapImageSubLayer(sl));

            return layers;
        }

        private static IEnumerable<string> GetLayerNames(IList<ArcGISSublayer> layers, Func<ArcGISSublayer, bool> predicate)
        {
            var names = layers.SelectMany(l => GetLayers(l, predicate)).Select(l => l.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);

            return names;
        }

        private static IEnumerable<ArcGISSublayer> GetLayers(object layer)
        {
            return GetLayers(layer, null);
        }

        /// <summary>
        /// Depth-first walk that returns leaves only: a sublayer with children contributes nothing
        /// itself, only what its descendants yield. The predicate is tested on leaves alone, so a
        /// group cannot be filtered out as a whole. The argument is cast to ArcGISSublayer, so any
        /// other non-null type throws InvalidCastException.
        /// </summary>
        private static IEnumerable<ArcGISSublayer> GetLayers(object layer, Func<ArcGISSublayer, bool> predicate)
        {
            var layers = new List<ArcGISSublayer>();

            if (layer == null)
            {
                return layers;
            }

            if (((ArcGISSublayer)layer).Sublayers.Count == 0)
            {
                layers.AddIfNotNull((ArcGISSublayer)(predicate == null || predicate((ArcGISSublayer)layer) == true ? layer : null));
            }
            else
            {
                foreach (var sl in ((ArcGISSublayer)layer).Sublayers)
                {
                    layers.AddRange(GetLayers(sl, predicate));
                }
            }

            return layers;
        }

        public static string GetMapRequestFormat(ArcGISMapImageServer server, ArcGISMapImageLayer layer, string crsCode)
        {
            #region Argument Check

            if (server == null)
            {
                throw new ArgumentNullException("server");
            }

            if (layer == null)
            {
                throw new ArgumentNullException("layer");
            }

            // An empty code falls back to the WGS 84 reference name.
            if (String.IsNullOrEmpty(crsCode))
            {
                crsCode = Epsg4326SpatialReference.DefaultInstance.Name;
            }

            #endregion

            #region request

            var client = new NameValueCollection();
            client.Add("f", "image");
            client.Add("bboxSR", crsCode);
            // With an empty set the value is "show:" with no ids; otherwise the ids from
            // GetDisabledLayersIds are hidden, e.g. ids 3 and 7 give "hide:3,7", and names that
            // match no layer leave just "hide:".
            client.Add("layers", server.DisabledLayers.Count > 0 ? "hide:" + string.Join(",", server.GetDisabledLayersIds(layer)) : "show:");
            client.Add("format", "png");
            client.Add("transparent", "true");
            client.Add("dpi", "96");
            client.Add("size", "256,256");
            // GetMapRequest passes MinY, MinX, MaxY, MaxX as arguments 0 to 3, so this order
            // yields MinX,MinY,MaxX,MaxY; bounds with MinX 10, MinY 20, MaxX 30 and MaxY 40 become
            // "10,20,30,40".
            client.Add("bbox", "{1},{0},{3},{2}");

            // The token is written into the template when it is built, so a token obtained later
            // needs a new template.
            if (String.IsNullOrEmpty(server.Token) == false)
            {
                client.Add("token", server.Token);
            }

            #endregion

            // A trailing slash is added when missing, so an address with or without one leads to
            // the same "export?" path.
            return string.Concat(server.Address.EndsWith("/") ? server.Address : server.Address + "/", "export?", ServiceServer.CreateQueryString(client, false));
        }

        public override bool Initialize()
        {
            if (String.IsNullOrEmpty(Name))
            {
                throw new ServiceException(Resources.Service_Name_IsNotSet, new ArgumentNullException(this.Name));
            }

            if (String.IsNullOrEmpty(Address))
            {
                throw new ServiceException(Resources.Service_Address_IsNotSet, new ArgumentNullException(this.Address));
            }

            // Blocks until the async path finishes; exceptions it throws reach the caller wrapped
            // in an AggregateException.
            return this.InitializeAsync().Result;
        }

        public async Task<bool> InitializeAsync()
        {
            if (String.IsNullOrEmpty(Name))
            {
                throw new ServiceException(Resources.Service_Name_IsNotSet, new ArgumentNullException(this.Name));
            }

            if (String.IsNullOrEmpty(Address))
            {
                throw new ServiceException(Resources.Service_Address_IsNotSet, new ArgumentNullException(this.Address));
            }

            try
            {
                // Credential order: a user name and password are exchanged for a token first;
                // failing that, a preset Token is wrapped into a token credential for this
                // address; if neither exists, the first credential already held by the
                // AuthenticationManager is taken, which may be null.
                if (this.NetworkCredential != null)
                {
                    var tokenCredential = await AuthenticationManager.Current.GenerateCredentialAsync(new Uri(this.Address), this.NetworkCredential.UserName, this.NetworkCredential.Password);
                    this.ArcGISCredential = tokenCredential;

                    var arcGISTokenCredential = this.ArcGISCredential as ArcGISTokenCredential;

                    if (arcGISTokenCredential != null)
                    {
                        this.Token = arcGISTokenCredential.Token;
                    }
                }

                if (this.ArcGISCredential == null && String.IsNullOrEmpty(this.Token) == false)
                {
                    var ArcGISCredential = new ArcGISTokenCredential();
                    ArcGISCredential.Token = this.Token;
                    ArcGISCredential.ServiceUri = new Uri(this.Address);
                    this.ArcGISCredential = ArcGISCredential;
                }

                if (this.ArcGISCredential != null)
                {
                    // Registering the credential lets the runtime supply it for requests to this
                    // service, including the load in InitializeLayer.
                    AuthenticationManager.Current.AddCredential(this.ArcGISCredential);
                }
                else
                {
                    this.ArcGISCredential = AuthenticationManager.Current.Credentials.FirstOrDefault();
                }

                return await this.InitializeLayer();
            }
            catch (System.Exception ex)
            {
                ServiceServer.Logger.Debug(ex.Message);

                // Runtime, web, security and invalid-operation failures are rethrown as
                // ServiceException; any other failure is only logged and reported as false.
                if ((ex is ArcGISException) || (ex is ArcGISWebException) || (ex is SecurityException) || (ex is InvalidOperationException))
                {
                    throw new ServiceException(ex.Message, ex);
                }

                return false;
            }
        }

        private async Task<bool> InitializeLayer()
        {
            var result = false;

            // Layer is assigned before loading, so it is non-null even when the load then fails.
            this.Layer = new ArcGISMapImageLayer(new Uri(this.Address));

            var loadState = this.Layer.LoadAsync();
            // A failed load throws here and is handled by the catch in InitializeAsync.
            await loadState;

            this.Description = this.Layer.Description;
            // The layer's attribution text is stored as the fee information.
            this.FeesInformation = this.Layer.Attribution;

            var serviceCapabilities = this.Layer.ServiceInfo != null ? this.Layer.ServiceInfo.Capabilities as MapServiceCapabilities : null;

            if (serviceCapabilities != null && serviceCapabilities.SupportsQuery == true)
            {
                this.webFeatureInfoKind = WebFeatureInfoKind.FeatureQueryResult;
            }

            // Initialization counts as successful only when the service supports map drawing;
            // missing service info also gives false.
            result = serviceCapabilities != null ? serviceCapabilities.SupportsMap : false;

            return result;
        }

        internal static string GetMapRequest(object mapRequestFormat, int tileSize, int zoomLevel, int tilePositionX, int tilePositionY, object spatialReference)
        {
            // Arguments arrive as object and are cast, so mapRequestFormat must be the string from
            // GetMapRequestFormat and spatialReference an ISpatialReference.
            var spatialBoundingBox = ((ISpatialReference)spatialReference).GetTileBounds(tilePositionX, tilePositionY, zoomLevel);

            // The invariant culture keeps decimal points in the coordinates whatever the machine's
            // locale.
            var mapRequest = String.Format(CultureInfo.InvariantCulture, (string)mapRequestFormat, spatialBoundingBox.MinY, spatialBoundingBox.MinX, spatialBoundingBox.MaxY, spatialBoundingBox.MaxX, tileSize);

            return mapRequest;
        }

        internal async Task<object> GetFeatureInfo(IServiceLayer serviceLayer, double wgs84Latitude, double wgs84Longitude, CancellationToken cancellationToken)
        {
            try
            {
                var subLayer = serviceLayer as ArcGISMapImageSubLayer;

                // Any other service layer type, and any exception including cancellation, yields
                // null; exceptions are only logged.
                if (subLayer != null)
                {
                    var result = await subLayer.GetFeatureInfo(wgs84Latitude, wgs84Longitude, cancellationToken);

                    return result;
                }
            }
            catch (Exception ex)
            {
                ServiceServer.Logger.Debug(ex);
            }

            return null;
        }

        private IEnumerable<string> GetDisabledLayersIds(ArcGISMapImageLayer layer)
        {
            var layerIds = new List<string>();

            if (disabledLayers.Count == 0)
            {
                return layerIds;
            }

            // Once a layer's name is found, only its id is returned and its descendants are not
            // visited.
            if (this.disabledLayers.Contains(layer.Name) == true)
            {
                layerIds.Add(layer.Id.ToString(CultureInfo.InvariantCulture));

                return layerIds;
            }

            // Otherwise each child is searched in turn, so ids come out in depth-first order.
            foreach (var sublayer in layer.Sublayers)
            {
                layerIds.AddRange(GetDisabledLayersIds(sublayer));
            }

            return layerIds;
        }

        private IEnumerable<string> GetDisabledLayersIds(ArcGISSublayer layer)
        {
            var layerIds = new List<string>();

            if (disabledLayers.Count == 0)
            {
                return layerIds;
            }

            // Same rule as the overload for the map layer, applied to each sublayer down the tree.
            if (this.disabledLayers.Contains(layer.Name) == true)
            {
                layerIds.Add(layer.Id.ToString(CultureInfo.InvariantCulture));

                return layerIds;
            }

            foreach (var sublayer in layer.Sublayers)
            {
                layerIds.AddRange(GetDisabledLayersIds(sublayer));
            }

            return layerIds;
        }

        /// <summary>
        /// Gets a value indicating whether the map service's layer loads (on first use); its export
        /// operation draws it in any requested system, Web Mercator (EPSG:3857) included.
        /// </summary>
        public bool IsDefaultMercatorLayer
        {
            get
            {
                // The first read may trigger a blocking Initialize, which can throw; once Layer is
                // set, later reads return true without initializing again.
                if (this.Layer == null && !this.Initialize())
                {
                    return false;
                }

                return this.Layer != null;
            }
        }
    }
}
