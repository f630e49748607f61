/*
 * Presents the general iteration settings of an adjustment (convergence threshold, maximum
 * iteration count, dimension kind and known station stochastics) as bindable properties. Each
 * property reads and writes straight through to the AdjustmentSettings object supplied by the base
 * class, and setters raise a change notification only when the stored value actually differs. The
 * dimension choices come from an EnumViewModel built over DimensionKind and limited by
 * FilterAdjustmentDimension. The constructors call Initialize with lazy left true, so that enum
 * view model is only created once Initialize runs with lazy set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    public sealed class GeneralIterationSettingsViewModel : AdjustmentSettingsBase
    {
        public GeneralIterationSettingsViewModel()
        {
            this.Initialize();
        }

        public GeneralIterationSettingsViewModel(
            ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator,
            ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            this.Initialize();
        }

        /// <summary>
        /// Gets viewModel with the available options for <see cref="DimensionKind"/>.
        /// </summary>
        public EnumViewModel AdjustmentDimensions
        {
            get
            {
                return this.AdjustmentDimensionViewModel;
            }
        }

        /// <summary>
        /// Builds a new list on every read, with the filtered enum values sorted alphabetically by
        /// Name, so the display order does not follow the enum's declared order; it needs
        /// AdjustmentDimensionViewModel to have been created first.
        /// </summary>
        public IList<EnumValue> AdjustmentDimensionsValues
        {
            get
            {
                return this.AdjustmentDimensionViewModel.Values.OrderBy(i => i.Name).ToList();
            }
        }

        public EnumViewModel AdjustmentDimensionViewModel { get; private set; }

        /// <summary>
        /// Gets or sets the iteration threshold.
        /// </summary>
        public double IterationCriteria
        {
            get
            {
                return this.AdjustmentSettings.IterationCriteria;
            }

            set
            {
                if (value.Equals(this.AdjustmentSettings.IterationCriteria))
                {
                    return;
                }

                // Zero is treated as "not set" and replaced by the default threshold. For example,
                // setting 0 while the current value is 0.001 stores the default criterion instead
                // of 0. The notification still fires, so the view shows the substituted value.
                this.AdjustmentSettings.IterationCriteria = value != 0 ? value : this.DefaultAdjustmentSettings.IterationCriteria;
                // The string must match the property name exactly, or bound controls will not
                // refresh.
                this.NotifyOfPropertyChange("IterationCriteria");
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of iterations.
        /// </summary>
        public int MaxNumberOfIterations
        {
            get
            {
                return this.AdjustmentSettings.MaxIterationCount;
            }

            set
            {
                if (value == this.AdjustmentSettings.MaxIterationCount)
                {
                    return;
                }

                this.AdjustmentSettings.MaxIterationCount = value;
                this.NotifyOfPropertyChange("MaxNumberOfIterations");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DimensionKind"/> of the adjustment.
        /// </summary>
        public DimensionKind SelectedAdjustmentDimension
        {
            get
            {
                return this.AdjustmentSettings.DimensionKind;
            }

            set
            {
                if (value == this.AdjustmentSettings.DimensionKind)
                {
                    return;
                }

                this.AdjustmentSettings.DimensionKind = value;
                this.NotifyOfPropertyChange("SelectedAdjustmentDimension");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="KnownStationStochasticsKind"/> of the adjustment.
        /// </summary>
        public KnownStationStochasticsKind SelectedAdjustmentKnownStationStochasticsKind
        {
            get
            {
                return this.AdjustmentSettings.KnownStationStochasticsKind;
            }

            set
            {
                if (value == this.AdjustmentSettings.KnownStationStochasticsKind)
                {
                    return;
                }

                this.AdjustmentSettings.KnownStationStochasticsKind = value;
                this.NotifyOfPropertyChange("SelectedAdjustmentKnownStationStochasticsKind");
            }
        }

        /// <summary>
        /// Acts as the filter handed to EnumViewModel: only XY, XYZ and XYH are offered, and every
        /// other DimensionKind is hidden. The object is unboxed directly, so passing anything other
        /// than a DimensionKind throws InvalidCastException.
        /// </summary>
        public bool FilterAdjustmentDimension(object o)
        {
            var dimensionKind = (DimensionKind)o;
            switch (dimensionKind)
            {
                case DimensionKind.XY:
                case DimensionKind.XYZ:
                case DimensionKind.XYH:
                    return true;
                default:
                    return false;
            }
        }

        protected override void Initialize(bool lazy = true)
        {
            this.DisplayName = Properties.Resources.Adjustment_General;
            this.DisplayImageKey = KnownImageKeys.Adjustment; 
            // Building the enum view model reads AdjustmentSettings.DimensionKind as its initial
            // selection, so it is deferred until a non-lazy call, when the settings are expected
            // to be available.
            if (!lazy)
            {
                this.AdjustmentDimensionViewModel = new EnumViewModel(typeof(DimensionKind), this.AdjustmentSettings.DimensionKind, this.FilterAdjustmentDimension);
            }
        }
    }
}
