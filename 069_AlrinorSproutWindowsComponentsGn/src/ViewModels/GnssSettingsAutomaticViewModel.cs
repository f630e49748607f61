/*
 * A settings page view model that shows the automatic GNSS processing options of a GNSSSettings
 * object for data binding. Each Selected property reads straight from GnssSettings, mostly from
 * its ProcessingParameters, and its setter writes back, calls Store when StoreEachUpdate is set,
 * and then raises a change notification. OnInitialize builds two EnumViewModel pickers and passes
 * each one a private filter predicate. Update swaps in a writable clone of new settings and
 * refreshes every binding. Both constructors call Initialize to set the page title and image key.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    public class GnssSettingsAutomaticViewModel : GnssSettingsBase
    {
        #region ctor

        // Caliburn Micro runtime ctor
        public GnssSettingsAutomaticViewModel(IDocumentContext documentContext) : base(documentContext)
        {
            // Runs after the base constructor has finished, so the title and image key are set the
            // same way whichever constructor builds the view model.
            Initialize();
        }

        /// <summary>
        /// Constructor for setting settings to the viewModel
        /// </summary>
        /// <param name="documentContext">Document context of this viewModel</param>
        /// <param name="storeEachUpdate">Boolean for use of automatic store after each change</param>
        /// <param name="projectSettingMediator">ActiveProjectSettingMediator to set the relevant projectSettings to the viewModel</param>
        /// <param name="gnssSettingsMediator">ActiveProjectSettingMediator to set the relevant GNSSSettings to the viewModel</param>
        public GnssSettingsAutomaticViewModel(IDocumentContext documentContext, bool storeEachUpdate, ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<GNSSSettings> gnssSettingsMediator) : base(documentContext, storeEachUpdate, projectSettingMediator, gnssSettingsMediator)
        {
            Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the <see cref="EnumViewModel">autoProcessingModeViewModel</see>.
        /// </summary>
        public EnumViewModel AutoProcessingModeViewModel
        {
            get { return autoProcessingModeViewModel; }
            private set { autoProcessingModeViewModel = value; }
        }
        /// <summary>
        /// Stays null until OnInitialize assigns it, because the property setter is private and
        /// only OnInitialize calls it, so bindings made before initialization see no picker.
        /// </summary>
        private EnumViewModel autoProcessingModeViewModel;

        /// <summary>
        /// Gets and sets the <see cref="EnumViewModel">coordinateSeedingStrategyViewModel</see>.
        /// </summary>
        public EnumViewModel CoordinateSeedingStrategyViewModel
        {
            get { return coordinateSeedingStrategyViewModel; }
            private set { coordinateSeedingStrategyViewModel = value; }
        }
        private EnumViewModel coordinateSeedingStrategyViewModel;

        /// <summary>
        /// Gets the distance unit for settings from the project manager
        /// </summary>
        public LinearUnit DistanceUnit
        {
            get
            {
                // The null-conditional chain falls back to meters when ProjectSettings or its
                // UnitSettings is null. For example, with no project settings loaded this returns
                // LinearUnit.Meter rather than throwing.
                return ProjectSettings?.UnitSettings?.DistanceUnit.ToBaseMultipleUnit() ?? LinearUnit.Meter;
            }
        }

        /// <summary>
        /// Gets the header of this settings page.
        /// </summary>
        public string Header
        {
            get { return Resources.GnssSettings_Automatic_Header; }
        }

        /// <summary>
        /// Gets and sets the <see cref="AutoProcessingMode">selectedAutoProcessingModeViewModel</see>.
        /// </summary>
        public AutoProcessingMode SelectedAutoProcessingModeViewModel
        {
            get { return this.GnssSettings.ProcessingParameters.AutoProcessingMode; }
            set
            {
                // The equality guard returns before storing or notifying, so assigning the value
                // already held causes no Store call and no PropertyChanged event. Every setter
                // below follows the same guard, write, store, notify order.
                if (value == this.GnssSettings.ProcessingParameters.AutoProcessingMode)
                    return;
                this.GnssSettings.ProcessingParameters.AutoProcessingMode = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedAutoProcessingModeViewModel));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="Boolean">selectedComputeBaselinesBetweenControlPoints</see>.
        /// </summary>
        public bool SelectedComputeBaselinesBetweenControlPoints
        {
            get { return this.GnssSettings.ProcessingParameters.ComputeBaselinesBetweenControlPoints; }
            set
            {
                if (value == this.GnssSettings.ProcessingParameters.ComputeBaselinesBetweenControlPoints)
                    return;
                this.GnssSettings.ProcessingParameters.ComputeBaselinesBetweenControlPoints = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedComputeBaselinesBetweenControlPoints));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="CoordinateSeedingStrategy">selectedCoordinateSeedingStrategyViewModel</see>.
        /// </summary>
        public CoordinateSeedingStrategy SelectedCoordinateSeedingStrategyViewModel
        {
            get { return this.GnssSettings.ProcessingParameters.CoordinateSeedingStrategy; }
            set
            {
                if (value == this.GnssSettings.ProcessingParameters.CoordinateSeedingStrategy)
                    return;
                this.GnssSettings.ProcessingParameters.CoordinateSeedingStrategy = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedCoordinateSeedingStrategyViewModel));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="Double">SelectedMaximalBaselineLength</see>.
        /// </summary>
        public double SelectedMaximalBaselineLength
        {
            get { return this.GnssSettings.ProcessingParameters.MaxBaselineLength; }
            set
            {
                // The comparison is exact on doubles and no unit conversion is done here, so the
                // raw MaxBaselineLength is read and written unchanged regardless of DistanceUnit.
                if (value == this.GnssSettings.ProcessingParameters.MaxBaselineLength)
                    return;
                this.GnssSettings.ProcessingParameters.MaxBaselineLength = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedMaximalBaselineLength));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="Int32">SelectedMinimalBaselineDuration</see>.
        /// </summary>
        public int SelectedMinimalBaselineDuration
        {
            // TotalSeconds is cast to int, which drops the fraction: a stored span of 90.7 seconds
            // reads as 90.
            get { return (int)this.GnssSettings.ProcessingParameters.MinTimeForCommonData.TotalSeconds; }
            set
            {
                // Compares against the same truncated seconds, so setting 90 while 90.7 seconds is
                // stored counts as no change and keeps the fractional span.
                if (value == (int)this.GnssSettings.ProcessingParameters.MinTimeForCommonData.TotalSeconds)
                    return;
                // Builds the span from whole seconds only, with zero hours and minutes; a value of
                // 125 gives 2 minutes 5 seconds.
                this.GnssSettings.ProcessingParameters.MinTimeForCommonData = new TimeSpan(0, 0, value);
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedMinimalBaselineDuration));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="Boolean">selectedRecomputeAlreadyComputedBaselines</see>.
        /// </summary>
        public bool SelectedRecomputeAlreadyComputedBaselines
        {
            get { return this.GnssSettings.ProcessingParameters.RecomputeAlreadyComputedBaselines; }
            set
            {
                if (value == this.GnssSettings.ProcessingParameters.RecomputeAlreadyComputedBaselines)
                    return;
                this.GnssSettings.ProcessingParameters.RecomputeAlreadyComputedBaselines = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedRecomputeAlreadyComputedBaselines));
            }
        }

		/// <summary>
		/// Maps the session-by-session option onto ProcessingParameters.UseSession with the same
		/// guard, store and notify steps as the other setters.
		/// </summary>
		public bool SelectedSessionBySession
		{
			get { return this.GnssSettings.ProcessingParameters.UseSession; }
			set
			{
				if (value == this.GnssSettings.ProcessingParameters.UseSession)
					return;
				this.GnssSettings.ProcessingParameters.UseSession = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedSessionBySession));
			}
		}

        /// <summary>
        /// Gets and sets the <see cref="Boolean">selectedSetAutomaticProcessingAsDefault</see>.
        /// </summary>
        public bool SelectedSetAutomaticProcessingAsDefault
        {
            // Unlike the other options, this flag lives directly on GnssSettings and not on its
            // ProcessingParameters.
            get { return this.GnssSettings.SetAsAutomaticAfterImport; }
            set
            {
                if (value == this.GnssSettings.SetAsAutomaticAfterImport)
                    return;
                this.GnssSettings.SetAsAutomaticAfterImport = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedSetAutomaticProcessingAsDefault));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="Boolean">selectedUseFloatSolutionAsReference</see>.
        /// </summary>
        public bool SelectedUseFloatSolutionAsReference
        {
            get { return (this.GnssSettings.ProcessingParameters.UseFloatSolutionAsReference); }
            set
            {
                if (value == this.GnssSettings.ProcessingParameters.UseFloatSolutionAsReference)
                    return;
                this.GnssSettings.ProcessingParameters.UseFloatSolutionAsReference = value;
                if (this.StoreEachUpdate)
                    this.Store();
                this.NotifyOfPropertyChange(nameof(this.SelectedUseFloatSolutionAsReference));
            }
        }

        #endregion

        #region methods

        #region protected methods

        /// <summary>
        ///     This method is called when the object is initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The current mode is read first so the new picker starts with the stored value
            // selected.
            var autoProcessingMode = this.GnssSettings.ProcessingParameters.AutoProcessingMode;
            // FilterAutoProcessingMode is passed as the filter argument; it accepts only Automatic
            // and PreferRinex among the enum members.
            this.AutoProcessingModeViewModel = new EnumViewModel(typeof(AutoProcessingMode), autoProcessingMode,
                this.FilterAutoProcessingMode);

            var coordinateSeedingStrategy = this.GnssSettings.ProcessingParameters.CoordinateSeedingStrategy;
            // Set up like the mode picker; FilterCoordinateSeedingStrategy accepts only
            // AverageOfRaw and AverageOfFixed.
            this.CoordinateSeedingStrategyViewModel = new EnumViewModel(typeof(CoordinateSeedingStrategy), coordinateSeedingStrategy, this.FilterCoordinateSeedingStrategy);

            // Each of these assigns a property the value it already reads from the same source, so
            // the equality guard in the setter returns at once, with no Store call and no
            // notification.
            this.SelectedUseFloatSolutionAsReference = this.GnssSettings.ProcessingParameters.UseFloatSolutionAsReference;
            this.SelectedRecomputeAlreadyComputedBaselines =
                this.GnssSettings.ProcessingParameters.RecomputeAlreadyComputedBaselines;

            this.SelectedComputeBaselinesBetweenControlPoints = this.GnssSettings.ProcessingParameters.ComputeBaselinesBetweenControlPoints;
        }

        /// <summary>
        /// Updates the <see cref="GNSSSettings"/>.
        /// </summary>
        /// <param name="settings">settings that are updated</param>
        protected override void Update(GNSSSettings settings)
        {
            // The incoming settings are cloned as writable, so later setter writes change the
            // clone and not the object that was passed in.
            this.GnssSettings = settings.CreateWritableClone();
            // Refresh raises change notification for all properties so bound controls reread the
            // new clone. The two EnumViewModel pickers are not rebuilt here and keep the values
            // they were created with.
            base.Refresh();
        }

        #endregion

        #region private methods

        private bool FilterAutoProcessingMode(object o)
        {
            // The cast unboxes the candidate, so an object that is not an AutoProcessingMode
            // throws InvalidCastException rather than returning false.
            var processingMode = (AutoProcessingMode)o;
            switch (processingMode)
            {
                // Only these two modes pass; every other member of the enum falls to the default
                // branch and is filtered out.
                case AutoProcessingMode.Automatic:
                case AutoProcessingMode.PreferRinex:
                    return true;
                default:
                    return false;
            }
        }

        private bool FilterCoordinateSeedingStrategy(object o)
        {
            // As with the mode filter, a candidate of another type fails the unboxing cast with an
            // InvalidCastException.
            var coordinateSeedingStrategy = (CoordinateSeedingStrategy) o;
            switch (coordinateSeedingStrategy)
            {
                // Only these two strategies pass the filter, and every other strategy value
                // returns false.
                case CoordinateSeedingStrategy.AverageOfRaw:
                case CoordinateSeedingStrategy.AverageOfFixed:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Initializes the viewModel content data
        /// </summary>
        private void Initialize()
        {
            // Do adaptions of DisplayName and DisplayImageKey
            this.DisplayName = Resources.GnssSettings_Automatic_Header;
            this.DisplayImageKey = "appbar.boot.automatic";
        }

        #endregion

        #endregion
    }
}
