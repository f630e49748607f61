/*
 * Exposes GNSS processing parameters as bindable properties for a data-filtering settings page:
 * cut-off angle, ephemeris kind, sampling rate, satellite systems, antenna calibration set and
 * disabled satellites. Each setter writes into the shared GnssSettings.ProcessingParameters
 * object, calls Store when StoreEachUpdate is set, and raises a change notification. The
 * constructors run Initialize to build fixed lists. OnInitialize then builds the ephemeris model,
 * the satellite mode and the flyout commands. OnActivate subscribes to the event aggregator and
 * builds the calibration sets from the project cache and the predefined global catalog, and
 * antenna change events rebuild them on the UI thread. Update swaps in a writable clone of new
 * settings and re-matches the selected calibration set.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.Gnss.Properties;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Cache;
    using Alrinor.Sprout.Workspace.Session;
    using Telerik.Windows.Controls;
    using Caliburn.Micro;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using static System.Math;
    using System.Windows;
    using System.Windows.Input;

    public class GnssSettingsDataFilteringViewModel :
        GnssSettingsBase,
        IHandle<GlobalCatalogChangedEventArgs>,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved in Initialize. OnActivate subscribes it and OnDeactivate unsubscribes it, so
        /// the two IHandle handlers only receive events while this view model is active.
        /// </summary>
        private IEventAggregator eventAggregator;
        private bool isSatelliteFlyoutOpen;
        /// <summary>
        /// Cached selection that the getter fills lazily through FindSelectedAntennaCalibrationSet;
        /// it stays null when no set matches the stored agency and correction kind.
        /// </summary>
        private AntennaCalibrationSetViewModel selectedAntennaCalibrationSet;
        /// <summary>
        /// Starts true in both constructors; OnInitialize turns it false when the settings already
        /// hold disabled satellites.
        /// </summary>
        private bool useAllSatellites;
        /// <summary>
        /// Null until InitializeCalibrationSets first runs, which happens on activation; each later
        /// rebuild replaces the whole set rather than clearing it.
        /// </summary>
        private System.Collections.Generic.HashSet<AntennaCalibrationSetViewModel> antennaCalibrationSetValues;
        private SamplingRatesViewModel samplingRatesViewModel;
        private ICommand acceptFlyoutCommand;
        private ICommand cancelFlyoutCommand;
        private EnumViewModel ephemerisKindViewModel;
        private SatelliteSelectionFlyoutViewModel selectSatellitesFlyout;
        /// <summary>
        /// This and the two visibility fields below raise no change notification of their own, so a
        /// binding sees a new value only after a Refresh.
        /// </summary>
        private bool hideFlyout;
        private Visibility noBackstageVisibility;
        private Visibility noProjectVisibility;
        /// <summary>
        /// Holds the use-all and manual labels; SelectedSatelliteMode compares incoming strings
        /// against the use-all label only.
        /// </summary>
        private IList<string> usedSatellitesValues;

        /// <summary>
        /// Both constructors start in use-all mode before Initialize; the mode is corrected from
        /// the stored disabled satellites later, in OnInitialize.
        /// </summary>
        public GnssSettingsDataFilteringViewModel(IDocumentContext context) : base(context)
        {
            this.useAllSatellites = true;

            this.Initialize();
        }

        /// <summary>
        /// Same start-up as the other constructor, but forwards storeEachUpdate and the two setting
        /// mediators to the base class.
        /// </summary>
        public GnssSettingsDataFilteringViewModel(IDocumentContext context, bool storeEachUpdate, ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator) : base(context, storeEachUpdate, projectSettingMediator, gnssSettingsMediator)
        {
            this.useAllSatellites = true;

            this.Initialize();
        }

        public ICommand AcceptFlyoutCommand
        {
            get { return this.acceptFlyoutCommand; }
            private set { this.acceptFlyoutCommand = value; }
        }

        public HashSet<AntennaCalibrationSetViewModel> AntennaCalibrationSetValues
        {
            get { return this.antennaCalibrationSetValues; }
            private set { this.antennaCalibrationSetValues = value; }
        }

        public ICommand CancelFlyoutCommand
        {
            get { return this.cancelFlyoutCommand; }
            private set { this.cancelFlyoutCommand = value; }
        }

        /// <summary>
        /// True only when at least one cached track reports satellites and manual mode is chosen.
        /// UseAllSatellites raises this property's change, but a change in the track cache does
        /// not.
        /// </summary>
        public bool CanOpenSatellitesFlyout
        {
            get
            {
                if (!this.HasSatellites)
                {
                    return false;
                }

                return !this.UseAllSatellites;
            }
        }

        /// <summary>
        /// The getter converts the stored angle to decimal degrees and rounds up, so 10.2° shows as
        /// 11 and 10.0° stays 10. The setter does nothing when the new value is within
        /// MathPrecision tolerance of the stored angle; otherwise it overwrites the parameter,
        /// stores it when StoreEachUpdate is set, and notifies.
        /// </summary>
        public int CutOffAngle
        {
            get
            {
                return (int)Ceiling(this.GnssSettings.ProcessingParameters.CutOffAngle.ToAngleInUnit(AngularUnit.DecimalDegrees));
            }

            set
            {
                // Converts the whole degrees back with ToAngle so that the tolerance check and the
                // assignment use the same form as the stored parameter.
                double valueAsDouble = ((double)value).ToAngle(AngularUnit.DecimalDegrees);
                if (MathPrecision.AlmostEqual(this.GnssSettings.ProcessingParameters.CutOffAngle, valueAsDouble))
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.CutOffAngle = valueAsDouble;
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("CutOffAngle");
            }
        }

        /// <summary>
        /// Applies the same round-up rule to DefaultGnssSettings and falls back to 0 when the
        /// defaults or their processing parameters are null.
        /// </summary>
        public int DefaultCutOffAngle
        {
            get
            {
                double? result;
                GNSSSettings defaultSettings = this.DefaultGnssSettings;
                if (defaultSettings != null)
                {
                    object processingParameters = defaultSettings.ProcessingParameters;
                    result = processingParameters != null ? new double?((double)((IGNSSProcessingParameters)processingParameters).CutOffAngle.ToAngleInUnit(AngularUnit.DecimalDegrees)) : null;
                }
                else
                {
                    result = null;
                }
                return (result.HasValue ? (int)Ceiling(result.Value) : 0);
            }
        }

        /// <summary>
        /// Builds a new list sorted by Name on every read, so the list instances seen by bindings
        /// differ between reads.
        /// </summary>
        public IList<EnumValue> EphemerisKindValues
        {
            get { return EphemerisKindViewModel.Values.OrderBy(item => item.Name).ToList(); }
        }

        public EnumViewModel EphemerisKindViewModel
        {
            get { return this.ephemerisKindViewModel; }
            private set
            {
                this.ephemerisKindViewModel = value;
            }
        }

        /// <summary>
        /// Queries the document's track cache on each read. A track counts only when both
        /// Observations and Satellites are non-null; the null-conditional treats missing
        /// observations as having no satellites.
        /// </summary>
        public bool HasSatellites
        {
            get
            {
                ICollectionCacheRule<GNSSTrack> tracks = this.DocumentContext.QueryCache.GNSSTracks;
                return tracks.Any(gnssTrack => gnssTrack.Observations?.Satellites != null);
            }
        }

        public bool HideFlyout
        {
            get { return this.hideFlyout; }
            set
            {
                this.hideFlyout = value;
            }
        }

        public bool IsSatelliteFlyoutOpen
        {
            get
            {
                return this.isSatelliteFlyoutOpen;
            }
            set
            {
                // An unchanged value returns early, so the flyout is not activated or deactivated
                // twice and no change is raised.
                if (isSatelliteFlyoutOpen == value)
                {
                    return;
                }

                this.isSatelliteFlyoutOpen = value;

                if (this.isSatelliteFlyoutOpen)
                {
                    // A flyout that is still active from an earlier open is deactivated first, so
                    // the Activate below runs as a fresh activation.
                    if (this.SelectSatellitesFlyout.IsActive)
                    {
                        ((IDeactivate)this.SelectSatellitesFlyout).Deactivate(false);
                    }

                    ((IActivate)this.SelectSatellitesFlyout).Activate();
                }
                else
                {
                    ((IDeactivate)this.SelectSatellitesFlyout).Deactivate(false);
                }

                this.NotifyOfPropertyChange("IsSatelliteFlyoutOpen");
            }
        }

        public Visibility NoBackstageVisibility
        {
            get
            {
                return this.noBackstageVisibility;
            }
            set
            {
                this.noBackstageVisibility = value;
            }
        }

        public Visibility NoProjectVisibility
        {
            get
            {
                return this.noProjectVisibility;
            }
            set
            {
                this.noProjectVisibility = value;
            }
        }

        public IEnumerable<string> SamplingRateValues
        {
            get { return this.samplingRatesViewModel.DisplayValues; }
        }

        /// <summary>
        /// The getter matches lazily when nothing is cached. A non-null value copies its correction
        /// kind and agency into the parameters and stores them when StoreEachUpdate is set. A null
        /// value clears only the cached selection, and the parameters keep their previous
        /// calibration.
        /// </summary>
        public AntennaCalibrationSetViewModel SelectedAntennaCalibrationSet
        {
            get
            {
                if (null == this.selectedAntennaCalibrationSet)
                {
                    this.FindSelectedAntennaCalibrationSet();
                }

                return this.selectedAntennaCalibrationSet;
            }

            set
            {
                if (value == this.selectedAntennaCalibrationSet)
                {
                    return;
                }
                else if (value != null)
                {
                    this.GnssSettings.ProcessingParameters.AntennaCalibrationCorrectionKind = ((IGNSSAntennaCalibration)value.Value).CorrectionKind;
                    this.GnssSettings.ProcessingParameters.AntennaCalibrationAgency = value.Value.Agency;
                    if (this.StoreEachUpdate)
                    {
                        this.Store();
                    }
                }

                this.selectedAntennaCalibrationSet = value;
                this.NotifyOfPropertyChange("SelectedAntennaCalibrationSet");
            }
        }

        public EphemerisKind SelectedEphemerisKind
        {
            get { return this.GnssSettings.ProcessingParameters.EphemerisKind; }
            set
            {
                if (value == this.GnssSettings.ProcessingParameters.EphemerisKind)
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.EphemerisKind = value;
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("SelectedEphemerisKind");
            }
        }

        /// <summary>
        /// Converts between the display string and milliseconds through samplingRatesViewModel. The
        /// comparison is done in milliseconds, so two strings that map to the same rate count as no
        /// change.
        /// </summary>
        public string SelectedSamplingRate
        {
            get { return (string)this.samplingRatesViewModel.GetDisplayValue(this.GnssSettings.ProcessingParameters.ObservationSamplingRateMsec); }
            set
            {
                int samplingRateMSecValue = this.samplingRatesViewModel.GetSamplingRateMsecValue(value);
                if (samplingRateMSecValue == this.GnssSettings.ProcessingParameters.ObservationSamplingRateMsec)
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.ObservationSamplingRateMsec = samplingRateMSecValue;
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("SelectedSamplingRate");
            }
        }

        /// <summary>
        /// Any string other than the use-all label, null included, selects manual mode. Switching
        /// to use-all empties DisabledSatellites. Switching to manual leaves the list as it is
        /// until the flyout's accept command fills it. Setting the current mode again does nothing.
        /// </summary>
        public string SelectedSatelliteMode
        {
            get
            {
                if (!this.UseAllSatellites)
                {
                    return Resources.GnssSettingsDataFilteringView_UsedSatellites_Manual;
                }

                return Resources.GnssSettingsDataFilteringView_UsedSatellites_UseAll;
            }

            set
            {
                bool useAllSatellites = string.Equals(value, Resources.GnssSettingsDataFilteringView_UsedSatellites_UseAll);

                if (useAllSatellites != this.UseAllSatellites)
                {
                    if (useAllSatellites)
                    {
                        this.GnssSettings.ProcessingParameters.DisabledSatellites.Clear();
                    }
                    this.UseAllSatellites = useAllSatellites;
                    this.NotifyOfPropertyChange("SelectedSatelliteMode");
                }
            }
        }

        public SatelliteSelectionFlyoutViewModel SelectSatellitesFlyout
        {
            get
            {
                return this.selectSatellitesFlyout;
            }
            private set
            {
                this.selectSatellitesFlyout = value;
            }
        }

        /// <summary>
        /// Also raises CanOpenSatellitesFlyout, which depends on this value. Setting this property
        /// directly does not touch DisabledSatellites, unlike SelectedSatelliteMode.
        /// </summary>
        public bool UseAllSatellites
        {
            get
            {
                return this.useAllSatellites;
            }
            set
            {
                if (value == this.useAllSatellites)
                {
                    return;
                }

                this.useAllSatellites = value;
                this.NotifyOfPropertyChange("UseAllSatellites");
                this.NotifyOfPropertyChange("CanOpenSatellitesFlyout");
            }
        }

        /// <summary>
        /// Reads one bit of the SatelliteSystem flag mask. The setter toggles that bit only when
        /// the requested state differs from the current one, so InvertFlag here acts as a set or
        /// clear. The four systems below follow the same pattern.
        /// </summary>
        public bool UseBeidou
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.Beidou);
            }

            set
            {
                bool newValue =
                    this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.Beidou);
                if (value == newValue)
                {
                    return;
                }

                this.InvertFlag(SatelliteSystem.Beidou);
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("UseBeidou");
            }
        }

        public IList<string> UsedSatellitesValues
        {
            get { return this.usedSatellitesValues; }
            private set { this.usedSatellitesValues = value; }
        }

        public bool UseGalileo
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.Galileo);
            }

            set
            {
                bool newValue = this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(
                    SatelliteSystem.Galileo);
                if (value == newValue)
                {
                    return;
                }

                this.InvertFlag(SatelliteSystem.Galileo);
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("UseGalileo");
            }
        }

        public bool UseGlonass
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.Glonass);
            }

            set
            {
                bool newValue = this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.Glonass);

                if (value == newValue)
                {
                    return;
                }

                this.InvertFlag(SatelliteSystem.Glonass);
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("UseGlonass");
            }
        }

        public bool UseGps
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.GPS);
            }

            set
            {
                bool newValue = this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.GPS);
                if (value == newValue)
                {
                    return;
                }

                this.InvertFlag(SatelliteSystem.GPS);
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("UseGps");
            }
        }

        public bool UseQzss
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.QZSS);
            }

            set
            {
                bool newValue = this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(SatelliteSystem.QZSS);
                if (value == newValue)
                {
                    return;
                }

                this.InvertFlag(SatelliteSystem.QZSS);
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }
                this.NotifyOfPropertyChange("UseQzss");
            }
        }

        public void DisplaySatelliteFlyout()
        {
        }

        /// <summary>
        /// Reacts only to the predefined catalog and only when GNSSAntenna items changed. The
        /// rebuild is queued on the UI thread because it replaces a bound collection and calls
        /// Refresh.
        /// </summary>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            if (message.GlobalCatalogId != Alrinor.Sprout.Workspace.GlobalCatalogId.Predefined)
            {
                return;
            }

            if (!message.AnyChangesOfType<GNSSAntenna>())
            {
                return;
            }

            Execute.BeginOnUIThread(this.InitializeCalibrationSets);
        }

        /// <summary>
        /// Any model change that touches antennas rebuilds the calibration list, whichever catalog
        /// or project it came from.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (!message.AnyChangesOfType<GNSSAntenna>())
            {
                return;
            }

            Execute.BeginOnUIThread(this.InitializeCalibrationSets);
        }

        /// <summary>
        /// Subscribes before rebuilding, so the list reflects the caches as they are each time the
        /// page activates, and later antenna changes are caught.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            this.eventAggregator.Subscribe(this);

            this.InitializeCalibrationSets();
        }

        /// <summary>
        /// Unsubscribes so a deactivated page no longer rebuilds its list when events arrive.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            this.eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Runs after the constructors. It seeds the ephemeris model with the current kind and
        /// FilterEphemerisKind, sets the satellite mode from the stored disabled satellites, then
        /// creates the flyout over the current GnssSettings along with its accept and cancel
        /// commands.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.EphemerisKindViewModel = new EnumViewModel(typeof(EphemerisKind), this.GnssSettings.ProcessingParameters.EphemerisKind, FilterEphemerisKind);

            var disabledSatellites = this.GnssSettings.ProcessingParameters.DisabledSatellites;
            // With three disabled satellites, the mode becomes manual and UseAllSatellites turns
            // false. With a null or empty list, the mode already matches the constructor's use-all
            // start, so nothing is cleared or notified.
            this.SelectedSatelliteMode = (disabledSatellites?.Count > 0)
                    ? Resources.GnssSettingsDataFilteringView_UsedSatellites_Manual
                    : Resources.GnssSettingsDataFilteringView_UsedSatellites_UseAll;

            this.SelectSatellitesFlyout = new SatelliteSelectionFlyoutViewModel(this.GnssSettings, this.DocumentContext);
            this.AcceptFlyoutCommand = new DelegateCommand(this.OnSatellitesFlyoutOk);
            this.CancelFlyoutCommand = new DelegateCommand(this.OnSatellitesFlyoutCancel);
        }

        /// <summary>
        /// Works on the clone returned by CreateWritableClone rather than the passed settings. It
        /// re-matches the calibration set to the clone's agency and kind, then Refresh raises
        /// change for every property so all bindings read the new values.
        /// </summary>
        protected override void Update(GNSSSettings settings)
        {
            this.GnssSettings = settings.CreateWritableClone<GNSSSettings>();
            this.FindSelectedAntennaCalibrationSet();

            this.Refresh();
        }

        /// <summary>
        /// Accepts only Rapid and Final; Approx and every other ephemeris kind return false.
        /// </summary>
        private static bool FilterEphemerisKind(object arg)
        {
            var value = (EphemerisKind)arg;

            if (value == EphemerisKind.Approx)
            {
                return false;
            }

            switch (value)
            {
                case EphemerisKind.Rapid:
                case EphemerisKind.Final:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Maps an L1 band to the L1 display value and any other band to All.
        /// </summary>
        private static FrequencyBandDisplayEnum ToDisplayFrequencyBand(object processingParameters)
        {
            if (((IGNSSProcessingParameters)processingParameters).FrequencyBand == FrequencyBand.L1)
            {
                return FrequencyBandDisplayEnum.L1;
            }

            return FrequencyBandDisplayEnum.All;
        }

        /// <summary>
        /// Keeps the current selection when its agency (ordinal string comparison) and correction
        /// kind still match the parameters and it is still in the current set. Otherwise it picks
        /// the first set that matches both, or null.
        /// </summary>
        private void FindSelectedAntennaCalibrationSet()
        {
            var correctionKind = this.GnssSettings.ProcessingParameters.AntennaCalibrationCorrectionKind;
            var agencyName = (string)this.GnssSettings.ProcessingParameters.AntennaCalibrationAgency;

            if ((null != this.selectedAntennaCalibrationSet)
                && string.Equals(this.selectedAntennaCalibrationSet.Value.Agency, agencyName)
                && (((IGNSSAntennaCalibration)this.selectedAntennaCalibrationSet.Value).CorrectionKind == correctionKind)
                && (this.AntennaCalibrationSetValues.Contains(this.selectedAntennaCalibrationSet)))
            {
                return;
            }

            // Before the first activation there are no sets, so the selection stays as it is.
            if (this.AntennaCalibrationSetValues == null)
            {
                return;
            }

            // Entries with a null Value are skipped. If several entries match, FirstOrDefault
            // takes whichever one the set enumerates first.
            this.selectedAntennaCalibrationSet = this.AntennaCalibrationSetValues.FirstOrDefault(cs =>
                {
                    if (cs.Value == null)
                    {
                        return false;
                    }

                    if (!string.Equals(cs.Value.Agency, agencyName))
                    {
                        return false;
                    }

                    return correctionKind == ((IGNSSAntennaCalibration)cs.Value).CorrectionKind;
                });
        }

        /// <summary>
        /// Called from both constructors. It resolves the event aggregator from the global
        /// ServiceProvider and fixes the list contents. The sampling rates are in milliseconds,
        /// from 0 up to 60000, and are passed together with a use-all label.
        /// </summary>
        private void Initialize()
        {
            this.DisplayName = Resources.GnssSettings_DataFiltering_Header;
            this.NoBackstageVisibility = Visibility.Visible;
            this.NoProjectVisibility = Visibility.Collapsed;
            this.HideFlyout = false;
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.UsedSatellitesValues = new List<string>
            {
                Resources.GnssSettingsDataFilteringView_UsedSatellites_UseAll,
                Resources.GnssSettingsDataFilteringView_UsedSatellites_Manual
            };

            this.samplingRatesViewModel = new SamplingRatesViewModel(
                new List<int>
                {
                    0, 100, 200, 500, 1000, 2000, 3000, 4000, 5000, 6000, 10000,
                    12000, 15000, 20000, 30000, 60000
                },
                Resources.GnssSettingsDataFilteringView_SamplingRate_UseAll);
        }

        /// <summary>
        /// Collects calibrations from the document perspective's cache and from the active
        /// session's predefined catalog, either of which may be absent. It then wraps them in view
        /// models ordered by Agency, re-matches the selection, and refreshes every binding.
        /// </summary>
        private void InitializeCalibrationSets()
        {
            // A new set replaces the old one, so the Refresh at the end is what makes bindings
            // pick up the new collection.
            this.AntennaCalibrationSetValues = new HashSet<AntennaCalibrationSetViewModel>(IdentityComparer.Instance);

            // GNSSAntennaCalibrationSetNameComparer collapses calibrations it treats as equal, so
            // a set present in both caches appears only once.
            var antennaCalibrations = new HashSet<IGNSSAntennaCalibration>(GNSSAntennaCalibrationSetNameComparer.Instance);

            QueryCache cache = null;
            var context = this.DocumentContext;
            if (context != null)
            {
                var modelPerspective = context.Perspective;
                if (modelPerspective != null)
                {
                    cache = (QueryCache)modelPerspective.QueryCache;
                }
            }

            if (cache != null)
            {
                antennaCalibrations.AddRange(cache.GNSSAntennas.SelectMany(a => a.Calibrations));
            }

            var session = SessionManager.Instance.ActiveSession;
            if (session != null)
            {
                // The session is indexed by the predefined catalog id, and that perspective's
                // QueryCache supplies the catalog antennas.
                var qcQueryCache = (QueryCache)((Perspective<IGlobalCatalog>)session[Alrinor.Sprout.Workspace.GlobalCatalogId.Predefined]).QueryCache;
                if (qcQueryCache != null)
                {
                    antennaCalibrations.AddRange(qcQueryCache.GNSSAntennas.SelectMany(a => a.Calibrations));
                }
            }

            this.AntennaCalibrationSetValues.AddRange(antennaCalibrations.OrderBy(c => c.Agency).Select(c => new AntennaCalibrationSetViewModel(c)));

            // The previous selection may not be in the rebuilt set, so the match runs again
            // against the new entries.
            this.FindSelectedAntennaCalibrationSet();

            this.Refresh();
        }

        /// <summary>
        /// Clears the bit with &amp; ~system when it is set and adds it with | system when it is
        /// not. For example, GPS|Glonass toggled with Glonass becomes GPS, and toggling Glonass
        /// again restores GPS|Glonass.
        /// </summary>
        private void InvertFlag(SatelliteSystem system)
        {
            if (this.GnssSettings.ProcessingParameters.SatelliteSystem.HasFlag(system))
            {
                this.GnssSettings.ProcessingParameters.SatelliteSystem = this.GnssSettings.ProcessingParameters.SatelliteSystem & ~system;
            }
            else
            {
                this.GnssSettings.ProcessingParameters.SatelliteSystem = this.GnssSettings.ProcessingParameters.SatelliteSystem | system;
            }
        }

        private void OnSatellitesFlyoutCancel(object obj)
        {
        }

        /// <summary>
        /// Rebuilds DisabledSatellites from the flyout. It clears the list, skips items that are
        /// not satellite lists, and for each remaining list adds the ids of its available
        /// satellites that are not marked used.
        /// </summary>
        private void OnSatellitesFlyoutOk(object obj)
        {
            this.GnssSettings.ProcessingParameters.DisabledSatellites.Clear();

            foreach (IFlyoutItemViewModel item in this.SelectSatellitesFlyout.Items)
            {
                var satellitesList = item as SatelliteListViewModel;
                if (satellitesList == null)
                {
                    continue;
                }

                bool? useAllSatellitesOfSatellitesList = satellitesList.UseAllSatellites;

                // Only an explicit true skips a list; false or null both let that list's unused
                // satellites be disabled.
                if (useAllSatellitesOfSatellitesList.HasValue && useAllSatellitesOfSatellitesList.Value)
                {
                    continue;
                }

                IEnumerable<GNSSSatelliteId> availableSatellites = satellitesList.AvailableSatellites
                    .Where(su => !su.IsUsed)
                    .Select(su => su.SatelliteId);

                this.GnssSettings.ProcessingParameters.DisabledSatellites.AddRange(availableSatellites);
            }
        }
    }
}
