/*
 * Exposes the levelling accuracy settings of an adjustment for binding: the standard deviation
 * usage mode, an absolute and a relative standard deviation for levelled height differences, and a
 * standard deviation for level measurements. Every value is stored in the base class's
 * AdjustmentSettings, and setters notify only on a real change. CanEditLevelStandardDeviation is
 * derived from the selected usage, so the usage setter also raises a notification for it. The
 * usage choices come from an EnumViewModel restricted by FilterLevelStandardDeviationUsage, and
 * that view model is created only when Initialize runs non-lazily.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    public sealed class LevelAccuracyInformationViewModel : AdjustmentSettingsBase
    {
        public LevelAccuracyInformationViewModel()
        {
            this.Initialize();
        }

        public LevelAccuracyInformationViewModel(
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            this.Initialize();
        }

        /// <summary>
        /// Gets viewModel with the available options for <see cref="StandardDeviationUsage"/>.
        /// </summary>
        public EnumViewModel AdjustmentStandardDeviationUsageViewModel { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the standard deviation for the height difference of levelling is editable within the view.
        /// </summary>
        /// <value>
        /// <c>true</c> if editable, otherwise <c>false</c>.
        /// </value>
        /// <remarks>The standard deviation for the height difference of levelling is editable when &apos;Levelling relative standard deviation&apos; is selected.</remarks>
        public bool CanEditLevelStandardDeviation
        {
            get
            {
                // This is a computed value with no backing field. It is true only for
                // UseRelativeValueLevelling, so the fixed-value mode leaves the field read-only in
                // the view.
                return this.SelectedLevelStandardDeviationUsage == StandardDeviationUsage.UseRelativeValueLevelling;
            }
        }

        /// <summary>
        /// Returns the same resource string that Initialize assigns to DisplayName.
        /// </summary>
        public string Header
        {
            get
            {
                return Properties.Resources.AdjustmentParameterView_Level_Accuracy_Information;
            }
        }

        /// <summary>
        /// Gets or sets the selected standard deviation usage for the adjustment settings.
        /// </summary>
        public StandardDeviationUsage SelectedLevelStandardDeviationUsage
        {
            get
            {
                return this.AdjustmentSettings.LevelStandardDeviationUsage;
            }

            set
            {
                if (value != this.AdjustmentSettings.LevelStandardDeviationUsage)
                {
                    this.AdjustmentSettings.LevelStandardDeviationUsage = value;

                    this.NotifyOfPropertyChange("SelectedLevelStandardDeviationUsage");
                    // CanEditLevelStandardDeviation has no setter of its own, so this second
                    // notification is the only thing that tells the view to re-evaluate whether
                    // the field can be edited.
                    this.NotifyOfPropertyChange("CanEditLevelStandardDeviation");
                }
            }
        }

        /// <summary>
        /// Gets or sets the absolute standard deviation for the height difference of levelling.
        /// </summary>
        public double StandardDeviationLevelledHeightDifferenceAbsolute
        {
            get
            {
                return this.AdjustmentSettings.AbsoluteStandardDeviationLevelledHeightDifference;
            }

            set
            {
                // double.Equals is used here rather than ==, which also treats a repeated NaN as
                // unchanged and so suppresses a redundant notification.
                if (value.Equals(this.AdjustmentSettings.AbsoluteStandardDeviationLevelledHeightDifference))
                {
                    return;
                }

                this.AdjustmentSettings.AbsoluteStandardDeviationLevelledHeightDifference = value;
                this.NotifyOfPropertyChange("StandardDeviationLevelledHeightDifferenceAbsolute");
            }
        }

        /// <summary>
        /// Gets or sets the relative standard deviation for the height difference of levelling.
        /// </summary>
        public double StandardDeviationLevelledHeightDifferenceRelative
        {
            get
            {
                return this.AdjustmentSettings.RelativeStandardDeviationLevelledHeightDifference;
            }

            set
            {
                if (value.Equals(this.AdjustmentSettings.RelativeStandardDeviationLevelledHeightDifference))
                {
                    return;
                }

                this.AdjustmentSettings.RelativeStandardDeviationLevelledHeightDifference = value;
                this.NotifyOfPropertyChange("StandardDeviationLevelledHeightDifferenceRelative");
            }
        }

        /// <summary>
        /// Unlike IterationCriteria in the general settings, none of these standard deviation
        /// setters replaces zero with a default, so zero is stored as given.
        /// </summary>
        public double StandardDeviationLevelMeasurementHeightDifferenceAbsolute
        {
            get
            {
                return this.AdjustmentSettings.StandardDeviationLevelMeasurement;
            }

            set
            {
                if (value.Equals(this.AdjustmentSettings.StandardDeviationLevelMeasurement))
                {
                    return;
                }

                this.AdjustmentSettings.StandardDeviationLevelMeasurement = value;
                this.NotifyOfPropertyChange("StandardDeviationLevelMeasurementHeightDifferenceAbsolute");
            }
        }

        /// <summary>
        /// Returns the same instance as AdjustmentStandardDeviationUsageViewModel under a second
        /// name. It is null until Initialize has run with lazy set to false.
        /// </summary>
        public EnumViewModel StandardDeviationUsages
        {
            get
            {
                return this.AdjustmentStandardDeviationUsageViewModel;
            }
        }

        /// <summary>
        /// Acts as the EnumViewModel filter: only UseFixedValue and UseRelativeValueLevelling are
        /// offered, and every other StandardDeviationUsage is hidden. A non-StandardDeviationUsage
        /// argument throws InvalidCastException on the unboxing cast.
        /// </summary>
        public bool FilterLevelStandardDeviationUsage(object o)
        {
            var standardDeviationUsage = (StandardDeviationUsage)o;
            switch (standardDeviationUsage)
            {
                case StandardDeviationUsage.UseFixedValue:
                case StandardDeviationUsage.UseRelativeValueLevelling:
                    return true;
                default:
                    return false;
            }
        }

        protected override void Initialize(bool lazy = true)
        {
            this.DisplayName = Properties.Resources.AdjustmentParameterView_Level_Accuracy_Information;
            this.DisplayImageKey = KnownImageKeys.Accuracy;
            // Both constructors call Initialize with lazy left true, so this branch runs only when
            // Initialize is called again with false. At that point the current
            // LevelStandardDeviationUsage becomes the initial selection.
            if (!lazy)
            {
                this.AdjustmentStandardDeviationUsageViewModel = new EnumViewModel(typeof(StandardDeviationUsage), this.AdjustmentSettings.LevelStandardDeviationUsage, this.FilterLevelStandardDeviationUsage);
            }
        }
    }
}
