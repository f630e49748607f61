using Esri.ArcGISRuntime.Data;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Geomatics.Geospatial.Esri
{
    #region Using directives.

    using System.Linq;

    using global::Esri.ArcGISRuntime;
    using global::Esri.ArcGISRuntime.Geometry;
    using global::Esri.ArcGISRuntime.Http;
    using global::Esri.ArcGISRuntime.Mapping;
    using global::Esri.ArcGISRuntime.Security;

    #endregion

    /// <summary>
    /// Represents an Esri ArcGIS feature server.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Geomatics.Geospatial.Esri.ArcGISServiceServer" />
    public sealed class ArcGISFeatureServer : ArcGISServiceServer
    {
        #region Private members.

        private readonly IList<FeatureLayer> _featureLayers;

        #endregion
        #region Constructors and Destructor.

        /// <summary>
        /// Construct. Initializes a new instance of the <see cref="ArcGISFeatureServer"/> class.
        /// </summary>
        /// <param name="name">The name of the (map) service.</param>
        /// <param name="address">The base address of the service, e.g. http://localhost/arcgis/rest/services/LiveWeb/WebServicePortal/FeatureServer/2/.</param>
        /// <param name="userName">Optional credentials: the user name of an authorized user.</param>
        /// <param name="password">Optional credentials: the password of an authorized user.</param>
        public ArcGISFeatureServer(string name, string address, string userName, SecureString password) : base(name, address, userName, password)
        {
            _featureLayers = new List<FeatureLayer>();
        }

        #endregion
        #region Public Properties.

        /// <summary>
        /// Gets the optional (Esri) feature layers.
        /// </summary>
        /// <value>The optional (Esri) feature layers.</value>
        public IList<FeatureLayer> FeatureLayers => _featureLayers;

        #endregion
        #region Public Methods.

        /// <summary>
        /// Get the available features for the specified layer.
        /// </summary>
        /// <param name="featureLayer">An Esri feature layer.</param>
        /// <param name="maxNumberOfFeatures">The maximum number if returned features.</param>
        /// <param name="southWestSelectionCorner">An (optional) southwest selection corner.</param>
        /// <param name="northEastSelectionCorner">An (optional) northeast selection corner.</param>
        /// <param name="cancellationToken">A (next generation) cancellation token.</param>
        /// <returns>An enumerable collection of zero or more available features.</returns>
        public async Task<IEnumerable<global::Esri.ArcGISRuntime.Data.Feature>> GetFeatures(FeatureLayer featureLayer, int maxNumberOfFeatures, IPoint3 southWestSelectionCorner, IPoint3 northEastSelectionCorner, CancellationToken cancellationToken)
        {
            var features = default(List<global::Esri.ArcGISRuntime.Data.Feature>);

            // A layer without a feature table cannot be queried, so the call is rejected before
            // any request is made.
            if (featureLayer?.FeatureTable == null)
            {
                throw new ArgumentNullException(nameof(maxNumberOfFeatures));
            }

            // The capacity comes from maxNumberOfFeatures. A negative value throws here, outside
            // the try block, so the caller sees it.
            features = new List<global::Esri.ArcGISRuntime.Data.Feature>(maxNumberOfFeatures);

            try
            {
                // This fallback page size is used when the table is not an ArcGISFeatureTable or
                // reports no layer info.
                var maxRecordCount = 1000;

                if (featureLayer.FeatureTable is ArcGISFeatureTable featureTable)
                {
                    if ((featureTable.LayerInfo != null) && (featureTable.LayerInfo.MaxRecordCount < int.MaxValue))
                    {
                        // The narrowing cast only happens after the value is checked against
                        // int.MaxValue, so it cannot overflow.
                        maxRecordCount = (int) featureTable.LayerInfo.MaxRecordCount;
                    }
                }

                // The where clause "1 = 1" matches every row. The spatial filter defaults to the
                // whole table extent.
                var queryParameters = new QueryParameters
                {
                    WhereClause = "1 = 1",
                    OutSpatialReference = SpatialReferences.Wgs84,
                    ReturnGeometry = true,
                    Geometry = featureLayer.FeatureTable.Extent
                };

                // The cap is only set when it is below the server page limit. Otherwise the
                // server's own page size applies to the first request.
                if (maxNumberOfFeatures < maxRecordCount)
                {
                    queryParameters.MaxFeatures = maxNumberOfFeatures;
                }

                // The table extent is replaced only when both corners carry X and Y. A single
                // corner is ignored.
                if (ShapeUtils.HasXY(southWestSelectionCorner) && ShapeUtils.HasXY(northEastSelectionCorner))
                {
                    // The envelope takes each corner's Y as longitude and X as latitude, in
                    // degrees, in WGS84.
                    queryParameters.Geometry = new Envelope(southWestSelectionCorner.GetY().ToLongitudeInUnit(AngularUnit.DecimalDegrees), southWestSelectionCorner.GetX().ToLatitudeInUnit(AngularUnit.DecimalDegrees),
                        northEastSelectionCorner.GetY().ToLongitudeInUnit(AngularUnit.DecimalDegrees), northEastSelectionCorner.GetX().ToLatitudeInUnit(AngularUnit.DecimalDegrees), SpatialReferences.Wgs84);
                }

                while (true)
                {
                    FeatureQueryResult queryFeatureResult;

                    // Service tables are queried with all fields loaded. Other tables use the
                    // plain query and return whatever fields they provide.
                    if (featureLayer.FeatureTable is ServiceFeatureTable serviceFeatureTable)
                    {
                        // When the feature table is a service feature table, load all fields of the features.
                        queryFeatureResult = await serviceFeatureTable.QueryFeaturesAsync(queryParameters, QueryFeatureFields.LoadAll, cancellationToken);
                    }
                    else
                    {
                        queryFeatureResult = await featureLayer.FeatureTable.QueryFeaturesAsync(queryParameters, cancellationToken);
                    }

                    if (queryFeatureResult == null)
                    {
                        break;
                    }

                    features.AddRange(queryFeatureResult);

                    // Paging stops when a page added nothing (the count still equals the offset it
                    // was requested from) or when the requested maximum is reached. A full last
                    // page can push the total past maxNumberOfFeatures, and no trimming is done.
                    if ((features.Count == queryParameters.ResultOffset) || (features.Count >= maxNumberOfFeatures))
                    {
                        break;
                    }

                    // Get the next page in query and loop back around
                    queryParameters.ResultOffset = features.Count;
                    // The next page asks for as many rows as the last page returned, capped at the
                    // server's record limit. For example, if the last page returned 1000 rows and
                    // the limit is 2000, the next page asks for 1000. If the last page returned
                    // 300, the next page asks for 300.
                    queryParameters.MaxFeatures = System.Math.Min(queryFeatureResult.Count(), maxRecordCount);
                }
            }
            catch (Exception exception)
            {
                // Any query failure is logged and swallowed, so the caller gets the features
                // gathered so far, possibly none.
                Logger.Debug(exception.Message);
            }

            return features;
        }

        #endregion
        #region Callbacks.

        /// <summary>
        /// Initialize the feature server.
        /// </summary>
        /// <returns><code>true</code> if the feature server is initialized, <code>false</code> if otherwise.</returns>
        /// <exception cref="ServiceException">Thrown if the name or address is not specified or the authentication failed.</exception>
        public override bool Initialize()
        {
            // Synchronous initialization is not offered; use InitializeAsync.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Initialize the feature server.
        /// </summary>
        /// <returns><code>true</code> if the feature server is initialized, <code>false</code> if otherwise.</returns>
        /// <exception cref="ServiceException">Thrown if the name or address is not specified or the authentication failed.</exception>
        public async Task<bool> InitializeAsync()
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ServiceException(Properties.Resources.ExceptionInvalidName, new ArgumentNullException(Name));
            }

            if (string.IsNullOrEmpty(Address))
            {
                throw new ServiceException(Properties.Resources.ExceptionInvalidAddress, new ArgumentNullException(Address));
            }

            try
            {
                return await InitializeFeatureLayers();
            }
            catch(Exception exception)
            {
                Logger.Debug(exception.Message);

                // Runtime, web, security and invalid-operation failures surface as
                // ServiceException. Every other failure is reported only as a false result.
                if ((exception is ArcGISException) || (exception is ArcGISWebException) || (exception is SecurityException) || (exception is InvalidOperationException))
                {
                    throw new ServiceException(exception.Message, exception);
                }

                return false;
            }
        }


        /// <summary>
        /// Initialize the feature layers.
        /// </summary>
        /// <returns><code>true</code> if the feature layers are initialized, <code>false</code> if otherwise.</returns>
        private async Task<bool> InitializeFeatureLayers()
        {
            // Clearing first keeps repeated initialization from adding the same layers twice.
            FeatureLayers.Clear();

            var credential = default(Credential);

            if (NetworkCredential != null)
            {
                // When a user name is present, a fresh credential is generated. A token
                // credential's token is kept in Token for later use.
                credential = await AuthenticationManager.Current.GenerateCredentialAsync(new Uri(Address), NetworkCredential.UserName, NetworkCredential.Password);

                if (credential is ArcGISTokenCredential tokenCredential)
                {
                    Token = tokenCredential.Token;
                }
            }

            // With no generated credential, an existing Token is wrapped in a token credential
            // bound to the service address.
            if ((credential == null) && !string.IsNullOrEmpty(Token))
            {
                // Set the standard token for ArcGIS Server 10.1 and lower.
                var arcGisTokenCredential = new ArcGISTokenCredential();
                arcGisTokenCredential.Token = Token;
                arcGisTokenCredential.ServiceUri = new Uri(Address);
                credential = arcGisTokenCredential;
            }

            if (credential != null)
            {
                // Registering the credential lets runtime requests to this address authenticate
                // without passing it each time.
                AuthenticationManager.Current.AddCredential(credential);
            }

            var updatedAddress = Address;
            // A trailing slash is required because layer ids are appended directly. For example,
            // ".../FeatureServer" becomes ".../FeatureServer/", and layer id 2 then gives
            // ".../FeatureServer/2".
            var requestUri = updatedAddress + (updatedAddress.EndsWith(@"/") ? string.Empty : @"/");
            var layerAddresses = new List<Uri>();

            try
            {
                layerAddresses.AddRange(await GetAvailableLayers(requestUri, credential));
            }
            catch(ArcGISRuntimeException exception)
            {
                // Error code 7003 is only logged, and the address is then tried as a single layer
                // below. All other runtime errors propagate.
                if (exception.ErrorCode == 7003)
                {
                    Logger.Debug(exception.Message);
                }
                else
                {
                    throw;
                }
            }

            // When no layer list is found, the address itself is treated as one layer.
            if (layerAddresses.Count == 0)
            {
                // The address itself is a layer.
                layerAddresses.Add(new Uri(requestUri));
            }

            foreach (var layerAddress in layerAddresses)
            {
                try
                {
                    var serviceFeatureTable = new ServiceFeatureTable(layerAddress)
                    {
                        Credential = credential
                    };
                    var featureLayer = new FeatureLayer(serviceFeatureTable);
                    // Loading must finish before Name is read, since the name comes from the
                    // service metadata.
                    await featureLayer.LoadAsync();

                    // Only layers that loaded with a name are kept. A layer that fails to load is
                    // skipped without stopping the others.
                    if (!string.IsNullOrEmpty(featureLayer.Name))
                    {
                        FeatureLayers.Add(featureLayer);
                    }
                }
                catch(Exception)
                {
                    // Execution continues.
                }
            }

            // Initialization counts as successful only if at least one layer was loaded.
            return FeatureLayers.Count > 0;
        }

        /// <summary>
        /// Gets a read-only collection of available layers from the specified directory. The credentials will be used if the directory is on a remote server that requires authentication.
        /// </summary>
        /// <param name="requestUri">A request Uri, hould be the root map service URL with the REST API format, i.e. http://myservices/ArcGIS/rest/services/MapServiceName/MapServer.</param>
        /// <param name="credential">Credential for accessing a secured resource.</param>
        /// <returns>A (new) read-only collection holding the available geodatabases.</returns>
        private static async Task<IReadOnlyCollection<Uri>> GetAvailableLayers(string requestUri, Credential credential)
        {
            var availableLayers = new List<Uri>();

            using (var arcGisHttpClientHandler = new ArcGISHttpClientHandler
            {
                ArcGISCredential = credential
            })
            {
                using (var httpClient = new System.Net.Http.HttpClient(arcGisHttpClientHandler))
                {
                    // The "f=json" query asks the REST endpoint for a JSON description instead of
                    // HTML.
                    using (var httpResponseMessage = await httpClient.GetAsync(requestUri + @"?f=json"))
                    {
                        if (httpResponseMessage?.Content != null)
                        {
                            var contentText = await httpResponseMessage.Content.ReadAsStringAsync();

                            if (!string.IsNullOrEmpty(contentText))
                            {
                                // Anything other than a JSON object, or an object without a
                                // "layers" array, yields an empty list.
                                if (JsonConvert.DeserializeObject(contentText) is JObject json)
                                {
                                    if (json.Count > 0)
                                    {
                                        if (json.TryGetValue(@"layers", StringComparison.InvariantCultureIgnoreCase, out var layers))
                                        {
                                            foreach (var jObject in layers.Children().OfType<JObject>())
                                            {
                                                if (jObject.TryGetValue(@"id", StringComparison.InvariantCultureIgnoreCase, out var id))
                                                {
                                                    // Each layer entry with an id becomes the directory
                                                    // address plus that id. Entries without an id are
                                                    // ignored.
                                                    availableLayers.Add(new Uri(requestUri + id));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return availableLayers;
        }

        #endregion
    }
}
