/*
 * Drives the backstage panel for the general and automatic GNSS processing parameters. Six child
 * view models are built on the same two active-project setting mediators as this class, and all of
 * them are held active as Items of this conductor. Project post-activated and deactivating events
 * from the event aggregator set or clear the document context, pass it to every child and then
 * refresh. While this instance is active, the mediators' Refreshed events re-raise change
 * notification for CanSetDefaultSettingsGeneralValues and CanSetDefaultSettingsAutomaticValues,
 * which compare the current settings with license-constrained defaults. The two SetDefault methods
 * copy default values into writable clones, apply the license constraints and write the clones
 * back through the mediators.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    using Caliburn.Micro;
    using System;
    using System.Windows;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Core.Modularity;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Branding;

    /// <summary>
    /// Exposes members to set the general GNSS parameters
    /// </summary>
    public sealed class GnssParameterViewModel : Conductor<GnssSettingsBase>.Collection.AllActive, IHandle<ProjectPostActivatedEventArgs>,
        IHandle<ProjectDeactivatingEventArgs>
    {
        #region Fields

        /// <summary>
        /// Manager to gain document context.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
            new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// Mediator for setting GNSSSettings
        /// </summary>
        private readonly ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator = new ActiveProjectSettingMediator<GNSSSettings>(p => p.GNSSSettings);

        /// <summary>
        /// Mediator for setting ProjectSettings.
        /// </summary>
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);

        /// <summary>
        /// The current document context.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// The (lazy) GNSS settings.
        /// </summary>
        private Lazy<GNSSSettings> gnssSettings;

        /// <summary>
        /// The (lazy) project settings.
        /// </summary>
        private Lazy<ProjectSettings> projectSettings;

        /// <summary>
        /// Advanced settings sub view model for processing
        /// </summary>
        private readonly GnssSettingsAdvancedViewModel gnssSettingsAdvancedViewModel;

        /// <summary>
        /// Automatic settings sub view model for processing
        /// </summary>
        private readonly GnssSettingsAutomaticViewModel gnssSettingsAutomaticViewModel;

        /// <summary>
        /// Computation parameters sub view model for processing
        /// </summary>
        private readonly GnssSettingsComputationParametersViewModel gnssSettingsComputationParametersViewModel;

        /// <summary>
        /// Data filtering sub view model for processing
        /// </summary>
        private readonly GnssSettingsDataFilteringViewModel gnssSettingsDataFilteringViewModel;

        /// <summary>
        /// Strategy sub view model for processing
        /// </summary>
        private readonly GnssSettingsStrategyViewModel gnssSettingsStrategyViewModel;

        /// <summary>
        /// Time sub view model for processing
        /// </summary>
        private readonly GnssSettingsTimeParametersViewModel gnssSettingsTimeParametersViewModel;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GnssParameterViewModel" /> class.
        /// </summary>
        public GnssParameterViewModel()
        {
            // Neither lazy value is built until it is first read. On first read it takes
            // GetWritableSettings of the mediator's settings, or CreateWritableClone of the
            // mediator's defaults when the mediator's Settings is null.
            this.projectSettings = new Lazy<ProjectSettings>(() => (this.projectSettingsMediator.Settings == null) ? this.projectSettingsMediator.DefaultSettings.CreateWritableClone() : this.projectSettingsMediator.Settings.GetWritableSettings());
            this.gnssSettings = new Lazy<GNSSSettings>(() => (this.gnssSettingsMediator.Settings == null) ? this.gnssSettingsMediator.DefaultSettings.CreateWritableClone() : this.gnssSettingsMediator.Settings.GetWritableSettings());

            // Registers this instance with the shared event aggregator so the two explicit IHandle
            // implementations below receive project post-activated and deactivating messages.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            // documentContext is still null at this point, because only the two project handlers
            // assign it. Every child therefore starts with a null context and gets a real one when
            // a project post-activated message arrives. All children receive the same two mediator
            // instances that this class uses for its checks and resets.
            this.gnssSettingsDataFilteringViewModel = new GnssSettingsDataFilteringViewModel(this.documentContext, true, this.projectSettingsMediator, this.gnssSettingsMediator);
            this.gnssSettingsStrategyViewModel = new GnssSettingsStrategyViewModel(this.documentContext, true, this.projectSettingsMediator, this.gnssSettingsMediator);
            this.gnssSettingsAutomaticViewModel = new GnssSettingsAutomaticViewModel(this.documentContext, true, this.projectSettingsMediator, this.gnssSettingsMediator);
            this.gnssSettingsAdvancedViewModel = new GnssSettingsAdvancedViewModel(this.documentContext, true, this.projectSettingsMediator, this.gnssSettingsMediator);
            this.gnssSettingsTimeParametersViewModel = new GnssSettingsTimeParametersViewModel(this.documentContext, true, this.projectSettingsMediator, this.gnssSettingsMediator);

            // Only the data filtering, strategy and automatic children have their header made
            // visible here. The data filtering child also gets HideFlyout set, its no-project
            // element shown and its no-backstage element collapsed. The other children keep the
            // values their own types give them.
            this.gnssSettingsDataFilteringViewModel.HeaderVisibility = Visibility.Visible;
            this.gnssSettingsDataFilteringViewModel.HideFlyout = true;
            this.gnssSettingsStrategyViewModel.HeaderVisibility = Visibility.Visible;
            this.gnssSettingsAutomaticViewModel.HeaderVisibility = Visibility.Visible;
            this.gnssSettingsDataFilteringViewModel.NoBackstageVisibility = Visibility.Collapsed;
            this.gnssSettingsDataFilteringViewModel.NoProjectVisibility = Visibility.Visible;

            this.gnssSettingsComputationParametersViewModel = new GnssSettingsComputationParametersViewModel(this.documentContext, true, this.projectSettingsMediator, this.gnssSettingsMediator);

            // The sub view models are al children of this parent model
            this.Items.Add(this.gnssSettingsDataFilteringViewModel);
            this.Items.Add(this.gnssSettingsStrategyViewModel);
            this.Items.Add(this.gnssSettingsAutomaticViewModel);
            this.Items.Add(this.gnssSettingsAdvancedViewModel);
            this.Items.Add(this.gnssSettingsComputationParametersViewModel);
            this.Items.Add(this.gnssSettingsTimeParametersViewModel);
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether the default GNSS parameters can be set
        /// </summary>
        public bool CanSetDefaultSettingsGeneralValues
        {
            get
            {
                // The current GNSS settings stay null when the mediator has no settings. In that
                // case the general comparison below is skipped, and only the VRS part can return
                // true.
                var settings = (GNSSSettings)null;
                var context = this.gnssSettingsMediator;
                if (context != null)
                    settings = context.Settings != null ? context.Settings.Current : null;

                // The defaults are passed through ApplyDefaultSettingsConstraints before the
                // comparison, so they are restricted by the current license. For example, with
                // only a single-band license they get FrequencyBand L1, SolutionKind Single and
                // StoreFixedResultsImmediately false.
                var myGeneralSettingsDefault = this.gnssSettingsMediator?.DefaultSettings.CreateWritableClone();
                if (myGeneralSettingsDefault != null)
                {
                    this.ApplyDefaultSettingsConstraints(myGeneralSettingsDefault);
                }

                // The VRS values belong to the project settings, not the GNSS settings, so they
                // are read through the second mediator. The null-conditional chain yields null
                // when there are no settings or no current value.
                var vrsMyGeneralSettings     = (IGNSSVRSSettings)this.projectSettingsMediator?.Settings?.Current?.GNSSVRSSettings;
                var vrsMyGeneralSettingsDefault = (IGNSSVRSSettings)this.projectSettingsMediator?.DefaultSettings.GNSSVRSSettings;

                // The checks run in a fixed order. First, general GNSS settings that differ from
                // the constrained defaults return true at once. Otherwise, current VRS settings
                // that are not Equal to the project defaults return true. If neither current GNSS
                // nor current VRS settings exist, the result is false, so the reset is not
                // offered.
                if (settings != null)
                {
                    if (!GNSSSettings.AreGeneralSettingsEqual(settings, myGeneralSettingsDefault)) return true;
                }

                if (vrsMyGeneralSettings != null)
                {
                    return !vrsMyGeneralSettings.Equals(vrsMyGeneralSettingsDefault);
                }

                return false; // unchanged
            }
        }

        /// <summary>
        /// Gets a value indicating whether the default GNSS parameters can be set
        /// </summary>
        public bool CanSetDefaultSettingsAutomaticValues
        {
            get
            {
                // This follows the same pattern as the general check, but compares only through
                // AreAutoProcSettingsEqual and has no VRS part. When the mediator has no current
                // settings, the result is false.
                var settings = (GNSSSettings)null;
                var context = this.gnssSettingsMediator;
                if (context != null)
                    settings = context.Settings != null ? context.Settings.Current : null;
                var myAutomaticSettings = settings;
                var myAutomaticSettingsDefault = this.gnssSettingsMediator?.DefaultSettings.CreateWritableClone();

                if (myAutomaticSettingsDefault != null)
                {
                    this.ApplyDefaultSettingsConstraints(myAutomaticSettingsDefault);
                }

                if (myAutomaticSettings != null)
                {
                    return !GNSSSettings.AreAutoProcSettingsEqual(myAutomaticSettings, myAutomaticSettingsDefault);
                }

                return false; // unchanged
            }
        }

        /// <summary>
        /// Advanced settings sub view model for processing
        /// </summary>
        public GnssSettingsAdvancedViewModel GnssSettingsAdvancedViewModel
        {
            // These read-only accessors let the view bind to the same child instances that the
            // constructor placed in Items.
            get { return this.gnssSettingsAdvancedViewModel; }
        }

        /// <summary>
        /// Automatic settings sub view model for processing
        /// </summary>
        public GnssSettingsAutomaticViewModel GnssSettingsAutomaticViewModel
        {
            get { return this.gnssSettingsAutomaticViewModel; }
        }

        /// <summary>
        /// Computation parameters sub view model for processing
        /// </summary>
        public GnssSettingsComputationParametersViewModel GnssSettingsComputationParametersViewModel
        {
            get { return this.gnssSettingsComputationParametersViewModel; }
        }

        /// <summary>
        /// Data filtering sub view model for processing
        /// </summary>
        public GnssSettingsDataFilteringViewModel GnssSettingsDataFilteringViewModel
        {
            get { return this.gnssSettingsDataFilteringViewModel; }
        }

        /// <summary>
        /// Strategy sub view model for processing
        /// </summary>
        public GnssSettingsStrategyViewModel GnssSettingsStrategyViewModel
        {
            get { return this.gnssSettingsStrategyViewModel; }
        }

        /// <summary>
        /// Time sub view model for processing
        /// </summary>
        public GnssSettingsTimeParametersViewModel GnssSettingsTimeViewModel
        {
            get { return this.gnssSettingsTimeParametersViewModel; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Set default GNSS parameters
        /// </summary>
        public void SetDefaultSettingsGeneralValues()
        {
            // The reset starts from a writable clone of the current settings, so every field not
            // assigned below keeps its present value. Only the general fields listed here are
            // reset to their defaults.
            var myGeneralSettings = this.gnssSettingsMediator.CurrentSettings.CreateWritableClone();

            // The processing configuration is cloned on its own and assigned to the copy only when
            // it is not null. When it is null, the copy keeps whatever CreateWritableClone gave
            // it.
            var processingConfiguration = this.gnssSettingsMediator.CurrentSettings.ProcessingConfiguration?.Clone();
            if (processingConfiguration != null)  myGeneralSettings.ProcessingConfiguration = processingConfiguration;

            var myDefaultSettings = this.gnssSettingsMediator.DefaultSettings;

            myGeneralSettings.StoreFixedResultsImmediately = myDefaultSettings.StoreFixedResultsImmediately;
            myGeneralSettings.SwitchToResultsAfterProcessing = myDefaultSettings.SwitchToResultsAfterProcessing;
            myGeneralSettings.ProcessNavigatedTracksAfterImport = myDefaultSettings.ProcessNavigatedTracksAfterImport;

            myGeneralSettings.TimeFormatPrecision = myDefaultSettings.TimeFormatPrecision;

            // These are the general processing parameters. The automatic-processing fields, such
            // as MaxBaselineLength and AutoProcessingMode, are reset only by
            // SetDefaultSettingsAutomaticValues.
            myGeneralSettings.ProcessingParameters.FrequencyBand = myDefaultSettings.ProcessingParameters.FrequencyBand;
            myGeneralSettings.ProcessingParameters.FrequencyBandIonoFree = myDefaultSettings.ProcessingParameters.FrequencyBandIonoFree;
            myGeneralSettings.ProcessingParameters.SolutionKind = myDefaultSettings.ProcessingParameters.SolutionKind;
            myGeneralSettings.ProcessingParameters.UseXRTK = myDefaultSettings.ProcessingParameters.UseXRTK;
            myGeneralSettings.ProcessingParameters.CutOffAngle = myDefaultSettings.ProcessingParameters.CutOffAngle;
            myGeneralSettings.ProcessingParameters.SatelliteSystem = myDefaultSettings.ProcessingParameters.SatelliteSystem;
            myGeneralSettings.ProcessingParameters.ObservationSamplingRateMsec = myDefaultSettings.ProcessingParameters.ObservationSamplingRateMsec;
            myGeneralSettings.ProcessingParameters.EphemerisKind = myDefaultSettings.ProcessingParameters.EphemerisKind;
            myGeneralSettings.ProcessingParameters.AntennaCalibrationCorrectionKind = myDefaultSettings.ProcessingParameters.AntennaCalibrationCorrectionKind;
            myGeneralSettings.ProcessingParameters.AntennaCalibrationAgency = (string)myDefaultSettings.ProcessingParameters.AntennaCalibrationAgency;
            myGeneralSettings.ProcessingParameters.PositionKind = myDefaultSettings.ProcessingParameters.PositionKind;
            myGeneralSettings.ProcessingParameters.FixAmbiguitesUpTo = myDefaultSettings.ProcessingParameters.FixAmbiguitesUpTo;
            myGeneralSettings.ProcessingParameters.TroposphericModel = myDefaultSettings.ProcessingParameters.TroposphericModel;
            myGeneralSettings.ProcessingParameters.IonosphericModel = myDefaultSettings.ProcessingParameters.IonosphericModel;
            myGeneralSettings.ProcessingParameters.MinDistanceForIonoFree = myDefaultSettings.ProcessingParameters.MinDistanceForIonoFree;
            myGeneralSettings.ProcessingParameters.MinDurationForFloatSolution = myDefaultSettings.ProcessingParameters.MinDurationForFloatSolution;

            // Constraints:
            this.ApplySettingsConstraints(myGeneralSettings);

            // The three VRS fields are reset on a clone of the current project settings, using the
            // project defaults. All other project settings in that clone stay as they were.
            var myVrsSettings = this.projectSettingsMediator.CurrentSettings.CreateWritableClone();
            var projectDefaultVrsSettings = (IGNSSVRSSettings)this.projectSettingsMediator.DefaultSettings.GNSSVRSSettings;

            ((IGNSSVRSSettings)myVrsSettings.GNSSVRSSettings).MultipleVRS = projectDefaultVrsSettings.MultipleVRS;
            ((IGNSSVRSSettings)myVrsSettings.GNSSVRSSettings).ObservationSamplingRateMsec = projectDefaultVrsSettings.ObservationSamplingRateMsec;
            ((IGNSSVRSSettings)myVrsSettings.GNSSVRSSettings).VRSStationName = (string)projectDefaultVrsSettings.VRSStationName;

            // Each write-back is skipped when its mediator has no settings, and the prepared clone
            // is then dropped. The GNSS settings are updated before the project settings.
            if (this.gnssSettingsMediator.Settings != null)
            {
                this.gnssSettingsMediator.Settings.Update(myGeneralSettings);
            }

            if (this.projectSettingsMediator.Settings != null)
            {
                this.projectSettingsMediator.Settings.Update(myVrsSettings);
            }

            // Refresh raises change notification for all properties, so the view and both
            // CanSetDefault properties are read again after the reset.
            this.Refresh();
        }

        /// <summary>
        /// Set default automatic GNSS parameters
        /// </summary>
        public void SetDefaultSettingsAutomaticValues()
        {
            // The automatic reset works like the general one: it starts from a clone of the
            // current settings and resets only the automatic-processing fields and
            // SetAsAutomaticAfterImport.
            var mySettings = this.gnssSettingsMediator.CurrentSettings.CreateWritableClone();
            var myDefaultSettings = this.gnssSettingsMediator.DefaultSettings;

            mySettings.ProcessingParameters.MinTimeForCommonData = myDefaultSettings.ProcessingParameters.MinTimeForCommonData;
            mySettings.ProcessingParameters.MaxBaselineLength = myDefaultSettings.ProcessingParameters.MaxBaselineLength;
            mySettings.ProcessingParameters.AutoProcessingMode = myDefaultSettings.ProcessingParameters.AutoProcessingMode;
            mySettings.ProcessingParameters.CoordinateSeedingStrategy = myDefaultSettings.ProcessingParameters.CoordinateSeedingStrategy;
            mySettings.ProcessingParameters.UseFloatSolutionAsReference = myDefaultSettings.ProcessingParameters.UseFloatSolutionAsReference;
            mySettings.ProcessingParameters.RecomputeAlreadyComputedBaselines = myDefaultSettings.ProcessingParameters.RecomputeAlreadyComputedBaselines;
            mySettings.ProcessingParameters.ComputeBaselinesBetweenControlPoints = myDefaultSettings.ProcessingParameters.ComputeBaselinesBetweenControlPoints;
            mySettings.ProcessingParameters.UseSession = myDefaultSettings.ProcessingParameters.UseSession;
            mySettings.SetAsAutomaticAfterImport = myDefaultSettings.SetAsAutomaticAfterImport;

            // Constraints
            this.ApplySettingsConstraints(mySettings);

            // When the mediator has no settings, the clone is dropped, but Refresh still runs.
            if (this.gnssSettingsMediator.Settings != null)
            {
                this.gnssSettingsMediator.Settings.Update(mySettings);
            }
            this.Refresh();
        }
        #endregion

        #region Explicit Interface Methods

        /// <summary>
        /// Handles deactivation of the project
        /// </summary>
        /// <param name="message">Event args for project deactivation</param>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // The field is cleared before the assignments below, so every child receives null and
            // none keeps the context of the project being deactivated.
            this.documentContext = null;

            this.gnssSettingsDataFilteringViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsStrategyViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsAutomaticViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsAdvancedViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsComputationParametersViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsTimeParametersViewModel.DocumentContext = this.documentContext;

            this.Refresh();
        }

        /// <summary>
        /// Handles activation of the project
        /// </summary>
        /// <param name="message">Event args for project activation</param>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // The static Lazy resolves the document context manager from the service provider on
            // first use, and all instances then share it. The activated project's context is given
            // to each child before the refresh.
            this.documentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
            this.gnssSettingsDataFilteringViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsAdvancedViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsStrategyViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsAutomaticViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsComputationParametersViewModel.DocumentContext = this.documentContext;
            this.gnssSettingsTimeParametersViewModel.DocumentContext = this.documentContext;

            this.Refresh();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            // Perform this at activation...
            base.OnActivate();

            // Three handlers are attached. Two go on the GNSS mediator's Refreshed event, one for
            // each CanSetDefault property. The third goes on the project mediator and covers the
            // VRS part of the general check. OnDeactivate detaches the same three handlers, so
            // each activation is balanced by its deactivation.
            if (this.gnssSettingsMediator != null)
                this.gnssSettingsMediator.Refreshed.Subscribe(this.OnGnssDefaultSettingsGeneralRefreshed);

            if (this.projectSettingsMediator != null)
                this.projectSettingsMediator.Refreshed.Subscribe(this.OnProjectDefaultSettingsGeneralRefreshed);

            if (this.gnssSettingsMediator != null)
                this.gnssSettingsMediator.Refreshed.Subscribe(this.OnGnssDefaultSettingsAutomaticRefreshed);

            // The CanSetDefault properties are re-read here, because settings may have changed
            // while this instance was inactive and not subscribed.
            this.Refresh();
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">Inidcates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            // Perform this at de-activation...
            base.OnDeactivate(close);

            // These are the same three handlers attached in OnActivate. Once they are detached,
            // Refreshed events no longer update the CanSetDefault properties until the next
            // activation.
            var context = this.gnssSettingsMediator;
            if (context != null)
                context.Refreshed.Unsubscribe(this.OnGnssDefaultSettingsGeneralRefreshed);

            var linkedContext = this.projectSettingsMediator;
            if (linkedContext != null)
                linkedContext.Refreshed.Unsubscribe(this.OnProjectDefaultSettingsGeneralRefreshed);

            var refreshed = this.gnssSettingsMediator;
            if (refreshed != null)
                refreshed.Refreshed.Unsubscribe(this.OnGnssDefaultSettingsAutomaticRefreshed);
        }
        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            // Perform this at initialization... 
            base.OnInitialize();
            // Raises change notification for all properties once during initialization, so
            // bindings read their first values.
            this.Refresh();
        }
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Returns false when a dual-band checkout succeeds. Otherwise it returns the result of the
        /// single-band checkout. For example, with only a single-band license this is true; with a
        /// dual-band license it is false, whether or not single is also available. Each call tries
        /// the checkouts again.
        /// </summary>
        private static bool IsSingleBandLicenseOnly()
        {
            var monitor = LicenseMonitor.Instance;
            return monitor.TryCheckOut(Product.Features.Processing_GNSS_Dual)
                ? false
                : LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single);
        }

        /// <summary>
        /// Returns true when a dual-band checkout succeeds, and otherwise the result of the
        /// single-band checkout. It is false only when both checkouts fail.
        /// </summary>
        private static bool HasGNSSProcessingLicense()
        {
            var monitor = LicenseMonitor.Instance;
            return monitor.TryCheckOut(Product.Features.Processing_GNSS_Dual)
                ? true
                : LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Attached to the GNSS mediator only while this instance is active. Both arguments are
        /// ignored; the handler only makes the view re-read CanSetDefaultSettingsAutomaticValues.
        /// </summary>
        private void OnGnssDefaultSettingsAutomaticRefreshed(object arg1, ISettingsRefreshedEventArgs<GNSSSettings> arg2)
        {
            this.NotifyOfPropertyChange(() => this.CanSetDefaultSettingsAutomaticValues);
        }

        /// <summary>
        /// The general check depends on the GNSS settings, so a GNSS refresh triggers a re-read of
        /// it.
        /// </summary>
        private void OnGnssDefaultSettingsGeneralRefreshed(object arg1, ISettingsRefreshedEventArgs<GNSSSettings> arg2)
        {
            this.NotifyOfPropertyChange(() => this.CanSetDefaultSettingsGeneralValues);
        }

        /// <summary>
        /// The general check also compares the project VRS settings, so a project settings refresh
        /// triggers a re-read of the same property.
        /// </summary>
        private void OnProjectDefaultSettingsGeneralRefreshed(object arg1, ISettingsRefreshedEventArgs<ProjectSettings> arg2)
        {
            this.NotifyOfPropertyChange(() => this.CanSetDefaultSettingsGeneralValues);
        }

        /// <summary>
        /// Applied to the settings that the reset methods write back. Three cases are possible.
        /// With a dual-band license nothing changes. With only a single-band license, the band is
        /// forced to L1, the solution kind to Single, and StoreFixedResultsImmediately and UseXRTK
        /// are cleared. With neither license, only ProcessNavigatedTracksAfterImport is cleared.
        /// </summary>
        private void ApplySettingsConstraints(GNSSSettings settings)
        {
            if (HasGNSSProcessingLicense())
            {
                if (IsSingleBandLicenseOnly())
                {
                    // Only a GNSS single band license is checked out. Ignore other bands:
                    settings.ProcessingParameters.FrequencyBand = FrequencyBand.L1;
                    settings.StoreFixedResultsImmediately = false;
                    settings.ProcessingParameters.SolutionKind = SolutionKind.Single;
                    settings.ProcessingParameters.UseXRTK = false;
                }
            }
            else
            {
                // No GNSS processing license is checked out:
                settings.ProcessNavigatedTracksAfterImport = false;
            }
        }

        /// <summary>
        /// Applied only to the default clones used by the two CanSetDefault checks. Its cases match
        /// ApplySettingsConstraints, except that with a single-band license UseXRTK is left as it
        /// is.
        /// </summary>
        private void ApplyDefaultSettingsConstraints(GNSSSettings settings)
        {
            if (HasGNSSProcessingLicense())
            {
                if (IsSingleBandLicenseOnly())
                {
                    // Only a GNSS single band license is checked out. Ignore other bands:
                    settings.StoreFixedResultsImmediately = false;
                    settings.ProcessingParameters.FrequencyBand = FrequencyBand.L1;
                    settings.ProcessingParameters.SolutionKind = SolutionKind.Single;
                }
            }
            else
            {
                // No GNSS processing license is checked out:
                settings.ProcessNavigatedTracksAfterImport = false;
            }
        }
        #endregion
    }
}
