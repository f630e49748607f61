/*
 * Runs a three-page wizard that edits a level line application through a view model. The
 * constructor wraps the application and gives it a new default parameter if it has none. It then
 * builds one context that every page shares. Finish commits the view model's edits and, when the
 * context exposes a catalog, records a modify operation in that catalog's history.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Operations = Alrinor.Sprout.Operations;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
	public sealed class LevelLineProcessingWizardViewModel : WizardViewModelBase
	{
		#region member variables
		
		private readonly LevelLineProcessingWizardContext levelLineProcessingWizardContext;
		private readonly LevelLineApplicationViewModel levelLineApplicationViewModel;

		#endregion
		#region constructors and destructor
		
		public LevelLineProcessingWizardViewModel(IDocumentContext documentContext, LevelLineApplication levelLineApplication)
		{
			if (null == levelLineApplication)
			{
				throw new System.ArgumentNullException(@"levelLineApplication");
			}

			if (null == documentContext)
			{
				throw new System.ArgumentNullException(@"documentContext");
			}

			this.DisplayName = Resources.Wizard_LevelLineProcessing_DisplayName;
			// The boxed view model is cast directly, so if Box returns any other type, an
			// InvalidCastException is thrown here.
			this.levelLineApplicationViewModel = (LevelLineApplicationViewModel)SproutDomainViewModel.Box(levelLineApplication);
			this.levelLineApplicationViewModel.PrepareExtended(documentContext.Perspective);

			// A missing parameter is replaced by a new default LevelLineParameter, so the pages
			// always start with a parameter to edit.
			if (null == this.levelLineApplicationViewModel.Parameter)
			{
				this.levelLineApplicationViewModel.Parameter = this.levelLineApplicationViewModel.TryBoxAdditional<ILevelLineParameter>(new LevelLineParameter());
			}

			this.levelLineProcessingWizardContext = new LevelLineProcessingWizardContext(documentContext, this.levelLineApplicationViewModel);
		}
		
		#endregion
		#region Implementation of IWizard
		
		public override void Finish()
		{
			// Commit runs before the modify operation is built from the same view model.
			this.levelLineApplicationViewModel.Commit();

			var persistenceCatalog = this.levelLineProcessingWizardContext.Catalog;
			// Without a catalog, the edits are still committed but no history entry is added.
			if (null != persistenceCatalog)
			{
				var history = persistenceCatalog.History;
				var operation = Operations.Operation.Factory.NewModifyOperation(this.levelLineApplicationViewModel);
				history.Do(operation);
			}

			base.Finish();
		}

		#endregion

		#region Overrides of WizardViewModelBase

		/// <summary>
		/// Each enumeration creates new page instances in settings, calculation, result order, all
		/// sharing the one context.
		/// </summary>
		protected override IEnumerable<WizardPageViewModelBase> GetPages()
		{
			yield return new WizardPageSettingViewModel(this.levelLineProcessingWizardContext);
			yield return new WizardPageCalculationViewModel(this.levelLineProcessingWizardContext);
			yield return new WizardPageResultViewModel(this.levelLineProcessingWizardContext);
		}

		#endregion
	}
}
