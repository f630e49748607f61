/*
 * Builds a grid row for the backsight and one for each foresight when the page is activated, runs
 * the foresight calculation, and lets the wizard advance only when validation passes and the
 * latest calculation succeeded. All settings, the observation kind, the tolerance flag and the
 * application view model are read from the shared wizard context. Turning a foresight row's usage
 * on or off revalidates and, if the page is still valid, recalculates. Tolerance parameter changes
 * are passed on to every row. The handlers attached on activation are detached on deactivation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class WizardPageCalculationViewModel : WizardPageViewModelBase

    {
        #region Fields

        private readonly MeasureForesightWizardContext measureForesightWizardContext;
        /// <summary>
        /// Result of the most recent Calculate. It stays false until activation reaches Calculate,
        /// so CanGoNext keeps refusing to advance when activation returned early.
        /// </summary>
        private bool hasCalculationSucceeded;
        private readonly BindableCollection<WizardTPSMeasureForesightTargetGridViewModel>
            tpsMeasureForesightTargetGridViewModels;

        #endregion

        #region Constructors and Destructors

        public WizardPageCalculationViewModel(MeasureForesightWizardContext measureForesightWizardContext)
        {
            tpsMeasureForesightTargetGridViewModels =
                new BindableCollection<WizardTPSMeasureForesightTargetGridViewModel>();

            if (measureForesightWizardContext == null)

                throw new ArgumentNullException(nameof(measureForesightWizardContext));

            DisplayName = Resources.Wizard_MeasureForesight_Calculation_PageName;
            this.measureForesightWizardContext = measureForesightWizardContext;
        }

        #endregion

        #region Properties

        public ITPSSettings DefaultSettings => measureForesightWizardContext.TPSSettings.Default;

        public TPSMeasureForesightApplicationViewModel TPSMeasureForesightApplicationViewModel =>
            measureForesightWizardContext.TPSMeasureForesightApplicationViewModel;

        /// <summary>
        /// OnActivate subscribes to PropertyChanged on this object, and OnDeactivate checks it for
        /// null before unsubscribing.
        /// </summary>
        public TPSMeasureForesightParameterViewModel TPSMeasureForesightParameterViewModel =>
            (TPSMeasureForesightParameterViewModel) measureForesightWizardContext.TPSMeasureForesightParameterViewModel;

        public BindableCollection<WizardTPSMeasureForesightTargetGridViewModel> TPSMeasureForesightTargetGridViewModels
            => tpsMeasureForesightTargetGridViewModels;

        public IUnitSettings UnitSettings => measureForesightWizardContext.UnitSettings.Current;

        /// <summary>
        /// True only for ObservationKind.FaceTwo; every other kind gives false.
        /// </summary>
        public bool UseFaceTwo => measureForesightWizardContext.ObservationKind == ObservationKind.FaceTwo;

        public bool UseTolerances
        {
            get
            {
                return measureForesightWizardContext.UseTolerance;
            }
            set
            {
                // The context is written and a notification is raised only when the value really
                // changes, so setting the same value again raises nothing.
                if (!Equals(measureForesightWizardContext.UseTolerance, value))
                {
                    measureForesightWizardContext.UseTolerance = value;

                    NotifyOfPropertyChange(nameof(UseTolerances));
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Validation is switched on before it is checked, so errors count even if the user never
        /// touched the grid. Both conditions must hold: no errors and a successful calculation.
        /// </summary>
        public override bool CanGoNext()
        {
            ValidationContext.EnableValidation();

            if (ValidationContext.HasAnyErrors)
            {
                return false;
            }

            return hasCalculationSucceeded;
        }

        /// <summary>
        /// This is the page's only rule: the target collection needs at least two active rows.
        /// </summary>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return
                ValidationRuleContainer.Simple(
                    this,
                    () => TPSMeasureForesightTargetGridViewModels,
                    ValidateTPSMeasureForesightTargetGridViewModels);
        }

        #endregion

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // Without a backsight or with no foresights, the page builds no rows, subscribes to
            // nothing and does not calculate. hasCalculationSucceeded keeps its previous value.
            if (TPSMeasureForesightApplicationViewModel?.Backsight == null
                || TPSMeasureForesightApplicationViewModel.Foresights.Count == 0)
            {
                return;
            }

            // An empty property name signals that all properties changed, so every binding rereads
            // the values derived from the context.
            NotifyOfPropertyChange(string.Empty);

            // This is paired with the unsubscription in OnDeactivate, so each activation and
            // deactivation adds and removes one handler.
            TPSMeasureForesightParameterViewModel.PropertyChanged += OnTolerancesPropertyChanged;

            TPSMeasureForesightApplicationViewModel.BoxingContext.ValidationContext.DisableValidation();

            using (var bindableCollectionAppender =

                new BindableCollectionAppender<WizardTPSMeasureForesightTargetGridViewModel>(
                    TPSMeasureForesightTargetGridViewModels))

            {
                // The rows are rebuilt on every activation, so the grid matches the context's
                // current backsight and foresights.
                bindableCollectionAppender.Clear();

                // The backsight row always comes first, marked with true. It gets no
                // TargetUsageChanged handler, so changes to it do not start a recalculation from
                // this page.
                bindableCollectionAppender.Add(

                    new WizardTPSMeasureForesightTargetGridViewModel(

                        TPSMeasureForesightApplicationViewModel.Backsight,

                        TPSMeasureForesightApplicationViewModel,

                        true,

                        measureForesightWizardContext.ObservationKind));

                foreach (var foresight in TPSMeasureForesightApplicationViewModel.Foresights)

                {
                    var targetViewModel =

                        new WizardTPSMeasureForesightTargetGridViewModel(

                            foresight,

                            TPSMeasureForesightApplicationViewModel,

                            false,

                            measureForesightWizardContext.ObservationKind);

                    // Only foresight rows drive revalidation and recalculation through this
                    // handler.
                    targetViewModel.TargetUsageChanged += TPSMeasureForesightTargetUsageChanged;

                    bindableCollectionAppender.Add(targetViewModel);
                }
            }

            Calculate();
        }

        protected override void OnDeactivate(bool close)
        {
            // This runs over every row, including the backsight row. Removing a handler that was
            // never added is a no-op in C#.
            foreach (var tpsMeasureForesightTargetViewModel in TPSMeasureForesightTargetGridViewModels)

            {
                tpsMeasureForesightTargetViewModel.TargetUsageChanged -= TPSMeasureForesightTargetUsageChanged;
            }

            if (TPSMeasureForesightParameterViewModel != null)
            {
                TPSMeasureForesightParameterViewModel.PropertyChanged -= OnTolerancesPropertyChanged;
            }

            base.OnDeactivate(close);
        }

        private void Calculate()
        {
            // A new calculator is built on each call from the context's transformation set
            // provider, instrument setup and application view model.
            var measureForesight =

                new MeasureForesight(

                    measureForesightWizardContext.TransformationSetProvider,

                    measureForesightWizardContext.TPSInstrumentSetupViewModel,

                    measureForesightWizardContext.TPSMeasureForesightApplicationViewModel);

            // The rows are refreshed whether or not the calculation succeeded, so failed results
            // are shown as well.
            hasCalculationSucceeded = measureForesight.TryCalculate(measureForesightWizardContext.ObservationKind);

            foreach (var tpsMeasureForesightTargetGridViewModel in TPSMeasureForesightTargetGridViewModels)

            {
                tpsMeasureForesightTargetGridViewModel.Refresh();
            }
        }

        private void OnTolerancesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // No rows exist when activation returned early, so there is nothing to update.
            if (TPSMeasureForesightTargetGridViewModels.Count == 0) return;


            foreach (var tpsMeasureForesightTargetGridViewModel in TPSMeasureForesightTargetGridViewModels)
            {
                // The original sender and event arguments go unchanged to each row, which decides
                // for itself whether the change concerns it.
                tpsMeasureForesightTargetGridViewModel.Update(sender, e);
            }
        }

        private void TPSMeasureForesightTargetUsageChanged(object sender, EventArgs e)
        {
            // Raising an error change makes the collection rule run again after a row's usage
            // changes.
            NotifyOfErrorChange(nameof(TPSMeasureForesightTargetGridViewModels));

            ValidationContext.EnableValidation();

            // For example, if only one row is left active, the rule fails and the calculation is
            // skipped. CanGoNext then returns false because of the error, whatever
            // hasCalculationSucceeded holds.
            if (ValidationContext.HasAnyErrors)
            {
                return;
            }

            Calculate();
        }

        /// <summary>
        /// Returns an empty string when the rule passes and the localized prompt when it fails. For
        /// example, three rows with one active gives a count of 1, so the prompt is returned.
        /// </summary>
        private string ValidateTPSMeasureForesightTargetGridViewModels()
        {
            if (TPSMeasureForesightTargetGridViewModels != null
                &&
                TPSMeasureForesightTargetGridViewModels.Count(m => m.IsActive) >= 2)
            {
                return string.Empty;
            }

            return Resources.Wizard_MeasureForesight_Settings_ToolTip_SelectForesights;
        }

        #endregion
    }
}
