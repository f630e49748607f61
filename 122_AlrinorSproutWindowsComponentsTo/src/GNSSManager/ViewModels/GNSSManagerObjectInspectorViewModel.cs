/*
 * Hosts the GNSS manager's object inspector as a dockable conductor of tab view models, with one
 * tab active at a time. On its first activation it creates five tabs (antenna, reference station,
 * satellite availability, precise ephemeris and ionosphere model), registers them with the
 * GNSSManagerContext, and picks the first active tab. Later activations only reattach event
 * handlers. Most properties forward to the active tab when it is a GNSSManagerBaseTabViewModel and
 * otherwise fall back to false or an empty string. Tab selection flows both ways with the context:
 * setting SelectedTabIndex writes the index back and clears the selection, and the context's
 * category-changed event moves this inspector to the context's index.
 */
using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
// (namespace in no part) using Alrinor.Sprout.Geometry.GnssSurvey;
// (namespace in no part) using Alrinor.Sprout.Remoting.ClientInterfaces;
using Alrinor.Sprout.Windows.Components.Contracts;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.PropertyViewer;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    [SproutExport(typeof(IDockableProvider))]
    public class GNSSManagerObjectInspectorViewModel : Conductor<ITabItemViewModel>.Collection.OneActive, IDockableProvider
    {
        #region Private fields

        /// <summary>
        /// Passed to every tab created in OnActivate. It supplies the event aggregator, the
        /// selection manager, the selected tab index and the data template used to choose the first
        /// active tab.
        /// </summary>
        private readonly GNSSManagerContext gnssManagerContext;
        /// <summary>
        /// Tabs that implement ISearchTextListener, collected in OnActivate and told of every
        /// change to SearchText.
        /// </summary>
        private readonly List<ISearchTextListener> searchTextListeners;
        /// <summary>
        /// These tab fields stay null until the first activation, so the tab properties below
        /// return null before then.
        /// </summary>
        private GNSSAntennaTabViewModel gnssAntennaTabViewModel;
        private GNSSGlobalRegionalIonoModelTabViewModel gnssGlobalRegionalIonoModelTabViewModel;
        private GNSSPreciseEphemerisTabViewModel gnssPreciseEphemerisTabViewModel;
        private GNSSReferenceStationTabViewModel gnssReferenceStationTabViewModel;
        private GNSSSatelliteAvailabilityTabViewModel gnssSatelliteAvailabilityTabViewModel;
        private string searchText;
        private DockPosition initialDockPosition;

        #endregion Private fields

        #region Constructor

        internal GNSSManagerObjectInspectorViewModel(GNSSManagerContext gnssManagerContext)
        {
            this.gnssManagerContext = gnssManagerContext;
            searchTextListeners = new List<ISearchTextListener>();
            // No tab is active yet at construction, so ImageKey yields an empty string here.
            DisplayImageKey = ImageKey;
        }

        #endregion Constructor

        #region Public Properties
        public bool CanShowDetails
        {
            get
            {
                var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                return activeTab != null && activeTab.CanShowDetails;
            }
        }

        public bool CanShowSearchTextBox
        {
            get
            {
                var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                return activeTab != null && activeTab.CanShowSearchTextBox;
            }
        }
        public ITabItemViewModel GNSSAntennaTabViewModel => gnssAntennaTabViewModel;

        public ITabItemViewModel GNSSGlobalRegionalIonoModelTabViewModel => gnssGlobalRegionalIonoModelTabViewModel;

        public ITabItemViewModel GNSSPreciseEphemerisTabViewModel => gnssPreciseEphemerisTabViewModel;

        public ITabItemViewModel GNSSReferenceStationTabViewModel => gnssReferenceStationTabViewModel;

        public ITabItemViewModel GNSSSatelliteAvailabilityTabViewModel => gnssSatelliteAvailabilityTabViewModel;

        public string ImageCheckedKey
        {
            get
            {
                var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                if (activeTab == null)
                {
                    return string.Empty;
                }

                return activeTab.ImageCheckedKey;
            }
        }

        /// <summary>
        /// Gets the image key of this dockable instance.
        /// </summary>
        public string ImageKey
        {
            get
            {
                var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                if (activeTab == null)
                {
                    return string.Empty;
                }

                return activeTab.ImageKey;
            }
        }

        public DockPosition InitialPosition
        {
            get
            {
                return initialDockPosition;
            }

            set
            {
                initialDockPosition = value;
            }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }

            set
            {
                // Only a real change notifies, so setting "abc" twice reaches the listeners once.
                // string.Equals treats two nulls as equal.
                if (!string.Equals(searchText, value))
                {
                    searchText = value;

                    // Notifies all listeners the search text was updated
                    searchTextListeners.ForEach(l => l.SearchTextUpdated(searchText));
                    NotifyOfPropertyChange(nameof(SearchText));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected tab index.
        /// </summary>
        public int SelectedTabIndex
        {
            get
            {
                // Yields -1 when nothing is active, for example before the first activation.
                return Items.IndexOf(ActiveItem);
            }
            set
            {
                // value must be a valid index into Items, from 0 for the antenna tab to 4 for the
                // ionosphere model tab, in the order added in OnActivate; otherwise the indexer
                // throws.
                ActiveItem = Items[value];
                gnssManagerContext.SelectedTabIndex = value;
                // Switching through this setter drops any selection made on the previous tab.
                gnssManagerContext.SelectionManger.ClearSelection();
                // Refresh raises change notifications for all properties, because most of them
                // read from the active tab.
                Refresh();
            }
        }

        public bool ShowDetails
        {
            get
            {
                var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                return activeTab != null && activeTab.ShowDetails;
            }

            set
            {
                var tab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                if (tab != null)
                {
                    tab.ShowDetails = value;
                }

                // The dependent values are refreshed even when no base tab is active and nothing
                // was changed.
                NotifyOfPropertyChange(nameof(CanShowDetails));
                NotifyOfPropertyChange(nameof(ShowDetailsTooltip));
            }
        }

        public string ShowDetailsTooltip
        {
            get
            {
                var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
                if (activeTab == null)
                {
                    return string.Empty;
                }

                return activeTab.ShowDetailsTooltip;
            }
        }

        public void ToggleDetails()
        {
            var activeTab = base.ActiveItem as GNSSManagerBaseTabViewModel;
            if (activeTab != null)
            {
                activeTab.ToggleDetails();
            }

            // Toggling can change the tooltip text, so both bindings are re-read.
            NotifyOfPropertyChange(nameof(CanShowDetails));
            NotifyOfPropertyChange(nameof(ShowDetailsTooltip));
        }

        #endregion Public Properties

        #region Protected methods

        protected override void ChangeActiveItem(ITabItemViewModel newItem, bool closePrevious)
        {
            // Calls base first so that ActiveItem already holds newItem when the search box
            // visibility is re-read.
            base.ChangeActiveItem(newItem, closePrevious);
            NotifyOfPropertyChange(nameof(CanShowSearchTextBox));
        }

        /// <summary>
        /// Called when activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Subscribes on every activation; OnDeactivate unsubscribes, which keeps the two calls
            // paired.
            gnssManagerContext.EventAggregator.Subscribe(this);
            // Items is empty only before the first activation. On later activations the tabs
            // already exist, so only the handlers removed in OnDeactivate are reattached.
            if (Items.Count != 0)
            {
                gnssManagerContext.SelectedCategoryChanged += OnGNSSManagerContextSelecteCategoryChanged;
                gnssManagerContext.SelectionManger.SelectionChanged += OnSelectionChanged;
                return;
            }

            searchTextListeners.Clear();
            gnssAntennaTabViewModel = new GNSSAntennaTabViewModel(gnssManagerContext);
            gnssPreciseEphemerisTabViewModel = new GNSSPreciseEphemerisTabViewModel(gnssManagerContext);
            gnssGlobalRegionalIonoModelTabViewModel = new GNSSGlobalRegionalIonoModelTabViewModel(gnssManagerContext);
            gnssReferenceStationTabViewModel = new GNSSReferenceStationTabViewModel(gnssManagerContext);
            gnssSatelliteAvailabilityTabViewModel = new GNSSSatelliteAvailabilityTabViewModel(gnssManagerContext);
            // This order, not the creation order above, sets the tab indices used by
            // SelectedTabIndex and the context: antenna 0, reference station 1, satellite
            // availability 2, precise ephemeris 3, ionosphere model 4.
            Items.AddRange(new ITabItemViewModel[]
            {
                gnssAntennaTabViewModel,
                gnssReferenceStationTabViewModel,
                gnssSatelliteAvailabilityTabViewModel,
                gnssPreciseEphemerisTabViewModel,
                gnssGlobalRegionalIonoModelTabViewModel
            });
            gnssManagerContext.AddOrUpdateTabs(Items);
            // Only tabs that implement ISearchTextListener receive search text updates. The Clear
            // above keeps the list from holding tabs from an earlier build.
            Items.ForEach(item =>
            {
                var listener = item as ISearchTextListener;
                if (listener != null)
                {
                    searchTextListeners.Add(listener);
                }
            });
            // The navigation selection starts on the antenna tab's node even when a different tab
            // becomes active below.
            gnssManagerContext.SelectedNavigationItem = gnssAntennaTabViewModel.NodeViewModel;

            // Picks the first tab whose node shows the context's InitializeDataTemplate, and falls
            // back to the antenna tab if none matches. A tab with no NodeViewModel matches only
            // when InitializeDataTemplate is null too.
            GNSSManagerBaseTabViewModel activeTab = Items.OfType<GNSSManagerBaseTabViewModel>().FirstOrDefault(
                i => i.NodeViewModel?.CurrentDataTemplate == gnssManagerContext.InitializeDataTemplate);
            ActiveItem = activeTab ?? gnssAntennaTabViewModel;
            gnssManagerContext.SelectedCategoryChanged += OnGNSSManagerContextSelecteCategoryChanged;
            gnssManagerContext.SelectionManger.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">Inidicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            // Detaches the handlers attached in OnActivate before the base deactivates, so a
            // deactivated inspector stops reacting to context events.
            gnssManagerContext.SelectionManger.SelectionChanged -= OnSelectionChanged;
            gnssManagerContext.SelectedCategoryChanged -= OnGNSSManagerContextSelecteCategoryChanged;
            gnssManagerContext.EventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        protected void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only CanShowDetails is re-read when the selection changes; the other properties are
            // left as they are.
            NotifyOfPropertyChange(nameof(CanShowDetails));
        }

        #endregion Protected methods

        #region Private methods

        private void OnGNSSManagerContextSelecteCategoryChanged(object sender, EventArgs e)
        {
            // The setter writes the same index back to the context, so after one pass the two
            // indices agree and the guard stops any repeat. For example, with the context at 3 and
            // the inspector at 0, the inspector switches to 3 and clears the selection once.
            if (SelectedTabIndex != gnssManagerContext.SelectedTabIndex)
            {
                SelectedTabIndex = gnssManagerContext.SelectedTabIndex;
                NotifyOfPropertyChange(nameof(CanShowSearchTextBox));
            }
        }

        #endregion Private methods
    }
}
