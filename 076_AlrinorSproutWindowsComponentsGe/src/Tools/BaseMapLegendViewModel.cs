using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    /// <summary>
    /// View model for the legend 
    /// </summary>
    public sealed class BaseMapLegendViewModel : Screen, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>
    {
        #region Fields

        /// <summary>
        /// Governor instance for services settings.
        /// </summary>
        private readonly ISettingGovernor<ServiceSettings> serviceSettingsGovernor;

        /// <summary>
        /// A list of Settings of geospatial services.
        /// </summary>
        private List<IGeospatialServiceSettings> geospatialServicesSettings;

        /// <summary>
        /// SelectedMapService field.
        /// </summary>
        private MapServiceViewModel selectedMapService;

        /// <summary>
        /// flag to identify if current instance is being updated
        /// </summary>
        private bool isUpdating;
        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseMapLegendViewModel"/> class.
        /// </summary>
        public BaseMapLegendViewModel()
        {
            DisplayName = Resources.CatalogueServiceSearch_DisplayName;
            serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();
            // Works on a copy, so later edits to the governor's current settings don't change this
            // list until a change event reloads it.
            geospatialServicesSettings = serviceSettingsGovernor.Current.GeospatialServices.Clone();
            // Runs before subscribing, so the first selection comes from the snapshot taken above
            // and not from an event.
            SetCurrentMapService();
            serviceSettingsGovernor.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Gets SelectedMapService property.
        /// </summary>
        /// <value>
        /// The property value.
        /// </value>
        public MapServiceViewModel SelectedMapService
        {
            get
            {
                return selectedMapService;
            }

            private set
            {
                selectedMapService = value;
            }
        }

        /// <summary>
        /// Gets Title property
        /// </summary>
        /// <value>
        /// Title as string
        /// </value>
        public string Title
        {
            get
            {
                // Without a selected service the title is empty rather than null.
                if (SelectedMapService == null)
                {
                    return string.Empty;
                }

                // A service without a title falls back to its name.
                if (string.IsNullOrEmpty(SelectedMapService.Title))
                {
                    return SelectedMapService.Name;
                }

                return SelectedMapService.Title;
            }
        }
        #endregion

        #region Interface implementations

        /// <summary>
        /// Refreshes the view model for updated settings
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="message">The event</param>
        void IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>.Listen(
            object sender,
            ISettingsChangedEventArgs<ServiceSettings> message)
        {
            // The first change event after isUpdating is set is swallowed and the flag is cleared,
            // so only that one event is skipped.
            if (isUpdating)
            {
                isUpdating = false;
                return;
            }

            // Takes a fresh copy on each change, then picks the service again from it.
            geospatialServicesSettings = serviceSettingsGovernor.Current.GeospatialServices.Clone();
            SetCurrentMapService();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Handles when the viewmodel is deactivated.
        /// Unregister other stuff...
        /// </summary>
        /// <param name="close"><c>true</c> in case the viewmodel gets closed; otherwise <c>false</c></param>
        protected override void OnDeactivate(bool close)
        {
            // Unsubscribes only on close; a plain deactivation stays subscribed and keeps tracking
            // settings changes.
            if (close)
            {
                serviceSettingsGovernor.EventAggregator.Unsubscribe(this);
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Selects the current GeospatialService depending on its kind.
        /// </summary>
        private void SetCurrentMapService()
        {
            // Only the first active service of a legend kind counts; any further active ones are
            // ignored.
            var serviceSettings = geospatialServicesSettings.FirstOrDefault(
                s => s.IsActive && (s.ServiceKind == "WMS" || s.ServiceKind == "WMTS" || s.ServiceKind == "BaseMap"));

            if (serviceSettings == null)
            {
                // With no matching service the selection is cleared and the view refreshed at
                // once, with no connection made.
                SelectedMapService = null;
                Refresh();
                return;
            }

            // The same service name keeps the current view model, so an unrelated settings change
            // neither reconnects nor refreshes it.
            if (SelectedMapService != null && string.Equals(serviceSettings.Name, SelectedMapService.Name))
            {
                return;
            }

            var serviceKind = serviceSettings.ServiceKind;

            if (serviceKind == "WMS")
            {
                SelectedMapService = new WmsMapServiceViewModel(serviceSettings, serviceSettingsGovernor);
            }
            else if (serviceKind == "WMTS")
            {
                SelectedMapService = new WmtsMapServiceViewModel(serviceSettings, serviceSettingsGovernor);
            }
            else if (serviceKind == "BaseMap")
            {
                SelectedMapService = new GenericMapServiceViewModel(serviceSettings, serviceSettingsGovernor);
            }

            // Connects off the calling thread, then refreshes so the title reflects the connected
            // service. The task reads the SelectedMapService property, so it uses whatever is
            // selected when it runs.
            Task.Factory.StartNew(
                () =>
                {
                    SelectedMapService.Connect(true);
                    Refresh();
                });
        }
        #endregion
    }
}
