/*
 * Backs a screen that edits three standard deviations for level applications. Each value is stored
 * in a field whose property setter calls NotifyOfPropertyChange, and a separate boolean flag per
 * value records whether it may be edited. The constructor only sets the display name from
 * resources, so values start at zero and flags at false until a caller assigns them. Validation
 * rules come from the explicit IValidationRuleProvider implementation, which requires each value
 * to be positive.
 */
using System.Collections.Generic;

using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    internal class ChangeLevelApplicationQualityViewModel : AdjustmentSettingsChangeScreen, IValidationRuleProvider
    {
        #region Fields

        /// <summary>
        /// These flags are set independently of the values; nothing in this class reads them, and
        /// changing one raises no change notification.
        /// </summary>
        private bool canEditAbsoluteStandardDeviation;
        private bool canEditRelativeStandardDeviation;
        private bool canEditLevelObservationStandardDeviation;

        private double absoluteStandardDeviation;
        private double relativeStandardDeviation;
        private double levelObservationStandardDeviation;

        #endregion

        #region .ctor

        public ChangeLevelApplicationQualityViewModel()
        {
            this.DisplayName = Properties.Resources.MultiEdit_EditStandardDeviation;
        }

        #endregion

        #region Properties

        public bool CanEditAbsoluteStandardDeviation
        {
            get => this.canEditAbsoluteStandardDeviation;
            set => this.canEditAbsoluteStandardDeviation = value;
        }

        public bool CanEditRelativeStandardDeviation
        {
            get => this.canEditRelativeStandardDeviation;
            set => this.canEditRelativeStandardDeviation = value;
        }

        public bool CanEditLevelObservationStandardDeviation
        {
            get => this.canEditLevelObservationStandardDeviation;
            set => this.canEditLevelObservationStandardDeviation = value;
        }

        /// <summary>
        /// The field is assigned before NotifyOfPropertyChange runs, so a handler that reads the
        /// property during notification gets the new value.
        /// </summary>
        public double AbsoluteStandardDeviation
        {
            get => this.absoluteStandardDeviation;
            set
            {
                this.absoluteStandardDeviation = value;
                this.NotifyOfPropertyChange(() => this.AbsoluteStandardDeviation);
            }
        }

        public double RelativeStandardDeviation
        {
            get => this.relativeStandardDeviation;
            set
            {
                this.relativeStandardDeviation = value;
                this.NotifyOfPropertyChange(() => this.RelativeStandardDeviation);
            }
        }

        public double LevelObservationStandardDeviation
        {
            get => this.levelObservationStandardDeviation;
            set
            {
                this.levelObservationStandardDeviation = value;
                this.NotifyOfPropertyChange(() => this.LevelObservationStandardDeviation);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Yields one Positive rule per value, in the order absolute, relative, level observation,
        /// whatever the CanEdit flags hold. Because this is an iterator, the rules are built only
        /// when a caller enumerates it, and each rule gets a lambda naming the property rather than
        /// its current number.
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Positive(this, () => this.AbsoluteStandardDeviation);
            yield return ValidationRuleContainer.Positive(this, () => this.RelativeStandardDeviation);
            yield return ValidationRuleContainer.Positive(this, () => this.LevelObservationStandardDeviation);
        }
        #endregion
    }
}
