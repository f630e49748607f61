using LogManager = NLog.LogManager;
using ITabItemViewModel = Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel;
using Caliburn.Micro;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    /// <summary>
    /// Provides a context for the GNSS Manager stuff.
    /// </summary>
    public sealed class GNSSManagerContext
    {
        internal GNSSManagerContext(IDocumentContext documentContext, BaseCommandParameters baseCommandParameters)
        {
            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            this.predefinedDocumentContext = documentContext;
            this.selectionManager = documentContext.SelectionManager;
            this.baseCommandParameters = baseCommandParameters;
            this.eventAggregator = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;
#if OTHER_DOMAIN_VERSION
            this.dockPaneManager = Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance;
#endif
            this.domainItemViewModelContext = new DomainItemViewModelContext(documentContext);
            this.gnssDataRepository = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IGNSSDataRepository>().Value;
            this.serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();
#if OTHER_DOMAIN_VERSION
            this.unitSettingsGovernor = SettingGovernor.Get<UnitSettings>();
#endif
            this.deleteCommand = (ICommand)Alrinor.Sprout.Windows.ApplicationCommand.Create(ApplicationCommandKeys.Delete, true);
            this.initializeDataTemplate = GetDataTemplate(baseCommandParameters);
        }

        #region Static Fields

        private static readonly double DefaultLatitudeInDecimalDegrees = 47.4167;
        private static readonly double DefaultLongitudeInDecimalDegrees = 9.6167;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly HashSet<Type> ValidDeleteTypes = new HashSet<Type>{
                                                                                       typeof (IGNSSAntenna),
                                                                                       typeof (IGNSSAntennaCalibration),
                                                                                       typeof (IGNSSMessageGroup),
                                                                                       typeof (GNSSAntenna),
                                                                                       typeof (GNSSAntennaCalibration),
#if OTHER_DOMAIN_VERSION
                                                                                       typeof (GNSSAntennaCollection),
#endif
                                                                                       typeof (IGNSSObstruction)
                                                                                   };

        #endregion

        #region Fields

        private readonly ICommand deleteCommand;
        private readonly ISettingGovernor<ServiceSettings> serviceSettingsGovernor;
        private readonly IDictionary<Type, int> tabs = new Dictionary<Type, int>();
        private readonly ISettingGovernor<UnitSettings> unitSettingsGovernor;

        private Dictionary<string, Pair<IGeospatialServiceSettings, GenericMapServer>> genericMapServers;
        private NodeViewModel<IBaseViewModel> selectedNavigationItem;

        private int selectedTabIndex;
        private bool toggleServiceProvider;

        private IPosition gnssvrsDownloadPosition;
        private readonly IDocumentContext predefinedDocumentContext;
        private readonly ISelectionManager selectionManager;
        private string copyright;
        private readonly IDockPaneManager dockPaneManager;
        private readonly IDocumentContext documentContext;
        private readonly DomainItemViewModelContext domainItemViewModelContext;
        private readonly IEventAggregator eventAggregator;
        private readonly IGNSSDataRepository gnssDataRepository;
        private readonly string initializeDataTemplate;
        private GenericMapServer serviceServer;
        private readonly BaseCommandParameters baseCommandParameters;

        internal event EventHandler<EventArgs> SelectedCategoryChanged = (sender, args) => { };

        internal event EventHandler<EventArgs> SelectedNavigationItemChanged = (sender, args) => { };

        #endregion

        public IPosition GNSSVRSDownloadPosition { get=>this.gnssvrsDownloadPosition;
            set
            {
                this.gnssvrsDownloadPosition = value;
            }
        }

        public bool IsLicenseAvailable
        {
            get
            {
                // Reading this property tries a license checkout on every access.
                return LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Base);
            }
        }

        #region Constructors and Destructors
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets PredefinedDocumentContext.
        /// </summary>
        public IDocumentContext PredefinedDocumentContext
        {
            get
            {
                return predefinedDocumentContext;
            }
        }

        /// <summary>
        /// Gets SelectionManger.
        /// </summary>
        public ISelectionManager SelectionManger
        {
            get
            {
                return selectionManager;
            }
        }

        #endregion

        #region Properties

        internal string Copyright
        {
            get
            {
                return copyright;
            }

            private set
            {
                copyright = value;
            }
        }

        /// <summary>
        /// Gets CurrentDataTemplate.
        /// </summary>
        internal string CurrentDataTemplate
        {
            get
            {
                // With nothing selected in navigation, the template is an empty string, which
                // matches none of the template keys checked by copy and delete.
                if (selectedNavigationItem != null)
                {
                    return (string)selectedNavigationItem.CurrentDataTemplate;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets DockPaneManager.
        /// </summary>
        internal IDockPaneManager DockPaneManager
        {
            get
            {
                return dockPaneManager;
            }
        }

        /// <summary>
        /// Gets DocumentContext.
        /// </summary>
        internal IDocumentContext DocumentContext
        {
            get
            {
                return documentContext;
            }
        }

        /// <summary>
        /// Gets DomainItemViewModelContext.
        /// </summary>
        internal DomainItemViewModelContext DomainItemViewModelContext
        {
            get
            {
                return domainItemViewModelContext;
            }
        }

        /// <summary>
        /// Gets EventAggregator.
        /// </summary>
        internal IEventAggregator EventAggregator
        {
            get
            {
                return eventAggregator;
            }
        }

        /// <summary>
        /// Gets GNSSDataRepository.
        /// </summary>
        internal IGNSSDataRepository GNSSDataRepository
        {
            get
            {
                return gnssDataRepository;
            }
        }

        /// <summary>
        /// Gets InitializeDataTemplate.
        /// </summary>
        internal string InitializeDataTemplate
        {
            get
            {
                return initializeDataTemplate;
            }
        }

        /// <summary>
        /// Gets Perspective.
        /// </summary>
        internal IPerspective Perspective
        {
            get
            {
                return this.DocumentContext.Perspective;
            }
        }

        /// <summary>
        /// Gets or sets SelectedNavigationItem.
        /// </summary>
        internal NodeViewModel<IBaseViewModel> SelectedNavigationItem
        {
            get
            {
                return selectedNavigationItem;
            }

            set
            {
                // The change event fires only when the item actually changes, whether by reference
                // or by the type's equality operator.
                if (selectedNavigationItem == value)
                {
                    return;
                }

                selectedNavigationItem = value;
                SelectedNavigationItemChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets SelectedTabIndex.
        /// </summary>
        internal int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }

            set
            {
                // SelectedCategoryChanged fires only on a real index change, so setting the same
                // index again does not notify listeners.
                if (selectedTabIndex != value)
                {
                    selectedTabIndex = value;
                    SelectedCategoryChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets ServiceServer.
        /// </summary>
        internal GenericMapServer ServiceServer
        {
            get
            {
                return serviceServer;
            }

            private set
            {
                serviceServer = value;
            }
        }

        /// <summary>
        /// Gets StartupParameters.
        /// </summary>
        internal BaseCommandParameters StartupParameters
        {
            get
            {
                return baseCommandParameters;
            }
        }

        /// <summary>
        /// Gets or sets ToggleServiceProvider.
        /// </summary>
        internal bool ToggleServiceProvider
        {
            get
            {
                return toggleServiceProvider;
            }

            set
            {
                if (toggleServiceProvider == value)
                {
                    return;
                }

                // Switching the flag picks the street map server when it is true and the other
                // configured server when it is false.
                toggleServiceProvider = value;
                this.InitializeServiceServer(value);
            }
        }

        /// <summary>
        /// Gets UnitConverterParameterGroupId.
        /// </summary>
        internal string UnitConverterParameterGroupId
        {
            get
            {
                // Project perspectives use an empty group id. Every other perspective uses a fixed
                // group id.
                if (this.Perspective is ProjectPerspective)
                {
                    return string.Empty;
                }

                return "#A expL {ళ{ᴺㄇc;⪞★俚";
            }
        }

        internal UnitSettings UnitSettings => this.unitSettingsGovernor.Current;

        #endregion

        #region Public Methods

        #endregion

        #region Methods

        /// <summary>
        /// Gets the elevation for the provided geographic coordinates.
        /// </summary>
        /// <param name="latitude">The latitude expressed as decimal degrees.</param>
        /// <param name="longitude">The longitude expressed as decimal degrees.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task for the async job.</returns>
        internal static Task<double> GetElevation(double latitude, double longitude, CancellationToken cancellationToken)
        {
            // The elevation lookup runs on the thread pool. A failed lookup yields 0.0, so a
            // caller cannot tell a real zero elevation from a missing one, and the vertical datum
            // is discarded.
            return Task.Run(() =>
            {
                double elevation = 0.0;
                VerticalDatum verticalDatum = default(VerticalDatum);
#if OTHER_DOMAIN_VERSION
                if (ElevationProvider.Instance.TryGetElevation(latitude, longitude, DEMInterpolationKind.Linear,
                        cancellationToken, ref verticalDatum, ref elevation))
                {
                    return elevation;
                }
#endif

                return 0.0;
            }, cancellationToken);
        }

        internal void AddOrUpdateTab(Type type, int index)
        {
            tabs.AddOrUpdate(type, index);
        }

        internal void AddOrUpdateTabs(IObservableCollection<ITabItemViewModel> items)
        {
            if (items == null)
            {
                return;
            }

            // Each tab's view-model type is mapped to its position in the collection. When two
            // tabs share a type, the later index wins.
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                this.AddOrUpdateTab(item.GetType(), i);
            }
        }

        /// <summary>
        /// Checks whether the objects selected in the GNSS manager can be copied to the provided perspective.
        /// </summary>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if yes, false otherwise.</returns>
        internal bool CanCopyToPerspective(IPerspective perspective)
        {
            if (this.Perspective == null || this.Perspective.IsDisposed)
            {
                return false;
            }

            // In the antenna view, the copy is possible when any selected antenna calibration can
            // be copied. In every other view, message groups decide.
            if (CurrentDataTemplate == "#Aexp {ళ{ᴺㄇc;⪞★俞")
            {
                return this.GetSelectedGNSSAntennas().Any(gnssAntenna => GNSSDataManager.CanCopy(gnssAntenna, perspective));
            }

            return this.GetSelectedGNSSMessageGroups()
                .Any(gnssMessageGroup => GNSSDataManager.CanCopy(gnssMessageGroup, perspective));
        }

        /// <summary>
        /// Checks whether the objects selected in the GNSS manager can be deleted.
        /// </summary>
        /// <returns>True if yes, false otherwise.</returns>
        internal bool CanDelete()
        {
            if (this.Perspective == null || this.Perspective.IsDisposed)
            {
                return false;
            }

            if (this.SelectionManger == null)
            {
                return false;
            }

            if (CurrentDataTemplate == "#Aexp {ళ{ᴺㄇc;⪞★俞")
            {
                // In the antenna view, a selection is deletable only if some selected calibration
                // is not predefined. Predefined calibrations alone never enable delete.
                return this.GetSelectedGNSSAntennas(true).Any(a => a.Calibrations.Any(c => !c.IsPredefined()));
            }

            // Any selected entity that is an instance of a GNSS delete type makes the selection
            // deletable at once. Only otherwise is the general delete command asked.
            if (this.SelectionManger.SelectedEntities.Where(entity => ValidDeleteTypes.Any(t => t.IsInstanceOfType(entity))).ToList().Count > 0)
            {
                return true;
            }

            return deleteCommand.CanExecute(new DeleteParameters(this.DocumentContext, this.SelectionManger.SelectedObjectReferences));
        }

        /// <summary>
        /// Copies data between the specified perspectives.
        /// </summary>
        /// <param name="fromPerspective">The source perspective.</param>
        /// <param name="toPerspective">The target perspective.</param>
        /// <param name="notification">The notification to call.</param>
        internal void Copy(IPerspective fromPerspective, IPerspective toPerspective, Action<IOperation> notification)
        {
            if (fromPerspective == null || fromPerspective.IsDisposed || toPerspective == null ||
                toPerspective.IsDisposed)
            {
                return;
            }

            // ReSharper disable once LocalizableElement
            if (string.Equals(CurrentDataTemplate, "#Aexp {ళ{ᴺㄇc;⪞★俞"))
            {
                GNSSDataManager.Copy(this.GetSelectedGNSSAntennas(), fromPerspective, toPerspective, notification);
            }

            GNSSDataManager.Copy(this.GetSelectedGNSSMessageGroups(), fromPerspective, toPerspective, notification);
        }

        /// <summary>
        /// Deletes the currently selected objects.
        /// </summary>
        internal void Delete()
        {
            if (this.Perspective == null)
            {
                return;
            }

            if (this.Perspective.IsDisposed)
            {
                return;
            }

            // If no selected entity is one of the GNSS delete types, deletion falls back to the
            // general delete command, and GNSSDataManager is never called.
            if (!this.SelectionManger.SelectedEntities.Any(entity => ValidDeleteTypes.Any(t => t.IsInstanceOfType(entity))))
            {
                deleteCommand.Execute(new DeleteParameters(this.DocumentContext, this.SelectionManger.SelectedObjectReferences));
                return;
            }

            // When the view was opened for downloading data, the selection lives in the predefined
            // document, so deletion runs against that perspective instead of the current one.
            GNSSDataManager.Delete(this.SelectionManger.SelectedObjectReferences, CurrentDataTemplate == "#A expL {ᴹಬG⓼䦽ꤎ"
                ? this.PredefinedDocumentContext.Perspective
                : this.Perspective, true);
        }

        /// <summary>
        /// Gets the default GNSS reference station position.
        /// </summary>
        /// <returns>An instance of <see cref="IPosition"/>: the default personal position if one is defined; otherwise the built-in default position.</returns>
        internal IPosition GetDefaultGNSSReferenceStationPosition()
        {
            // The built-in fallback is WGS84 with X and Y only. X holds the latitude (47.4167) and
            // Y holds the longitude (9.6167), both in decimal degrees, with Z set to 0.
            var defaultPosition = new Position();
            defaultPosition.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84);
            defaultPosition.Dimension = DimensionKind.XY;
            defaultPosition.X = DefaultLatitudeInDecimalDegrees.ToLatitude(AngularUnit.DecimalDegrees);
            defaultPosition.Y = DefaultLongitudeInDecimalDegrees.ToLongitude(AngularUnit.DecimalDegrees);
            defaultPosition.Z = 0.0;

            if (this.PredefinedDocumentContext?.Perspective == null || this.PredefinedDocumentContext.Perspective.IsDisposed)
            {
                return defaultPosition;
            }

            try
            {
                using (var operationUnit = this.PredefinedDocumentContext.Catalog.BeginRead())
                {
                    IPosition position = defaultPosition;
#if OTHER_DOMAIN_VERSION
                    var settings = operationUnit.Get<GenericSettings, string>(This.PersonalPosition);
#endif
#if OTHER_DOMAIN_VERSION
                    if (settings != null && settings.Properties.ContainsKey(This.PersonalPositionKey))
                    {
                        // The stored value is the byte array written by
                        // SaveDefaultGNSSReferenceStationPosition. A stored position without XY
                        // falls back to the default.
                        var value = (byte[])settings.Properties[This.PersonalPositionKey];
                        position = value.FromByteArray<IPosition>();
                        if (position == null || !position.HasXY())
                        {
                            position = defaultPosition;
                        }
                    }
#endif

                    return position;
                }
            }
            catch
            {
                return defaultPosition;
            }
        }

        /// <summary>
        /// Gets the display name of the current GNSS data provider.
        /// </summary>
        /// <param name="gnssDataProvider">Data provider ID</param>
        /// <returns>Data provider name as a string</returns>
        internal string GetGNSSDataProviderDisplayName(string gnssDataProvider)
        {
            string smartnetName = this.serviceSettingsGovernor?.Current?.SmartNet?.Name;
            string smartnetCorserName = this.serviceSettingsGovernor?.Current?.SmartNetOnPremise?.Name;

            // For the known service ids, the configured name is shown when it is set, otherwise
            // the resource name. Any other id is returned unchanged as its own display name.
#if OTHER_DOMAIN_VERSION
            if (gnssDataProvider == This.SmartNetServiceId)
            {
                if (string.IsNullOrEmpty(smartnetName))
                {
                    return Alrinor.Sprout.Dom.Properties.Resources.GNSSDataProvider_SmartNet;
                }

                return smartnetName;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (gnssDataProvider == This.SmartNetCorserServiceId)
            {
                if (string.IsNullOrEmpty(smartnetCorserName))
                {
                    return Alrinor.Sprout.Dom.Properties.Resources.GNSSDataProvider_SmartNetOnPremise;
                }

                return smartnetCorserName;
            }
#endif

            return gnssDataProvider;
        }

        /// <summary>
        /// Gets the selected GNSS antennas.
        /// </summary>
        /// <param name="filterSelectedCalibrationSets">A value indicating whether to only return antennas for the selected calibration sets.</param>
        /// <returns>An enumerable of all selected GNSS antennas.</returns>
        internal IEnumerable<IGNSSAntenna> GetSelectedGNSSAntennas(bool filterSelectedCalibrationSets = false)
        {
            var result = new List<IGNSSAntenna>();
            if (this.Perspective == null || this.Perspective.IsDisposed)
            {
                return result;
            }

            if (SelectionManger.SelectedObjectReferences != null && SelectionManger.SelectedObjectReferences.Count > 0)
            {
                // Only references whose root is an antenna and whose leaf is a calibration are
                // kept. A reference that points at the antenna itself, with no calibration leaf,
                // is ignored.
                var objectReferncesToProcess = SelectionManger.SelectedObjectReferences.Where(objectReference => typeof(IGNSSAntenna).IsAssignableFrom(objectReference.RootType) && typeof(IGNSSAntennaCalibration).IsAssignableFrom(objectReference.LeafType)).ToList();

                if (objectReferncesToProcess.Count == 0)
                {
                    return result;
                }

                var gnssAntennas = this.DocumentContext.QueryCache.GNSSAntennas;
                if (!filterSelectedCalibrationSets)
                {
                    // Without filtering, each whole antenna is returned once, even if several of
                    // its calibrations are selected. References whose antenna is no longer in the
                    // cache are dropped.
                    result.AddRange(Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(objectReferncesToProcess.Select(objectReference => gnssAntennas.Find(objectReference.RootId)).WhereNotNull()));
                    return result;
                }

                foreach (var objectReference in objectReferncesToProcess)
                {
                    var root = gnssAntennas.Find(objectReference.RootId);
                    if (root == null)
                    {
                        continue;
                    }

                    var leaf = objectReference.GetLeaf<IGNSSAntennaCalibration>(root);
                    if (leaf == null)
                    {
                        continue;
                    }

                    // With filtering, each selected calibration is wrapped in a new antenna that
                    // copies only the IGS name and serial number. For example, two selected
                    // calibrations of one antenna yield two single-calibration antennas.
                    var antenna = new GNSSAntenna { IGSName = root.IGSName, SerialNumber = root.SerialNumber };
                    antenna.Calibrations.Add(leaf);
                    result.Add(antenna);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the selected GNSS message groups.
        /// </summary>
        /// <returns>An enumerable of all selected GNSS message groups.</returns>
        internal IEnumerable<IGNSSMessageGroup> GetSelectedGNSSMessageGroups()
        {

            // Returns a lazy filter over the live selection, so its contents follow later
            // selection changes until it is enumerated.
            if (this.Perspective != null && !this.Perspective.IsDisposed)
            {
                if (SelectionManger?.SelectedEntities != null)
                {
                    return SelectionManger.SelectedEntities.OfType<IGNSSMessageGroup>();
                }
            }

            return new List<IGNSSMessageGroup>();
        }

        /// <summary>
        /// Gets the selected GNSS obstruction.
        /// </summary>
        /// <returns>An IGNSSObstruction.</returns>
        internal IEnumerable<IGNSSObstruction> GetSelectedGNSSObstructions()
        {
            if (this.Perspective != null && !this.Perspective.IsDisposed)
            {
                if (SelectionManger?.SelectedObjectReferences != null)
                {
                    // Only references whose root and leaf are both obstructions are resolved.
                    // References that cannot be resolved are dropped by OfType.
                    return SelectionManger
                        .SelectedObjectReferences.Where(
                            objectReference => typeof(IGNSSObstruction).IsAssignableFrom(objectReference.RootType) &&
                                               typeof(IGNSSObstruction).IsAssignableFrom(objectReference.LeafType))
                        .Select(objectReference => objectReference.TryGetObject(this.DocumentContext.Resolver))
                        .OfType<IGNSSObstruction>().ToList();
                }
            }

            return Enumerable.Empty<IGNSSObstruction>();
        }

        /// <summary>
        /// Refreshes the units with the current settings.
        /// </summary>
        /// <param name="unitConverterParameter">The parameter controlling the conversion from <see cref="UnitConverterParameter"/> to <see cref="UnitSettings"/>.</param>
        internal void RefreshUnits(UnitConverterParameter unitConverterParameter)
        {
            if (unitConverterParameter == null)
            {
                return;
            }

            // The writable settings are changed and saved through the governor first, and only
            // then are the new units sent on to the relay. A null parameter leaves both untouched.
            var settings = this.unitSettingsGovernor.GetWritableSettings();
            settings.DistanceUnit = unitConverterParameter.LinearUnit;
            settings.DistanceUnitPrecision = unitConverterParameter.LinearUnitPrecision;
            settings.AngularUnit = unitConverterParameter.AngularUnit;
            settings.AngularUnitPrecision = unitConverterParameter.AngularUnitPrecision;
            settings.LatLongUnit = unitConverterParameter.LatitudeLongitudeUnit;
            settings.LatLongUnitPrecision = unitConverterParameter.LatitudeLongitudeUnitPrecision;
            this.unitSettingsGovernor.Update(settings);

            UnitSettingRelay.Instance.Update(unitConverterParameter);
        }

        /// <summary>
        /// Save the default GNSS reference station position.
        /// </summary>
        /// <param name="position">An instance of <see cref="IPosition"/> or null to save the current GNSS VRS download position.</param>
        internal void SaveDefaultGNSSReferenceStationPosition(IPosition position)
        {
            if (this.PredefinedDocumentContext?.Perspective == null || this.PredefinedDocumentContext.Perspective.IsDisposed)
            {
                return;
            }

            // A null argument saves the current VRS download position instead. If that is also
            // null, the call below works on a null reference.
            position = position ?? GNSSVRSDownloadPosition;

            using (var operationUnit = this.PredefinedDocumentContext.Catalog.BeginReadWrite())
            {
#if OTHER_DOMAIN_VERSION
                GenericSettings settings = operationUnit.Get<GenericSettings, string>(This.PersonalPosition);
#endif
#if OTHER_DOMAIN_VERSION
                if (settings == null)
                {
#if OTHER_DOMAIN_VERSION
                    settings = new GenericSettings(This.PersonalPosition) { Properties = new Dictionary<string, object>() };
#endif
                }
#endif

#if OTHER_DOMAIN_VERSION
                byte[] array = position.ToByteArray(PersistenceSerializerEncoding.Default);
#endif
#if OTHER_DOMAIN_VERSION
                settings.Properties[This.PersonalPositionKey] = array;
#endif
                // An existing settings entry is updated in place, and a missing one is created
                // first. Other properties of the entry are kept.
#if OTHER_DOMAIN_VERSION
                operationUnit.Put(settings, true);
#endif
            }
        }

        /// <summary>
        /// Selects the tab of the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        internal void SelectTab(Type type)
        {
            int index;
            // An unknown type leaves the selection unchanged.
            if (tabs.TryGetValue(type, out index))
            {
                this.SelectedTabIndex = index;
            }
        }

        /// <summary>
        /// Set the current GNSS VRS download position.
        /// </summary>
        /// <param name="position">The position to set. May be null.</param>
        internal void SetGNSSVRSDownloadPosition(IPosition position)
        {
            // Only WGS84 positions are accepted, and anything else is ignored silently. The Equals
            // call below assumes that a download position has already been set.
            if (position == null || !position.IsWGS84())
            {
                return;
            }

            if (this.GNSSVRSDownloadPosition.Equals(position))
            {
                return;
            }

            IPosition newPosition = position;
            // Cartesian WGS84 input is converted to ellipsoidal form on a copy when the original
            // is read-only. If the conversion fails, the current position is left unchanged and no
            // event is published.
            if (position.IsWGS84Cartesian())
            {
                newPosition = position.CloneIfReadOnly();
                if (!newPosition.ConvertWGS84CartesianToEllipsoidal())
                {
                    return;
                }
            }

            this.GNSSVRSDownloadPosition = newPosition;
            // Subscribers are notified only when the stored position actually changed.
            this.EventAggregator.Publish(new GNSSVRSDownloadPositionEventArgs(newPosition));
        }

        /// <summary>
        /// Gets the data template.
        /// </summary>
        /// <param name="baseCommandParameters">The base command parameters.</param>
        /// <returns>A data template.</returns>
        private static string GetDataTemplate(object baseCommandParameters)
        {
            // Download parameters select the data-download template, planning and site parameters
            // select the VRS download template, and anything else, including null, selects the
            // antenna template.
            if (baseCommandParameters is DownloadGNSSDataCommandParameters)
            {
                return "#A expL {ᴹಬG⓼䦽ꤎ";
            }

            if (baseCommandParameters is CreateGNSSPlanningParameters ||
                baseCommandParameters is CreateGNSSSiteParameters)
            {
#if OTHER_DOMAIN_VERSION
                return This.GNSSVRSDownloadDataTemplateKey;
#endif
            }

            return "#Aexp {ళ{ᴺㄇc;⪞★俞";
        }

        private void InitializeServiceServer(bool useStreetMap)
        {
            // The map server dictionary is built only once, on first use. If settings hold no
            // predefined MapBox service, it stays null and every later call rebuilds it from the
            // settings again.
            if (this.genericMapServers == null)
            {
                var geospatialServiceSettings = this.serviceSettingsGovernor.Current.GeospatialServices;
                if (geospatialServiceSettings == null)
                {
                    Logger.Info("No credentials found in settings");
                    return;
                }

                var predefinedServiceSettings = geospatialServiceSettings
                    .Where(s => ServiceManager.Instance.IsPredefinedService(s))
                    .ToList();
                if (!predefinedServiceSettings.Any())
                {
                    Logger.Info("No map service found in settings");
                    return;
                }

                // Only predefined services of the MapBox kind are added. If two of them share a
                // name that differs only in case, the second Add throws because the lowercased
                // keys collide.
#if OTHER_DOMAIN_VERSION
                foreach (var serviceSettings in predefinedServiceSettings.Where(t => string.Equals(t.ServiceKind, This.MapBoxServiceKind)))
                {
                    if (this.genericMapServers == null)
                    {
                        this.genericMapServers = new Dictionary<string, Pair<IGeospatialServiceSettings, GenericMapServer>>();
                    }

                    // The password is decrypted here and passed on as a SecureString taken from
                    // the NetworkCredential.
                    var credential = new NetworkCredential(serviceSettings.Username, global::Alrinor.Sprout.Geomatics.Geospatial.ServiceServer.DecryptPassword(serviceSettings.EncryptedPassword));
                    this.genericMapServers.Add(
                        serviceSettings.Name.ToLower(),
                        new Pair<IGeospatialServiceSettings, GenericMapServer>(serviceSettings, new GenericMapServer(serviceSettings.Name, serviceSettings.Url, credential.UserName, credential.SecurePassword)));
                }
#endif

                // This guard catches the case where predefined services exist but none is of the
                // MapBox kind, so the loop never created the dictionary.
                if (this.genericMapServers == null)
                {
                    Logger.Info("No map service found in settings");
                    return;
                }
            }

            Pair<IGeospatialServiceSettings, GenericMapServer> serviceServerPair;
#if OTHER_DOMAIN_VERSION
            if (this.genericMapServers.TryGetValue(useStreetMap ? This.StreetMapServiceDefaultKey : "Ħޱ൨গ౟؊ɒלՈ工̓屲曋槪ValE๯Դ঎ᬅਖ਴ヮኀ⑯⬭↾扦汩䤅䪧⏩ⅸ ㊅殪㾍榠ḟּࠋ≏⨲൘൐楰ւڱծᾭˏᢍ磒㭆Ἠ⍜灙宯햃釽∥̱᳐和ẳᯏ㸷᜺㏶椀Ω䝜晞䵋⯈૚敽◧kgعŻeᴞᴮ乘䒂╇돌塑烛Þ఑", out serviceServerPair))
            {
                Copyright = serviceServerPair.First.Copyright;
                this.ServiceServer = serviceServerPair.Second;
            }
            else
            {
                Copyright = null;
                this.ServiceServer = null;
            }
#endif
        }
        #endregion
    }
}
