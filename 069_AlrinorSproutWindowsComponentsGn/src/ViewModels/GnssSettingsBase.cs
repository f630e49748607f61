/*
 * Base screen view model that edits the active project's GNSS settings and project settings
 * through two setting mediators, and exposes the solution kind, iono-free frequency band and XRTK
 * choices for binding. Initialization builds writable settings and the filtered enum view models.
 * Each activation replaces both settings objects with writable clones of the mediators' current
 * settings, applies license limits, subscribes to the mediators' Refreshed events and refreshes
 * the bindings; deactivation unsubscribes. Setters write into the edited ProcessingParameters and,
 * when StoreEachUpdate is set, push both settings objects back through Store; otherwise Store runs
 * from OnOk. A refresh from a mediator or a weak event swaps in the incoming settings, which
 * discards edits that were not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    /// <summary>
    /// Gnss Settings Base
    /// </summary>
    public abstract class GnssSettingsBase
        : Screen,
        IWeakEventListener<ISettingsRefreshedEventArgs<GNSSSettings>>,
        IWeakEventListener<ISettingsRefreshedEventArgs<ProjectSettings>>

    {
        #region Fields (Private)

        /// <summary>
        /// Cached display value of the iono-free band. The getter of SelectedFrequencyBandIonoFree
        /// refreshes it, and the setter compares against it to decide whether anything changed.
        /// </summary>
        private FrequencyBandIonoFreeDisplayEnum frequencyBandIonoFree;

        private IDocumentContext documentContext;

        /// <summary>
        /// Built once in OnInitialize with FilterFrequencyBandIonoFree. FrequencyBandIonoFreeValues
        /// reads its Values.
        /// </summary>
        private EnumViewModel frequencyBandViewModelIonoFree;
        /// <summary>
        /// Changing this through the setter raises no property change, so a binding only sees the
        /// new value after a Refresh.
        /// </summary>
        private Visibility headerVisibility;
        /// <summary>
        /// Edited project settings. They are replaced in OnInitialize, OnActivate and on every
        /// project settings refresh.
        /// </summary>
        private ProjectSettings projectSettings;

        /// <summary>
        /// Built once in OnInitialize with FilterSolutionKind, which limits the listed kinds to
        /// three.
        /// </summary>
        private EnumViewModel solutionKindViewModel;
        /// <summary>
        /// Edited GNSS settings that every public setter writes into. Nothing else sees the edits
        /// until Store passes them to the mediator.
        /// </summary>
        private GNSSSettings gnssSettings;
        /// <summary>
        /// When true, every effective change made through a setter is stored at once. When false,
        /// Store runs only from OnOk.
        /// </summary>
        private bool storeEachUpdate;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GnssSettingsBase"/> class on the active project's settings, storing each change
        /// (the runtime constructor of the ribbon bars and settings pages).
        /// </summary>
        protected GnssSettingsBase(IDocumentContext documentContext)
            : this(documentContext, true, new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings), new ActiveProjectSettingMediator<GNSSSettings>(p => p.GNSSSettings))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GnssSettingsBase"/> class.
        /// </summary>
        protected GnssSettingsBase(
            IDocumentContext documentContext,
            bool storeEachUpdate,
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<GNSSSettings> gnssSettingMediator)
        {
            // The settings objects stay unset here. OnInitialize assigns them, so the GNSS-backed
            // properties cannot be read before the screen is initialized.
            this.DocumentContext = documentContext;
            this.ProjectSettingsMediator = projectSettingMediator;
            this.GnssSettingMediator = gnssSettingMediator;
            // The header starts hidden. Subclasses or callers can show it through
            // HeaderVisibility.
            this.HeaderVisibility = Visibility.Collapsed;
            this.StoreEachUpdate = storeEachUpdate;
        }

        #endregion

        #region Properties (Public)

        /// <summary>
        /// Gets a value indicating whether to set fix ambiguites.
        /// </summary>
        public bool CanSetFixAmbiguites
        {
            get
            {
                // Returns false for the Phase and CodePhase position kinds and true for every
                // other kind. No notification is raised here when PositionKind changes.
                return this.GnssSettings.ProcessingParameters.PositionKind != PositionKind.Phase && this.GnssSettings.ProcessingParameters.PositionKind != PositionKind.CodePhase;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to set the iono free frequency.
        /// </summary>

        public bool CanSetFrequencyIonoFree
        {
            get
            {
                // SelectedSolutionKind raises a change for this property whenever the kind
                // changes, so the iono-free band selector becomes enabled or disabled with it.
                return this.SelectedSolutionKind == SolutionKind.IonoFree;
            }
        }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        public GNSSSettings DefaultGnssSettings
        {
            get
            {
                // Comes from the mediator's defaults and not from the edited clone.
                return this.GnssSettingMediator.DefaultSettings;
            }
        }

        /// <summary>
        /// Gets or sets the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            set
            {
                this.documentContext = value;
            }
        }

        /// <summary>
        /// Gets the frequency band iono free values.
        /// </summary>
        public IList<EnumValue> FrequencyBandIonoFreeValues
        {
            get
            {
                // Returns a new list on each read, holding only the values that
                // FilterFrequencyBandIonoFree accepted.
                return this.FrequencyBandViewModelIonoFree.Values.ToList();
            }
        }

        /// <summary>
        /// Gets the frequency band view model.
        /// </summary>
        public EnumViewModel FrequencyBandViewModelIonoFree
        {
            get
            {
                return this.frequencyBandViewModelIonoFree;
            }

            private set
            {
                this.frequencyBandViewModelIonoFree = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is single band license.
        /// </summary>
        public bool IsSingleBandLicense
        {
            get
            {
                // True only when the single-band feature checks out and the dual-band feature does
                // not. Each read queries the license monitor again.
                return LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single)
                      && !LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dual band license.
        /// </summary>
        public bool IsDualBandLicense
        {
            get
            {
                // The mirror of IsSingleBandLicense: dual checks out and single does not. When
                // both check out, both properties are false.
                return !LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single)
                       && LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has license.
        /// </summary>
        public bool HasGNSSProcessingLicense
        {
            get
            {
                // True when either band feature checks out. OnActivate uses it to decide which
                // license limits to apply.
                return LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single)
                       || LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual);
            }
        }

        /// <summary>
        /// Gets or sets the header visibility.
        /// </summary>
        public Visibility HeaderVisibility
        {
            get
            {
                return this.headerVisibility;
            }

            set
            {
                this.headerVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get
            {
                return this.projectSettings;
            }

            private set
            {
                this.projectSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected frequency band iono free.
        /// </summary>
        public FrequencyBandIonoFreeDisplayEnum SelectedFrequencyBandIonoFree
        {
            get
            {
                // The getter derives the value from the current parameters and also overwrites the
                // cache. The next set therefore compares against what the view last read, not
                // against an older assignment.
                return this.frequencyBandIonoFree = ToDisplayFrequencyBandIonoFree(this.GnssSettings.ProcessingParameters);
            }

            set
            {
                // If the value equals the cached display value, nothing is written, stored or
                // notified.
                if (value != this.frequencyBandIonoFree)
                {
                    this.frequencyBandIonoFree = value;
                    // Translates the display choice into FrequencyBand flags on
                    // FrequencyBandIonoFree, for example L1L5 becomes L1 | E5ab.
                    this.SetGnssFrequencyBandIonoFree(this.frequencyBandIonoFree);

                    // Storing happens before the notification, so listeners that react to the
                    // change see the mediator already updated.
                    if (this.StoreEachUpdate)
                    {
                        this.Store();
                    }

                    this.NotifyOfPropertyChange(nameof(this.SelectedFrequencyBandIonoFree));
                }
            }
        }

        /// <summary>
        /// Gets or sets the kind of the selected solution.
        /// </summary>
        public SolutionKind SelectedSolutionKind
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.SolutionKind;
            }

            set
            {
                // Setting the kind it already has does nothing, which also avoids a redundant
                // Store.
                if (this.GnssSettings.ProcessingParameters.SolutionKind == value)
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.SolutionKind = value;

                // Any kind other than IonoFree resets the iono-free band to Automatic, which is
                // stored as FrequencyBand.Unknown. This keeps a combination from staying stored
                // for a kind that does not use it.
                if (value != SolutionKind.IonoFree)
                {
                    this.frequencyBandIonoFree = FrequencyBandIonoFreeDisplayEnum.Automatic;
                    this.SetGnssFrequencyBandIonoFree(this.frequencyBandIonoFree);
                }

                // The kind and the reset band are stored together in a single Store call.
                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                // Three notifications are raised: the kind itself, the enabled state of the band
                // selector, and the band, which may have just been reset to Automatic.
                this.NotifyOfPropertyChange(nameof(this.SelectedSolutionKind));
                this.NotifyOfPropertyChange(nameof(this.CanSetFrequencyIonoFree));
                this.NotifyOfPropertyChange(nameof(this.SelectedFrequencyBandIonoFree));
            }
        }

        /// <summary>
        /// Gets the solution kind values.
        /// </summary>
        public IList<EnumValue> SolutionKindValues
        {
            get
            {
                // Sorted by the display name cast to string, so the list shows alphabetically
                // regardless of the enum's numeric order.
                return this.SolutionKindViewModel.Values.OrderBy(i => (string)i.Name).ToList();
            }
        }

        /// <summary>
        /// Gets the solution kind view model.
        /// </summary>
        public EnumViewModel SolutionKindViewModel
        {
            get
            {
                return this.solutionKindViewModel;
            }

            private set
            {
                this.solutionKindViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use xrtk].
        /// </summary>
        public bool UseXRtk
        {
            get
            {
                return this.GnssSettings.ProcessingParameters.UseXRTK;
            }

            set
            {
                // An unchanged value returns early, without storing or notifying.
                if (value == this.GnssSettings.ProcessingParameters.UseXRTK)
                {
                    return;
                }

                this.GnssSettings.ProcessingParameters.UseXRTK = value;

                if (this.StoreEachUpdate)
                {
                    this.Store();
                }

                this.NotifyOfPropertyChange(nameof(this.UseXRtk));
            }
        }

        #endregion

        #region Properties (Protected)

        /// <summary>
        /// Gets or sets the gnss settings.
        /// </summary>
        protected GNSSSettings GnssSettings
        {
            get
            {
                return this.gnssSettings;
            }

            set
            {
                this.gnssSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [store each update].
        /// </summary>
        protected bool StoreEachUpdate
        {
            get
            {
                return this.storeEachUpdate;
            }

            set
            {
                this.storeEachUpdate = value;
            }
        }

        #endregion

        #region Properties (Private)

        /// <summary>
        /// Supplies the project settings: its Settings, its defaults, its CurrentSettings and its
        /// Refreshed event.
        /// </summary>
        private ActiveProjectSettingMediator<ProjectSettings> ProjectSettingsMediator { get; }

        /// <summary>
        /// The GNSS counterpart of ProjectSettingsMediator. Store writes through its Settings when
        /// that is not null.
        /// </summary>
        private ActiveProjectSettingMediator<GNSSSettings> GnssSettingMediator { get; }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// Called when [cancel].
        /// </summary>
        public void OnCancel()
        {
            // Closes without storing. Edits already stored through StoreEachUpdate remain in
            // place.
            this.CloseScreen(false);
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        public void OnOk()
        {
            // Stores before closing, so the mediators receive the edited settings even when
            // StoreEachUpdate is false.
            this.Store();
            this.CloseScreen(false);
        }

        /// <summary>
        /// The weak event path leads to the same Update overloads as the Refreshed subscriptions
        /// made in OnActivate.
        /// </summary>
        void IWeakEventListener<ISettingsRefreshedEventArgs<GNSSSettings>>.Listen(
            object sender, ISettingsRefreshedEventArgs<GNSSSettings> message)
        {
            // Replaces the edited GNSS settings with a writable clone of the incoming settings and
            // refreshes all bindings.
            this.Update(message.Settings);
        }

        /// <summary>
        /// The project settings counterpart of the listener above. It replaces ProjectSettings and
        /// refreshes.
        /// </summary>
        void IWeakEventListener<ISettingsRefreshedEventArgs<ProjectSettings>>.Listen(
            object sender, ISettingsRefreshedEventArgs<ProjectSettings> message)
        {
            this.Update(message.Settings);
        }

        #endregion

        #region Methods (Protected)

        /// <summary>
        /// Called when [activate].
        /// </summary>
        protected override void OnActivate()
        {
            // Caliburn.Micro calls OnInitialize once, before the first activation. This method
            // then runs on every activation and replaces the objects that OnInitialize set up.
            base.OnActivate();

            // Takes fresh writable clones of the current settings on each activation. Edits that
            // were not stored in an earlier activation do not carry over.
            this.GnssSettings = this.GnssSettingMediator.CurrentSettings.CreateWritableClone();
            this.ProjectSettings = this.ProjectSettingsMediator.CurrentSettings.CreateWritableClone();

            // The license limits below change only the edited clone. They reach the mediator when
            // Store runs.
            if (!this.HasGNSSProcessingLicense)
            {
                // Without any GNSS processing license, navigated tracks are not processed after
                // import.
                this.GnssSettings.ProcessNavigatedTracksAfterImport = false;
            }
            else if (this.IsSingleBandLicense)
            {
                // A single-band license restricts the processing band to L1 and turns off storing
                // fixed results immediately.
                this.SetGnssFrequencyBand(FrequencyBand.L1);
                this.GnssSettings.StoreFixedResultsImmediately = false;
            }

            // Subscribed on every activation and unsubscribed in OnDeactivate. Keeping the two
            // paired stops a repeated activation from handling each refresh more than once.
            this.ProjectSettingsMediator.Refreshed.Subscribe(this.OnProjectSettingsRefreshed);
            this.GnssSettingMediator.Refreshed.Subscribe(this.OnGnssSettingsRefreshed);

            // Caliburn.Micro's Refresh raises a change for all properties, so the view rereads
            // everything from the new clones.
            this.Refresh();
        }

        /// <summary>
        /// Called when [deactivate].
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // Removes the handlers added in OnActivate, so a deactivated screen no longer replaces
            // its settings on refresh.
            this.GnssSettingMediator.Refreshed.Unsubscribe(this.OnGnssSettingsRefreshed);
            this.ProjectSettingsMediator.Refreshed.Unsubscribe(this.OnProjectSettingsRefreshed);
        }

        /// <summary>
        /// Called when [initialize].
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Prefers the mediator's writable Settings and falls back to a writable clone of its
            // defaults when no settings are present.
            this.ProjectSettings = this.ProjectSettingsMediator.Settings != null
                ? this.ProjectSettingsMediator.Settings.GetWritableSettings()
                : this.ProjectSettingsMediator.DefaultSettings.CreateWritableClone();

            this.GnssSettings = this.GnssSettingMediator.Settings != null
                ? this.GnssSettingMediator.Settings.GetWritableSettings()
                : this.GnssSettingMediator.DefaultSettings.CreateWritableClone();

            // The initial solution kind is read after GnssSettings is assigned, so it reflects the
            // settings that were chosen.
            var solutionKind = this.GnssSettings.ProcessingParameters.SolutionKind;
            // The enum view model keeps this initial selection. Later refreshes update
            // SelectedSolutionKind but do not rebuild the view model.
            this.SolutionKindViewModel = new EnumViewModel(typeof(SolutionKind), solutionKind, this.FilterSolutionKind);

            this.FrequencyBandViewModelIonoFree = new EnumViewModel(
                typeof(FrequencyBandIonoFreeDisplayEnum),
                ToDisplayFrequencyBandIonoFree(this.GnssSettings.ProcessingParameters),
                this.FilterFrequencyBandIonoFree);

            // Assigning through the setter writes the band into the parameters and may call Store.
            // Under a single-band license this forces Automatic, which stores
            // FrequencyBand.Unknown as the iono-free band.
            this.SelectedFrequencyBandIonoFree = this.IsSingleBandLicense
                ? FrequencyBandIonoFreeDisplayEnum.Automatic
                : ToDisplayFrequencyBandIonoFree(this.GnssSettings.ProcessingParameters);
        }

        /// <summary>
        /// Sets the GNSS frequency band.
        /// </summary>
        /// <param name="displayBand">The display band.</param>
        protected void SetGnssFrequencyBand(FrequencyBandDisplayEnum displayBand)
        {
            // The band counts as all bands when L1, L2 and E5ab are all set in the current
            // parameters.
            var allBands = this.GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L1)
                           && this.GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L2)
                           && this.GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.E5ab)
                           && this.GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L1)
                           && this.GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L1)
                           && this.GnssSettings.ProcessingParameters.FrequencyBand.HasFlag(FrequencyBand.L2);

            var processingParameters = this.GnssSettings.ProcessingParameters;

            // When the display choice is All, or the current parameters already hold all bands,
            // FrequencyBand is reset to Unknown. Any other case leaves FrequencyBand as it is.
            if (displayBand == FrequencyBandDisplayEnum.All | allBands)
            {
                processingParameters.FrequencyBand = FrequencyBand.Unknown;
            }
        }

        /// <summary>
        /// Sets the GNSS frequency band.
        /// </summary>
        protected void SetGnssFrequencyBand(FrequencyBand frequencyBand)
        {
            // Reset
            this.GnssSettings.ProcessingParameters.FrequencyBand = FrequencyBand.Unknown;

            // Unknown clears the band and returns. Any other value is rebuilt flag by flag from
            // Unknown.
            if (frequencyBand == FrequencyBand.Unknown)
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = FrequencyBand.Unknown;
                return;
            }

            // Only L1, L2 and E5ab are copied from the argument, and any other flag is dropped.
            // For example, L1 | E5ab gives L1 | E5ab, and L1 alone (as OnActivate passes) gives
            // L1.
            if (frequencyBand.HasFlag(FrequencyBand.L1))
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = this.GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L1;
            }

            if (frequencyBand.HasFlag(FrequencyBand.L2))
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = this.GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L2;
            }

            if (frequencyBand.HasFlag(FrequencyBand.E5ab))
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = this.GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.E5ab;
            }

            if (frequencyBand.HasFlag(FrequencyBand.L1))
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = this.GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L1;
            }

            if (frequencyBand.HasFlag(FrequencyBand.L1))
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = this.GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L1;
            }

            if (frequencyBand.HasFlag(FrequencyBand.L2))
            {
                this.GnssSettings.ProcessingParameters.FrequencyBand = this.GnssSettings.ProcessingParameters.FrequencyBand | FrequencyBand.L2;
            }
        }

        /// <summary>
        /// Sets the GNSS frequency band iono free.
        /// </summary>
        protected void SetGnssFrequencyBandIonoFree(FrequencyBandIonoFreeDisplayEnum displayBandIonoFree)
        {
            // Maps each display choice to the flags that ToDisplayFrequencyBandIonoFree maps back,
            // so the two round-trip. A value outside these four cases leaves FrequencyBandIonoFree
            // unchanged.
            switch (displayBandIonoFree)
            {
                case FrequencyBandIonoFreeDisplayEnum.Automatic:
                    // Automatic is stored as FrequencyBand.Unknown, meaning no explicit iono-free
                    // combination.
                    this.GnssSettings.ProcessingParameters.FrequencyBandIonoFree = FrequencyBand.Unknown;
                    break;
                case FrequencyBandIonoFreeDisplayEnum.L1L2:
                    this.GnssSettings.ProcessingParameters.FrequencyBandIonoFree = FrequencyBand.L1 | FrequencyBand.L2;
                    break;
                case FrequencyBandIonoFreeDisplayEnum.L1L5:
                    this.GnssSettings.ProcessingParameters.FrequencyBandIonoFree = FrequencyBand.L1 | FrequencyBand.E5ab;
                    break;
                case FrequencyBandIonoFreeDisplayEnum.L1L2L5:
                    this.GnssSettings.ProcessingParameters.FrequencyBandIonoFree = FrequencyBand.L1 | FrequencyBand.L2 | FrequencyBand.E5ab;
                    break;
            }
        }

        /// <summary>
        /// Stores this instance.
        /// </summary>
        protected virtual void Store()
        {
            // Both settings objects are stored together. A mediator whose Settings is null is
            // skipped because of the null-conditional call, so nothing is stored for it.
            this.GnssSettingMediator.Settings?.Update(this.GnssSettings);
            this.ProjectSettingsMediator.Settings?.Update(this.ProjectSettings);
        }

        /// <summary>
        /// Updates the specified settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        protected virtual void Update(GNSSSettings settings)
        {
            // Replaces the whole edited object, so edits that were not stored are lost. Refresh
            // then rereads every bound property.
            this.GnssSettings = settings.CreateWritableClone();
            this.Refresh();
        }

        /// <summary>
        /// Updates the specified settings.
        /// </summary>
        protected virtual void Update(ProjectSettings settings)
        {
            // Same replace-and-refresh step as the GNSS overload, applied to the project settings.
            this.ProjectSettings = settings.CreateWritableClone();
            this.Refresh();
        }
        #endregion

        #region Methods (Private)

        /// <summary>
        /// The argument is cast to IGNSSProcessingParameters on every check, so an object that does
        /// not implement it raises InvalidCastException.
        /// </summary>
        private static FrequencyBandIonoFreeDisplayEnum ToDisplayFrequencyBandIonoFree(object processingParameters)
        {
            // L1 is required for every explicit combination. For example, L2 | E5ab without L1
            // falls through to Automatic.
            if (((IGNSSProcessingParameters)processingParameters).FrequencyBandIonoFree.HasFlag(FrequencyBand.L1))
            {
                if (((IGNSSProcessingParameters)processingParameters).FrequencyBandIonoFree.HasFlag(FrequencyBand.L2))
                {
                    if (((IGNSSProcessingParameters)processingParameters).FrequencyBandIonoFree.HasFlag(FrequencyBand.E5ab))
                    {
                        return FrequencyBandIonoFreeDisplayEnum.L1L2L5;
                    }

                    // L1 | L2 without E5ab gives L1L2. With E5ab as well it gives L1L2L5.
                    return FrequencyBandIonoFreeDisplayEnum.L1L2;
                }

                // L1 | E5ab without L2 gives L1L5. L1 on its own reaches the Automatic return
                // below.
                if (((IGNSSProcessingParameters)processingParameters).FrequencyBandIonoFree.HasFlag(FrequencyBand.E5ab))
                {
                    return FrequencyBandIonoFreeDisplayEnum.L1L5;
                }
            }

            // Default return Auto
            return FrequencyBandIonoFreeDisplayEnum.Automatic;
        }

        /// <summary>
        /// Filter used by the iono-free band view model to decide which enum values are listed.
        /// </summary>
        private bool FilterFrequencyBandIonoFree(object o)
        {
            var type = (FrequencyBandIonoFreeDisplayEnum)o;

            switch (type)
            {
                // Automatic is listed under every license. The three explicit combinations are
                // hidden under a single-band license.
                case FrequencyBandIonoFreeDisplayEnum.Automatic:
                    return true;
                case FrequencyBandIonoFreeDisplayEnum.L1L2:
                case FrequencyBandIonoFreeDisplayEnum.L1L5:
                case FrequencyBandIonoFreeDisplayEnum.L1L2L5:
                    return !this.IsSingleBandLicense;
            }

            // Any display value not named in the switch is never listed.
            return false;
        }

        /// <summary>
        /// Filter used by the solution kind view model. Only Automatic, WidelaneSolution and
        /// IonoFree are listed. Every other kind returns false below.
        /// </summary>
        private bool FilterSolutionKind(object o)
        {
            var kind = (SolutionKind)o;

            switch (kind)
            {
                case SolutionKind.Automatic:
                case SolutionKind.WidelaneSolution:
                case SolutionKind.IonoFree:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Handler subscribed in OnActivate. It forwards to the virtual Update, so subclasses that
        /// override Update also see mediator refreshes.
        /// </summary>
        private void OnGnssSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<GNSSSettings> args)
        {
            this.Update(args.Settings);
        }

        /// <summary>
        /// Project settings handler, paired with the subscription in OnActivate and the
        /// unsubscription in OnDeactivate.
        /// </summary>
        private void OnProjectSettingsRefreshed(object sender, ISettingsRefreshedEventArgs<ProjectSettings> args)
        {
            this.Update(args.Settings);
        }

        #endregion
    }
}
