/*
 * Supplies the settings page's validation rules as an iterator sequence: a NotNull rule for the
 * instrument setup view model, then a Simple rule that checks the foresight grid view models with
 * ValidateForesightGridViewModels.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
	public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
	{
		/// <summary>
		/// Each enumeration reruns the iterator body and so builds new containers.
		/// </summary>
		protected IEnumerable<ValidationRuleContainer> ValidationRuleContainers {
			get {
				yield return
					ValidationRuleContainer.NotNull(this, () => TPSInstrumentSetupViewModel);
				// The expression lambda names the property being validated.
				yield return
					ValidationRuleContainer.Simple(
						this, () => ForesightGridViewModels, ValidateForesightGridViewModels);
			}
		}
	}
}
