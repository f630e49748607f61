/*
 * Results page of the sets-of-angles wizard, driven by a context object shared with the other
 * wizard pages. When the page is activated, it asks the context's sets of angles to calculate. If
 * that succeeds, it copies six standard deviation values from the TPS application into fields and
 * builds one grid row per active target, sorted by horizontal angle. The getters read the context
 * on every access. Change notifications are raised only after a successful calculation, which is
 * when the view picks up new values.
 */
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.Adjustment.ViewModels;
using Alrinor.Sprout.Windows.Adjustment.Views;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Review results view model.
    /// </summary>
    public class ResultsViewModel : WizardPageViewModelBase
    {
        #region Private fields

        /// <summary>
        /// Shared wizard state; the sets of angles and the TPS application are read through it on
        /// every access, not cached here.
        /// </summary>
        private readonly SetsOfAnglesWizardContext setsOfAnglesWizardContext;
        /// <summary>
        /// These six fields are written only in OnActivate and keep their previous values, or the
        /// default 0, until a calculation succeeds.
        /// </summary>
        private double meanErrorAverageHorizontalAngle;
        private double meanErrorAverageSlopeDistance;
        private double meanErrorAverageVerticalAngle;
        private double meanErrorSingleHorizontalAngle;
        private double meanErrorSingleSlopeDistance;
        private double meanErrorSingleVerticalAngle;
        /// <summary>
        /// Null until the first successful activation, so Targets returns null before then; each
        /// later success replaces the list.
        /// </summary>
        private List<GridViewPointsResultsItemViewModel> targets;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultsViewModel"/> class.
        /// </summary>
        /// <param name="setsOfAnglesWizardContext">The set of angles wizard context.</param>
        public ResultsViewModel(SetsOfAnglesWizardContext setsOfAnglesWizardContext)
        {
            this.setsOfAnglesWizardContext = setsOfAnglesWizardContext;
            DisplayName = Resources.SOAWizard_PageResultsName;
        }
        #endregion

        #region Properties

        /// <inheritdoc/>
        public override bool IsLastPage
        {
            get
            {
                // Marks this page as the final page of the wizard.
                return true;
            }
        }

        /// <summary>
        /// Gets the mean error averaged horizontal angle.
        /// </summary>
        public double MeanErrorAverageHorizontalAngle
        {
            get
            {
                // Yields NaN rather than the field's stored value when the context has no
                // application; the other five mean error getters follow the same rule.
                return TPSSetsOfAnglesApplication != null ? meanErrorAverageHorizontalAngle : double.NaN;
            }
        }

        /// <summary>
        /// Gets the mean error averaged slope distance.
        /// </summary>
        public double MeanErrorAverageSlopeDistance
        {
            get
            {
                return TPSSetsOfAnglesApplication != null ? meanErrorAverageSlopeDistance : double.NaN;
            }
        }

        /// <summary>
        /// Gets the mean error averaged vertical angle.
        /// </summary>
        public double MeanErrorAverageVerticalAngle
        {
            get
            {
                return TPSSetsOfAnglesApplication != null ? meanErrorAverageVerticalAngle : double.NaN;
            }
        }

        /// <summary>
        /// Gets the mean error single horizontal angle.
        /// </summary>
        public double MeanErrorSingleHorizontalAngle
        {
            get
            {
                return TPSSetsOfAnglesApplication != null ? meanErrorSingleHorizontalAngle : double.NaN;
            }
        }

        /// <summary>
        /// Gets the mean error single slope distance.
        /// </summary>
        public double MeanErrorSingleSlopeDistance
        {
            get
            {
                return TPSSetsOfAnglesApplication != null ? meanErrorSingleSlopeDistance : double.NaN;
            }
        }

        /// <summary>
        /// Gets the mean error single vertical angle.
        /// </summary>
        public double MeanErrorSingleVerticalAngle
        {
            get
            {
                return TPSSetsOfAnglesApplication != null ? meanErrorSingleVerticalAngle : double.NaN;
            }
        }

        /// <summary>
        /// Gets the sets of angles.
        /// </summary>
        public SetsOfAngles SetsOfAngles
        {
            get
            {
                return setsOfAnglesWizardContext.SetsOfAngles;
            }
        }

        /// <summary>
        /// Gets the TPS sets of angles application.
        /// </summary>
        public ITPSSetsOfAnglesApplication TPSSetsOfAnglesApplication
        {
            get
            {
                return setsOfAnglesWizardContext.TPSSetsOfAnglesApplication;
            }
        }

        /// <summary>
        /// Gets the targets.
        /// </summary>
        public IList<GridViewPointsResultsItemViewModel> Targets
        {
            get
            {
                return targets;
            }
        }
        #endregion

        #region Protected methods

        /// <inheritdoc/>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Read once into a local; the null-conditional makes a missing application and a
            // missing target list take the same early return.
            var soaApplication = TPSSetsOfAnglesApplication;
            var appTargets = soaApplication?.Targets;
            if (appTargets == null)
            {
                // Leaves fields, targets and bindings exactly as they were, with no notifications
                // raised.
                return;
            }

            // When TryCalculate returns false, nothing below runs, so the page keeps showing the
            // values from any earlier successful activation.
            if (SetsOfAngles.TryCalculate())
            {
                // The standard deviations are read from the application only after the calculation
                // reports success.
                meanErrorAverageHorizontalAngle = TPSSetsOfAnglesApplication.SdAvgHorizontalAngle;
                meanErrorAverageVerticalAngle = TPSSetsOfAnglesApplication.SdAvgVerticalAngle;
                meanErrorAverageSlopeDistance = TPSSetsOfAnglesApplication.SdAvgSlopeDistance;
                meanErrorSingleHorizontalAngle = TPSSetsOfAnglesApplication.SdHorizontalAngle;
                meanErrorSingleVerticalAngle = TPSSetsOfAnglesApplication.SdVerticalAngle;
                meanErrorSingleSlopeDistance = TPSSetsOfAnglesApplication.SdSlopeDistance;
                var gridItems = new List<GridViewPointsResultsItemViewModel>();
                // Inactive targets are filtered out, so the grid gets exactly one row per active
                // target, each labelled with the id from TPSSetsOfAnglesNumerics.PointId.
                using (var enumerator = appTargets.Where(t => t.IsActive).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var target = enumerator.Current;
                        gridItems.Add(new GridViewPointsResultsItemViewModel(setsOfAnglesWizardContext, TPSSetsOfAnglesNumerics.PointId(target), target, TPSSetsOfAnglesApplication));
                    }
                }
                // Sorts ascending by each row's HorizontalAngle; for example, rows at 270, 10 and
                // 95 come out as 10, 95, 270. A new list is assigned, so rows from a previous
                // activation are dropped rather than appended to.
                targets = gridItems.OrderBy(target => target.HorizontalAngle).ToList();
                // These notifications are needed because the fields are set directly and the
                // properties are get-only; without them the bound view would keep showing stale
                // numbers.
                NotifyOfPropertyChange(nameof(MeanErrorAverageHorizontalAngle));
                NotifyOfPropertyChange(nameof(MeanErrorAverageVerticalAngle));
                NotifyOfPropertyChange(nameof(MeanErrorAverageSlopeDistance));
                NotifyOfPropertyChange(nameof(MeanErrorSingleHorizontalAngle));
                NotifyOfPropertyChange(nameof(MeanErrorSingleVerticalAngle));
                NotifyOfPropertyChange(nameof(MeanErrorSingleSlopeDistance));
                // Announces the new Targets list so the grid rebinds to it.
                NotifyOfPropertyChange(nameof(Targets));
            }
        }
        #endregion
    }
}
