using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    /// <summary>
    /// View model for the staked points view.
    /// </summary>
    public sealed class StakedPointsViewModel : SettingGroupBase
    {
        #region Fields
        private readonly ActiveProjectSettingMediator<InfrastructureSettings> infrastructureSettingMediator;
        private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator;
        private readonly ActiveProjectSettingMediator<StakeoutSettings> stakeoutSettingsMediator;
        /// <summary>
        /// These are assigned in OnActivate and replaced in SetDefaultValues. They stay null until
        /// the page is first activated.
        /// </summary>
        private Lazy<InfrastructureSettings> infrastructureSettings;
        private Lazy<ProjectSettings> projectSettings;
        private Lazy<StakeoutSettings> stakeoutSettings;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StakedPointsViewModel"/> class.
        /// </summary>
        public StakedPointsViewModel()
        {
            // Each mediator selects one settings group from the active project, so the view model
            // always works on the project that is currently active.
            infrastructureSettingMediator = new ActiveProjectSettingMediator<InfrastructureSettings>(p => p.InfrastructureSettings);
            projectSettingMediator = ActiveProjectSettingMediator.Create<ProjectSettings>(p => p.ProjectSettings);
            stakeoutSettingsMediator = new ActiveProjectSettingMediator<StakeoutSettings>(p => p.StakeoutSettings);

            // Identifies this page in the backstage settings list by symbol and localized name.
            DisplayImageKey = InfoSettingsSymbols.StakedPointsSettings;
            DisplayName = Resources.InfoAndSettings_StakedPoints;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether we can set default values.
        /// </summary>
        public bool CanSetDefaultValues
        {
            get
            {
                // No active project gives no governor, so resetting is disabled.
                ISettingGovernor<StakeoutSettings> nullsafeStakeoutSettings = stakeoutSettingsMediator.Settings;
                return nullsafeStakeoutSettings != null && !nullsafeStakeoutSettings.EqualsDefault;
            }
        }

        /// <summary>
        /// Gets the label saying "Station Point" in the active infrastructure settings' language.
        /// </summary>
        public string ChainageDeltaLabel
        {
            // The label text depends on the infrastructure settings, which are loaded lazily on
            // first read.
            get { return infrastructureSettings.Value.StationLabel(this, Resources.InfoAndSettings_LastPointID); }
        }

        /// <summary>
        /// Gets or sets the tolerance for the chainage distance.
        /// The tolerance is used for styling the chainage delta to highlight the
        /// stakeout point if it lies within the (current) chainage.
        /// </summary>
        public double ChainageTolerance
        {
            get
            {
                return stakeoutSettings.Value.ChainageTolerance;
            }

            set
            {
                // Values within MathPrecision of the stored one count as unchanged. This skips the
                // save and notification when a binding writes the same value back, and means
                // changes smaller than that precision are dropped.
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.ChainageTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.ChainageTolerance = value;
                // The property name passed here must match the property for the binding to update.
                SaveAndNotify("ChainageTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets the default stakeout settings.
        /// </summary>
        public StakeoutSettings DefaultStakeoutSettings
        {
            // These are the mediator's defaults, used both as fallback values and as the target of
            // SetDefaultValues.
            get { return stakeoutSettingsMediator.DefaultSettings; }
        }

        /// <summary>
        /// Gets or sets the tolerance for the easting/X distance.
        /// The tolerance is used for styling the easting/X delta, the azimuth
        /// as well as the orientation delta to highlight the stakeout point
        /// if it lies within the deltas.
        /// </summary>
        public double EastingTolerance
        {
            get
            {
                return stakeoutSettings.Value.EastingTolerance;
            }

            set
            {
                // Same near-equality guard as the other tolerance setters: no save and no
                // notification for an unchanged value.
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.EastingTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.EastingTolerance = value;
                SaveAndNotify("EastingTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets the fallback value for the first tolerance.
        /// </summary>
        public double FirstToleranceFallbackValue
        {
            get
            {
                // The first/second pair follows the project's coordinate order. With NorthEast,
                // first is northing and second is easting; with any other order, first is easting
                // and second is northing.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return DefaultStakeoutSettings.NorthingTolerance;
                }

                return DefaultStakeoutSettings.EastingTolerance;
            }
        }

        /// <summary>
        /// Gets the header for the first tolerance.
        /// </summary>
        public string FirstToleranceHeader
        {
            get
            {
                // The header order must match the FirstToleranceValue order, or a label would sit
                // over the other axis' value.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return Resources.Stakeout_Settings_NorthingTolerance;
                }

                return Resources.Stakeout_Settings_EastingTolerance;
            }
        }

        /// <summary>
        /// Gets the value for the first tolerance.
        /// </summary>
        public double FirstToleranceValue
        {
            get
            {
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return NorthingTolerance;
                }

                return EastingTolerance;
            }

            set
            {
                // This goes through the NorthingTolerance/EastingTolerance setters, so the
                // near-equality guard and the save apply here as well.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    NorthingTolerance = value;
                    return;
                }

                EastingTolerance = value;
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the height/Z distance.
        /// The tolerance is used for styling the height/Z delta to highlight the
        /// stakeout point if it lies within the delta.
        /// </summary>
        public double HeightTolerance
        {
            get
            {
                return stakeoutSettings.Value.HeightTolerance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.HeightTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.HeightTolerance = value;
                SaveAndNotify("HeightTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the horizontal distance along (Dz).
        /// The tolerance is used for styling the delta Dz to highlight the
        /// stakeout point if it lies within the delta Dz.
        /// </summary>
        public double HorizontalDistanceAlongTolerance
        {
            get
            {
                return stakeoutSettings.Value.HorizontalDistanceAlongTolerance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.HorizontalDistanceAlongTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.HorizontalDistanceAlongTolerance = value;
                SaveAndNotify("HorizontalDistanceAlongTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the horizontal distance.
        /// The tolerance is used for styling the easting/Northing delta, the azimuth,
        /// the orientation delta as well as the horizontal distance delta to
        /// highlight the stakeout point if it lies within the deltas.
        /// </summary>
        public double HorizontalDistanceTolerance
        {
            get
            {
                return stakeoutSettings.Value.HorizontalDistanceTolerance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.HorizontalDistanceTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.HorizontalDistanceTolerance = value;
                SaveAndNotify("HorizontalDistanceTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the lower height limit.
        /// </summary>
        public double LowerHeightLimit
        {
            get
            {
                return stakeoutSettings.Value.LowerHeightLimit;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.LowerHeightLimit, value))
                {
                    return;
                }

                stakeoutSettings.Value.LowerHeightLimit = value;
                SaveAndNotify("LowerHeightLimit", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the northing/Y distance.
        /// The tolerance is used styling the easting/Northing delta, the azimuth,
        /// as well as the orientation delta to highlight the stakeout point
        /// if it lies within the deltas.
        /// </summary>
        public double NorthingTolerance
        {
            get
            {
                return stakeoutSettings.Value.NorthingTolerance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.NorthingTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.NorthingTolerance = value;
                SaveAndNotify("NorthingTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the offset.
        /// The tolerance is used for styling the chainage delta to highlight the
        /// stakeout point if it lies within the (current) offset.
        /// </summary>
        public double OffsetTolerance
        {
            get
            {
                return stakeoutSettings.Value.OffsetTolerance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.OffsetTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.OffsetTolerance = value;
                SaveAndNotify("OffsetTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets the project settings.
        /// </summary>
        public ProjectSettings ProjectSettings
        {
            get
            {
                // Reading this before OnActivate has run fails, because the Lazy is only created
                // there.
                return projectSettings.Value;
            }
        }

        /// <summary>
        /// Gets the fallback value for the second tolerance.
        /// </summary>
        public double SecondToleranceFallbackValue
        {
            get
            {
                // This is the inverse of FirstToleranceFallbackValue. With NorthEast it gives the
                // default easting tolerance; otherwise it gives the default northing tolerance.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder != CoordinateOrder.NorthingEasting)
                {
                    return DefaultStakeoutSettings.NorthingTolerance;
                }

                return DefaultStakeoutSettings.EastingTolerance;
            }
        }

        /// <summary>
        /// Gets the header for the second tolerance.
        /// </summary>  
        public string SecondToleranceHeader
        {
            get
            {
                // This is the counterpart of FirstToleranceHeader and uses the same order rule.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
                {
                    return Resources.Stakeout_Settings_EastingTolerance;
                }

                return Resources.Stakeout_Settings_NorthingTolerance;
            }
        }

        /// <summary>
        /// Gets the value for the second tolerance.
        /// </summary>
        public double SecondToleranceValue
        {
            get
            {
                // This is the mirror of FirstToleranceValue. It reads northing unless the order is
                // NorthEast, so both rows together always cover both axes.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder != CoordinateOrder.NorthingEasting)
                {
                    return NorthingTolerance;
                }

                return EastingTolerance;
            }

            set
            {
                // Routes through the axis setters so the value is saved to the project like a
                // direct edit.
                if (ProjectSettings.CoordinateSystemSettings.CoordinateOrder != CoordinateOrder.NorthingEasting)
                {
                    NorthingTolerance = value;
                    return;
                }

                EastingTolerance = value;
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the slope distance.
        /// The tolerance is used for styling the delta values to highlight the
        /// stakeout point if it lies within the slope distance delta.
        /// </summary>
        public double SlopeDistanceTolerance
        {
            get
            {
                return stakeoutSettings.Value.SlopeDistanceTolerance;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.SlopeDistanceTolerance, value))
                {
                    return;
                }

                stakeoutSettings.Value.SlopeDistanceTolerance = value;
                SaveAndNotify("SlopeDistanceTolerance", stakeoutSettings.Value);
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for the upper height limit.
        /// </summary>
        public double UpperHeightLimit
        {
            get
            {
                return stakeoutSettings.Value.UpperHeightLimit;
            }

            set
            {
                if (MathPrecision.AlmostEqual(stakeoutSettings.Value.UpperHeightLimit, value))
                {
                    return;
                }

                stakeoutSettings.Value.UpperHeightLimit = value;
                SaveAndNotify("UpperHeightLimit", stakeoutSettings.Value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Null means no active project. Then there is nothing to reset, and only the local
            // copy below is renewed.
            ISettingGovernor<StakeoutSettings> nullsafeStakeoutSettings = stakeoutSettingsMediator.Settings;

            if (nullsafeStakeoutSettings != null)
            {
                nullsafeStakeoutSettings.Update(DefaultStakeoutSettings);
            }

            // The old writable copy still holds the edited values, so it is replaced. The next
            // read then sees the defaults just written to the project.
            InitializeStakeoutSettings();

            // Refresh raises change notifications for every property. This also covers the
            // first/second tolerance wrappers and CanSetDefaultValues.
            Refresh();
        }

        /// <summary>
        /// Fetch all properties.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // All three settings objects are recreated on each activation, so a project switched
            // while the page was hidden is picked up. Refresh must come after these calls, or the
            // bindings would read the previous instances.
            InitializeStakeoutSettings();
            InitializeInfrastructionSetting();
            InitializeProjectSettings();

            Refresh();
        }

        private void InitializeInfrastructionSetting()
        {
            // The mediator is read on first access of Value, not here. After that first read the
            // instance stays cached until this method runs again.
            infrastructureSettings = new Lazy<InfrastructureSettings>(() =>
                infrastructureSettingMediator.Settings == null
                    ? infrastructureSettingMediator.DefaultSettings.CreateWritableClone()
                    : infrastructureSettingMediator.Settings.GetWritableSettings());
        }

        private void InitializeProjectSettings()
        {
            // Like the stakeout copy, this falls back to a writable clone of the defaults when no
            // project is active.
            projectSettings = new Lazy<ProjectSettings>(() =>
                projectSettingMediator.Settings == null
                    ? projectSettingMediator.DefaultSettings.CreateWritableClone()
                    : projectSettingMediator.Settings.GetWritableSettings());
        }

        /// <summary>
        /// Replaces the cached copy so the next read fetches the stakeout settings of whichever
        /// project is active then. Every stakeout property reads stakeoutSettings.Value, so
        /// OnActivate must have run before any binding reads them.
        /// </summary>
        private void InitializeStakeoutSettings()
        {
            // With no active project, a writable clone of the defaults is used. Edits then change
            // only this clone, because SaveAndNotify has nothing to update.
            stakeoutSettings = new Lazy<StakeoutSettings>(() =>
                stakeoutSettingsMediator.Settings == null
                    ? stakeoutSettingsMediator.DefaultSettings.CreateWritableClone()
                    : stakeoutSettingsMediator.Settings.GetWritableSettings());
        }

        /// <summary>
        /// Writes the whole edited settings object back to the active project's governor, then
        /// notifies the view. Without an active project the change stays in memory and is not
        /// saved.
        /// </summary>
        private void SaveAndNotify(string propertyName, StakeoutSettings newSettings)
        {
            ISettingGovernor<StakeoutSettings> nullsafeStakeoutSettings = stakeoutSettingsMediator.Settings;

            if (nullsafeStakeoutSettings != null)
            {
                nullsafeStakeoutSettings.Update(newSettings);
            }

            NotifyOfPropertyChange(propertyName);

            // The defaults are raised as changed too, so bindings that compare against them
            // re-evaluate after every edit.
            NotifyOfPropertyChange("DefaultStakeoutSettings");
            NotifyOfPropertyChange("CanSetDefaultValues");
        }
        #endregion
    }
}
