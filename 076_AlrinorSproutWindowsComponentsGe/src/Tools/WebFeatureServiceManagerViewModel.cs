using System;
using AuthenticationManager = Esri.ArcGISRuntime.Security.AuthenticationManager;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using LogManager = NLog.LogManager;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Esri.ArcGISRuntime.Portal;
using Esri.ArcGISRuntime.Security;
using Alrinor.Sprout.Windows.Components.Geospatial.Tools;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Windows.Controls.Telerik;
using NLog;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.CoordinateSystems;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools {
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    using System;

    /// <summary>
    ///   Encapsulates the display and control of a <see cref="LocalizableView"/> component capable of searching and downloading spatial data.
    /// </summary>
    public sealed class WebFeatureServiceManagerViewModel : global::Caliburn.Micro.Screen, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
                                                            IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs> {

        /// <summary>
        ///   Default position for the map.
        /// </summary>
        private static readonly IPosition DefaultPosition = new Position {
            CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
            Dimension = DimensionKind.XYZ,
            X = 47.408734.ToLatitude(AngularUnit.Degree),
            Y = 9.617671.ToLongitude(AngularUnit.Degree),
            Z = 0d
        };

        /// <summary>
        ///   Document context manager instance.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() =>
                                                                                                                          ServiceProvider.Current.
                                                                                                                                          GetExport<
                                                                                                                                              IDocumentContextManager>().
                                                                                                                                          Value);

        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///   Governor of the service settings.
        /// </summary>
        private readonly ISettingGovernor<ServiceSettings> serviceSettingsGovernor;

        /// <summary>
        ///   Document context.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        ///   Copyright property value for the selected service server.
        /// </summary>
        private string copyright;

        /// <summary>
        /// Last location of the mouse cursor over the map.
        /// </summary>
        private IPosition currentLocation;

        /// <summary>
        ///   Map servers of the predefined services, keyed by their lower case name.
        /// </summary>
        private Dictionary<String, Pair<IGeospatialServiceSettings, GenericMapServer>> genericMapServers;

        /// <summary>
        ///   Whether or not the map services are loading.
        /// </summary>
        private bool isLoadingMapServices = true;

        /// <summary>
        ///   Last seen mouse position on the map.
        /// </summary>
        private IPosition mapMouseLocation;

        /// <summary>
        ///   Unit used in the scale.
        /// </summary>
        private Telerik.Windows.Controls.Map.DistanceUnit mapScaleUnit;

        /// <summary>
        ///   Maximum number of features to download.
        /// </summary>
        private int maxNumberOfFeatures = 10000;

        /// <summary>
        ///   The selected map service.
        /// </summary>
        private MapServiceViewModel selectedMapService;

        /// <summary>
        ///   Map server used as the basis for the map.
        /// </summary>
        private GenericMapServer serviceServer;

        /// <summary>
        ///   Whether or not the street map should be used as a basis for the map.
        /// </summary>
        private bool toggleServiceProvider = true;

        /// <summary>
        ///   The zoom level of the map.
        /// </summary>
        private int zoomLevel;

        /// <summary>
        /// Initializes the WebFeatureServiceManager object.
        /// </summary>
        public WebFeatureServiceManagerViewModel(IDocumentContext documentContext) {

            this.DisplayName = Resources.WebFeatureServiceManager_DisplayName;

            // The context is required here even though the project handlers may later set it to
            // null. Members tolerate a null context through null-conditional access.
            this.DocumentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));

            this.serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();

            this.InitializeCurrentLocation();
            // True selects the street map. This must run after the settings governor is assigned
            // because it reads the services from it.
            this.InitializeServiceServer(true);

            this.DownloadCommand = new DelegateCommand(this.Download, this.CanDownload);
        }

        /// <summary>
        ///   Gets the copyright notice of the selected service server.
        /// </summary>
        public string Copyright {
            get { return this.copyright; }
            private set {
                this.copyright = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IPosition"/> indicating the center of the map.
        /// </summary>
        public IPosition CurrentLocation {
            get { return this.currentLocation; }
            set {
                this.currentLocation = value;
                this.NotifyOfPropertyChange(nameof(CurrentLocation));
            }
        }

        /// <summary>
        ///   Gets or sets the document context associated with this view model.
        /// </summary>
        public IDocumentContext DocumentContext {
            get { return this.documentContext; }
            private set {
                this.documentContext = value;
            }
        }

        /// <summary>
        ///   Gets a command instance for downloading elements.
        /// </summary>
        public DelegateCommand DownloadCommand { get; }

        /// <summary>
        ///   Gets or sets a list of items that has been found based on the criteria in the search panel and may eventually be added (downloaded) to
        ///   the list of features managed by this tool.
        /// </summary>
        public BindableCollection<DownloadItemBaseViewModel> DownloadItemViewModels { get; } = new BindableCollection<DownloadItemBaseViewModel> { IsLazy = false, IsDeferred = false };

        /// <summary>
        ///   Gets the value indicating whether this <see cref="WebFeatureServiceManagerViewModel"/> holds any download items.
        /// </summary>
        public bool HasDownloadItemViewModels {
            get { return this.DownloadItemViewModels.Count > 0; }
        }

        /// <summary>
        ///   Gets or sets whether or not the map item source is loading.
        /// </summary>
        public bool IsLoadingMapServices {
            get { return this.isLoadingMapServices; }
            set {

                if (this.isLoadingMapServices == value) {
                    return;
                }

                this.isLoadingMapServices = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the value indicating the last seen mouse position on the map.
        /// </summary>
        public IPosition MapMouseLocation {
            get { return this.mapMouseLocation; }
            set {
                if (Equals(this.mapMouseLocation, value)) {
                    return;
                }

                this.mapMouseLocation = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Unit used in the scale.
        /// </summary>
        public Telerik.Windows.Controls.Map.DistanceUnit MapScaleUnit {
            get { return this.mapScaleUnit; }
            set {
                if (this.mapScaleUnit == value) {
                    return;
                }

                this.mapScaleUnit = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        ///   Gets the collection of <see cref="MapServiceViewModel"/> encapsulating all connection to <see cref="WebFeatureServiceViewModel"/>s.
        /// </summary>
        public BindableCollection<MapServiceViewModel> MapServices { get; } = new BindableCollection<MapServiceViewModel> { IsLazy = false, IsDeferred = false };

        /// <summary>
        /// Gets or sets the maximum number of features to be downloaded.
        /// </summary>
        public int MaxNumberOfFeatures {
            get { return this.maxNumberOfFeatures; }
            set {
                this.maxNumberOfFeatures = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets or sets the service that is the source for the current map (i.e. if ToggleServiceProvider = true, 
        /// it is the setting of the ArcGisServiceServer)
        /// </summary>
        public MapServiceViewModel SelectedMapService {
            get { return this.selectedMapService; }
            set {
                if (this.selectedMapService == value) {
                    return;
                }

                // The previous service is deactivated before the new one is activated, so at most
                // one service is active at any time.
                if (this.selectedMapService != null) {
                    this.selectedMapService.Deactivate();
                }

                this.selectedMapService = value;

                if (this.selectedMapService != null) {
                    this.selectedMapService.Activate();

                    if (!String.IsNullOrEmpty(this.selectedMapService.ServiceUri)) {
                        // Connecting runs on a thread-pool task so that a slow server does not
                        // block the UI. A service with an empty URI is activated but never
                        // connected.
                        Task.Factory.StartNew(this.Connect);
                    }
                }

                // Download items belong to the previously selected service, so they are discarded
                // whenever the selection changes, including when it changes to null.
                this.DownloadItemViewModels.Clear();

                this.NotifyOfPropertyChange();
                this.NotifyOfPropertyChange(nameof(HasDownloadItemViewModels));
            }
        }

        /// <summary>
        ///   Gets the map server used as the basis for the map.
        /// </summary>
        public GenericMapServer ServiceServer {
            get { return this.serviceServer; }
            private set {
                this.serviceServer = value;
            }
        }

        /// <summary>
        ///   Gets or sets whether or not the street map or embedded tile server should be used as a basis for the map.
        /// </summary>
        public bool ToggleServiceProvider {
            get { return this.toggleServiceProvider; }
            set {
                if (this.toggleServiceProvider == value) {
                    return;
                }

                this.toggleServiceProvider = value;

                this.InitializeServiceServer(value);

                this.NotifyOfPropertyChange();
                this.NotifyOfPropertyChange(nameof(ServiceServer));
                this.NotifyOfPropertyChange(nameof(Copyright));
            }
        }

        /// <summary>
        /// Gets the unit settings of the currently activated document context.
        /// </summary>
        public UnitSettings UnitSettings {
            get { return this.DocumentContext?.UnitSettings.Current ?? new UnitSettings(); }
        }

        /// <summary>
        /// Gets or sets the zoom level of the map.
        /// </summary>
        public int ZoomLevel {
            get { return this.zoomLevel; }
            set {
                this.zoomLevel = value;
                this.NotifyOfPropertyChange(nameof(ZoomLevel));
            }
        }

        /// <summary>
        ///   Determines whether or not the specified object can be downloaded.
        /// </summary>
        /// <param name="obj">The object to download.</param>
        /// <returns>true if the specified object can perform the download; otherwise, false.</returns>
        public bool CanDownload(object obj) {

            // Only selection-area features that carry a web feature view model can be downloaded.
            // Any other argument, including null, disables the command.
            var item = obj as SelectionAreaWfsFeatureConverter.SelectionAreaWfsFeature;

            return item?.WebFeatureViewModel != null;
        }

        /// <summary>
        ///   Downloads the item as specified in the <paramref name="obj"/> parameter.
        /// </summary>
        /// <param name="obj">The object to download.</param>
        public async void Download(object obj) {

            var item = obj as SelectionAreaWfsFeatureConverter.SelectionAreaWfsFeature;

            // The selection corners and the MaxNumberOfFeatures limit are read at the moment of
            // the click. Changing the limit later does not affect a download already started.
            var downloadItemViewModel =
                item?.WebFeatureViewModel?.GetDownloadItem(this.DocumentContext, item.SelectionSouthWest, item.SelectionNorthEast, this.MaxNumberOfFeatures) as
                    DownloadItemBaseViewModel;

            // Item is null if the WFS server is unavailable.
            if (downloadItemViewModel != null) {

                this.DownloadItemViewModels.Add(downloadItemViewModel);
                this.NotifyOfPropertyChange(nameof(HasDownloadItemViewModels));

                // This token source is never cancelled, so the download runs until it completes.
                var cts = new System.Threading.CancellationTokenSource();

                await downloadItemViewModel.DownloadAsync(cts.Token);
            }

            // Telemetry is recorded even when no download item was produced, for example when the
            // WFS server was unavailable.
            var telemetryClient = TelemetryClient.Instance;

            var properties = new Dictionary<string, string>
            {
                {"view", "GeoSpatialTools"},
#pragma warning disable CS0618 // Type or member is obsolete
                {"serviceName", this.selectedMapService?.Name},
#pragma warning restore CS0618 // Type or member is obsolete
                {"serviceKind", this.selectedMapService?.ServiceKind}
            };

            const String featureName = "DownloadWfsDataCommand";
            const String property = "Command";

            telemetryClient.TrackFeature(featureName, property, properties, null);
        }

        #region Private Methods

        /// <summary>
        /// Connects the selected map service.
        /// </summary>
        /// <returns>true if the connection was successful, otherwise false.</returns>
        private bool Connect() {
            return this.selectedMapService.Connect(false);
        }

        /// <summary>
        ///   Starts reloading the map services in the background.
        /// </summary>
        private void UpdateMapServices() {
            this.IsLoadingMapServices = true;

            Task.Run(() => this.SearchServicesOnPortalURLs()).ContinueWith(t => {
                Logger.Error(t.Exception, "Loading map services failed.");
                this.IsLoadingMapServices = false;
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Retrieves the configured map services and the services of the online portal accounts as specified in the currently activated service settings.
        /// </summary>
        /// <returns>The task that is handling the retrieval of map services.</returns>
        private async Task SearchServicesOnPortalURLs() {

            var serviceSettings = this.serviceSettingsGovernor?.Current;
            var geospatialServices = serviceSettings?.GeospatialServices;
            var arcGisOnlineSettings = this.serviceSettingsGovernor?.Current?.ArcGISOnline;

            // With neither configured services nor online settings, the method returns here and
            // IsLoadingMapServices stays true.
            if (geospatialServices == null && arcGisOnlineSettings == null) {
                return;
            }

            // The appender is disposed before the selection below, so MapServices already holds
            // the final sorted list when the name lookup runs.
            using (var bca = new BindableCollectionAppender<MapServiceViewModel>(this.MapServices)) {
                bca.Clear();

                var mapServicesTempList = new List<MapServiceViewModel>();

                if (geospatialServices != null) {

                    var configuredServices = geospatialServices.Where(s => !ServiceManager.Instance.IsPredefinedService(s) && !String.IsNullOrEmpty(s.Url))
                                                               .OrderBy(s => s.Name, NaturalStringComparer.DefaultInstance);

                    foreach (var service in configuredServices) {
                        if (String.Equals(service.ServiceKind, Key.Values.WFS)) {
                            mapServicesTempList.Add(new WfsMapServiceViewModel(service, this.serviceSettingsGovernor));
                        } else if (String.Equals(service.ServiceKind, Key.Values.WMS)) {
                            mapServicesTempList.Add(new ArcGISFeatureServiceViewModel(service, this.serviceSettingsGovernor));
                        }
                    }
                }

                if (arcGisOnlineSettings != null) {
                    // Authorization runs before the credentials are read, so any token it adds to
                    // the AuthenticationManager is included in the search below.
                    await ArcGISPortalAuthorization.AuthorizeAndUpdateSettings(arcGisOnlineSettings, this.serviceSettingsGovernor);
                }

                var credentials = AuthenticationManager.Current.Credentials.ToList();

                if (credentials.Count > 0) {

                    var query = (String)Resources.DefaultSatelliteMapServicesSearchQuery;

                    var portal = await ArcGISPortal.CreateAsync();

                    // Search online credentials that can be refreshed.
                    var agolCredentials = credentials.OfType<TokenCredential>().Where(tc => !String.IsNullOrEmpty(tc.UserName));

                    // Look at each of the credentials and find all items on that account.
                    foreach (var credential in agolCredentials) {
                        var user = await PortalUser.CreateAsync(portal, credential.UserName);

                        // A single item can be associated with multiple users or groups 
                        // so we check for duplicates when we add them to our list of items.
                        var portalItems = new HashSet<PortalItem>(new GenericComparer<PortalItem>((first, second) => first.ItemId == second.ItemId,
                                                                                                  p => p.ItemId.GetHashCode()));

                        await AddPortalItems(user, "group:" + user.FavoritesGroupId + " AND " + query, portalItems);
                        await AddPortalItems(user, "orgid:" + user.OrganizationId + " AND " + query, portalItems);

                        // Convert portal items into view models.
                        mapServicesTempList.AddRange(portalItems.Where(p => p.ServiceUrl != null && p.ServiceUrl.IsAbsoluteUri).Select((portalItem) => new ArcGISFeatureServiceViewModel(portalItem)));
                    }
                }

                bca.AddRange(mapServicesTempList.OrderBy(s => s.Name, NaturalStringComparer.DefaultInstance));
            }

            // Keep the previous selection if it is still available, otherwise select the first result.
            var currentSelection = this.selectedMapService;

            // The old selection is matched by name because the previous view model instances were
            // cleared from MapServices and recreated. For example, a selected "Roads" that still
            // exists after reloading is reselected as the new instance. If it has disappeared, the
            // first service is selected, and if the list is empty the selection becomes null.
            this.SelectedMapService = currentSelection == null
                                          ? this.MapServices.FirstOrDefault()
                                          : this.MapServices.FirstOrDefault(s => String.Equals(s.Name, currentSelection.Name)) ?? this.MapServices.FirstOrDefault();
            // This runs after the selection change, so the loading flag only clears once the new
            // selection has started its own connect.
            this.IsLoadingMapServices = false;
            this.Refresh();
        }

        /// <summary>
        /// Adds every page of results for the query to the set. Paging stops when a page comes back
        /// empty or when there is no next page.
        /// </summary>
        private static async Task AddPortalItems(PortalUser portalUser, string query, ISet<PortalItem> portalItems) {

            var parameters = new PortalQueryParameters(query);
            // Results are sorted by type on the portal side. The final order of the list comes
            // from the name sort applied when the list is added.
            parameters.SortField = "type";

            do {

                var set = await portalUser.Portal.FindItemsAsync(parameters);

                var items = set.Results.ToList();

                if (items.Count == 0) {
                    break;
                }

                // Add items to master list
                portalItems.AddRange(items);

                // Point to next page (if exists)
                parameters = set.NextQueryParameters;

            } while (parameters != null);
        }

        /// <summary>
        ///   Initializes the map servers of the predefined services and selects the street map or satellite image server
        ///   as the basis for the map.
        /// </summary>
        private void InitializeServiceServer(bool useStreetMap) {

            // The predefined servers are built once and then reused for every later toggle. If no
            // services or no predefined WFS services are configured, the dictionary stays null,
            // every call returns early, and the next call tries to build it again.
            if (this.genericMapServers == null) {

                var services = this.serviceSettingsGovernor.Current.GeospatialServices;

                if (services == null) {
                    Logger.Info(Properties.Resources.ServiceUnavailable_Message);
                    return;
                }

                // Get the homegrown predefined services. We don't need to use these, but they serve as a fall-back.
                var predefinedServices = services.Where(s => ServiceManager.Instance.IsPredefinedService(s)).ToList();

                if (!predefinedServices.Any()) {
                    Logger.Info(Properties.Resources.ServiceUnavailable_Message);
                    return;
                }

                var wfsServices = predefinedServices.Where(s => String.Equals(s.ServiceKind, Key.Values.WFS));

                foreach (var service in wfsServices) {

                    if (this.genericMapServers == null) {
                        this.genericMapServers = new Dictionary<String, Pair<IGeospatialServiceSettings, GenericMapServer>>();
                    }

                    // The password is decrypted into a NetworkCredential only so that its
                    // SecurePassword form can be passed to the map server.
                    var networkCredential = new NetworkCredential(service.Username, Alrinor.Sprout.Geomatics.Geospatial.ServiceServer.DecryptPassword(service.EncryptedPassword));

                    // Dictionary.Add throws if two predefined WFS services share a name that
                    // differs only in case, because the keys are lower-cased.
                    this.genericMapServers.Add(service.Name.ToLower(), new Pair<IGeospatialServiceSettings, GenericMapServer>(service,
                                                                                                                             new GenericMapServer(service.Name, service.Url,
                                                                                                                                            networkCredential.UserName,
                                                                                                                                            networkCredential.SecurePassword)));
                }

                // This is reached when predefined services exist but none of them is a WFS
                // service. In that case no base map can be selected.
                if (this.genericMapServers == null) {
                    Logger.Info(Properties.Resources.ServiceUnavailable_Message);
                    return;
                }
            }

            Pair<IGeospatialServiceSettings, GenericMapServer> arcGisMapServer;

            if (this.genericMapServers.TryGetValue(useStreetMap ? "streetmap" : "satelliteimage", out arcGisMapServer)) {
                this.Copyright = arcGisMapServer.First.Copyright;
                this.ServiceServer = arcGisMapServer.Second;
            } else {
                this.Copyright = null;
                this.ServiceServer = null;
            }
        }


        /// <summary>
        ///   Initializes the <see cref="CurrentLocation"/> and <see cref="ZoomLevel"/> of the <see cref="WebFeatureServiceManagerViewModel"/>
        ///   from the points of the currently activated project.
        /// </summary>
        private void InitializeCurrentLocation() {
            // Zoom level 3 is the overview used when there is no project. A position found from
            // the project zooms in to 15.
            this.ZoomLevel = 3;

            var position = this.GetInitialPosition();

            if (position != null) {
                this.CurrentLocation = position;
                this.ZoomLevel = 15;
            }
        }

        /// <summary>
        /// Returns null only when there is no open project perspective. An open project whose
        /// points yield no WGS84 position falls back to DefaultPosition.
        /// </summary>
        private IPosition GetInitialPosition() {

            var perspective = this.DocumentContext?.Perspective;

            // Is there a current, valid project perspective?
            if (perspective == null || perspective.IsDisposed || !(perspective is ProjectPerspective)) {
                return null;
            }

            // There's no guarantee that we're going to find an IPosition, however.
            foreach (var point in this.DocumentContext.QueryCache.TechnicalPoints) {
                // The first point that yields an ellipsoidal WGS84 position wins. Cartesian WGS84
                // positions are converted on a copy so the stored point is left unchanged.
                if (point.Position.IsWGS84()) {
                    if (point.Position.IsEllipsoidal()) {
                        return point.Position;
                    }

                    // Try to create an ellipsoidal position.
                    var position = new Position(point.Position);

                    if (position.ConvertWGS84CartesianToEllipsoidal()) {
                        return position;
                    }
                }

                // Last resort, extract from extended position.
                var extendedPosition = new ExtendedPosition(point, this.DocumentContext.Perspective);

                if (extendedPosition.WGS84EllipsoidalPosition != null) {
                    return extendedPosition.WGS84EllipsoidalPosition;
                }
            }

            return DefaultPosition;
        }

        #region IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>> Members

        /// <summary>
        ///   Handles the settings changed event when service settings during runtime is updated & reinitializes the map services.
        /// </summary>
        /// <param name="sender">source of the call.</param>
        /// <param name="message">event argument containg the settigns changed information.</param>
        void IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>.Listen(object sender, ISettingsChangedEventArgs<ServiceSettings> message) {

            // Services are reloaded when none were configured before, or when the number of
            // services changes. An edit that keeps the count the same, such as renaming a service
            // or changing its URL, does not trigger a reload.
            if (message.OldSettings.GeospatialServices.Count == 0 || message.NewSettings.GeospatialServices.Count != message.OldSettings.GeospatialServices.Count) {
                this.UpdateMapServices();
            }
        }

        #endregion

        #region IWeakEventListener<ProjectDeactivatingEventArgs> Members

        /// <summary>
        ///   Handles the change in the project state.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="message">The event arguments.</param>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message) {

            // Once the context is cleared, GetInitialPosition returns null, so only the zoom
            // resets to 3 and the map keeps its last centre.
            this.DocumentContext = null;
            this.InitializeCurrentLocation();
            this.Refresh();
        }

        #endregion

        #region IWeakEventListener<ProjectPostActivatedEventArgs> Members

        /// <summary>
        ///   Handles the change in the project state.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="message">The event arguments.</param>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message) {
            // The context is taken from the newly activated project, not from the one captured at
            // construction.
            this.DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);

            this.InitializeCurrentLocation();
            this.Refresh();
        }

        #endregion

        #endregion

        #region Screen Members

        /// <summary>
        ///   Called when activating.
        /// </summary>
        protected override void OnActivate() {
            base.OnActivate();

            // Start listening for service settings changes.
            this.serviceSettingsGovernor?.EventAggregator.Subscribe(this);

            // Listen for session project events again, as a close releases them.
            SessionManager.Instance.ActiveSession?.EventAggregator.Subscribe(this);

            // The context is refreshed when it has no perspective or its perspective was disposed
            // while the screen was inactive. The location is only initialised if none exists yet,
            // so a user's pan is kept.
            if (this.DocumentContext?.Perspective == null || this.DocumentContext.Perspective.IsDisposed) {
                var currentDocumentContext = DocumentContextManager.Value.GetProjectDocumentContext();

                // Query current project.
                this.DocumentContext = currentDocumentContext;

                if (this.CurrentLocation == null) {
                    this.InitializeCurrentLocation();
                }
            }

            // On first activation, or after a close cleared the list, the services are loaded in
            // the background and the selection is made once loading ends. That is why the method
            // returns here.
            if (this.MapServices.Count == 0) {
                this.UpdateMapServices();
                return;
            }

            // This reapplies the current selection, or picks the first service if there is none.
            this.SelectedMapService = this.selectedMapService ?? this.MapServices.FirstOrDefault();

            this.Refresh();
        }

        /// <summary>
        ///   Called when deactivating.
        /// </summary>
        /// <param name="close">Inidicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close) {

            // Unsubscribing only on close keeps the event handlers active while the screen is
            // merely hidden.
            if (close) {
                var activeSession = SessionManager.Instance.ActiveSession;

                if (activeSession != null) {
                    activeSession.EventAggregator.Unsubscribe(this);
                }

                this.serviceSettingsGovernor?.EventAggregator.Unsubscribe(this);

                // Clearing the services makes the next activation reload them.
                this.MapServices.Clear();
                this.DownloadItemViewModels.Clear();
                // Resetting the location lets a reopened screen recentre on the current project.
                this.CurrentLocation = null;
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        ///   Called when initializing.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();

            var activeSession = SessionManager.Instance.ActiveSession;

            if (activeSession != null) {
                // Session events deliver the project activation and deactivation messages handled
                // above. The subscription is made at initialisation, renewed on activation and released on close.
                activeSession.EventAggregator.Subscribe(this);
            }
        }

        #endregion
    }
}
