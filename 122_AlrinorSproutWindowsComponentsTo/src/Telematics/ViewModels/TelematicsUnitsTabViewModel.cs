using System;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Map;
// (namespace in no part) using Telerik.Windows.Controls.NavigationView;


namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels
{
    internal sealed class TelematicsUnitsTabViewModel : TelematicsTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
    {

        #region private field
        private string copyright;
        private IPosition currentLocation;
        private DistanceUnit mapScaleUnit;
        private ServiceServer serviceServer;
        private bool toggleServiceProvider;
        private int zoomLevel;
        private readonly System.Windows.Input.ICommand clearSelectionCommand;
        private readonly System.Collections.Generic.List<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems;
        private BindableCollection<MapPoint> selectedUnits;
        private readonly BindableCollection<MapPoint> units;
        #endregion

        #region constructor and destructor

        public TelematicsUnitsTabViewModel(IDocumentContext documentConext, Service.Contracts.Telematics.ITelematicsService telematicsService, TelematicsProgressViewModel progressViewModel)
            : base(documentConext, telematicsService, progressViewModel)
        {
            // The street map is the default provider, matching the true passed in OnInitialize.
            this.toggleServiceProvider = true;
            this.zoomLevel = 3;
            this.selectedUnits = new BindableCollection<MapPoint>();
            this.units = new BindableCollection<MapPoint>();
            // The handler is attached to this collection instance only; assigning a new collection
            // through the SelectedUnits setter leaves the recolouring wired to the old one.
            this.SelectedUnits.CollectionChanged += this.OnCollectionChanged;
            this.clearSelectionCommand = new DelegateCommand(this.OnClearSelection);
            this.contextMenuItems = new System.Collections.Generic.List<NodeViewModel<ContextMenuItemViewModel>>
            {
                new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Telematics_CenterTo, "F10", "MoveToCenter", new DelegateCommand(this.CenterMapToUnit)))
            };
        }

        #endregion


        #region public method / property
        public System.Windows.Input.ICommand ClearSelectionCommand
        {
            get
            {
                return this.clearSelectionCommand;
            }
        }

        public System.Collections.Generic.List<NodeViewModel<ContextMenuItemViewModel>> ContextMenuItems
        {
            get
            {
                return this.contextMenuItems;
            }
        }

        public string Copyright
        {
            get
            {
                return this.copyright;
            }
            set
            {
                if (!object.Equals(this.copyright, value))
                {
                    this.copyright = value;
                    this.NotifyOfPropertyChange("Copyright");
                }
            }
        }

        public IPosition CurrentLocation
        {
            get
            {
                return this.currentLocation;
            }
            set
            {
                if (!object.Equals(currentLocation, value))
                {
                    this.currentLocation = value;
                    this.NotifyOfPropertyChange("CurrentLocation");
                }
            }
        }

        public DistanceUnit MapScaleUnit
        {
            get
            {
                return this.mapScaleUnit;
            }
            set
            {
                if (!object.Equals(this.mapScaleUnit, value))
                {
                    this.mapScaleUnit = value;
                    this.NotifyOfPropertyChange(() => MapScaleUnit);
                }
            }
        }

        public BindableCollection<MapPoint> SelectedUnits
        {
            get
            {
                return this.selectedUnits;
            }
            set
            {
                this.selectedUnits = value;
            }
        }

        public ServiceServer ServiceServer
        {
            get
            {
                return this.serviceServer;
            }
            set
            {
                if (!object.Equals(this.serviceServer, value))
                {
                    this.serviceServer = value;
                    this.NotifyOfPropertyChange(() => ServiceServer);
                }
            }
        }

        public bool ToggleServiceProvider
        {
            get
            {
                return this.toggleServiceProvider;
            }
            set
            {
                if (toggleServiceProvider != value)
                {
                    this.toggleServiceProvider = value;
                    // Switching the provider re-reads the service settings each time, so edits to
                    // them take effect on the next toggle.
                    this.InitializeServiceServer(SettingGovernor.Get<ServiceSettings>(), value);
                    this.NotifyOfPropertyChange("ToggleServiceProvider");
                }
            }
        }

        public BindableCollection<MapPoint> Units
        {
            get
            {
                return this.units;
            }
        }

        public UnitSettings UnitSettings
        {
            get
            {
                return this.DocumentContext.UnitSettings.Current;
            }
        }

        public int ZoomLevel
        {
            get
            {
                return zoomLevel;
            }
            set
            {
                if (this.zoomLevel != value)
                {
                    this.zoomLevel = value;
                    this.NotifyOfPropertyChange("ZoomLevel");
                }
            }
        }

        public void Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Passing null raises change notification for every property, so bindings that read
            // UnitSettings refresh before the scale unit is recomputed.
            this.NotifyOfPropertyChange(null);
            this.UpdateScaleUnit(this.UnitSettings);
        }

        #endregion

        #region private method

        public override async System.Threading.Tasks.Task LoadDataAsync()
        {
            using (var bindableCollectionAppender = new BindableCollectionAppender<MapPoint>(this.Units))
            {
                // The list is cleared before the project check, so having no selected project
                // leaves the map empty instead of showing the previous project's units.
                bindableCollectionAppender.Clear();

                var projectId = this.SelectedProject?.Id ?? Guid.Empty;
                if (projectId == Guid.Empty)
                {
                    return;
                }

                // No cancellation token is passed, so a slow request still appends its results
                // after the tab has moved on.
                var unitsList = await this.TelematicsService.GetUnitListAsync(projectId, System.Threading.CancellationToken.None);

                foreach (var unit in unitsList)
                {
#if OTHER_DOMAIN_VERSION
                    var latitude = unit.Status?.LastPosition?.Latitude ?? 0d;
#endif
#if OTHER_DOMAIN_VERSION
                    var longitude = unit.Status?.LastPosition?.Longitude ?? 0d;
#endif
                    // Units without a last position fall back to 0,0 and are created hidden rather
                    // than skipped, so Units keeps one point per unit returned by the service.
#if OTHER_DOMAIN_VERSION
                    var unitPoint = new TelematicsMapPoint(unit, latitude, longitude, System.Windows.Media.Colors.Transparent)
                    {
                        ToolTip = unit.Name,
                        StyleKey = "DeviceVehicleMapPoint",
                        IsVisible = !Math.MathPrecision.AlmostEqual(latitude, 0d) || !Math.MathPrecision.AlmostEqual(longitude, 0d),
                        Tag = unit
                    };
#endif
                    // Colour depends on selection membership; a freshly created point is never in
                    // SelectedUnits, so it starts blue until the selection changes.
#if OTHER_DOMAIN_VERSION
                    unitPoint.Color = this.GetColor(unitPoint);
#endif

                    // add unitPoint to Units
#if OTHER_DOMAIN_VERSION
                    bindableCollectionAppender.Add(unitPoint);
#endif
                }
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.InitializeServiceServer(SettingGovernor.Get<ServiceSettings>(), true);
            this.UpdateScaleUnit(this.UnitSettings);
            // Subscribing after the first scale update means later unit changes arrive through
            // Listen.
            this.DocumentContext.UnitSettings.EventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Only the first selected unit is used; an empty selection leaves CurrentLocation
        /// unchanged.
        /// </summary>
        private void CenterMapToUnit(object obj)
        {
            Location? selectedUnitLocation = null;
            if (this.SelectedUnits != null)
            {
                var selectedPosition = this.SelectedUnits.FirstOrDefault();
                if (selectedPosition != null)
                {
                    selectedUnitLocation = selectedPosition.Location;
                }
            }

            if (selectedUnitLocation is Location location)
            {
                // Latitude goes into X and longitude into Y, both converted from the map's decimal
                // degrees into the sexagesimal-encoded angular unit.
                this.CurrentLocation = new Dom.Position
                {
                    CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                    Dimension = Geometry.Contracts.DimensionKind.XY,
                    X = location.Latitude.ToLatitude(Math.Units.AngularUnit.DecimalDMS),
                    Y = location.Longitude.ToLongitude(Math.Units.AngularUnit.DecimalDMS),
                    Z = 0
                };
            }
        }

        private void ClearSelection()
        {
            this.selectedUnits.Clear();
        }

        private void OnClearSelection(object obj)
        {
            this.ClearSelection();
        }

        private System.Windows.Media.Color GetColor(Windows.Components.Geospatial.ViewModels.MapPoint point)
        {
            return this.SelectedUnits.Contains(point) ? System.Windows.Media.Colors.LightGreen : System.Windows.Media.Colors.Blue;
        }

        private void InitializeServiceServer(ISettingGovernor<ServiceSettings> settingsGovernor, bool useStreetMap)
        {
            // When the street map is not wanted, "cn" is matched instead of the culture name; the
            // match below is a lowercase substring test on the service name, so an empty culture
            // name would match any map service.
            var serviceName = useStreetMap ? System.Globalization.CultureInfo.CurrentCulture.Name.ToLower() : "cn";
            var geospatialServiceSettings = settingsGovernor.Current.GeospatialServices;
            if (geospatialServiceSettings == null)
            {
                Logger.Info(Resources.Telematics_NoGeospatialServicePredef);
                return;
            }

            var filteredGeospatialServices = geospatialServiceSettings.Where(s => ServiceManager.Instance.IsPredefinedService(s)).ToList();
            if (!filteredGeospatialServices.Any())
            {
                Logger.Info(Resources.Telematics_NoGeospatialServicePredef);
                return;
            }

            // Only the first predefined "MapService" whose lowercased name contains the key is
            // used; any later matches are ignored.
            var geospatialService = filteredGeospatialServices.FirstOrDefault(t => string.Equals(t.ServiceKind, "MapService") && t.Name.ToLower().Contains(serviceName));
            if (geospatialService == null)
            {
                Logger.Info(Resources.Telematics_NoGeospatialServicePredef);
                return;
            }

            this.Copyright = geospatialService.Copyright;
            // The password is decrypted and placed into a SecureString through NetworkCredential
            // before it reaches the map server.
            var networkCredential = new System.Net.NetworkCredential(geospatialService.Username, ServiceServer.DecryptPassword(geospatialService.EncryptedPassword));
            this.ServiceServer = new GenericMapServer(geospatialService.Name, geospatialService.Url, networkCredential.UserName, networkCredential.SecurePassword);
        }

        /// <summary>
        /// Any selection change recolours every unit, so the cost grows with the size of Units
        /// rather than with the size of the change.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (MapPoint point in this.Units)
            {
                point.Color = this.GetColor(point);
            }
        }

        /// <summary>
        /// Any foot-based distance unit gives a mile scale bar; every other unit, including a
        /// missing settings object, gives kilometres.
        /// </summary>
        private void UpdateScaleUnit(IUnitSettings unitSettings)
        {
            var linearUnit = unitSettings == null ? Math.Units.LinearUnit.Meter : unitSettings.DistanceUnit;
            // Reducing to the base unit lets multiples of a foot also map to miles.
            var baseMultipleUnit = linearUnit.ToBaseMultipleUnit();
            switch (baseMultipleUnit)
            {
                case Math.Units.LinearUnit.Foot:
                case Math.Units.LinearUnit.UsSurveyFoot:
                    this.MapScaleUnit = DistanceUnit.Mile;
                    break;

                default:
                    this.MapScaleUnit = DistanceUnit.Kilometer;
                    break;
            }
        }

        #endregion
    }
}
