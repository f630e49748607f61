/*
 * Holds the two centering accuracies and the two angle accuracies for a multi-edit screen whose
 * display name comes from the accuracy context-menu resource. It supplies validation rules for
 * them through the explicitly implemented provider interface. Each accuracy setter raises a change
 * notification for bound views. HasInstrumentInfo decides whether the angle checks apply and
 * whether a tooltip text is produced.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal class ChangeTpsSetupQualityViewModel : AdjustmentSettingsChangeScreen, IValidationRuleProvider
    {
        private double _centeringHeightAccuracy;
        private double _centeringPositionAccuracy;
        /// <summary>
        /// Set by the caller; while false, negative angle accuracies pass validation and
        /// MissingInstrumentInfoTooltip returns text.
        /// </summary>
        private bool _hasInstrumentInfo;
        private double _horizontalAngleAccuracy;
        private double _verticalAngleAccuracy;

        public ChangeTpsSetupQualityViewModel()
        {
            DisplayName = Properties.Resources.ContextMenu_Edit_Accuracy;
        }

        public double CenteringHeightAccuracy
        {
            get
            {
                return _centeringHeightAccuracy;
            }

            set
            {
                _centeringHeightAccuracy = value;
                NotifyOfPropertyChange(() => CenteringHeightAccuracy);
            }
        }

        public double CenteringPositionAccuracy
        {
            get
            {
                return _centeringPositionAccuracy;
            }

            set
            {
                _centeringPositionAccuracy = value;
                NotifyOfPropertyChange(() => CenteringPositionAccuracy);
            }
        }

        public bool HasInstrumentInfo
        {
            get
            {
                return _hasInstrumentInfo;
            }

            // Raises no change notification, so this setter does not refresh bindings to this
            // property or to MissingInstrumentInfoTooltip.
            set
            {
                _hasInstrumentInfo = value;
            }
        }

        public double HorizontalAngleAccuracy
        {
            get
            {
                return _horizontalAngleAccuracy;
            }

            set
            {
                _horizontalAngleAccuracy = value;
                NotifyOfPropertyChange(() => HorizontalAngleAccuracy);
            }
        }

        /// <summary>
        /// Returns the resource text about missing instrument info only while HasInstrumentInfo is
        /// false, and null otherwise.
        /// </summary>
        public string MissingInstrumentInfoTooltip
        {
            get
            {
                if (!HasInstrumentInfo)
                {
                    return Properties.Resources.ChangeTpsSetupQualityViewModel_MissingInstrumentInfoTooltip;
                }

                return null;
            }
        }

        public double VerticalAngleAccuracy
        {
            get
            {
                return _verticalAngleAccuracy;
            }

            set
            {
                _verticalAngleAccuracy = value;
                NotifyOfPropertyChange(() => VerticalAngleAccuracy);
            }
        }

        /// <summary>
        /// Reachable only through an IValidationRuleProvider reference; the iterator lazily yields
        /// four containers in property order, using the library positive rule for the centering
        /// pair and the local methods below for the angle pair.
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Positive(
                this,
                () => CenteringHeightAccuracy);

            yield return ValidationRuleContainer.Positive(
                this,
                () => CenteringPositionAccuracy);

            yield return ValidationRuleContainer.Simple(
                this,
                () => HorizontalAngleAccuracy,
                ValidateHorizontalAngleAccuracy);

            yield return ValidationRuleContainer.Simple(
                this,
                () => VerticalAngleAccuracy,
                ValidateVerticalAngleAccuracy);
        }

        /// <summary>
        /// Returns an error text only when instrument info exists and the value is below zero: -0.5
        /// with info fails, while -0.5 without info and 0 with info both return null.
        /// </summary>
        private string ValidateHorizontalAngleAccuracy()
        {
            if (HasInstrumentInfo && (HorizontalAngleAccuracy < 0))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Positive;
            }

            return null;
        }

        /// <summary>
        /// Same rule as the horizontal check, written as nested ifs: a negative value is reported
        /// only while HasInstrumentInfo is true.
        /// </summary>
        private string ValidateVerticalAngleAccuracy()
        {
            if (HasInstrumentInfo)
            {
                if (VerticalAngleAccuracy < 0)
                {
                    return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Positive;
                }
            }

            return null;
        }
    }
}
