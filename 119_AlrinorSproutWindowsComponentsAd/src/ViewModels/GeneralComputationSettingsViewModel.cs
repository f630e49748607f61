/*
 * A settings page that lets the user choose the known-station stochastics kind stored in the
 * active AdjustmentSettings. The selected value is read and written straight through on
 * AdjustmentSettings, and a change raises a property notification. The choice list comes from an
 * EnumViewModel over KnownStationStochasticsKind, filtered by
 * FilterAdjustmentKnownStationStochasticsKind. That EnumViewModel is built only when
 * Initialize(false) runs, so the list properties need that call first.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Adjustment;
    using Windows.Components.Adjustment.Properties;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Windows.Components.Contracts;

    public sealed class GeneralComputationSettingsViewModel : AdjustmentSettingsBase
    {
        /// <summary>
        /// Backing field for the option list; it stays null until Initialize runs with lazy set to
        /// false.
        /// </summary>
        private EnumViewModel adjustmentKnownStationStochasticsKindViewModel;

        /// <summary>
        /// Both constructors call Initialize with its default of true, so only the display name and
        /// image are set and the option list is not built here.
        /// </summary>
        public GeneralComputationSettingsViewModel()
        {
            this.Initialize();
        }

        public GeneralComputationSettingsViewModel(ActiveProjectSettingMediator<ProjectSettings> projectSettingMediator, ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
            : base(projectSettingMediator, adjustmentSettingMediator)
        {
            this.Initialize();
        }

        public EnumViewModel AdjustmentKnownStationStochasticsKind
        {
            get
            {
                return this.AdjustmentKnownStationStochasticsKindViewModel;
            }
        }

        /// <summary>
        /// Builds a new list on every read, sorted by the value names. It reads through the
        /// EnumViewModel, so Initialize(false) must have run first.
        /// </summary>
        public IList<EnumValue> AdjustmentKnownStationStochasticsKindValues
        {
            get
            {
                return (this.AdjustmentKnownStationStochasticsKindViewModel.Values.OrderBy(i => i.Name)).ToList();
            }
        }

        public EnumViewModel AdjustmentKnownStationStochasticsKindViewModel
        {
            get
            {
                return this.adjustmentKnownStationStochasticsKindViewModel;
            }

            private set
            {
                this.adjustmentKnownStationStochasticsKindViewModel = value;
            }
        }

        public KnownStationStochasticsKind SelectedAdjustmentKnownStationStochasticsKind
        {
            get
            {
                return this.AdjustmentSettings.KnownStationStochasticsKind;
            }

            set
            {
                // Returning early on an unchanged value skips both the write and the change
                // notification.
                if (value == this.AdjustmentSettings.KnownStationStochasticsKind)
                {
                    return;
                }

                this.AdjustmentSettings.KnownStationStochasticsKind = value;
                this.NotifyOfPropertyChange("SelectedAdjustmentKnownStationStochasticsKind");
            }
        }

        #region Public methods

        /// <summary>
        /// filter to display allowed values only
        /// </summary>
        public bool FilterAdjustmentKnownStationStochasticsKind(object o)
        {
            // A non-KnownStationStochasticsKind argument makes this cast throw. Only Datum and NA
            // pass; every other member, including any added to the enum later, falls to default
            // and is hidden.
            var type = (KnownStationStochasticsKind)o;
            switch (type)
            {
                default:
                    return false;
                case KnownStationStochasticsKind.Datum:
                case KnownStationStochasticsKind.NA:
                    return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// initiates descendant specific settings
        /// </summary>
        /// <param name="lazy">lazy initialization</param>
        protected override void Initialize(bool lazy = true)
        {
            this.DisplayName = Resources.Adjustment_General;
            this.DisplayImageKey = "/Alrinor.Sprout.Windows.Components.Resources;component/Images/16/Adjustment_Settings.png";

            // The non-lazy path seeds the EnumViewModel with the current stored setting and this
            // class's filter, so the list opens on the saved choice.
            if (!lazy)
            {
                this.AdjustmentKnownStationStochasticsKindViewModel = new EnumViewModel(typeof(KnownStationStochasticsKind), this.AdjustmentSettings.KnownStationStochasticsKind, this.FilterAdjustmentKnownStationStochasticsKind);
            }
        }

        #endregion
    }
}
