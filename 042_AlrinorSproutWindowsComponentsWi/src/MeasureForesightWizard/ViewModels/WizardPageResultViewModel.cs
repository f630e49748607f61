/*
 * View model for the wizard's last page, whose properties read through to a shared wizard context.
 * Each time the page activates, it switches off validation on the application view model's boxing
 * context. It then rebuilds the grid rows from the active foresights, giving each row the context
 * and the application's reduced orientation.
 */
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    public sealed partial class WizardPageResultViewModel : WizardPageViewModelBase
    {
        #region Private fields

        private readonly MeasureForesightWizardContext measureForesightWizardContext;
        /// <summary>
        /// Rows for the result grid; the same instance is kept for binding while its contents are
        /// replaced on each activation.
        /// </summary>
        private readonly BindableCollection<WizardTPSMeasureForesightTargetInfoGridViewModel> _tpsMeasureForesights;

        #endregion

        #region Public Properties

        public override bool IsLastPage
        {
            get { return true; }
        }

        public TPSMeasureForesightApplicationViewModel TPSMeasureForesightApplicationViewModel
        {
            get { return measureForesightWizardContext.TPSMeasureForesightApplicationViewModel; }
        }

        public TPSMeasureForesightParameterViewModel TPSMeasureForesightParameterViewModel
        {
            get { return measureForesightWizardContext.TPSMeasureForesightParameterViewModel; }
        }

        public BindableCollection<WizardTPSMeasureForesightTargetInfoGridViewModel> TPSMeasureForesights
        {
            get { return _tpsMeasureForesights; }
        }

        public IUnitSettings UnitSettings
        {
            // Reads Current on every access, so bindings see whichever unit settings are current
            // at that moment.
            get { return measureForesightWizardContext.UnitSettings.Current; }
        }

        #endregion

        #region Protected override methods

        protected override void OnActivate()
        {
            base.OnActivate();
            // Without an application view model the page keeps whatever rows it already had.
            if (TPSMeasureForesightApplicationViewModel == null)
            {
                return;
            }
            // Validation is switched off before rows are built and is not switched back on in this
            // method.
            TPSMeasureForesightApplicationViewModel.BoxingContext.ValidationContext.DisableValidation();
            using (var bindableCollectionAppender = new BindableCollectionAppender<WizardTPSMeasureForesightTargetInfoGridViewModel>(this.TPSMeasureForesights))
            {
                // Clearing first keeps re-activation from duplicating rows.
                bindableCollectionAppender.Clear();
                // Only active foresights become rows, so three foresights with one inactive yield
                // two rows.
                foreach (var dto in TPSMeasureForesightApplicationViewModel.Foresights.Where(m => m.IsActive))
                {
                    bindableCollectionAppender.Add(new WizardTPSMeasureForesightTargetInfoGridViewModel(
                                                       measureForesightWizardContext,
                                                       dto,
                                                       TPSMeasureForesightApplicationViewModel
                                                           .ReducedOrientation));
                }
            }
        }

        #endregion
    }
}
