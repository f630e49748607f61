/*
 * Backstage service item for one predefined geospatial map service. On initialization a background
 * task reads the licensing maintenance state and picks the first predefined geospatial setting
 * whose name contains the subclass's PredefinedServiceName. It then builds the map-service view
 * model that matches that setting's service kind and connects it. Connect, NavigateToAvailability
 * and NavigateToTermsAndConditions act on that setting and view model, and return without effect
 * until initialization has set them. Subclasses supply the name and can react through
 * OnMapServiceInitialized.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;

    using Caliburn.Micro;

    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;

    using NLog;

    public abstract class GeospatialServiceViewModel : ServiceItem
    {
        #region Constants
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region Fields
        /// <summary>
        /// Obtained once in the constructor and handed to every map-service view model built during
        /// initialization.
        /// </summary>
        private readonly ISettingGovernor<ServiceSettings> settingGovernor;
        /// <summary>
        /// The setting chosen during initialization; it stays null when no predefined setting
        /// matches, which makes both navigation commands return early.
        /// </summary>
        private IGeospatialServiceSettings geospatialServiceSettings;
        /// <summary>
        /// Result of Clone on the governor's current geospatial list; the predefined-service search
        /// runs over this list.
        /// </summary>
        private List<IGeospatialServiceSettings> geospatialServicesSettings;
        private bool hasMaintenance;
        private MapServiceViewModel mapService;
        private DateTime maintenanceEndDate;
        #endregion

        #region Constructors
        protected GeospatialServiceViewModel()
        {
            // Construction throws ActiveSessionRequiredException when no session is active, so the
            // governor is only fetched inside a session.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.settingGovernor = SettingGovernor.Get<ServiceSettings>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this <see cref="MapServiceViewModel" /> can connect.
        /// </summary>
        /// <value>
        /// <c>true</c> if this <see cref="MapServiceViewModel" /> can connect, otherwise <c>false</c>.
        /// </value>
        public bool CanConnect
        {
            get
            {
                // Reports false until the background initialization has created a map service; the
                // MapService setter raises a change for this property.
                if (this.mapService == null)
                {
                    return false;
                }

                return this.mapService.CanConnect;
            }
        }

        /// <summary>
        /// Gets the maintenance end date.
        /// </summary>
        /// <value>
        /// The maintenance end date.
        /// </value>
        public DateTime MaintenanceEndDate
        {
            get
            {
                return this.maintenanceEndDate;
            }

            private set
            {
                this.maintenanceEndDate = value;
            }
        }

        /// <summary>
        /// Gets the maintenance tool tip.
        /// </summary>
        /// <value>
        /// The maintenance tool tip.
        /// </value>
        public string MaintenanceToolTip
        {
            get
            {
                // The tooltip carries the expired text only when the licence lacks maintenance;
                // otherwise null leaves no tooltip.
                if (!this.hasMaintenance)
                {
                    return Properties.Resources.MapResources_Maintenance_Expired;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the map service.
        /// </summary>
        /// <value>
        /// The map service.
        /// </value>
        public MapServiceViewModel MapService
        {
            get
            {
                return this.mapService;
            }

            set
            {
                // Assigning an equal value raises no notifications; a new value notifies both
                // MapService and CanConnect, because CanConnect reads from it.
                if (Equals(this.mapService, value))
                {
                    return;
                }

                this.mapService = value;
                this.NotifyOfPropertyChange("MapService");
                this.NotifyOfPropertyChange("CanConnect");
            }
        }

        /// <summary>
        /// Gets the predefined service name.
        /// </summary>
        /// <value>
        /// The predefined service name.
        /// </value>
        public abstract string PredefinedServiceName { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Connects to the service.
        /// </summary>
        public void Connect()
        {
            var vm = this.mapService;
            if (vm == null)
            {
                return;
            }

            vm.Connect(true);
        }

        /// <summary>
        /// Navigates to availability.
        /// </summary>
        public void NavigateToAvailability()
        {
            if (this.geospatialServiceSettings == null)
            {
                return;
            }

            this.NavigateTo(this.geospatialServiceSettings.ProviderSite);
        }

        /// <summary>
        /// Navigates to terms and conditions.
        /// </summary>
        public void NavigateToTermsAndConditions()
        {
            if (this.geospatialServiceSettings == null)
            {
                return;
            }

            this.NavigateTo(this.geospatialServiceSettings.TermsAndConditions);
        }

        protected override void OnInitialize()
        {
            // InitializeService runs on a thread-pool task and base initialization does not wait
            // for it, so bindings may first see a null MapService and default maintenance values.
            Task.Factory.StartNew(this.InitializeService);

            base.OnInitialize();
        }

        /// <summary>
        /// Called when initializing the map service.
        /// </summary>
        protected virtual void OnMapServiceInitialized()
        {
        }

        private void InitializeService()
        {
            this.geospatialServicesSettings = this.settingGovernor.Current.GeospatialServices.Clone();

            // Banner
            var maintenance = Product.Licensing.GetMaintenanceEndDate();
            // A missing end date becomes DateTime.MinValue.
            this.MaintenanceEndDate = maintenance ?? DateTime.MinValue;
            this.hasMaintenance = Product.Licensing.HasMaintenance();

            // hasMaintenance is a plain field and the MaintenanceEndDate setter raises nothing, so
            // both dependent properties are notified here by hand.
            this.NotifyOfPropertyChange("MaintenanceToolTip");
            this.NotifyOfPropertyChange("MaintenanceEndDate");

            if (this.geospatialServicesSettings == null)
            {
                return;
            }

            // Example: with PredefinedServiceName "Topo", a predefined setting named "Topo
            // Basemap" matches, while a non-predefined setting with the same name is skipped.
            var list = this.geospatialServicesSettings.Where(this.IsMatchingPredefinedService).ToList();
            if (list.Count == 0)
            {
                return;
            }

            // When several settings match, only the first in list order is used.
            this.geospatialServiceSettings = list.FirstOrDefault();
            if (this.geospatialServiceSettings == null)
            {
                return;
            }

            var st = this.geospatialServiceSettings.ServiceKind;
            // The service kind decides which view model is built; XYZTiles uses the generic one.
            switch (st)
            {
                case Geospatial.Key.Values.WMTS:
                    this.MapService = new WmtsMapServiceViewModel(this.geospatialServiceSettings, this.settingGovernor);
                    break;
                case Geospatial.Key.Values.WMS:
                    this.MapService = new WmsMapServiceViewModel(this.geospatialServiceSettings, this.settingGovernor);
                    break;
                case Geospatial.Key.Values.WFS:
                    this.MapService = new WfsMapServiceViewModel(this.geospatialServiceSettings, this.settingGovernor);
                    break;
                case Geospatial.Key.Values.XYZTiles:
                    this.MapService = new GenericMapServiceViewModel(this.geospatialServiceSettings, this.settingGovernor);
                    break;
            }

            // The new service connects at once, and the subclass hook runs only after that connect
            // call returns.
            this.MapService.Connect(true);
            this.OnMapServiceInitialized();
        }

        private void NavigateTo(string uri)
        {
            try
            {
                // The address string is passed straight to Process.Start.
                Process.Start(uri);
            }
            catch (Exception e)
            {
                // A failure is logged and shown to the user as an error dialog rather than
                // propagated to the caller.
                Logger.Error(e, "Failed to navigate to " + uri);
                TaskDialog.ShowError(string.Format(Properties.Resources.HexagonContentProgram_FailedToNavigateToUrl, uri));
            }
        }

        private bool IsMatchingPredefinedService(IGeospatialServiceSettings s)
        {
            // Both tests must pass: the service manager must mark the setting as predefined, and
            // its name must contain PredefinedServiceName as a case-sensitive substring.
            return ServiceManager.Instance.IsPredefinedService(s) && s.Name.Contains(this.PredefinedServiceName);
        }
        #endregion
    }
}
