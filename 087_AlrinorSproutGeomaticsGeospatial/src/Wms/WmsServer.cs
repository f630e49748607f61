/*
 * Talks to a Web Map Service server. Initialize downloads the GetCapabilities XML, and
 * TryGetSerializer reads the root element's version attribute to pick one of five schema
 * serializers. The private Initialize then copies the service metadata, the root layer tree and
 * the advertised GetMap and GetFeatureInfo formats into this instance. The static helpers walk
 * that tree down to its leaf layers, drop the names in DisabledLayers, and build GetMap,
 * GetLegendGraphic and GetFeatureInfo query strings whose parameter names depend on WmsVersion.
 * Until Initialize has run, Version is empty and Layer is null, so the request builders have no
 * version and no layers to work from. GetFeatureInfo fills a bounding box and pixel position into
 * a built template and downloads the raw response bytes.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Wms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Serialization;

    using Extensions;
    using Geometry;
    using Properties;
    using Utility;

    /// <summary>
    /// Contains the parameters necessary to execute the operations on a Web Map Service (WMS) compliant server.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Need for handling web exceptions")]
    public sealed class WmsServer : ServiceServer
    {
        /// <summary>
        /// Names in this set are left out of GetMap and GetFeatureInfo layer lists. The set uses
        /// the default case-sensitive comparer, while the names gathered by GetLayerNames are
        /// compared case-insensitively among themselves.
        /// </summary>
        private readonly HashSet<string> disabledLayers = new HashSet<string>();
        /// <summary>
        /// Bit flags for the GetFeatureInfo response types the server advertised. Flags are only
        /// ever ORed in, so a second Initialize adds to the earlier flags and does not clear them.
        /// </summary>
        private WebFeatureInfoKind webFeatureInfoKind;
        /// <summary>
        /// Formats from the capabilities' GetMap operation, compared case-insensitively. It stays
        /// null for versions 1.0.0 and 1.0.7, and GetMapRequestFormat then falls back to PNG.
        /// </summary>
        private HashSet<string> getMapRequestFormat;
        /// <summary>
        /// Root of the layer tree built from the capabilities; it is null until Initialize
        /// succeeds.
        /// </summary>
        private WmsLayer layer;
        /// <summary>
        /// Set by TryGetSerializer; it stays Unknown when no supported version attribute was found.
        /// </summary>
        private WmsVersion wmsVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="WmsServer"/> class.
        /// </summary>
        /// <param name="name">Name of the server.</param>
        /// <param name="address">Complete address of the server.</param>
        public WmsServer(string name, string address)
            : this(name, address, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WmsServer"/> class.
        /// </summary>
        /// <param name="name">Name of the server.</param>
        /// <param name="address">Complete address of the server.</param>
        /// <param name="userName">Authentication - User name.</param>
        /// <param name="password">Authentication - User password.</param>
        public WmsServer(string name, string address, string userName, SecureString password)
            : base(name, address, userName, password)
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets a HashSet of all disabled WmsLayers.
        /// </summary>
        public HashSet<string> DisabledLayers
        {
            get
            {
                // The live set is returned, so callers disable layers by adding names to it
                // directly, and the next request built picks up the change.
                return this.disabledLayers;
            }
        }

        /// <summary>
        /// Gets the root level WMS layer.
        /// </summary>
        public WmsLayer Layer
        {
            get
            {
                return this.layer;
            }

            private set
            {
                this.layer = value;
            }
        }

        /// <summary>
        /// Gets the service version.
        /// </summary>
        public override string Version
        {
            get
            {
                // Maps the detected version to its Conversion string for the VERSION query
                // parameter. Unknown yields an empty string, so requests built before Initialize
                // carry an empty version.
                switch (this.WmsVersion)
                {
                    case WmsVersion.Version100:
                        return Conversion.Version100;
                    case WmsVersion.Version107:
                        return Conversion.Version107;
                    case WmsVersion.Version110:
                        return Conversion.Version110;
                    case WmsVersion.Version111:
                        return Conversion.Version111;
                    case WmsVersion.Version130:
                        return Conversion.Version130;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the defined WebFeatureInfoKind by the service.
        /// </summary>
        public override WebFeatureInfoKind WebFeatureInfoKind
        {
            get
            {
                return this.webFeatureInfoKind;
            }
        }

        /// <summary>
        /// Gets the server WMS version.
        /// </summary>
        public WmsVersion WmsVersion
        {
            get
            {
                return this.wmsVersion;
            }

            private set
            {
                this.wmsVersion = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// WmsLayer does contain zero child layers. This method return the underlying WmsLayer renderable at all scales
        /// </summary>
        /// <param name="wmsLayer">The WmsLayer</param>
        /// <returns>HashSet unordered unique set of all WmsLayer names</returns>
        public static HashSet<string> GetLayerNames(WmsLayer wmsLayer)
        {
            return GetLayerNames(wmsLayer, null);
        }

        /// <summary>
        /// WmsLayer does contain zero child layers. This method return the underlying WmsLayer renderable at all scales
        /// </summary>
        /// <param name="wmsLayer">The WmsLayer</param>
        /// <param name="predicate">A function to test each element for a condition</param>
        /// <returns>HashSet unordered unique set of all WmsLayer names</returns>
        public static HashSet<string> GetLayerNames(WmsLayer wmsLayer, Func<WmsLayer, bool> predicate)
        {
            // GetLayers returns leaves in depth-first order. Turning their names into a
            // case-insensitive set drops repeats, so "Roads" and "roads" count once.
            return GetLayers(wmsLayer, predicate).Select(l => l.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// WmsLayer does contain zero child layers. This method return the underlying WmsLayer renderable at all scales
        /// </summary>
        /// <param name="wmsLayer">The WmsLayer</param>
        /// <returns>Unordered unique set of all WmsLayers</returns>
        public static IEnumerable<WmsLayer> GetLayers(WmsLayer wmsLayer)
        {
            return GetLayers(wmsLayer, null);
        }

        /// <summary>
        /// WmsLayer does contain zero child layers. This method return the underlying WmsLayer renderable at all scales
        /// </summary>
        /// <param name="wmsLayer">The WmsLayer</param>
        /// <param name="predicate">A function to test each element for a condition</param>
        /// <returns>Unordered unique set of all WmsLayers</returns>
        public static IEnumerable<WmsLayer> GetLayers(WmsLayer wmsLayer, Func<WmsLayer, bool> predicate)
        {
            // Collects only leaf layers, recursively; a node with children contributes nothing
            // itself. Example: a root with children A (a leaf) and B, where B holds leaf C, yields
            // [A, C]. The predicate is tested on leaves only, so a parent that would fail it does
            // not hide its children. A null layer gives an empty list.
            var returnList = new List<WmsLayer>();

            if (wmsLayer == null)
            {
                return returnList;
            }

            if (wmsLayer.Layers.Count == 0)
            {
                // A leaf the predicate rejects is passed as null to AddIfNotNull and so is left
                // out.
                returnList.AddIfNotNull(predicate == null || predicate(wmsLayer) ? wmsLayer : null);
            }
            else
            {
                foreach (var l in wmsLayer.Layers)
                {
                    returnList.AddRange(GetLayers(l, predicate));
                }
            }

            return returnList;
        }

        /// <summary>
        /// Get the URI that corresponds to the a WMS GetLegendGraphic request; currently, only request for layer legends
        /// is supported.
        /// </summary>
        /// <param name="wmsServer">WmsServer that contains the layer(s)</param>
        /// <param name="wmsLayer">WmsLayer for which to retrieve Legend</param>
        /// <returns>Returns a fully qualified URI - with the service account token (if available)</returns>
        public static string GetLegendGraphicRequest(WmsServer wmsServer, WmsLayer wmsLayer)
        {
            if (wmsServer == null)
            {
                throw new ArgumentNullException("wmsServer");
            }

            if (wmsLayer == null)
            {
                throw new ArgumentNullException("wmsLayer");
            }

            var queryParameters = new NameValueCollection
                {
                    { Conversion.Service, Conversion.Wms }
                };
            queryParameters.Add(Conversion.Version, wmsServer.Version);
            queryParameters.Add(Conversion.Request, Conversion.GetLegendGraphic);
            queryParameters.Add(Conversion.Format, Conversion.ImagePng);
            queryParameters.Add(Conversion.Layer, wmsLayer.Name);
            // The SLD version parameter is added, with the 1.1.0 value, only for 1.3.0 servers.
            if (wmsServer.WmsVersion == WmsVersion.Version130)
            {
                queryParameters.Add(Conversion.SldVersion, Conversion.Version110);
            }

            // The token is appended only when one is set, both here and in the other request
            // builders.
            if (!string.IsNullOrEmpty(wmsServer.Token))
            {
                queryParameters.Add(Conversion.TokenKey, wmsServer.Token);
            }

            // The query string is built on the layer's own address, not on the server address.
            return ServiceServer.CreateQueryString(wmsLayer.Address, queryParameters);
        }

        /// <summary>
        /// Helper method for request string to retrieve a WMS map
        /// </summary>
        /// <param name="wmsServer">WmsServer containing layer(s)</param>
        /// <param name="wmsLayer">WmsLayer to retrieve map for e.g. WmsLayer.IsQueryable == true</param>
        /// <param name="crsCode">Defines the projection system of the resulting request URI. Use Conversion.IsValidCrsCode(String crsCode, WmsVersion wmsVersion) \seealso to get a list of valid crs codes.</param>
        /// <returns>Fully qualified request URI with parameters - with the service account token (if available)</returns>
        public static string GetMapRequestFormat(WmsServer wmsServer, WmsLayer wmsLayer, string crsCode = "EPSG:4326")
        {
            if (wmsServer == null)
            {
                throw new ArgumentNullException("wmsServer");
            }

            if (wmsLayer == null)
            {
                throw new ArgumentNullException("wmsLayer");
            }

            // Joins the enabled leaf names with commas, then trims the trailing comma. Example:
            // leaves a, b and c with b disabled give "a,c," and then "a,c". If every leaf is
            // disabled the value stays empty.
            var layers = GetLayerNames(wmsLayer).Where(l => !wmsServer.DisabledLayers.Contains(l)).Aggregate(string.Empty, (current, innenLayer) => current + innenLayer + Conversion.CommaSeparator);

            if (layers.EndsWith(Conversion.CommaSeparator, StringComparison.Ordinal))
            {
                layers = layers.Remove(layers.Length - 1);
            }

            string format;
            if (wmsServer.getMapRequestFormat == null || wmsServer.getMapRequestFormat.Count == 0)
            {
                // default
                format = Conversion.ImagePng;
            }
            else
            {
                // PNG wins if the server advertised it. Otherwise the first advertised format that
                // starts with the image MIME prefix is used. If none matches, f is null and the
                // PNG default is applied when the format parameter is added below.
                var f = wmsServer.getMapRequestFormat.Contains(Conversion.ImagePng)
                            ? Conversion.ImagePng
                            : wmsServer.getMapRequestFormat.FirstOrDefault(m => m.StartsWith(Conversion.ImageMimeTypePrefix, StringComparison.InvariantCultureIgnoreCase));
                format = f;
            }

            var queryParameters = new NameValueCollection();
            queryParameters.Add(Conversion.Layers, layers);
            queryParameters.Add(Conversion.Service, Conversion.Wms);
            queryParameters.Add(Conversion.Version, wmsServer.Version);
            // Version 1.3.0 names the coordinate system parameter CRS; older versions use SRS.
            queryParameters.Add(wmsServer.WmsVersion == WmsVersion.Version130 ? Conversion.Crs : Conversion.Srs, crsCode);
            queryParameters.Add(Conversion.Format, string.IsNullOrEmpty(format) ? Conversion.ImagePng : format);
            queryParameters.Add(Conversion.Request, Conversion.GetMap);
            queryParameters.Add(Conversion.Styles, string.Empty);
            // The bounding box, width and height carry Conversion placeholders instead of values,
            // so the returned string is a template that the caller fills for each map request.
            queryParameters.Add(Conversion.BoundingBox, Conversion.BoundingBoxPlaceholder);
            queryParameters.Add(Conversion.Width, Conversion.WidthPlaceholder);
            queryParameters.Add(Conversion.Height, Conversion.WidthPlaceholder);
            queryParameters.Add(Conversion.Transparent, Conversion.True);

            if (!string.IsNullOrEmpty(wmsServer.Token))
            {
                queryParameters.Add(Conversion.TokenKey, wmsServer.Token);
            }

            return CreateQueryString(wmsLayer.Address, queryParameters);
        }

        /// <summary>
        /// Retrieves a legend for the provided WmsLayer
        /// </summary>
        /// <param name="wmsLayer">WmsLayer to retrieve legend for e.g. WmsLayer.IsLegendAvailable == true</param>
        /// <param name="targetStream">Writeable Stream to write received bytes to</param>
        /// <returns>True if image data was written to the target stream. False otherwise.</returns>
        public bool GetLegendGraphic(WmsLayer wmsLayer, Stream targetStream)
        {
            // GetLegendGraphicRequest throws for a null layer before the try block. A null layer
            // therefore surfaces as ArgumentNullException rather than as false.
            var legendRequestUri = GetLegendGraphicRequest(this, wmsLayer);

            if (string.IsNullOrEmpty(legendRequestUri))
            {
                return false;
            }

            var webRequest = WebRequest.Create(new Uri(legendRequestUri));

            webRequest.Timeout = WebRequestTimeout;

            // Credentials are attached only when the server has them.
            if (this.NetworkCredential != null)
            {
                webRequest.Credentials = this.NetworkCredential;
            }

            try
            {
                using (var response = webRequest.GetResponse())
                {
                    // Only a PNG content type is accepted. A response of any other type yields
                    // false without writing anything to targetStream.
                    if (!response.ContentType.StartsWith(Conversion.HttpHeaderImagePng))
                    {
                        return false;
                    }

                    using (var stream = response.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            return false;
                        }

                        // The bytes are appended at the target stream's current position; its
                        // position is not reset afterwards.
                        stream.CopyTo(targetStream);
                    }

                    response.Close();
                }

                return true;
            }
            catch (Exception)
            {
                // This method is used to determine, whether a layer of the WmsServer is available or not
                // Since requests in general (especially the tests) have a fixed timeout, it is impossible
                // to determine, whether something failed because it is not available or it just takes to long
                // to check all layers in a reasonable timeframe
                // Therefore this code cannot implement logging of exceptions, which result in no legend
            }

            return false;
        }

        /// <summary>
        /// Initializes this instance.
        /// Get the service capabilities.
        /// </summary>
        /// <returns>True if successful. False otherwise.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It is needed to determine the version")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Due to many Catch Exceptions statements which are essential.")]
        public override bool Initialize()
        {
            // Name and Address are checked before any network traffic. A failure of either is
            // thrown as ServiceException, with the missing member named in the inner exception.
            if (string.IsNullOrEmpty(this.Name))
            {
                throw new ServiceException(Resources.ErrorInvalidServerName, new ArgumentNullException("Name"));
            }

            if (string.IsNullOrEmpty(this.Address))
            {
                throw new ServiceException(Resources.ErrorInvalidServerAddress, new ArgumentNullException("Address"));
            }

            try
            {
                var serviceItems = new NameValueCollection { { Conversion.Service, Conversion.Wms }, { Conversion.Request, Conversion.GetCapabilities } };

                // An address that already contains the GetCapabilities request value, compared
                // case-insensitively, is used as it is. Otherwise the SERVICE and REQUEST
                // parameters are appended through CreateQueryString.
                var webRequest = WebRequest.Create(
                    new Uri(this.Address.Contains(Conversion.GetCapabilities, StringComparison.InvariantCultureIgnoreCase) ? this.Address : CreateQueryString(this.Address, serviceItems)));

                webRequest.Timeout = WebRequestTimeout;
                if (this.NetworkCredential != null)
                {
                    webRequest.Credentials = this.NetworkCredential;
                }

                using (var response = webRequest.GetResponse())
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        XmlReader reader = null;

                        if (responseStream != null)
                        {
                            // A DOCTYPE in the capabilities is skipped rather than processed.
                            reader = XmlReader.Create(responseStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore });
                        }

                        using (reader)
                        {
                            XmlSerializer deserializer;
                            // TryGetSerializer moves the reader forward to the capabilities root
                            // element and sets WmsVersion. A missing stream, an unsupported
                            // version value, or no root element with a version attribute all end
                            // in Error_Unknown_Schema.
                            if (reader == null || !this.TryGetSerializer(reader, out deserializer))
                            {
                                throw new ServiceException(Resources.Error_Unknown_Schema);
                            }

                            if (deserializer == null || this.WmsVersion == WmsVersion.Unknown)
                            {
                                throw new ServiceException(Resources.Error_Unknown_Schema);
                            }

                            // For versions before 1.3.0, when the reader sits on an element, only
                            // that element's subtree is handed to the deserializer. For 1.3.0 the
                            // reader is passed as it is.
                            object capabilities = deserializer.Deserialize(this.WmsVersion != WmsVersion.Version130
                                                                           && reader.NodeType == XmlNodeType.Element
                                                                                  ? reader.ReadSubtree()
                                                                                  : reader);

                            reader.Close();

                            if (capabilities != null)
                            {
                                // The metadata, layer tree and formats are copied only when
                                // deserialization produced an object.
                                this.Initialize(capabilities);

                                string token;
                                // A token from TryGetToken is kept only if no token was set
                                // beforehand, so a token set explicitly is not overwritten.
                                if (this.TryGetToken(out token) && string.IsNullOrEmpty(this.Token))
                                {
                                    this.Token = token;
                                }
                            }
                        }
                    }
                }
            }
            catch (XmlException ex)
            {
                // Each handled exception type is logged at debug level and rethrown wrapped in
                // ServiceException, so callers see one exception type. Malformed XML gets the
                // unknown-schema message; the other types keep their own message.
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(Resources.Error_Unknown_Schema, ex);
            }
            catch (UriFormatException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }
            catch (WebException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }
            catch (SecurityException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }
            catch (InvalidOperationException ex)
            {
                ServiceServer.Logger.Debug(ex.Message);
                throw new ServiceException(ex.Message, ex);
            }

            // The method returns true or throws; there is no path here that returns false.
            return true;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Get the feature info of a service at a pixel position of a map bound by a specified bounding box and with a specified resolution.
        /// </summary>
        /// <param name="serviceLayer">Layer object from a service</param>
        /// <param name="geographicBoundingBox">Bounding box</param>
        /// <param name="width">Width in pixel of the desired Map</param>
        /// <param name="height">Height in pixel of the desired Map</param>
        /// <param name="pixelX">x-coordiante of the point</param>
        /// <param name="pixelY">y-coordiante of the point</param>
        /// <param name="kind">Defifnes the response type.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>
        /// Object representing the FeatureInfo. The data type of this object depends on the
        /// requested <see cref="WebFeatureInfoKind"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Is check for Null done in CharacteristicsManger")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
            Justification =
                "The SpatialBoundingBox and ISpatialReference are required by this class, still the coupling is part of their respective classes.")]
        internal async Task<object> GetFeatureInfo(
            IServiceLayer serviceLayer,
            GeographicBoundingBox geographicBoundingBox,
            int width,
            int height,
            int pixelX,
            int pixelY,
            WebFeatureInfoKind kind,
            CancellationToken cancellationToken)
        {
            string kindString;

            // Each precondition that fails below returns null instead of throwing, so callers must
            // treat null as "no feature info".
            if (this.WmsVersion == WmsVersion.Unknown)
            {
                return null;
            }

            // The given layer is used when it is a WmsLayer. Any other IServiceLayer, or null,
            // falls back to the root layer.
            WmsLayer rootWmsLayer = serviceLayer as WmsLayer ?? this.Layer;

            // Prefers a CRS code that ends with the name of the default EPSG:4326 reference,
            // matched case-insensitively. Otherwise it takes the first code that
            // Conversion.IsValidEpsgCode accepts. If neither exists, the layer is treated as not
            // queryable.
            string srs = rootWmsLayer.CrsCodes.FirstOrDefault(c => c.EndsWith(Epsg4326SpatialReference.DefaultInstance.Name, StringComparison.InvariantCultureIgnoreCase))
                         ?? rootWmsLayer.CrsCodes.FirstOrDefault(Conversion.IsValidEpsgCode);
            if (string.IsNullOrEmpty(srs))
            {
                ServiceServer.Logger.Debug(Resources.Error_Common_NotQueryable);
                return null;
            }

            // InvertAxisOrientation is passed through to the factory along with the chosen code.
            ISpatialReference spatialReference = SpatialReferenceFactory.GetSpatialReference(srs, this.InvertAxisOrientation);

            if (spatialReference == null)
            {
                ServiceServer.Logger.Debug("No spatial reference could be created for the layer.");
                return null;
            }

            // Conversion.ToString maps the kind to the INFO_FORMAT value. An empty result means no
            // mapping exists, and null is returned.
            kindString = Conversion.ToString(kind);

            if (string.IsNullOrEmpty(kindString))
            {
                return null;
            }

            // Every flag in kind must be among those the server advertised. Example: for a server
            // with Text|Html, a request for Html passes, while a request for Xml, or for Html|Xml,
            // returns null.
            if ((this.WebFeatureInfoKind & kind) != kind)
            {
                return null;
            }

            // Builds the query template with placeholders for the box, the size and the pixel
            // position; an empty template means no queryable enabled layer exists.
            string requestFormat = WmsServer.GetFeatureInfoRequestFormat(this, rootWmsLayer, srs, kindString);

            if (string.IsNullOrEmpty(requestFormat))
            {
                ServiceServer.Logger.Debug("No feature info request could be created for the layer.");
                return null;
            }

            // Converts the geographic box into the coordinates of the chosen spatial reference; an
            // invalid result ends the call with null.
            SpatialBoundingBox bbox = spatialReference.GetBounds(geographicBoundingBox);

            if (!bbox.HasValidBoundingBox)
            {
                return null;
            }

            double minX;
            double minY;
            double maxX;
            double maxY;

            // Before 1.3.0, a geodetic box is sent with its X and Y values swapped. Example: MinX
            // 8, MinY 47, MaxX 9, MaxY 48 is sent as 47,8,48,9. Version 1.3.0 and projected boxes
            // keep the original order.
            if (this.WmsVersion != WmsVersion.Version130 && bbox.IsGeodetic)
            {
                minX = bbox.MinY;
                minY = bbox.MinX;
                maxX = bbox.MaxY;
                maxY = bbox.MaxX;
            }
            else
            {
                minX = bbox.MinX;
                minY = bbox.MinY;
                maxX = bbox.MaxX;
                maxY = bbox.MaxY;
            }

            // The template's placeholders are filled from these eight values in order. Invariant
            // culture keeps the decimal separator a period whatever the thread culture is.
            string requestString = string.Format(
                CultureInfo.InvariantCulture,
                requestFormat,
                minX,
                minY,
                maxX,
                maxY,
                width,
                height,
                pixelX,
                pixelY);

            // Calls the private overload, which returns the raw response bytes or null; the result
            // is returned typed as object.
            return await this.GetFeatureInfo(cancellationToken, requestString);
        }

        private static string GetFeatureInfoRequestFormat(object wmsServer, object wmsLayer, object crsCode, object format)
        {
            // The parameters are typed object and cast here. A server object of another type makes
            // the cast throw InvalidCastException, while null passes the cast and is caught by the
            // check below.
            var s = (WmsServer)wmsServer;

            if (s == null)
            {
                throw new ArgumentNullException("wmsServer");
            }

            if (wmsLayer == null)
            {
                throw new ArgumentNullException("wmsLayer");
            }

            // An empty CRS code or info format is rejected with NotSupportedException.
            if (string.IsNullOrEmpty((string)crsCode))
            {
                throw new NotSupportedException();
            }

            if (string.IsNullOrEmpty((string)format))
            {
                throw new NotSupportedException();
            }

            // Only queryable leaves that are not disabled are joined with commas, and the trailing
            // comma is trimmed, as in GetMapRequestFormat.
            var layers = WmsServer.GetLayerNames((WmsLayer)wmsLayer, l => l.IsQueryable)
                .Where(l => !s.DisabledLayers.Contains(l))
                .Aggregate(string.Empty, (current, innenLayer) => current + innenLayer + ",");

            if (layers.EndsWith(",", StringComparison.Ordinal))
            {
                layers = layers.Remove(layers.Length - 1);
            }

            // if no valid layers are available, return empty string
            if (layers.Length == 0)
            {
                // An empty template makes GetFeatureInfo log and return null instead of sending a
                // request with no layers.
                return string.Empty;
            }

            var queryParameters = new NameValueCollection { { Conversion.Service, Conversion.Wms } };
            queryParameters.Add(Conversion.Version, s.Version);
            queryParameters.Add(Conversion.Request, Conversion.GetFeatureInfo);
            // LAYERS and QUERY_LAYERS receive the same list.
            queryParameters.Add(Conversion.Layers, layers);
            queryParameters.Add(s.WmsVersion != WmsVersion.Version130 ? Conversion.Srs : Conversion.Crs, (string)crsCode);
            queryParameters.Add(Conversion.Format, Conversion.ImagePng);
            queryParameters.Add(Conversion.Styles, string.Empty);
            queryParameters.Add(Conversion.BoundingBox, Conversion.BoundingBoxPlaceholder);
            queryParameters.Add(Conversion.Width, Conversion.WidthPlaceholder);
            queryParameters.Add(Conversion.Height, Conversion.HeightPlaceholder);
            queryParameters.Add(Conversion.QueryLayers, layers);
            queryParameters.Add(s.WmsVersion != WmsVersion.Version130 ? Conversion.X : Conversion.I, Conversion.XPlaceholder);
            queryParameters.Add(s.WmsVersion != WmsVersion.Version130 ? Conversion.Y : Conversion.J, Conversion.YPlaceholder);
            queryParameters.Add(Conversion.InfoFormat, (string)format);

            if (!string.IsNullOrEmpty(s.Token))
            {
                queryParameters.Add(Conversion.TokenKey, s.Token);
            }

            return CreateQueryString(((WmsLayer)wmsLayer).Address, queryParameters);
        }

        private void DetermineSupportedWebFeatureInfoKind(ICollection<string> getFeatureInfoFormat)
        {
            // A null or empty list leaves the flags unchanged.
            if (getFeatureInfoFormat == null || getFeatureInfoFormat.Count == 0)
            {
                return;
            }

            // Each recognised MIME type adds its flag, and unlisted types add nothing. Contains
            // uses the collection's own comparer, which is case-insensitive for the sets built in
            // Initialize.
            if (getFeatureInfoFormat.Contains("text/plain"))
            {
                this.webFeatureInfoKind |= WebFeatureInfoKind.Text;
            }

            if (getFeatureInfoFormat.Contains("text/html"))
            {
                this.webFeatureInfoKind |= WebFeatureInfoKind.Html;
            }

            if (getFeatureInfoFormat.Contains("text/xml"))
            {
                this.webFeatureInfoKind |= WebFeatureInfoKind.Xml;
            }

            if (getFeatureInfoFormat.Contains("application/vnd.ogc.gml"))
            {
                this.webFeatureInfoKind |= WebFeatureInfoKind.Gml;
            }

            if (getFeatureInfoFormat.Contains("application/json"))
            {
                this.webFeatureInfoKind |= WebFeatureInfoKind.GeoJson;
            }
        }

        /// <summary>
        /// Asynchronous request for the FeatureInfo
        /// </summary>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <param name="requestUri">Built request URI</param>
        /// <returns>Byte array as result</returns>
        private async Task<byte[]> GetFeatureInfo(CancellationToken cancellationToken, string requestUri)
        {
            byte[] serverResponseBytes = null;

            WebRequest webRequest = WebRequest.Create(new Uri(requestUri));

            // Credentials are assigned even when NetworkCredential is null.
            webRequest.Credentials = this.NetworkCredential;

            // A cancellation requested before the try block throws to the caller instead of
            // becoming null.
            cancellationToken.ThrowIfCancellationRequested();

            // Ten seconds, the delay of the timeout source created below.
            webRequest.Timeout = 10000;

            try
            {
                // The timeout source and the caller's token are linked. When either one fires, the
                // registration calls Abort on the request, which ends the pending GetResponseAsync
                // with an exception.
                using (var timeoutSource = new CancellationTokenSource(webRequest.Timeout))
                using (var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutSource.Token))
                using (var abortRegistration = linkedSource.Token.Register(webRequest.Abort))
                using (WebResponse response = await webRequest.GetResponseAsync())
                {
                    // Once the response has arrived, the abort registration is removed, so a later
                    // timeout no longer aborts the request while the body is being read.
                    abortRegistration.Dispose();
                    // Cancellation or the timeout while waiting aborts the request; the resulting
                    // exception is then caught below and turned into a null result.
                    cancellationToken.ThrowIfCancellationRequested();

                    using (Stream serverResponseStream = response.GetResponseStream())
                    {
                        using (var ms = new MemoryStream())
                        {
                            // A null response stream gives an empty array, not null.
                            if (serverResponseStream != null)
                            {
                                serverResponseStream.CopyTo(ms);
                            }

                            serverResponseBytes = ms.ToArray();
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Web errors and every other exception give null after debug logging, so null
                // means the request failed, while an empty body gives an empty array.
                serverResponseBytes = null;
                ServiceServer.Logger.Debug(ex, Resources.Debug_WebResponseZeroBytes);
            }
            catch (Exception ex)
            {
                serverResponseBytes = null;
                ServiceServer.Logger.Debug(ex, Resources.Debug_WebResponseZeroBytes);
            }

            return serverResponseBytes;
        }

        /// <summary>
        /// Tests the capabilities object against each of the five schema types; only the type the
        /// deserializer was built for can match. Each branch copies the service title, abstract and
        /// fees and builds the layer tree. Only 1.1.0, 1.1.1 and 1.3.0 also supply GetMap and
        /// GetFeatureInfo formats.
        /// </summary>
        private void Initialize(object wmsCapabilities)
        {
            Alrinor.Sprout.Geomatics.Geospatial.Wms.V100.WMT_MS_Capabilities v100;
            Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.WMT_MS_Capabilities v107;
            Alrinor.Sprout.Geomatics.Geospatial.Wms.V110.WMT_MS_Capabilities v110;
            Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.WMT_MS_Capabilities v111;
            Alrinor.Sprout.Geomatics.Geospatial.Wms.V130.WMS_Capabilities v130;

            if ((v100 = wmsCapabilities as Alrinor.Sprout.Geomatics.Geospatial.Wms.V100.WMT_MS_Capabilities) != null)
            {
                var service = v100.Service as Alrinor.Sprout.Geomatics.Geospatial.Wms.V100.Service;
                if (service != null)
                {
                    this.Title = service.Title;
                    this.Description = service.Abstract;
                    this.FeesInformation = service.Fees;
                }

                this.Layer = WmsConversionV100.CreateWmsLayer(v100);
            }

            if ((v107 = wmsCapabilities as Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.WMT_MS_Capabilities) != null)
            {
                var service = v107.Service as Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Service;
                if (service != null)
                {
                    this.Title = service.Title;
                    this.Description = service.Abstract;
                    this.FeesInformation = service.Fees;
                }

                this.Layer = WmsConversionV107.CreateWmsLayer(v107);
            }

            if ((v110 = wmsCapabilities as Alrinor.Sprout.Geomatics.Geospatial.Wms.V110.WMT_MS_Capabilities) != null)
            {
                var service = v110.Service as Alrinor.Sprout.Geomatics.Geospatial.Wms.V110.Service;
                if (service != null)
                {
                    this.Title = service.Title;
                    this.Description = service.Abstract;
                    this.FeesInformation = service.Fees;
                }

                this.Layer = WmsConversionV110.CreateWmsLayer(v110);

                // The request section is optional; a missing Capability or Request leaves the
                // formats unchanged.
                var request3 = v110.Capability != null ? v110.Capability.Request : null;

                if (request3 != null)
                {
                    var getMap = (Alrinor.Sprout.Geomatics.Geospatial.Wms.V110.GetMap)request3.GetMap;
                    if (getMap != null && getMap.Format != null)
                    {
                        this.getMapRequestFormat = getMap.Format.ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                    }

                    var getFeatureInfo = (Alrinor.Sprout.Geomatics.Geospatial.Wms.V110.GetFeatureInfo)request3.GetFeatureInfo;
                    if (getFeatureInfo != null && getFeatureInfo.Format != null)
                    {
                        this.DetermineSupportedWebFeatureInfoKind(getFeatureInfo.Format.ToHashSet(StringComparer.InvariantCultureIgnoreCase));
                    }
                }
            }

            if ((v111 = wmsCapabilities as Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.WMT_MS_Capabilities) != null)
            {
                var service = v111.Service as Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.Service;
                if (service != null)
                {
                    this.Title = service.Title;
                    this.Description = service.Abstract;
                    this.FeesInformation = service.Fees;
                }

                this.Layer = WmsConversionV111.CreateWmsLayer(v111);

                var request4 = v111.Capability != null ? v111.Capability.Request : null;

                if (request4 != null)
                {
                    var getMap = (Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.GetMap)request4.GetMap;
                    if (getMap != null && getMap.Format != null)
                    {
                        this.getMapRequestFormat = getMap.Format.ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                    }

                    var getFeatureInfo = request4.GetFeatureInfo;
                    if (getFeatureInfo != null && getFeatureInfo.Format != null)
                    {
                        this.DetermineSupportedWebFeatureInfoKind(getFeatureInfo.Format.ToHashSet(StringComparer.InvariantCultureIgnoreCase));
                    }
                }
            }

            if ((v130 = wmsCapabilities as Alrinor.Sprout.Geomatics.Geospatial.Wms.V130.WMS_Capabilities) != null)
            {
                var service = v130.Service as Alrinor.Sprout.Geomatics.Geospatial.Wms.V130.Service;
                if (service != null)
                {
                    this.Title = service.Title;
                    this.Description = service.Abstract;
                    this.FeesInformation = service.Fees;
                }

                this.Layer = WmsConversionV130.CreateWmsLayer(v130);

                var request = v130.Capability != null ? v130.Capability.Request : null;

                if (request == null)
                {
                    // For 1.3.0, a missing request section ends the method here.
                    return;
                }

                var getMap = (Alrinor.Sprout.Geomatics.Geospatial.Wms.V130.OperationType)request.GetMap;
                if (getMap != null && getMap.Format != null)
                {
                    this.getMapRequestFormat =
                        getMap.Format.ToHashSet(
                            StringComparer.InvariantCultureIgnoreCase);
                }

                var getFeatureInfo = (Alrinor.Sprout.Geomatics.Geospatial.Wms.V130.OperationType)request.GetFeatureInfo;
                if (getFeatureInfo != null && getFeatureInfo.Format != null)
                {
                    this.DetermineSupportedWebFeatureInfoKind(getFeatureInfo.Format.ToHashSet(StringComparer.InvariantCultureIgnoreCase));
                }
            }
        }

        /// <summary>
        /// Tries to find the correct serializer for the document given through reader.
        /// </summary>
        /// <param name="reader">The XmlReader to check against.</param>
        /// <param name="serializer">The serializer being used to deserialize the document being pointed to by the reader.</param>
        /// <returns>False if the version of the document is not supported. True otherwise.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Necessary to read out properly.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Approved by Development Team. Keep at manageable level.")]
        private bool TryGetSerializer(XmlReader reader, out XmlSerializer serializer)
        {
            serializer = null;

            // Reset first so that a version found earlier does not stop the scan before it starts.
            this.WmsVersion = WmsVersion.Unknown;

            // Scans nodes until a version is set or the document ends. Only elements named like
            // either capabilities root, compared case-insensitively, and carrying attributes are
            // inspected.
            while (this.WmsVersion == WmsVersion.Unknown && reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                if (!string.Equals(reader.Name, Conversion.WmtMsCapabilities, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(reader.Name, Conversion.WmsCapabilities, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (!reader.HasAttributes)
                {
                    continue;
                }

                for (int i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);

                    if (!string.Equals(reader.Name, "version", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string versionAttr = reader.Value;
                    // The comparison is exact ordinal equality, so a version value with extra
                    // spaces or fewer digits matches no branch.
                    if (versionAttr == Conversion.Version100)
                    {
                        this.WmsVersion = WmsVersion.Version100;
                        serializer = new XmlSerializer(typeof(Alrinor.Sprout.Geomatics.Geospatial.Wms.V100.WMT_MS_Capabilities));
                        // Moves the reader from the attribute back to the root element so that the
                        // deserializer starts there.
                        reader.MoveToElement();
                    }
                    else if (versionAttr == Conversion.Version107)
                    {
                        this.WmsVersion = WmsVersion.Version107;
                        serializer = new XmlSerializer(typeof(Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.WMT_MS_Capabilities));
                        reader.MoveToElement();
                    }
                    else if (versionAttr == Conversion.Version110)
                    {
                        this.WmsVersion = WmsVersion.Version110;
                        serializer = new XmlSerializer(typeof(Alrinor.Sprout.Geomatics.Geospatial.Wms.V110.WMT_MS_Capabilities));
                        reader.MoveToElement();
                    }
                    else if (versionAttr == Conversion.Version111)
                    {
                        this.WmsVersion = WmsVersion.Version111;
                        serializer = new XmlSerializer(typeof(Alrinor.Sprout.Geomatics.Geospatial.Wms.V111.WMT_MS_Capabilities));
                        reader.MoveToElement();
                    }
                    else if (versionAttr == Conversion.Version130)
                    {
                        this.WmsVersion = WmsVersion.Version130;
                        serializer = new XmlSerializer(typeof(Alrinor.Sprout.Geomatics.Geospatial.Wms.V130.WMS_Capabilities));
                    }
                    else
                    {
                        // Any other version value ends the search with false, which Initialize
                        // reports as an unknown schema.
                        return false;
                    }
                }
            }

            // True is also returned when no root element with a version attribute was found. The
            // serializer is then null and WmsVersion is Unknown, which Initialize rejects.
            return true;
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether the root layer (read from the capabilities on first use)
        /// can be drawn in Web Mercator (EPSG:3857), the base-map tiles' system.
        /// </summary>
        public bool IsDefaultMercatorLayer
        {
            get
            {
                // The layer is loaded lazily on first access. Initialize either returns true or
                // throws ServiceException, so this getter can throw on network or schema failures
                // instead of returning false.
                if (this.Layer == null && !this.Initialize())
                {
                    return false;
                }

                // True when SupportsCode of the default EPSG:3857 reference accepts any CRS code
                // of the root layer.
                return this.Layer != null && this.Layer.CrsCodes.Any(Epsg3857SpatialReference.DefaultInstance.SupportsCode);
            }
        }
    }
}
