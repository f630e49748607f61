/*
 * Lets the user pick an average distance for reducing scans and hands it, as a float, to reduce
 * operations on either one scan or a scan group. The setter raises both a property change and an
 * error change, so bindings refresh and validation is re-checked. The validation rules extend the
 * base set with a NaN check on the distance.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    public class MethodByDistanceViewModel : MethodBaseViewModel
    {
        #region Member Variables

        /// <summary>
        /// Starts at 0.5, the same value ResetProperty restores, so a reset returns to the initial
        /// state.
        /// </summary>
        private double _averageDistance = 0.5;

        #endregion // Member Variables

        #region Properties

        public double AverageDistance
        {
            get => this._averageDistance;
            set
            {
                this._averageDistance = value;
                this.NotifyOfPropertyChange(nameof(this.AverageDistance));
                // Signals that the property's errors may have changed, so the NaN rule from
                // GetValidationRules is evaluated again for the new value.
                this.NotifyOfErrorChange(nameof(this.AverageDistance));
            }
        }

        public double MaxSupportedAverageDistance => 1000.0;

        public double MinSupportedAverageDistance => 0.001;

        #endregion // Properties

        #region Construction and Destruction

        public MethodByDistanceViewModel(IDocumentContextManager documentContextManager, ValidationContext validationContext)
        : base(documentContextManager, validationContext) { }

        #endregion // Construction and Destruction

        #region Methods
 
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Base rules are yielded first, unchanged, and the distance rule is appended after
            // them.
            foreach (var rule in base.GetValidationRules())
            {
                yield return rule;
            }

            yield return ValidationRuleContainer.NotNaN(this, () => this.AverageDistance);
        }

        #endregion // Methods

        #region Overrides

        /// <summary>
        /// Only the AverageDistance name is handled; any other name passes through with no effect
        /// and the base is not called.
        /// </summary>
        protected override void ResetProperty(string propertyName)
        {
            if (string.Equals(nameof(this.AverageDistance), propertyName))
            {
                this.AverageDistance = 0.5;
            }
        }

        /// <summary>
        /// The double is narrowed to float here, and the second numeric argument is always 0.0f.
        /// </summary>
        protected override ReduceScanGroupOperation CreateReduceScanGroupOperation(Dom.Scanning.IScanGroup scanGroup) => new ReduceScanGroupOperation(scanGroup, (float)this.AverageDistance, 0.0f);

        protected override ReduceScanOperation CreateReduceScanOperation(Dom.Features.IScan scan) => new ReduceScanOperation(scan, (float)this.AverageDistance, 0.0f);

        #endregion // Overrides
    }
}
