#region Imports

using System.Collections.Generic;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.Components.Properties;
using System.Linq.Expressions;

#endregion

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    #region Class

    /// <summary>
    /// View model of GNSS settings change screen
    /// </summary>
    internal class ChangeGnssSetupViewModel : AdjustmentSettingsChangeScreen, IValidationRuleProvider
    {
        #region Fields

        /// <summary>
        /// Fixed at construction, so the choice between reference and rover defaults can't change
        /// while the screen is open.
        /// </summary>
        private readonly bool isReference;

        /// <summary>
        /// Both accuracies start at zero, which fails the positive rule, so the screen is invalid
        /// until values are entered.
        /// </summary>
        private double centeringHeightAccuracy;
        private double centeringPositionAccuracy;

        #endregion

        #region .ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeGnssSetupViewModel" /> class.
        /// </summary>
        /// <param name="isReference">Indicates whether the station is a reference.</param>
        public ChangeGnssSetupViewModel(bool isReference)
        {
            // The display name is set before the flag is stored; neither step depends on the
            // other.
            this.DisplayName = Properties.Resources.ContextMenu_Edit_Accuracy;
            // Both default properties read this flag on every access, so they pick up whatever
            // DefaultAdjustmentSettings holds at that moment.
            this.isReference = isReference;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Default height centering accuracy.
        /// </summary>
        public double DefaultCenteringHeightAccuracy
            => this.isReference
            ? this.DefaultAdjustmentSettings.GNSSReferenceHeightError
                : this.DefaultAdjustmentSettings.GNSSRoverHeightError;

        /// <summary>
        /// Default position centering accuracy.
        /// </summary>
        public double DefaultCenteringPositionAccuracy
            => this.isReference
                ? this.DefaultAdjustmentSettings.GNSSReferenceCentringError
                : this.DefaultAdjustmentSettings.GNSSRoverCentringError;

        /// <summary>
        /// Gets or sets the height centering accuracy.
        /// </summary>
        public double CenteringHeightAccuracy
        {
            // Plain field access; the setter raises change notification.
            get => this.centeringHeightAccuracy;
            set
            {
                this.centeringHeightAccuracy = value;
                this.NotifyOfPropertyChange(() => this.CenteringHeightAccuracy);
            }
        }

        /// <summary>
        /// Gets or sets the position centering accuracy.
        /// </summary>
        public double CenteringPositionAccuracy
        {
            get => this.centeringPositionAccuracy;
            set
            {
                this.centeringPositionAccuracy = value;
                this.NotifyOfPropertyChange(() => this.CenteringPositionAccuracy);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the validation rules
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // Positive rejects zero as well as negatives; the position rule is yielded first, so
            // it comes first in the rule sequence.
            yield return ValidationRuleContainer.Positive(this, () => this.CenteringPositionAccuracy);
            yield return ValidationRuleContainer.Positive(this, () => this.CenteringHeightAccuracy);
        }

        #endregion
    }

    #endregion
}
