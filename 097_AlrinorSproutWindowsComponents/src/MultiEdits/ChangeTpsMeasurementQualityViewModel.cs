/*
 * Exposes four accuracy values as settable properties that raise change notifications, and
 * supplies a Positive validation rule for each of them through IValidationRuleProvider. The
 * display name comes from a resource string set in the constructor, and the class adds no other
 * state or logic to the inherited screen.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal class ChangeTpsMeasurementQualityViewModel : AdjustmentSettingsChangeScreen, IValidationRuleProvider
    {
        #region Private Fields
        /// <summary>
        /// All four backing fields start at 0.0 until a setter runs, so a new instance holds zero
        /// for every value.
        /// </summary>
        private double targetCenteringHeightAccuracy;
        private double targetCenteringPositionAccuracy;
        private double absDistanceAccuracy;
        private double relDistanceAccuracy;
        #endregion
        #region Constructors

        public ChangeTpsMeasurementQualityViewModel()
        {
            this.DisplayName = Properties.Resources.ContextMenu_Edit_Accuracy;
        }

        #endregion

        #region Public Properties
        public double TargetCenteringHeightAccuracy
        {
            get => this.targetCenteringHeightAccuracy;
            set
            {
                this.targetCenteringHeightAccuracy = value;
                // The setter does not compare the old and new values, so the notification is
                // raised on every assignment, even when the value is unchanged. The lambda names
                // the property without a string literal.
                this.NotifyOfPropertyChange(() => this.TargetCenteringHeightAccuracy);
            }
        }

        public double TargetCenteringPositionAccuracy
        {
            get => this.targetCenteringPositionAccuracy;
            set
            {
                this.targetCenteringPositionAccuracy = value;
                this.NotifyOfPropertyChange(() => this.TargetCenteringPositionAccuracy);
            }
        }

        public double AbsDistanceAccuracy
        {
            get => this.absDistanceAccuracy;
            set
            {
                this.absDistanceAccuracy = value;
                this.NotifyOfPropertyChange(() => this.AbsDistanceAccuracy);
            }
        }

        public double RelDistanceAccuracy
        {
            get => this.relDistanceAccuracy;
            set
            {
                this.relDistanceAccuracy = value;
                this.NotifyOfPropertyChange(() => this.RelDistanceAccuracy);
            }
        }
        #endregion

        #region IValidationRuleProvider Methods
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through
        /// IValidationRuleProvider. The iterator builds the four containers lazily and creates them
        /// anew on each enumeration.
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Positive(this, () => this.TargetCenteringHeightAccuracy);
            yield return ValidationRuleContainer.Positive(this, () => this.TargetCenteringPositionAccuracy);
            yield return ValidationRuleContainer.Positive(this, () => this.AbsDistanceAccuracy);
            yield return ValidationRuleContainer.Positive(this, () => this.RelDistanceAccuracy);
        }
        #endregion
    }
}
