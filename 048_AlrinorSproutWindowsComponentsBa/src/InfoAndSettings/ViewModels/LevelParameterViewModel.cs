using System;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels
{
    /// <summary>
    /// MVVM ViewModel for the level parameters.
    /// </summary>
    public sealed class LevelParameterViewModel : Screen
    {
        readonly ActiveProjectSettingMediator<LevelSettings> levelSettingsMediator;
        readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;

        EnumViewModel levelLineBalanceMethodsViewModel;
        Lazy<LevelSettings> levelSettings;
        Lazy<ProjectSettings> projectSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelParameterViewModel"/> class.
        /// </summary>
        [UsedImplicitly]
        public LevelParameterViewModel()
        {
            levelSettingsMediator = new ActiveProjectSettingMediator<LevelSettings>(p => p.LevelSettings);
            projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);
            // Both lazies must exist before any binding reads a property. Otherwise the getters
            // would dereference a null Lazy.
            InitializeProjectSettings();
            InitializeLevelSettings();
        }

        #region properties

        /// <summary>
        /// This Get/Set-property is to get/set the value of the calibration temperature.
        /// </summary>
        public double CalibrationTemperature
        {
            get { return levelSettings.Value.CalibrationTemperature; }
            set
            {
                // Equal values return early, so re-entering the same value triggers neither a save
                // nor a notification. Double.Equals treats NaN as equal to NaN, so setting NaN
                // twice does not save twice.
                if (levelSettings.Value.CalibrationTemperature.Equals(value))
                {
                    return;
                }
                levelSettings.Value.CalibrationTemperature = value;
                // The name string must match the property name exactly, or the view will not
                // refresh this field.
                SaveAndNotify(levelSettingsMediator, levelSettings, "CalibrationTemperature");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can set default values.
        /// </summary>
        public bool CanSetDefaultValues
        {
            get
            {
                // Without an active project nothing can be reset, so the command is disabled.
                if (levelSettingsMediator.Settings != null)
                    return !levelSettingsMediator.Settings.EqualsDefault;
                return false;
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the level line balance mode.
        /// </summary>
        public LevelLineBalanceMethod CurrentLevelLineBalanceMethod
        {
            get
            {
                return levelSettings.Value.BalanceMethod;
            }
            set
            {
                // Skips the save and notification when the selection is unchanged, for example
                // when the combo box writes back the current value.
                if (levelSettings.Value.BalanceMethod == value)
                {
                    return;
                }
                levelSettings.Value.BalanceMethod = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "CurrentLevelLineBalanceMethod");
            }
        }

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        public LevelSettings DefaultSettings
        {
            get
            {
                // The mediator's default instance is returned directly, not a clone, so callers
                // must not modify it.
                return levelSettingsMediator.DefaultSettings;
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of the expansion coefficient.
        /// </summary>
        public double ExpansionCoefficient
        {
            get { return levelSettings.Value.ExpansionCoefficient; }
            set
            {
                if (levelSettings.Value.ExpansionCoefficient.Equals(value))
                {
                    return;
                }
                levelSettings.Value.ExpansionCoefficient = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "ExpansionCoefficient");
            }
        }

        /// <summary>
        /// This Get-property returns the level line balance method View Model.
        /// </summary>
        public EnumViewModel LevelLineBalanceMethods { get { return levelLineBalanceMethodsViewModel; } }

        /// <summary>
        /// This Get/Set-property is to get/set the value of maximum balance distance.
        /// </summary>
        public double MaxDistanceBalance
        {
            get { return levelSettings.Value.MaxDistanceBalance; }
            set
            {
                if (levelSettings.Value.MaxDistanceBalance.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxDistanceBalance = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxDistanceBalance");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of the MaxDoubleObservationDifference.
        /// </summary>
        public double MaxDoubleObservationDifference
        {
            get { return levelSettings.Value.MaxDoubleObservationDifference; }
            set
            {
                if (levelSettings.Value.MaxDoubleObservationDifference.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxDoubleObservationDifference = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxDoubleObservationDifference");
            }
        }

        /// <summary>
        /// Gets or sets the max fixed height difference.
        /// </summary>
        /// <value>The max fixed height difference.</value>
        public double MaxFixedHeightDifference
        {
            get { return levelSettings.Value.MaxFixedHeightDifference; }
            set
            {
                if (levelSettings.Value.MaxFixedHeightDifference.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxFixedHeightDifference = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxFixedHeightDifference");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of the MaxHeightErrorPerStation.
        /// </summary>
        public double MaxHeightErrorPerStation
        {
            get { return levelSettings.Value.MaxHeightErrorPerStation; }
            set
            {
                // object.Equals boxes both doubles and compares them with Double.Equals, so it
                // behaves the same as the typed comparisons in the other setters.
                if (object.Equals(levelSettings.Value.MaxHeightErrorPerStation, value))
                {
                    return;
                }
                levelSettings.Value.MaxHeightErrorPerStation = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxHeightErrorPerStation");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of maximum height spread.
        /// </summary>
        public double MaxHeightSpread
        {
            get { return levelSettings.Value.MaxHeightSpread; }
            set
            {
                if (levelSettings.Value.MaxHeightSpread.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxHeightSpread = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxHeightSpread");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the maximum level error.
        /// </summary>
        public double MaxLevelLineError
        {
            get { return levelSettings.Value.MaxLevelLineError; }
            set
            {
                if (levelSettings.Value.MaxLevelLineError.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxLevelLineError = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxLevelLineError");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of maximum level line error A.
        /// </summary>
        public double MaxLevelLineErrorParameterA
        {
            get { return levelSettings.Value.MaxLevelLineErrorParameterA; }
            set
            {
                if (levelSettings.Value.MaxLevelLineErrorParameterA.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxLevelLineErrorParameterA = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxLevelLineErrorParameterA");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of maximum level line error B.
        /// </summary>
        public double MaxLevelLineErrorParameterB
        {
            get { return levelSettings.Value.MaxLevelLineErrorParameterB; }
            set
            {
                if (levelSettings.Value.MaxLevelLineErrorParameterB.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxLevelLineErrorParameterB = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxLevelLineErrorParameterB");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of the maximum sight distance.
        /// </summary>
        public double MaxSightDistance
        {
            get { return levelSettings.Value.MaxSightDistance; }
            set
            {
                if (levelSettings.Value.MaxSightDistance.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxSightDistance = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxSightDistance");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the maximum height difference between target and instrument
        /// when the point is not stakeout yet.
        /// </summary>
        public double MaxStakeoutDifference
        {
            get { return levelSettings.Value.MaxStakeoutDifference; }
            set
            {
                if (levelSettings.Value.MaxStakeoutDifference.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxStakeoutDifference = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxStakeoutDifference");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the maximum station difference.
        /// </summary>
        public double MaxStationDifference
        {
            get { return levelSettings.Value.MaxStationDifference; }
            set
            {
                if (levelSettings.Value.MaxStationDifference.Equals(value))
                {
                    return;
                }
                levelSettings.Value.MaxStationDifference = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MaxStationDifference");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the minimum ground clearance.
        /// </summary>
        public double MinGroundClearance
        {
            get { return levelSettings.Value.MinGroundClearance; }
            set
            {
                if (object.Equals(levelSettings.Value.MinGroundClearance, value))
                {
                    return;
                }
                levelSettings.Value.MinGroundClearance = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "MinGroundClearance");
            }
        }

        /// <summary>
        /// This Get/Set-property is to get/set the value of the temperature.
        /// </summary>
        public double Temperature
        {
            get { return levelSettings.Value.Temperature; }
            set
            {
                if (levelSettings.Value.Temperature.Equals(value))
                {
                    return;
                }
                levelSettings.Value.Temperature = value;
                SaveAndNotify(levelSettingsMediator, levelSettings, "Temperature");
            }
        }


        /// <summary>
        /// This Get-property returns the unit settings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            // Read-only here: the project settings are never written back from this screen.
            get { return projectSettings.Value.UnitSettings; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Determines whether [is match level line balance method] [the specified o].
        /// </summary>
        /// <param name="o">The level line balance method.</param>
        /// <returns>True, or false.</returns>
        public bool FilterLevelLineBalanceMethod(object o)
        {
            // The cast throws if o is not a LevelLineBalanceMethod, so this filter must only be
            // handed values of that enum.
            var temp = (LevelLineBalanceMethod)o;
            switch (temp)
            {
                // Only these two methods are offered for selection. Any other enum value,
                // including ones added later, is hidden unless it is listed here.
                case LevelLineBalanceMethod.ByAlrinor:
                case LevelLineBalanceMethod.Equally:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Copies the defaults into the persisted project settings. With no active project
            // there is nothing to reset, and only the local copy is rebuilt.
            if (levelSettingsMediator.Settings != null)
            {
                levelSettingsMediator.Settings.Update(levelSettingsMediator.DefaultSettings);
            }
            // The old writable copy still holds the pre-reset values. It must be rebuilt after
            // Update, or the getters would keep showing the old numbers.
            InitializeLevelSettings();
            // Refresh raises change notifications for every bound property, including
            // CanSetDefaultValues, which should now be false.
            Refresh();
        }

        /// <summary>
        /// Called when the item is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // The active project may have changed while this screen was inactive. Rebuilding both
            // lazies before Refresh makes the bindings read that project's settings.
            InitializeLevelSettings();
            InitializeProjectSettings();
            Refresh();
        }

        /// <summary>
        /// Called when a view model is initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The view model is created here and not in the constructor, so the list exists only
            // once the screen is initialized. Before that, LevelLineBalanceMethods returns null.
            // Equal is passed as the initial selection, and the filter limits the offered values.
            levelLineBalanceMethodsViewModel = new EnumViewModel(typeof(LevelLineBalanceMethod), LevelLineBalanceMethod.Equally, FilterLevelLineBalanceMethod);
            Refresh();
        }

        private void InitializeLevelSettings()
        {
            // Lazy, so the mediator is read only on first access and not when the view model is
            // built. When a project is active, the lazy value is its writable copy. When none is,
            // it is a writable clone of the defaults, so the property getters never see null.
            // Replacing the Lazy discards any previous copy, so the next read picks up whatever
            // project is active at that moment.
            levelSettings = new Lazy<LevelSettings>(
               () => levelSettingsMediator.Settings != null
               ? levelSettingsMediator.Settings.GetWritableSettings()
               : levelSettingsMediator.DefaultSettings.CreateWritableClone<LevelSettings>());
        }

        private void InitializeProjectSettings()
        {
            // Same pattern as the level settings. It falls back to a writable clone of the
            // defaults when no project is active, so UnitSettings always has an object to read
            // from.
            projectSettings = new Lazy<ProjectSettings>(
               () => projectSettingsMediator.Settings != null
               ? projectSettingsMediator.Settings.GetWritableSettings()
               : projectSettingsMediator.DefaultSettings.CreateWritableClone<ProjectSettings>());
        }

        /// <summary>
        /// Writes the edited copy back to the active project's settings, then raises change
        /// notifications. When no project is active, the edit stays in the local writable clone and
        /// nothing is persisted. CanSetDefaultValues is re-raised after every change because any
        /// edit can move the settings toward or away from their defaults.
        /// </summary>
        private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting, string propertyName)
            where T : PersistenceSettings, new()
        {
            if (settingsMediator.Settings != null)
            {
                settingsMediator.Settings.Update(setting.Value);
            }
            NotifyOfPropertyChange(propertyName);
            NotifyOfPropertyChange(() => CanSetDefaultValues);
        }

        #endregion
    }
}
