namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;

    /// <summary>
    /// Represents the view model of a <see cref="MapServicesControl"/> view.
    /// </summary>
    public sealed class MapServicesViewModel : ServiceItem, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>
    {
        #region Fields
        /// <summary>
        /// Gets the operational settings.
        /// </summary>
        private readonly ISettingGovernor<ServiceSettings> settingGovernor;

        /// <summary>
        /// The delete <see cref="DelegateCommand"/>.
        /// </summary>
        private ICommand deleteCommand;

        /// <summary>
        /// The edit <see cref="DelegateCommand"/>.
        /// </summary>
        private ICommand editCommand;

        /// <summary>
        /// The geospatial service settings.
        /// </summary>
        private List<IGeospatialServiceSettings> geospatialServicesSettings;

        /// <summary>
        /// Ignores update when the source of the setting change is this (<see cref="MapServicesViewModel"/> object).
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Map service selected.
        /// </summary>
        private MapServiceViewModel selectedMapService;

        /// <summary>
        /// The context menu items that create new map services.
        /// </summary>
        private readonly BindableCollection<ContextMenuItemViewModel> createMapServiceViewModels = new BindableCollection<ContextMenuItemViewModel>();

        /// <summary>
        /// The map service context menu items.
        /// </summary>
        private readonly BindableCollection<ContextMenuItemViewModel> mapServiceContextMenuItems = new BindableCollection<ContextMenuItemViewModel>();

        /// <summary>
        /// The map services.
        /// </summary>
        private readonly BindableCollection<MapServiceViewModel> mapServices = new BindableCollection<MapServiceViewModel>();

        /// <summary>
        /// The selected map services.
        /// </summary>
        private readonly BindableCollection<MapServiceViewModel> selectedMapServices = new BindableCollection<MapServiceViewModel>();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MapServicesViewModel"/> class.
        /// </summary>
        public MapServicesViewModel()
        {
            // Construction fails outright without an active session, so this view model can only
            // be created once a session is open.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.settingGovernor = SettingGovernor.Get<ServiceSettings>();
            // The list is built from a clone, so building and refreshing the view models never
            // touches the governor's current settings directly.
            this.geospatialServicesSettings = this.settingGovernor.Current.GeospatialServices.Clone();
            this.DisplayImageKey = "Map_Services_32x32";
            this.DisplayName = global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_Name;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets a value indicating whether the view model can execute the Delete command.
        /// </summary>
        public bool CanDelete => this.SelectedMapService != null;

        /// <summary>
        /// Gets a value indicating whether the view model can execute the Edit command.
        /// </summary>
        public bool CanEdit => this.SelectedMapService != null && this.SelectedMapServices.Count == 1;

        /// <summary>
        /// Gets the new createMapServiceViewModel context menu items.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> CreateNewMapServiceContextMenuItems => this.createMapServiceViewModels;

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public ICommand DeleteCommand => this.deleteCommand = this.deleteCommand ?? new DelegateCommand(o => this.Delete(), o => this.CanDelete);

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        public ICommand EditCommand => this.editCommand = this.editCommand ?? new DelegateCommand(o => this.Edit(), o => this.CanEdit);

        /// <summary>
        /// Gets the map service context menu items.
        /// </summary>
        public BindableCollection<ContextMenuItemViewModel> MapServiceContextMenuItems => this.mapServiceContextMenuItems;

        /// <summary>
        /// Gets the map services.
        /// </summary>
        public BindableCollection<MapServiceViewModel> MapServices => this.mapServices;

        /// <summary>
        /// Gets or sets the selected map service.
        /// </summary>
        public MapServiceViewModel SelectedMapService
        {
            get
            {
                return this.selectedMapService;
            }

            set
            {
                if (!object.Equals(this.selectedMapService, value))
                {
                    this.selectedMapService = value;
                    this.NotifyOfPropertyChange(() => this.SelectedMapService);
                    this.NotifyOfPropertyChange(() => this.CanDelete);
                    this.NotifyOfPropertyChange(() => this.CanEdit);
                }
            }
        }

        /// <summary>
        /// Gets the selected map services.
        /// </summary>
        public BindableCollection<MapServiceViewModel> SelectedMapServices => this.selectedMapServices;
        #endregion

        #region Public methods
        /// <summary>
        /// Deletes the selected map service.
        /// </summary>
        public void Delete()
        {
            var mapServiceViewModel = this.SelectedMapService;
            // Both conditions must hold to return early: with no selection but a main window
            // present, execution continues and reads mapServiceViewModel.Name below when exactly
            // one item is selected.
            if (mapServiceViewModel == null && Application.Current?.MainWindow == null)
            {
                return;
            }

            string message;
            // A single selection names the service in the prompt; several selections show only
            // their count, for example "3".
            if (this.SelectedMapServices.Count == 1)
            {
                message = string.Format(CultureInfo.CurrentCulture, Resources.MapServices_Delete_Are_you_sure_you_want_to_delete_the_map_service, mapServiceViewModel.Name);
            }
            else
            {
                message = string.Format(
                    CultureInfo.CurrentCulture, 
                    Resources.MapServices_Delete_Are_you_sure_you_want_to_delete_the_map_services, 
                    SelectedMapServices.Count);
            }

            // Anything other than OK leaves the settings and the list untouched.
            if (TaskDialog.ShowWarning((System.Windows.Window)Application.Current.MainWindow, message, Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + Resources.Press_OK_to_continue, null) != TaskDialogResult.Ok)
            {
                return;
            }

            // Set before the settings update so the settings-changed notification raised by this
            // deletion is skipped in Listen, which also clears the flag. If no notification
            // arrives, the flag stays set and UpdateMapServices keeps returning early.
            this.isUpdating = true;

            if (this.settingGovernor != null)
            {
                var settings = settingGovernor.GetWritableSettings();

                var geospatialServices = settings.GeospatialServices;

                if (geospatialServices != null)
                {
                    // ToDictionary throws if two stored services share a name, and a null name
                    // throws as a key. Removal is by name, so every stored entry with a selected
                    // name is dropped.
                    var dictionary = geospatialServices.ToDictionary(s => s.Name);
                    foreach (var mapService in this.SelectedMapServices)
                    {
                        // Unnamed view models are skipped, because a null key would make Remove
                        // throw.
                        if (!string.IsNullOrEmpty(mapService.Name))
                        {
                            dictionary.Remove(mapService.Name);
                        }
                    }

                    // The stored order is not guaranteed to survive, because the rebuilt list
                    // comes from the dictionary's values.
                    settings.GeospatialServices = dictionary.Values.ToList();
                    this.settingGovernor.Update(settings);
                }
            }

            // The visible list is pruned directly instead of being rebuilt from settings, since
            // the notification for this change is ignored. Removing from MapServices does not
            // modify SelectedMapServices, so the foreach can run safely.
            foreach (var mapService in this.SelectedMapServices)
            {
                mapService.Deactivate();
                this.MapServices.Remove(mapService);
            }
        }

        /// <summary>
        /// Edits the selected map service.
        /// </summary>
        public void Edit()
        {
            if (this.SelectedMapService != null)
            {
                EditMapServiceViewModel(this.selectedMapService, this.selectedMapService.Name, "Map_Edit_32x32");
            }
        }

        /// <summary>
        /// Occurs when a setting is changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="message">The <see cref="EventArgs"/> object that contains the event data.</param>
        void IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>.Listen(object sender, ISettingsChangedEventArgs<ServiceSettings> message)
        {
            // One notification is swallowed per flagged update and the flag is reset, so later
            // external changes are applied again.
            if (this.isUpdating)
            {
                this.isUpdating = false;
                return;
            }

            // Only a change to the GeospatialServices property triggers a rebuild; other service
            // settings leave the list as it is.
            if (message.ModifiedProperties.Contains("GeospatialServices"))
            {
                this.geospatialServicesSettings = this.settingGovernor.Current.GeospatialServices.Clone();
                this.UpdateMapServices();
                this.Refresh();
            }
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Encapsulates the behavior when the view model is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            this.Refresh();

            // Subscribing on activation and unsubscribing on deactivation keeps settings updates
            // and selection tracking limited to the time the screen is active.
            this.settingGovernor.EventAggregator.Subscribe(this);
            this.SelectedMapServices.CollectionChanged += this.OnSelectedMapServicesCollectionChanged;
        }

        /// <summary>
        /// Method that is called when a screen is deactivated.
        /// </summary>
        /// <param name="close">
        /// Inidicates whether or not this instance is being closed.
        /// </param>
        protected override void OnDeactivate(bool close)
        {
            this.SelectedMapServices.CollectionChanged -= this.OnSelectedMapServicesCollectionChanged;
            // Unsubscribes in the reverse order of OnActivate, before the base deactivation.
            this.settingGovernor.EventAggregator.Unsubscribe(this);

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Method that is called immediately prior to <see cref="OnActivate"/> when an activation process is initiated.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The appender batches the additions to the bindable collection. Clearing first keeps
            // a repeated initialization from duplicating menu items.
            using (var createMapServiceViewModels = new BindableCollectionAppender<ContextMenuItemViewModel>(this.CreateNewMapServiceContextMenuItems))
            {
                createMapServiceViewModels.Clear();
                createMapServiceViewModels.Add(new ContextMenuItemViewModel(
                    global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_Wms_Connection,
                    "NewWmsConnection",
                    "Map_Service_32x32", 
                    new DelegateCommand(o => NewWmsConnection())));
                createMapServiceViewModels.Add(new ContextMenuItemViewModel(
                    global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_Wmts_Connection,
                    "NewWmtsConnection",
                    "Map_Service_32x32",
                    new DelegateCommand(o => NewWmtsConnection())));
                // The XYZ tiles entry creates a GenericMapServiceViewModel.
                createMapServiceViewModels.Add(new ContextMenuItemViewModel(
                    global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_XYZTiles_Connection,
                    "NewXYZTilesConnection",
                    "Map_Service_32x32",
                    new DelegateCommand(o => NewGenericConnection())));
                createMapServiceViewModels.Add(new ContextMenuItemViewModel(
                    global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_Wfs_Connection,
                    "NewWfsConnection",
                    "Map_Service_32x32",
                    new DelegateCommand(o => NewWfsConnection())));
                createMapServiceViewModels.Add(new ContextMenuItemViewModel(
                    Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_ArcGISFeatureService_Connection,
                    "NewArcGISFeatureServiceConnection",
                    "Map_Service_32x32",
                    new DelegateCommand(o => NewArcGISFeatureServiceConnection())));
                createMapServiceViewModels.Add(new ContextMenuItemViewModel(
                    Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_ArcGISMapImageService_Connection,
                    "NewArcGISMapImageServiceConnection",
                    "Map_Service_32x32",
                    new DelegateCommand(o => NewArcGISMapImageServiceConnection())));
            }

            using (var mapServiceContextMenuItems = new BindableCollectionAppender<ContextMenuItemViewModel>(this.MapServiceContextMenuItems))
            {
                mapServiceContextMenuItems.Clear();
                mapServiceContextMenuItems.Add(new ContextMenuItemViewModel(
                    Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_Edit,
                    "EditMapService",
                    "Map_Edit_32x32",
                    this.EditCommand));
                mapServiceContextMenuItems.Add(new ContextMenuItemViewModel(
                    Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.Delete,
                    "DeleteMapService",
                    "Delete_32x32",
                    this.DeleteCommand));
            }

            // Builds the list once when initializing; after that, rebuilds happen only through
            // Listen.
            this.UpdateMapServices();
        }

        /// <summary>
        /// Display dialog to modify a map service view model.
        /// </summary>
        /// <param name="mapServiceViewModel">A map service view model.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="displayImageKey">The display image key.</param>
        private static void EditMapServiceViewModel(object mapServiceViewModel, object displayName, object displayImageKey)
        {
            // A clone of an existing view model is edited, so cancelling the dialog leaves the
            // listed item unchanged. New connections are cloned in the same way.
            ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(
                new EditMapServiceViewModel((MapServiceViewModel)((MapServiceViewModel)mapServiceViewModel).Clone(), (string)displayName, (string)displayImageKey),
                DialogStyle.ModalCanResize,
                new Dictionary<string, object>
                {
                    { "Height", 500 },
                    { "Width", 500 },
                    { "MinWidth", 1000 },
                    { "SizeToContent", ResizeMode.CanResize },
                    { "IsClone", true },
                },
                true);
        }

        /// <summary>
        /// Returns the default name of the specified <paramref name="defaultId"/>.
        /// </summary>
        /// <param name="defaultId">
        /// Default identifier used for the name.
        /// </param>
        /// <returns>
        /// The name of the specified <paramref name="defaultId"/>.
        /// </returns>
        private string GetDefaultName(string defaultId)
        {
            var mapServiceName = defaultId;
            // The default name gets a number appended if it is already used by a listed service.
            // Only the services shown in the list are checked, because predefined ones are
            // filtered out of MapServices.
            return NumberedNameBuilder.AppendNumberIfNameExits(
                mapServiceName,
                this.MapServices
                .Where(mapservice => !string.IsNullOrEmpty(mapservice.Name))
                .Select(mapservice => mapservice.Name)
                .ToHashSet());
        }

        /// <summary>
        /// Creates a new map service connection for arcGIS feature services.
        /// </summary>
        private void NewArcGISFeatureServiceConnection()
        {
            var mapServiceName = this.GetDefaultName(Resources.MapServices_DefaultArcGISFeatureServiceName);

            // Each new connection starts from a clone of the default settings, so setting the name
            // never changes the shared default.
            var createViewModelItem = GeospatialServiceSettings.Default.Clone();
            createViewModelItem.Name = mapServiceName;
            EditMapServiceViewModel(new ArcGISFeatureServiceViewModel(createViewModelItem, this.settingGovernor), global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_ArcGISFeatureService_Connection, "Map_Service_32x32");
        }

        /// <summary>
        /// Creates a new map service connection for arcGIS map image services.
        /// </summary>
        private void NewArcGISMapImageServiceConnection()
        {
            var mapServiceName = this.GetDefaultName(Resources.MapServices_DefaultArcGISMapImageServiceName);

            var createViewModelItem = GeospatialServiceSettings.Default.Clone();
            createViewModelItem.Name = mapServiceName;
            EditMapServiceViewModel(new ArcGISMapImageServiceViewModel(createViewModelItem, this.settingGovernor), global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_ArcGISMapImageService_Connection, "Map_Service_32x32");
        }

        /// <summary>
        /// Creates a new xyz tiles connection.
        /// </summary>
        private void NewGenericConnection()
        {
            var mapServiceName = this.GetDefaultName(Resources.MapServices_DefaultXYZTilesName);

            var createViewModelItem = GeospatialServiceSettings.Default.Clone();
            createViewModelItem.Name = mapServiceName;
            EditMapServiceViewModel(new GenericMapServiceViewModel(createViewModelItem, this.settingGovernor), global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_XYZTiles_Connection, "Map_Service_32x32");
        }

        /// <summary>
        /// Creates a new map service connection for wfs.
        /// </summary>
        private void NewWfsConnection()
        {
            var mapServiceName = this.GetDefaultName(Resources.MapServices_DefaultWfsName);

            var createViewModelItem = GeospatialServiceSettings.Default.Clone();
            createViewModelItem.Name = mapServiceName;
            EditMapServiceViewModel(new WfsMapServiceViewModel(createViewModelItem, this.settingGovernor), global::Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.MapServices_New_Wfs_Connection, "Map_Service_32x32");
        }

        /// <summary>
        /// Creates a new map service connection for Wms.
        /// </summary>
        private void NewWmsConnection()
        {
            var mapServiceName = this.GetDefaultName(Resources.MapServices_DefaultWmsName);

            var createViewModelItem = GeospatialServiceSettings.Default.Clone();
            createViewModelItem.Name = mapServiceName;
            EditMapServiceViewModel(new WmsMapServiceViewModel(createViewModelItem, this.settingGovernor), Resources.MapServices_New_Wms_Connection, "Map_Service_32x32");
        }

        /// <summary>
        /// Creates a new map service connection for Wmts.
        /// </summary>
        private void NewWmtsConnection()
        {
            var mapServiceName = this.GetDefaultName(Resources.MapServices_DefaultWmtsName);

            var createViewModelItem = GeospatialServiceSettings.Default.Clone();
            createViewModelItem.Name = mapServiceName;
            EditMapServiceViewModel(new WmtsMapServiceViewModel(createViewModelItem, this.settingGovernor), Resources.MapServices_New_Wmts_Connection, "Map_Service_32x32");
        }

        /// <summary>
        /// Method that is notified when there is a change in the map service selection.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> object that contains the event data.
        /// </param>
        private void OnSelectedMapServicesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(() => this.SelectedMapService);
            this.NotifyOfPropertyChange(() => this.CanEdit);
            this.NotifyOfPropertyChange(() => this.CanDelete);
        }

        /// <summary>
        /// Updates the map services.
        /// </summary>
        private void UpdateMapServices()
        {
            // There is nothing to build when the settings hold no geospatial services.
            if (this.geospatialServicesSettings == null)
            {
                return;
            }

            // While a delete is waiting for its own notification, rebuilds are suppressed so the
            // list is not reset from settings in the middle of the change.
            if (this.isUpdating)
            {
                return;
            }

            using (var mapServices = new BindableCollectionAppender<MapServiceViewModel>(this.MapServices))
            {
                mapServices.Clear();                
                // Predefined services are never listed, so they cannot be edited or deleted here.
                foreach (var service in from s in this.geospatialServicesSettings where !ServiceManager.Instance.IsPredefinedService(s) select s)
                {
                    // Service kinds that none of the cases match are left out of the list
                    // silently, even though they stay in the settings.
                    switch (service.ServiceKind)
                    {
                        case "WMTS":
                            mapServices.Add(new WmtsMapServiceViewModel(service, this.settingGovernor));
                            break;
                        case "WMS":
                            mapServices.Add(new WmsMapServiceViewModel(service, this.settingGovernor));
                            break;
                        case "WFS":
                            mapServices.Add(new WfsMapServiceViewModel(service, this.settingGovernor));
                            break;
                        case Geospatial.Key.Values.XYZTiles:
                            mapServices.Add(new GenericMapServiceViewModel(service, this.settingGovernor));
                            break;
                        case "ArcGISFeatureService":
                            mapServices.Add(new ArcGISFeatureServiceViewModel(service, this.settingGovernor));
                            break;
                        case "ArcGISMapImageService":
                            mapServices.Add(new ArcGISMapImageServiceViewModel(service, this.settingGovernor));
                            break;
                    }
                }
            }            
        }
        #endregion

    }
}
