namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    using Caliburn.Micro;

    using ComponentModel;
    using ComponentModel.Validation;


    using Dom.Persistence.Settings;

    using Esri.ArcGISRuntime.Mapping;
    using Esri.ArcGISRuntime.Portal;

    using Geomatics.Geospatial;
    using Geomatics.Geospatial.Esri;

    using Utility.Comparer;

    using Windows.UserControls.TaskDialog;
    using Windows.ViewModels;
    using Workspace;
    using Windows;
    using Windows.Components.Geospatial.Properties;

    /// <summary>
    ///   Defines a view model for a ArcGIS feature service.
    /// </summary>
    public sealed class ArcGISFeatureServiceViewModel : ArcGISServiceViewModel
    {
        /// <summary>
        ///   The holder of all feature layers referenced in this service.
        /// </summary>
        private readonly BindableCollection<NodeViewModel<ArcGISFeatureLayerViewModel>> features;

        private ArcGISFeatureServer arcGISFeatureServer;

        private NodeViewModel<ArcGISFeatureLayerViewModel> selectedFeature;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ArcGISFeatureServiceViewModel"/>
        ///   class.
        /// </summary>
        /// 
        /// <param name="geospatialServiceSettings">
        ///   The settings to apply to this geospatial service.
        /// </param>
        /// <param name="settingGovernor">
        ///   A reference to a setting governor that is responsible for managing and sending
        ///   change notifications to the supplied geospatial service settings instance.
        /// </param>
        public ArcGISFeatureServiceViewModel(
            IGeospatialServiceSettings geospatialServiceSettings,
            ISettingGovernor<ServiceSettings> settingGovernor)
            : base(geospatialServiceSettings, settingGovernor)
        {
            // The list is created once here, and the connection code refills this same instance,
            // so bindings to Features stay valid.
            this.features = new BindableCollection<NodeViewModel<ArcGISFeatureLayerViewModel>>();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ArcGISFeatureServiceViewModel"/>
        ///   class from a portal item.
        /// </summary>
        internal ArcGISFeatureServiceViewModel(PortalItem portalItem)
            : base(portalItem)
        {
            this.features = new BindableCollection<NodeViewModel<ArcGISFeatureLayerViewModel>>();
        }

        /// <summary>
        ///   Gets the fully authenticated ArcGIS feature server that all downstream operations
        ///   should occur on.
        /// </summary>
        public ArcGISFeatureServer ArcGISFeatureServer
        {
            get
            {
                return this.arcGISFeatureServer;
            }

            private set
            {
                this.arcGISFeatureServer = value;
            }
        }

        /// <summary>
        ///   Gets the name that is displayed to the application user.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // This throws NullReferenceException if it is read before ConnectOverride has
                // created the server.
                return this.ArcGISFeatureServer.Title;
            }
        }

        /// <summary>
        ///   Gets an instance that provides access to all the feature layers in the service.
        /// </summary>
        public BindableCollection<NodeViewModel<ArcGISFeatureLayerViewModel>> Features
        {
            get
            {
                return this.features;
            }
        }

        /// <summary>
        ///   Gets a value indicating whether the service provides any feature layers.
        /// </summary>
        public bool HasFeatures
        {
            get { return this.Features.Count > 0; }
        }

        /// <summary>
        ///   Gets or sets the currently selected feature layer.
        /// </summary>
        public NodeViewModel<ArcGISFeatureLayerViewModel> SelectedFeature
        {
            get
            {
                return this.selectedFeature;
            }

            set
            {
                // Setting the same item again changes nothing and raises no notification.
                if (Equals(this.selectedFeature, value))
                {
                    return;
                }

                this.selectedFeature = value;
                this.NotifyOfPropertyChange(() => this.SelectedFeature);
            }
        }
        /// <summary>
        ///   Gets a string that identifies the mapping service, for example WMS, WMTS, TMS,
        ///   ARCGIS, etc.
        /// </summary>
        public override string ServiceKind
        {
            get { return Key.Values.ArcGIS; }
        }

        /// <summary>
        ///   Gets the name of the mapping service, for example OpenLayers, ArcGIS, GIF, etc.
        /// </summary>
        public override string ServiceKindName
        {
            get { return Resources.MapService_ArcGIS_FeatureService; }
        }

        /// <summary>
        ///   Returns a copy of this service view model with its geospatial service settings
        ///   been cloned.
        /// </summary>
        public override MapServiceViewModel Clone()
        {
            // The new instance gets the same settings reference and governor, and its Features
            // list starts empty until it connects.
            return new ArcGISFeatureServiceViewModel(this.GeospatialServiceSettings, SettingGovernor);
        }

        /// <summary>
        ///   Connect to the service and populate the view model accordingly.
        /// </summary>
        /// 
        /// <param name="updateSettings">
        ///   <c>true</c> to update the settings; otherwise, <c>false</c>.
        /// </param>
        protected override async void ConnectOverride(bool updateSettings)
        {
            if (this.GeospatialServiceSettings != null)
            {
                // Validation is switched on only when settings exist; without settings the
                // connection goes ahead unchecked.
                this.ValidationContext.EnableValidation();

                if (this.ValidationContext.HasAnyErrors)
                {
                    this.HasValidConnection = false;
                    return;
                }
            }

            // A new server object is built on every attempt, so each connection uses the current
            // name, address and credentials.
            this.ArcGISFeatureServer = new ArcGISFeatureServer(
                this.Name,
                this.ServiceUri,
                this.UserName,
                this.Password);

            try
            {
                // Disposing the ticket at the end of the using block ends the busy indicator,
                // including when an exception leaves the block.
                using (BusyManager.Instance.GetTicket(GetType(), Resources.CommonText_Connecting_Busy))
                {
                    var initialized = await this.ArcGISFeatureServer.InitializeAsync();

                    // When initialization reports failure the method leaves without touching
                    // Features, HasValidConnection or the settings, and raises no property change
                    // notifications.
                    if (!initialized)
                    {
                        return;
                    }

                    // The whole layer list is rebuilt through one appender, so a reconnect
                    // replaces earlier entries instead of adding to them.
                    using (var appender = new Alrinor.Sprout.ComponentModel.BindableCollectionAppender<NodeViewModel<ArcGISFeatureLayerViewModel>>(this.Features))
                    {
                        appender.Clear();

                        if (this.ArcGISFeatureServer.FeatureLayers.Count > 0)
                        {
                            // Natural ordering compares digit runs by value, so "Layer 2" sorts
                            // before "Layer 10", where an ordinal comparison would put "Layer 10"
                            // first.
                            appender.AddRange(this.ArcGISFeatureServer.FeatureLayers.OrderBy(f => f.Name, NaturalStringComparer.DefaultInstance).Select(f => new NodeViewModel<ArcGISFeatureLayerViewModel>(new ArcGISFeatureLayerViewModel(f, this.ArcGISFeatureServer))));
                        }
                    }

                    this.HasValidConnection = true;
                }
            }
            catch (ServiceException ex)
            {
               // Only a ServiceException is caught here; any other exception escapes this async
               // void method instead of reaching the caller.
               TaskDialog.ShowError(ex.Message);

                // A failed connection turns off saved credentials and connect-on-start-up, so
                // later start-ups do not retry with the same settings automatically.
                this.RememberCredentials = false;
                this.ConnectOnStartUp = false;
                this.HasValidConnection = false;
            }

            // HasValidConnection is only raised here, so views learn its new value once the whole
            // attempt has finished.
            this.NotifyOfPropertyChange(() => this.HasValidConnection);
            // HasFeatures is derived from Features.Count and has no setter, so it must be raised
            // by hand after the list changes.
            this.NotifyOfPropertyChange(() => this.HasFeatures);

            // Settings are written after a successful or failed attempt, but not after a
            // validation failure or an initialization that returned false.
            if (updateSettings)
            {
                this.UpdateSettings();
            }
        }
    }
}
