using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// This view model is used to create the reference station tab
    /// </summary>
    public class GNSSReferenceStationTabViewModel :
        GNSSManagerBaseTabViewModel,
        IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>,
        ISearchTextListener,
        IHandle<GNSSReferenceStationParameters>,
        IHandle<GNSSVRSDownloadPositionEventArgs>
    {
        private readonly DelegateCommand centerCommand;

        private IPosition currentLocation;

        private string currentSearchText;

        private bool isInitializing;

        private double radius;

        private bool showDetails;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSReferenceStationTabViewModel"/> class.
        /// </summary>
        /// <param name="gnssManagerContext">The GNSS manager context.</param>
        internal GNSSReferenceStationTabViewModel(GNSSManagerContext gnssManagerContext)
            : base(gnssManagerContext)
        {
            currentSearchText = string.Empty;
            ContextMenuItems = new BindableCollection<ContextMenuItemViewModel>();
            SelectedPositions = new BindableCollection<MapPoint>();
            StationPositions = new BindableCollection<MapPoint>();

            this.CanShowDetails = false;
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Resources.GNSSManager_Inspector_GNSSReferenceStation_TabTitle),
                nameof(IGNSSReferenceStation));
            ((ISettingGovernor<UnitSettings>)this.DocumentContext.UnitSettings).EventAggregator.Subscribe(this);

            this.centerCommand = new DelegateCommand(this.SelectCenter);
        }

        /// <summary>
        /// Gets base length unit in the project.
        /// </summary>
        /// <value> Base length unit. </value>
        public LinearUnit BaseMultipleUnit
        {
            get { return this.UnitSettings.DistanceUnit.ToBaseMultipleUnit(); }
        }

        /// <summary>
        /// Gets a value indicating whether the "Show details" button is to be shown.
        /// </summary>
        /// <value>A bool value indicating whether the "Show details" button is to be shown.</value>
        public override bool CanShowDetails { get; }

        /// <summary>
        /// Gets the context menu items.
        /// </summary>
        /// <value>The context menu items.</value>
        public BindableCollection<ContextMenuItemViewModel> ContextMenuItems { get; }

        /// <summary>
        /// Gets or sets the current location.
        /// </summary>
        public IPosition CurrentLocation
        {
            get => this.currentLocation;
            set
            {
                // An equal location returns early, so no reload happens and the VRS download
                // position is not pushed again.
                if (Equals(this.currentLocation, value))
                {
                    return;
                }

                this.currentLocation = value;

                if (!this.isInitializing)
                {
                    this.CreateNodes();
                }

                this.NotifyOfPropertyChange(nameof(this.CurrentLocation));
                // The new value is passed on to the context after the change notification,
                // including while initialising.
                this.GNSSManagerContext.SetGNSSVRSDownloadPosition(value);
            }
        }

        /// <summary>
        /// Gets the default radius for the Area Of Interest.
        /// </summary>
        public double DefaultRadius { get; } = 300000; // 300 kilometers.

        /// <summary>
        /// Gets or sets the radius for the Area Of Interest.
        /// </summary>
        public double Radius
        {
            // The stored field is 10 less than the bound value: setting Radius to 300000 stores
            // 299990, and the getter adds the 10 back. CreateNodes filters against the stored
            // field, so the inclusion bound is 10 below the value shown.
            get => this.radius + 10;
            set
            {
                // The comparison runs in stored units, so assigning the current Radius again
                // returns early and does not rebuild the nodes.
                if (MathPrecision.AlmostEqual(this.radius, value - 10))
                {
                    return;
                }

                this.radius = value - 10;
                if (!this.isInitializing)
                {
                    this.CreateNodes();
                }

                this.NotifyOfPropertyChange(nameof(this.Radius));
            }
        }

        /// <summary>
        /// Gets the selected positions.
        /// </summary>
        /// <value>The selected positions.</value>
        public BindableCollection<MapPoint> SelectedPositions { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to show details.
        /// </summary>
        public override bool ShowDetails
        {
            get => this.showDetails;
            set
            {
                this.showDetails = value;
            }
        }

        /// <summary>
        /// Gets the show details tooltip.
        /// </summary>
        /// <value>The show details tooltip.</value>
        public override string ShowDetailsTooltip { get; } = string.Empty;

        /// <summary>
        /// Gets the reference station positions.
        /// </summary>
        /// <value>The reference station positions.</value>
        public BindableCollection<MapPoint> StationPositions { get; }

        /// <summary>
        /// Gets the color of the selection.
        /// </summary>
        /// <value>The color of the selection.</value>
        private Color SelectionColor
        {
            get
            {
                var layer = this.DocumentContext.Perspective as ProjectPerspective;
                var color = layer == null
                                ? Alrinor.Sprout.Media.Color.LightGreen
                                : layer.PredefinedLayers.Highlighting.Style.StrokeColor;

                // This converts the Sprout colour to a WPF colour. It uses the highlighting
                // layer's stroke colour when a project perspective exists, and light green
                // otherwise.
                return Color.FromArgb(color.A, color.R, color.G, color.B);
            }
        }

        /// <summary>
        /// Refresh the <see cref="GNSSReferenceStationTabViewModel"/> when a persistence catalog event occurred.
        /// </summary>
        /// <param name="message">message indicate a change in the catalog.</param>
        public override void Handle(GlobalCatalogChangedEventArgs message)
        {
            // After reloading, the view centres on the first modified or new user-entered station,
            // if there is one.
            if (message.AnyChangesOfType<GNSSReferenceStation>())
            {
                this.Reload(message);

                var newStation = message.ModifiedEntitiesOfType<GNSSReferenceStation>().Union(message.NewEntitiesOfType<GNSSReferenceStation>())
                                               .FirstOrDefault(x => x.IsUserEntered());

                if (newStation != null)
                {
                    // Center to the created station.
                    var stationParameters = new GNSSReferenceStationParameters(this.DocumentContext, newStation);

                    this.CenterToStation(stationParameters);
                }
            }
        }

        /// <summary>
        /// Handle the center command message.
        /// </summary>
        /// <param name="message">center command parameter.</param>
        public void Handle(GNSSReferenceStationParameters message)
        {
            this.CenterToStation(message);
        }

        /// <summary>
        /// Handle the position gets from the tracking service and update reference
        /// station list.
        /// </summary>
        /// <param name="message">position from GNSS device.</param>
        public void Handle(GNSSVRSDownloadPositionEventArgs message)
        {
            if (message != null)
            {
                this.CurrentLocation = message.Position;
            }
        }

        /// <summary>
        /// Implements Weak Event Pattern - Handler for unit settings changed events.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="message">Event arguments of the unit settings change.</param>
        public void Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            this.NotifyOfPropertyChange("BaseMultipleUnit");
#if OTHER_DOMAIN_VERSION
            this.NotifyOfPropertyChange(nameof(this.DistanceLabel));
#endif
            this.UpdateScaleUnit(this.UnitSettings);
        }

        /// <summary>
        /// Called when the context menu is opened.
        /// </summary>
        public void OnContextMenuOpening()
        {
            // The appender batches the clear and the add, so the menu is rebuilt fresh each time
            // it opens.
            using (var contextMenuItemsAppender = new BindableCollectionAppender<ContextMenuItemViewModel>(this.ContextMenuItems))
            {
                contextMenuItemsAppender.Clear();
                contextMenuItemsAppender.Add(
                    new ContextMenuItemViewModel(
                        Resources.GNSSDownloadManager_FindReferenceStation_CreateVirtualReferenceStation,
                        "DESCRIPTION",
                        "ICON",
                        ApplicationCommand.Create("VirtualReferenceStation", false),
                        new DownloadGNSSDataCommandParameters(this.DocumentContext)
                        {
                            Location = new Position(
                                CoordinateReferenceSystem.WGS84,
                                this.MapMouseLocation.X,
                                this.MapMouseLocation.Y,
                                Double.NaN,
                                DimensionKind.XYZ)
                        },
                        null));
            }
        }

        /// <summary>
        /// Reloads the reference stations when they changed in the catalog.
        /// </summary>
        /// <param name="message">message indicate a change in the catalog.</param>
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            if (message.AnyChangesOfType<GNSSReferenceStation>())
            {
                ((NodeViewModel)this.NodeViewModel).Children.Clear(true, false);
                this.CreateNodes();
            }
        }

        /// <summary>
        /// Called when the search text is updated.
        /// </summary>
        /// <param name="newValue">The new search text.</param>
        public void SearchTextUpdated(string newValue)
        {
            // The text is stored in lower case because IsMatch compares it against the lower-cased
            // id, name and provider.
            this.currentSearchText = newValue.ToLower();

            foreach (var stationPosition in this.StationPositions)
            {
                // Only the visibility changes here; the points are neither removed from the list
                // nor rebuilt.
                stationPosition.IsVisible = this.IsMatch(this.currentSearchText, (GNSSReferenceStation)stationPosition.Tag);
            }
        }

        /// <summary>
        /// Loads the reference stations and creates the nodes and map points for the stations in range.
        /// </summary>
        protected override async void CreateNodes()
        {
            var serviceSettings = SettingGovernor.Get<ServiceSettings>();

            // get smartnet service credentials.
            var writetable = serviceSettings.GetWritableSettings();
            var isUpdated = false;

            // The station list is copied off the UI thread. Everything after the await runs back
            // on the calling context, where the bound collections are changed.
            var db = await Task.Run(this.GetGNSSReferenceStations);

            // An empty list triggers a refresh of the SmartNet credentials and clears both update
            // flags, but the map and the node tree keep whatever they showed before.
            if (db.Count == 0)
            {
                var refreshCommand = ApplicationCommand.Create("RefreshSmartNetCredentials", true);
                refreshCommand?.Execute(new GenericCommandParameters(this.GNSSManagerContext.PredefinedDocumentContext));

                if (serviceSettings.Current.SmartNet?.UpdateRequired == true)
                {
                    writetable.SmartNet.UpdateRequired = false;
                    isUpdated = true;
                }

                if (serviceSettings.Current.SmartNetOnPremise?.UpdateRequired == true)
                {
                    writetable.SmartNetOnPremise.UpdateRequired = false;
                    isUpdated = true;
                }
            }
            else
            {
                // check if anything changed.
                if (serviceSettings.Current.SmartNet?.UpdateRequired == true)
                {
                    var smartNetCommand = ApplicationCommand.Create("RefreshSmartNetCredentials", true);
                    smartNetCommand?.Execute(new GenericCommandParameters(this.GNSSManagerContext.PredefinedDocumentContext));

                    writetable.SmartNet.UpdateRequired = false;
                    isUpdated = true;
                }

                if (serviceSettings.Current.SmartNetOnPremise?.UpdateRequired == true)
                {
                    var smartNetOnPremCommand = ApplicationCommand.Create("RefreshSmartNetOnPremisenCredentials", true);
                    smartNetOnPremCommand?.Execute(new GenericCommandParameters(this.GNSSManagerContext.PredefinedDocumentContext));

                    writetable.SmartNetOnPremise.UpdateRequired = false;
                    isUpdated = true;
                }

                using (var stationPositionAppender = new BindableCollectionAppender<MapPoint>(this.StationPositions))
                {
                    stationPositionAppender.Clear();

                    ((NodeViewModel)this.NodeViewModel).Children.Clear(true, false);

                    db.ForEach(
                        s =>
                        {
                            var distance = this.DistanceToCurrentLocation(s);
                            // A station is kept when it is strictly closer than the stored radius
                            // or is a favourite. A NaN distance fails the "<" test, so a station
                            // whose position cannot be converted is dropped unless it is a
                            // favourite.
                            if (!(distance < this.radius) && !s.IsFavourite)
                            {
                                return;
                            }

                            var gridViewModel = new GNSSReferenceStationGridViewModel(
                                this.GNSSManagerContext.DomainItemViewModelContext,
                                s,
                                s.Representation(this.DocumentContext.Perspective))
                            {
                                Distance = distance,
                                DataProviderDisplayName = this.GNSSManagerContext.GetGNSSDataProviderDisplayName(s.DataProvider),
                            };
                            ((NodeViewModel)this.NodeViewModel).Children.Add(new NodeViewModel<GNSSReferenceStationGridViewModel>(gridViewModel));

                            stationPositionAppender.Add(
                                 new MapPoint(
                                    s.StationId,
                                    s.WGS84EllipsoidalPosition(),
                                    this.GetStationColor(s))
                                 {
                                     ToolTip = s.Name,
                                     EntityId = s.Id,
                                     StyleKey = s.IsFavourite ? Strings.UserStationPointKey : Strings.PermanentStationPointKey,
                                     IsVisible = string.IsNullOrEmpty(this.currentSearchText)
                                                 || this.IsMatch(this.currentSearchText, s),
                                     Tag = s,
                                 });
                        });
                }
            }

            // The writable copy is written back only when a flag was cleared, so no settings
            // update is raised when nothing changed.
            if (isUpdated)
            {
                serviceSettings.Update(writetable);
            }
        }

        /// <summary>
        /// Determines whether the specified persistence catalog event args is create.
        /// </summary>
        /// <param name="persistenceCatalogEventArgs">The persistence catalog event args.</param>
        /// <returns>
        /// <c>true</c> if the specified persistence catalog event args is create; otherwise, <c>false</c>.
        /// </returns>
        protected override bool EnforceCreate(PersistenceCatalogEventArgs persistenceCatalogEventArgs)
        {
            // A full recreate is forced only for catalog changes that involve no reference
            // stations. Station changes go through Reload instead.
            return !persistenceCatalogEventArgs.AnyChangesOfType<GNSSReferenceStation>();
        }

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            // The handler is attached before the initial values are set, so any selection sync
            // during start-up still reaches the document selection.
            this.SelectedPositions.CollectionChanged += this.OnMapSelectionChanged;
            // While isInitializing is set, the CurrentLocation and Radius setters skip
            // CreateNodes. The tree is then built once from the base initialisation and not three
            // times.
            this.isInitializing = true;
            base.OnInitialize();
            this.CurrentLocation = this.GetProjectLocation();
            this.Radius = 300000; // Predefined distance
            this.ZoomLevel = 7;
            this.isInitializing = false;

            var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            eventAggregator?.Subscribe(this);
        }

        /// <summary>
        /// Called when the selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs"/>
        /// instance containing the event data.</param>
        protected override void OnSelectionChanged(object sender, Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(sender, e);

            var removedItems = e.RemovedItems
                                .Where(i => i.Entity is GNSSReferenceStation)
                                .Select(i => i.Entity as GNSSReferenceStation);
            var selectedItems = e.SelectedEntities.OfType<GNSSReferenceStation>();

            foreach (var gnssReferenceStation in removedItems)
            {
                var point = this.FindMapPoint(gnssReferenceStation);
                if (point != null)
                {
                    point.Color = this.GetStationColor(gnssReferenceStation);
                    // Notification is switched off around each single change so that
                    // OnMapSelectionChanged is not raised for a change that came from the document
                    // selection. Without this, the selection would be pushed back to the document
                    // in a loop.
                    this.SelectedPositions.IsNotifying = false;
                    this.SelectedPositions.Remove(point);
                    this.SelectedPositions.IsNotifying = true;
                }
            }

            foreach (var gnssReferenceStation in selectedItems)
            {
                var point = this.FindMapPoint(gnssReferenceStation);
                if (point != null)
                {
                    point.Color = this.SelectionColor;
                    this.SelectedPositions.IsNotifying = false;
                    this.SelectedPositions.Add(point);
                    this.SelectedPositions.IsNotifying = true;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance [can center to station]
        /// List of the properties and the used variable
        /// - arg.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can center to station] the specified argument; otherwise, <c>false</c>.
        /// </returns>
        private bool CanCenterToStation(object arg)
        {
            return this.IsActive && (arg as GNSSReferenceStationParameters)?.GNSSReferenceStation != null;
        }

        /// <summary>
        /// Centers to station.
        /// </summary>
        /// <param name="stationParameters">The station parameters.</param>
        private void CenterToStation(GNSSReferenceStationParameters stationParameters)
        {
            // Centring is ignored while the tab is not active.
            if (!this.IsActive)
            {
                return;
            }

            if (stationParameters != null)
            {
                var gnssReferenceStation = stationParameters.GNSSReferenceStation;
                if (gnssReferenceStation != null)
                {
                    this.CurrentLocation = stationParameters.GNSSReferenceStation.Position;
                }
            }
        }

        /// <summary>
        /// Gets the distance to current location in map.
        /// </summary>
        /// <param name="s">The station.</param>
        /// <returns>Distance to current location.</returns>
        private double DistanceToCurrentLocation(GNSSReferenceStation s)
        {
            var position = new Position(s.Position);

            // A missing height is taken as 0 for both points, so the ellipsoidal-to-cartesian
            // conversion still gives a usable result.
            if (double.IsNaN(position.Z))
            {
                position.Z = 0;
            }

            // A null current location falls back to a default Position, which is then converted
            // like any other.
            var current = this.currentLocation != null ? new Position(this.currentLocation) : new Position();

            if (double.IsNaN(current.Z))
            {
                current.Z = 0;
            }

            // The distance is the straight-line chord between the WGS84 cartesian points, not a
            // distance along the surface. If either conversion fails, the result is NaN.
            if (!position.IsWGS84Cartesian())
            {
                if (!position.ConvertWGS84EllipsoidalToCartesian())
                {
                    return double.NaN;
                }
            }

            if (!current.IsWGS84Cartesian())
            {
                if (!current.ConvertWGS84EllipsoidalToCartesian())
                {
                    return double.NaN;
                }
            }

            var deltaX = position.X - current.X;
            var deltaY = position.Y - current.Y;
            var deltaZ = position.Z - current.Z;

            return System.Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY) + (deltaZ * deltaZ));
        }

        /// <summary>
        /// Finds the map point.
        /// </summary>
        /// <param name="station">The station.</param>
        /// <returns>The map point.</returns>
        private MapPoint FindMapPoint(GNSSReferenceStation station)
        {
            // The map point is found by entity id, so the lookup still works after the points have
            // been rebuilt from fresh station instances.
            return station == null ? null : this.StationPositions.FirstOrDefault(p => p.EntityId == station.Id);
        }

        /// <summary>
        /// Gets the project location.
        /// </summary>
        /// <returns>The project location.</returns>
        private IPosition GetProjectLocation()
        {
            // Location from the startup parameters of the VRS download.
            var parameters =
                this.GNSSManagerContext.StartupParameters as DownloadGNSSDataCommandParameters;
            // A startup location is used only when it is WGS84. A cartesian location is converted
            // to ellipsoidal, and if that conversion fails the next source is tried.
            if (parameters?.Location != null && parameters.Location.IsWGS84())
            {
                var initialPosition = new Position(parameters.Location);
                if (!initialPosition.IsCartesian() || initialPosition.ConvertWGS84CartesianToEllipsoidal())
                {
                    return initialPosition;
                }
            }

            // Location from the project.
            if (this.GNSSManagerContext.Perspective is ProjectPerspective)
            {
                // The order of preference is the first GNSS track's initial position, then the
                // first technical point that can be expressed in WGS84, then a favourite station,
                // then the context default.
                var track = this.DocumentContext.QueryCache.GNSSTracks.FirstOrDefault();
                var initialTarackPosition = track?.InitialPosition;
                if (initialTarackPosition != null)
                {
                    return initialTarackPosition;
                }

                foreach (var point in this.DocumentContext.QueryCache.TechnicalPoints)
                {
                    if (point.Position.IsWGS84())
                    {
                        if (point.Position.IsEllipsoidal())
                        {
                            return point.Position;
                        }

                        var position = new Position(point.Position);
                        if (position.ConvertWGS84CartesianToEllipsoidal())
                        {
                            return position;
                        }
                    }

                    // A point that is not WGS84, or whose cartesian conversion failed, is tried
                    // through its perspective representation.
                    var epos = new ExtendedPosition(point, this.DocumentContext.Perspective);
                    if (epos.IsConvertibleToWGS84)
                    {
                        return epos.WGS84EllipsoidalPosition;
                    }
                }
            }

            // Location from the favourite reference station.
            var favouriteStation = this.GNSSManagerContext.PredefinedDocumentContext.QueryCache.GNSSReferenceStations.FirstOrDefault(s => s.IsFavourite);

            return favouriteStation != null
                        ? favouriteStation.Position
                        : this.GNSSManagerContext.GetDefaultGNSSReferenceStationPosition();
        }

        /// <summary>
        /// Gets the color of the station.
        /// </summary>
        /// <param name="gnssReferenceStation">The GNSS reference station.</param>
        /// <returns>The station color.</returns>
        private Color GetStationColor(GNSSReferenceStation gnssReferenceStation)
        {
            // Selection takes precedence over every other colour, then user-entered stations are
            // black, then the provider colour. An unknown or null provider falls to gray.
            if (this.IsSelected(gnssReferenceStation))
            {
                return this.SelectionColor;
            }

            if (gnssReferenceStation.IsUserEntered())
            {
                return Colors.Black;
            }

            // Default color is used when no provider found.
            switch (gnssReferenceStation.DataProvider)
            {
                case "smartNetOnPremise":
                    return Colors.Blue;
                case "smartNet":
                    return Colors.Yellow;
                case "Nuwarra":
                    return Colors.DarkGreen;
                case "DKReferenceStaions":
                    return Color.FromRgb(0, 150, 185);
                case "SWRvRV1":
                    return Colors.Red;
                case "NIVFontene":
                    return Colors.Magenta;
                case "ark1":
                    return Colors.SkyBlue;
            }

            return Colors.Gray;
        }

        /// <summary>
        /// Determines whether the specified GNSS reference station is match to the search text.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="gnssReferenceStation">The GNSS reference station.</param>
        /// <returns>Indication if match.</returns>
        private bool IsMatch(string searchText, IGNSSReferenceStation gnssReferenceStation)
        {
            // An empty search text matches every station, since every string contains the empty
            // string.
            if (gnssReferenceStation.StationId.ToLower().Contains(searchText))
            {
                return true;
            }

            if (gnssReferenceStation.Name.ToLower().Contains(searchText))
            {
                return true;
            }

            // A null provider counts as no match, not as an error.
            return gnssReferenceStation.DataProvider?.ToLower().Contains(searchText) == true;
        }

        /// <summary>
        /// Determines whether the specified GNSSReferenceStation is selected in the Document.
        /// </summary>
        /// <param name="gnssReferenceStation">The GNSS reference station.</param>
        /// <returns>Indication if selected.</returns>
        private bool IsSelected(GNSSReferenceStation gnssReferenceStation)
        {
            return this.GNSSManagerContext.SelectionManger.SelectedEntities.Any(e => e.IsIdentical(gnssReferenceStation.Id));
        }

        /// <summary>
        /// Updates the selected items in the Nodetree and the Document based on the last map item that was selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnMapSelectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            var selectionManager = this.GNSSManagerContext.DocumentContext.SelectionManager;

            // When the event carries no new items as a List<MapPoint>, for example on a reset,
            // every currently selected position counts as added.
            var addedStationIds = ((args.NewItems as List<MapPoint>)?.Select(p => p.EntityId)
                                   ?? this.SelectedPositions.Select(p => p.EntityId)).ToHashSet();

            // This is a lazy query over the children, evaluated when the selection manager
            // enumerates it.
            var nodesToAdd = ((NodeViewModel)this.NodeViewModel).Children.Where(
                vm =>
                {
                    var stationViewModel = vm.ValueViewModel as GNSSReferenceStationGridViewModel;
                    return stationViewModel?.Entity != null
                           && addedStationIds.Contains(stationViewModel.Entity.Id);
                });

            // With no old items as a List<MapPoint>, a station is treated as removed when it is
            // still selected in the document but is no longer among the map selection.
            var removedStationsIds = (args.OldItems as List<MapPoint>)?.Select(p => p.EntityId)
                                     ?? this.StationPositions
                                            .Where(
                                                s => !addedStationIds.Contains(s.EntityId)
                                                     && selectionManager.SelectedEntities
                                                                        .Select(e => ((Identifyable)e).Id)
                                                                        .Contains(s.EntityId))
                                            .Select(s => s.EntityId);

            var nodesToRemove = ((NodeViewModel)this.NodeViewModel).Children.Where(
                vm =>
                {
                    var stationViewModel = vm.ValueViewModel as GNSSReferenceStationGridViewModel;
                    return stationViewModel?.Entity != null
                           && removedStationsIds.Contains(stationViewModel.Entity.Id);
                });

            selectionManager.AppendAndRemoveSelection(this, nodesToAdd, nodesToRemove);
        }

        /// <summary>
        /// Gets the list of all reference stations.
        /// </summary>
        /// <returns>List of all reference stations.</returns>
        private List<GNSSReferenceStation> GetGNSSReferenceStations()
        {
            return this.GNSSManagerContext.PredefinedDocumentContext.QueryCache.GNSSReferenceStations.ToList();
        }

        /// <summary>
        /// Selects the center.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void SelectCenter(object obj)
        {
            this.CurrentLocation = this.MapMouseLocation;
        }

    }
}
