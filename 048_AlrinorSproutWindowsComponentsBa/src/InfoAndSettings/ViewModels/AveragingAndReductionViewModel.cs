/*
 * Presents the active project's averaging, sets-of-angles, COGO and imaging tolerances as bindable
 * properties. OnActivate builds one Lazy writable copy per settings kind. Each setter changes that
 * copy and passes it to a SaveAndNotify overload, which sends it to the mediator's governor and
 * raises change notifications. Averaging-limit and imaging-accuracy edits also attach a
 * recalculation operation. The SetDefault methods put default values back and call Refresh. With
 * no governor, edits land on a clone of the defaults and are not saved anywhere.
 */
using System;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    public sealed class AveragingAndReductionViewModel : SettingGroupBase
    {
        /// <summary>
        /// Each mediator gives access to the active project's governor through Settings, which may
        /// be null, and to a DefaultSettings instance used for resets and comparisons.
        /// </summary>
        private readonly ActiveProjectSettingMediator<CogoSettings> cogoSettingsMediator;
        private readonly ActiveProjectSettingMediator<ImagingSettings> imagingSettingsMediator;
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
        private readonly ActiveProjectSettingMediator<TPSSettings> tpsSettingsMediator;
        /// <summary>
        /// These stay null until OnActivate, so reading a plain property before activation throws.
        /// The Initialize methods replace them, and the value is fetched only on the first .Value
        /// read after that.
        /// </summary>
        private Lazy<CogoSettings> cogoSettings;
        private Lazy<ImagingSettings> imagingSettings;
        private Lazy<ProjectSettings> projectSettings;
        private Lazy<TPSSettings> tpsSettings;

        public double AveragingLimitHorizontalDistance
        {
            get { return tpsSettings.Value.AveragingLimitHorizontalDistance; }
            set
            {
                // object.Equals on two boxed doubles compares exact values, so NaN matches NaN and
                // an unchanged value skips saving and notifying. 0.05 against 0.0500001 still
                // counts as a change.
                if (Equals(tpsSettings.Value.AveragingLimitHorizontalDistance, value))
                {
                    return;
                }

                tpsSettings.Value.AveragingLimitHorizontalDistance = value;

                // The horizontal limit decides which measurements are averaged together, so a
                // ReCalculateAveragedPointsOperation goes with the save. The other averaging
                // setters below do the same.
                SaveAndNotify("AveragingLimitHorizontalDistance", tpsSettings.Value, doReCalculateAveragedPoints: true);
            }
        }

        public double AveragingLimitVerticalDistance
        {
            get { return tpsSettings.Value.AveragingLimitVerticalDistance; }
            set
            {
                if (Equals(tpsSettings.Value.AveragingLimitVerticalDistance, value))
                {
                    return;
                }

                tpsSettings.Value.AveragingLimitVerticalDistance = value;
                SaveAndNotify("AveragingLimitVerticalDistance", tpsSettings.Value, doReCalculateAveragedPoints: true);
            }
        }

        public bool AveragingUseWeights
        {
            get { return tpsSettings.Value.AveragingUseWeights; }
            set
            {
                if (Equals(tpsSettings.Value.AveragingUseWeights, value))
                {
                    return;
                }

                tpsSettings.Value.AveragingUseWeights = value;
                SaveAndNotify("AveragingUseWeights", tpsSettings.Value, doReCalculateAveragedPoints: true);
            }
        }

        public bool AveragingUseStakedPoints
        {
            get { return tpsSettings.Value.AveragingUseStakedPoints; }
            set
            {
                if (Equals(tpsSettings.Value.AveragingUseStakedPoints, value))
                {
                    return;
                }

                tpsSettings.Value.AveragingUseStakedPoints = value;
                SaveAndNotify("AveragingUseStakedPoints", tpsSettings.Value, doReCalculateAveragedPoints: true);
            }
        }

        /// <summary>
        /// The null-conditional read lets this be evaluated before OnActivate, returning false.
        /// Only the averaging subset is compared with the defaults, so a changed sets-of-angles
        /// tolerance does not enable this reset.
        /// </summary>
        public bool CanSetDefaultAveragingValues
        {
            get
            {
                TPSSettings tpsSettings = this.tpsSettings?.Value;
                return (tpsSettings != null) && !TPSSettings.AreAveragingSettingsEqual(tpsSettings, tpsSettingsMediator.DefaultSettings);
            }
        }

        /// <summary>
        /// Reads the governor directly rather than the local copy, so it is false when there is no
        /// active project even if the cloned defaults were edited.
        /// </summary>
        public bool CanSetDefaultCogoSettingsValues
        {
            get
            {
                ISettingGovernor<CogoSettings> cogoSettings = this.cogoSettingsMediator.Settings;
                return (cogoSettings != null) && !cogoSettings.EqualsDefault;
            }
        }

        public bool CanSetDefaultImagingSettingsValues
        {
            get
            {
                ISettingGovernor<ImagingSettings> imagingSettings = this.imagingSettingsMediator.Settings;
                return (imagingSettings != null) && !imagingSettings.EqualsDefault;
            }
        }

        public bool CanSetDefaultSetsOfAnglesValues
        {
            get
            {
                TPSSettings tpsSettings = this.tpsSettings?.Value;
                return (tpsSettings != null) && !TPSSettings.AreSetsOfAnglesSettingsEqual(tpsSettings, tpsSettingsMediator.DefaultSettings);
            }
        }

        /// <summary>
        /// COGO changes are saved without any recalculation operation, unlike averaging and
        /// imaging.
        /// </summary>
        public CogoHeightCalculationKind CogoHeightCalculationKind
        {
            get { return cogoSettings.Value.HeightCalculationKind; }
            set
            {
                if (Equals(cogoSettings.Value.HeightCalculationKind, value))
                {
                    return;
                }

                cogoSettings.Value.HeightCalculationKind = value;
                SaveAndNotify("CogoHeightCalculationKind", cogoSettings.Value);
            }
        }

        /// <summary>
        /// Built in OnActivate from the current height kind, with FilterCogoHeightCalculationKind
        /// limiting the choices offered.
        /// </summary>
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel cogoHeightCalculationKindViewModel;

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel CogoHeightCalculationKindViewModel
        {
            get
            {
                return cogoHeightCalculationKindViewModel;
            }
            private set
            {
                cogoHeightCalculationKindViewModel = value;
            }
        }

        public double CogoResidualsAzimuth
        {
            get { return cogoSettings.Value.ResidualsAzimuth; }
            set
            {
                if (object.Equals(cogoSettings.Value.ResidualsAzimuth, value))
                {
                    return;
                }

                cogoSettings.Value.ResidualsAzimuth = value;
                SaveAndNotify("CogoResidualsAzimuth", cogoSettings.Value);
            }
        }

        public double CogoResidualsHeight
        {
            get { return cogoSettings.Value.ResidualsHeight; }
            set
            {
                if (Equals(cogoSettings.Value.ResidualsHeight, value))
                {
                    return;
                }

                cogoSettings.Value.ResidualsHeight = value;
                SaveAndNotify("CogoResidualsHeight", cogoSettings.Value);
            }
        }

        /// <summary>
        /// The three Default properties expose the mediators' defaults for binding, for example to
        /// show default values beside the current ones.
        /// </summary>
        public CogoSettings DefaultCogoSettings
        {
            get { return cogoSettingsMediator.DefaultSettings; }
        }

        public ImagingSettings DefaultImagingSettings
        {
            get { return imagingSettingsMediator.DefaultSettings; }
        }

        public TPSSettings DefaultTpsSettings
        {
            get { return tpsSettingsMediator.DefaultSettings; }
        }

        /// <summary>
        /// Changing the 3D accuracy limit attaches a ReCalculateImagePointsOperation to the save.
        /// </summary>
        public double ImagingMaxAccuracy3D
        {
            get { return imagingSettings.Value.MaxAccuracy3D; }
            set
            {
                if (Equals(imagingSettings.Value.MaxAccuracy3D, value))
                {
                    return;
                }

                imagingSettings.Value.MaxAccuracy3D = value;

                SaveAndNotify("ImagingMaxAccuracy3D", imagingSettings.Value, doReCalculateImagingPoints: true);
            }
        }

        /// <summary>
        /// Sets-of-angles settings only affect data review, so this setter and those below save
        /// without a recalculation operation.
        /// </summary>
        public bool IsSetsOfAnglesDataReviewEnabled
        {
            get { return tpsSettings.Value.IsSetsOfAnglesDataReviewEnabled; }
            set
            {
                if (Equals(tpsSettings.Value.IsSetsOfAnglesDataReviewEnabled, value))
                {
                    return;
                }

                tpsSettings.Value.IsSetsOfAnglesDataReviewEnabled = value;

                SaveAndNotify("IsSetsOfAnglesDataReviewEnabled", tpsSettings.Value);
            }
        }

        /// <summary>
        /// Exposes the whole writable copy. Edits made through it are not sent to the governor by
        /// this class.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get { return projectSettings.Value; }
        }

        public double SetsOfAnglesFaceDifferenceHorizontalAngle
        {
            get { return tpsSettings.Value.SetsOfAnglesFaceDifferenceHorizontalAngle; }
            set
            {
                if (Equals(tpsSettings.Value.SetsOfAnglesFaceDifferenceHorizontalAngle, value))
                {
                    return;
                }

                tpsSettings.Value.SetsOfAnglesFaceDifferenceHorizontalAngle = value;
                SaveAndNotify("SetsOfAnglesFaceDifferenceHorizontalAngle", tpsSettings.Value);
            }
        }

        public double SetsOfAnglesFaceDifferenceSlopeDistance
        {
            get { return tpsSettings.Value.SetsOfAnglesFaceDifferenceSlopeDistance; }
            set
            {
                if (Equals(tpsSettings.Value.SetsOfAnglesFaceDifferenceSlopeDistance, value))
                {
                    return;
                }

                tpsSettings.Value.SetsOfAnglesFaceDifferenceSlopeDistance = value;
                SaveAndNotify("SetsOfAnglesFaceDifferenceSlopeDistance", tpsSettings.Value);
            }
        }

        public double SetsOfAnglesFaceDifferenceVerticalAngle
        {
            get { return tpsSettings.Value.SetsOfAnglesFaceDifferenceVerticalAngle; }
            set
            {
                if (Equals(tpsSettings.Value.SetsOfAnglesFaceDifferenceVerticalAngle, value))
                {
                    return;
                }

                tpsSettings.Value.SetsOfAnglesFaceDifferenceVerticalAngle = value;
                SaveAndNotify("SetsOfAnglesFaceDifferenceVerticalAngle", tpsSettings.Value);
            }
        }

        public double SetsOfAnglesResidualsHorizontalAngle
        {
            get { return tpsSettings.Value.SetsOfAnglesResidualsHorizontalAngle; }
            set
            {
                if (Equals(tpsSettings.Value.SetsOfAnglesResidualsHorizontalAngle, value))
                {
                    return;
                }

                tpsSettings.Value.SetsOfAnglesResidualsHorizontalAngle = value;
                SaveAndNotify("SetsOfAnglesResidualsHorizontalAngle", tpsSettings.Value);
            }
        }

        public double SetsOfAnglesResidualsSlopeDistance
        {
            get { return tpsSettings.Value.SetsOfAnglesResidualsSlopeDistance; }
            set
            {
                if (Equals(tpsSettings.Value.SetsOfAnglesResidualsSlopeDistance, value))
                {
                    return;
                }

                tpsSettings.Value.SetsOfAnglesResidualsSlopeDistance = value;
                SaveAndNotify("SetsOfAnglesResidualsSlopeDistance", tpsSettings.Value);
            }
        }

        public double SetsOfAnglesResidualsVerticalAngle
        {
            get { return tpsSettings.Value.SetsOfAnglesResidualsVerticalAngle; }
            set
            {
                if (Equals(tpsSettings.Value.SetsOfAnglesResidualsVerticalAngle, value))
                {
                    return;
                }

                tpsSettings.Value.SetsOfAnglesResidualsVerticalAngle = value;
                SaveAndNotify("SetsOfAnglesResidualsVerticalAngle", tpsSettings.Value);
            }
        }

        /// <summary>
        /// Copies only the four averaging values into the same writable instance, so pending
        /// sets-of-angles values in it are kept. Example: a horizontal limit of 0.05 with a default
        /// of 0.02 becomes 0.02, after which CanSetDefaultAveragingValues reads false. With no
        /// governor, nothing is copied and only Refresh runs.
        /// </summary>
        public void SetDefaultAveragingValues()
        {
            if (tpsSettingsMediator.Settings != null)
            {
                TPSSettings writableSettings = tpsSettings.Value;

                writableSettings.AveragingLimitHorizontalDistance = tpsSettingsMediator.DefaultSettings.AveragingLimitHorizontalDistance;
                writableSettings.AveragingLimitVerticalDistance = tpsSettingsMediator.DefaultSettings.AveragingLimitVerticalDistance;
                writableSettings.AveragingUseWeights = tpsSettingsMediator.DefaultSettings.AveragingUseWeights;
                writableSettings.AveragingUseStakedPoints = tpsSettingsMediator.DefaultSettings.AveragingUseStakedPoints;

                // The averaging limits changed, so the averaged points are recalculated as part of
                // the same update.
                tpsSettingsMediator.Settings.Update(writableSettings, new ReCalculateAveragedPointsOperation());
            }

            // No per-property notifications are raised here, so Refresh is what makes the bindings
            // re-read the reset values.
            base.Refresh();
        }

        /// <summary>
        /// The Lazy is replaced before the update. The next read then fetches a fresh writable copy
        /// from the governor, which by then holds the defaults, instead of returning the old edited
        /// copy.
        /// </summary>
        public void SetDefaultCogoSettingsValues()
        {
            this.InitializeCogoSettings();

            ISettingGovernor<CogoSettings> cogoSettings = this.cogoSettingsMediator.Settings;
            if (cogoSettings != null)
            {
                // Passes the default instance itself to the governor, not a clone.
                cogoSettings.Update(this.cogoSettingsMediator.DefaultSettings);
            }

            this.Refresh();
        }

        /// <summary>
        /// Same order as the COGO reset. The image points are recalculated because the imaging
        /// accuracy may have changed.
        /// </summary>
        public void SetDefaultImagingSettingsValues()
        {
            this.InitializeImagingSettings();

            ISettingGovernor<ImagingSettings> imagingSettings = this.imagingSettingsMediator.Settings;
            if (imagingSettings != null)
            {
                imagingSettings.Update(this.imagingSettingsMediator.DefaultSettings, new ReCalculateImagePointsOperation());
            }

            this.Refresh();
        }

        /// <summary>
        /// Resets the seven sets-of-angles values in the shared writable copy and leaves the
        /// averaging values untouched. No recalculation is attached, in line with the
        /// sets-of-angles setters.
        /// </summary>
        public void SetDefaultSetsOfAnglesValues()
        {
            if (tpsSettingsMediator.Settings != null)
            {
                TPSSettings writableSettings = tpsSettings.Value;

                writableSettings.IsSetsOfAnglesDataReviewEnabled = tpsSettingsMediator.DefaultSettings.IsSetsOfAnglesDataReviewEnabled;
                writableSettings.SetsOfAnglesResidualsHorizontalAngle = tpsSettingsMediator.DefaultSettings.SetsOfAnglesResidualsHorizontalAngle;
                writableSettings.SetsOfAnglesResidualsSlopeDistance = tpsSettingsMediator.DefaultSettings.SetsOfAnglesResidualsSlopeDistance;
                writableSettings.SetsOfAnglesResidualsVerticalAngle = tpsSettingsMediator.DefaultSettings.SetsOfAnglesResidualsVerticalAngle;
                writableSettings.SetsOfAnglesFaceDifferenceHorizontalAngle = tpsSettingsMediator.DefaultSettings.SetsOfAnglesFaceDifferenceHorizontalAngle;
                writableSettings.SetsOfAnglesFaceDifferenceSlopeDistance = tpsSettingsMediator.DefaultSettings.SetsOfAnglesFaceDifferenceSlopeDistance;
                writableSettings.SetsOfAnglesFaceDifferenceVerticalAngle = tpsSettingsMediator.DefaultSettings.SetsOfAnglesFaceDifferenceVerticalAngle;

                tpsSettingsMediator.Settings.Update(writableSettings);
            }

            base.Refresh();
        }

        /// <summary>
        /// All four Lazy copies are rebuilt on each activation, so returning to the page reflects
        /// the current active project. They must exist before the enum view model reads the COGO
        /// value and before Refresh re-reads the bindings.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            this.InitializeCogoSettings();
            this.InitializeImagingSettings();
            this.InitializeProjectSettings();
            this.InitializeTPSSettings();
            // Reading cogoSettings.Value here resolves that Lazy at once, while the other three
            // resolve on first use.
            this.CogoHeightCalculationKindViewModel = new Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel(typeof(CogoHeightCalculationKind), this.cogoSettings.Value.HeightCalculationKind, FilterCogoHeightCalculationKind);
            this.Refresh();
        }

        /// <summary>
        /// The argument must be a boxed CogoHeightCalculationKind, or the cast throws. Only
        /// DoNotUse, Average, Manual and Lined are offered. FirstMeasurement, LastMeasurement and
        /// any value without a case are hidden.
        /// </summary>
        private bool FilterCogoHeightCalculationKind(object o)
        {
            var val = (CogoHeightCalculationKind)o;
            switch (val)
            {
                case CogoHeightCalculationKind.DoNotUse:
                case CogoHeightCalculationKind.Average:
                case CogoHeightCalculationKind.Manual:
                case CogoHeightCalculationKind.Lined:
                    return true;

                case CogoHeightCalculationKind.FirstMeasurement:
                case CogoHeightCalculationKind.LastMeasurement:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// With a governor, edits go to its writable settings. Without one, a writable clone is
        /// used, so the shared defaults are never changed by the setters. The other three
        /// Initialize methods follow the same pattern.
        /// </summary>
        private void InitializeCogoSettings()
        {
            this.cogoSettings = new Lazy<CogoSettings>(() => this.cogoSettingsMediator.Settings != null
                ? this.cogoSettingsMediator.Settings.GetWritableSettings() : this.cogoSettingsMediator.DefaultSettings.CreateWritableClone<CogoSettings>());
        }

        private void InitializeImagingSettings()
        {
            this.imagingSettings = new Lazy<ImagingSettings>(() => this.imagingSettingsMediator.Settings != null
                ? this.imagingSettingsMediator.Settings.GetWritableSettings() : this.imagingSettingsMediator.DefaultSettings.CreateWritableClone<ImagingSettings>());
        }

        private void InitializeProjectSettings()
        {
            this.projectSettings = new Lazy<ProjectSettings>(() => this.projectSettingsMediator.Settings != null
                ? this.projectSettingsMediator.Settings.GetWritableSettings() : this.projectSettingsMediator.DefaultSettings.CreateWritableClone<ProjectSettings>());
        }

        private void InitializeTPSSettings()
        {
            this.tpsSettings = new Lazy<TPSSettings>(() => this.tpsSettingsMediator.Settings != null
                ? this.tpsSettingsMediator.Settings.GetWritableSettings() : this.tpsSettingsMediator.DefaultSettings.CreateWritableClone<TPSSettings>());
        }

        /// <summary>
        /// Saves only when a governor exists, but always notifies, so the UI shows the local edit
        /// either way. All four CanSetDefault flags are raised because a change in any one group is
        /// signalled the same way. The optional flag picks the Update overload that adds
        /// averaged-point recalculation.
        /// </summary>
        private void SaveAndNotify(string propertyName, TPSSettings newSettings, bool doReCalculateAveragedPoints = false)
        {
            if (this.tpsSettingsMediator.Settings != null)
            {
                if (doReCalculateAveragedPoints)
                {
                    this.tpsSettingsMediator.Settings.Update(newSettings, new ReCalculateAveragedPointsOperation());
                }
                else
                {
                    this.tpsSettingsMediator.Settings.Update(newSettings);
                }
            }

            this.NotifyOfPropertyChange(propertyName);
            this.NotifyOfPropertyChange("CanSetDefaultAveragingValues");
            this.NotifyOfPropertyChange("CanSetDefaultSetsOfAnglesValues");
            this.NotifyOfPropertyChange("CanSetDefaultImagingSettingsValues");
            this.NotifyOfPropertyChange("CanSetDefaultCogoSettingsValues");
        }

        /// <summary>
        /// Mirrors the TPS overload for imaging, with ReCalculateImagePointsOperation as the
        /// optional follow-up.
        /// </summary>
        private void SaveAndNotify(string propertyName, ImagingSettings newSettings, bool doReCalculateImagingPoints = false)
        {
            if (this.imagingSettingsMediator.Settings != null)
            {
                if (doReCalculateImagingPoints)
                {
                    this.imagingSettingsMediator.Settings.Update(newSettings, new ReCalculateImagePointsOperation());
                }
                else
                {
                    this.imagingSettingsMediator.Settings.Update(newSettings);
                }
            }

            this.NotifyOfPropertyChange(propertyName);
            this.NotifyOfPropertyChange("CanSetDefaultAveragingValues");
            this.NotifyOfPropertyChange("CanSetDefaultSetsOfAnglesValues");
            this.NotifyOfPropertyChange("CanSetDefaultImagingSettingsValues");
            this.NotifyOfPropertyChange("CanSetDefaultCogoSettingsValues");
        }

        /// <summary>
        /// COGO saves never attach an operation. Overload resolution on the settings type picks
        /// this version.
        /// </summary>
        private void SaveAndNotify(string propertyName, CogoSettings newSettings)
        {
            if (this.cogoSettingsMediator.Settings != null)
            {
                this.cogoSettingsMediator.Settings.Update(newSettings);
            }

            this.NotifyOfPropertyChange(propertyName);
            this.NotifyOfPropertyChange("CanSetDefaultAveragingValues");
            this.NotifyOfPropertyChange("CanSetDefaultSetsOfAnglesValues");
            this.NotifyOfPropertyChange("CanSetDefaultImagingSettingsValues");
            this.NotifyOfPropertyChange("CanSetDefaultCogoSettingsValues");
        }
    }
}
