/*
 * Runs a three-page wizard (select points, review observations, show results) that computes sets
 * of angles for an instrument setup, either editing an existing setup or creating a new one. The
 * constructor builds one SetsOfAnglesWizardContext and hands it to every page, so all three pages
 * share its state. The context's InfoChanged event feeds the wizard's information area. In edit
 * mode, the sets of angles come from an explicit application or from a clone of the setup. Finish
 * saves before the base class completes, writing a calculated result back to the setup view model
 * and recording a modify operation in the catalog history.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
	public sealed class SetsOfAnglesWizardViewModel : WizardViewModelBase
	{
		/// <summary>
		/// Created once in the constructor and shared by all pages, the information-area handler
		/// and Save.
		/// </summary>
		private readonly SetsOfAnglesWizardContext setsOfAnglesWizardContext;

		public Alrinor.Sprout.Dom.Persistence.Settings.TPSSettings ProjectTPSSettings
		{
			get
			{
				return this.SetsOfAnglesWizardContext.TPSSettings.Current;
			}
		}

		internal ObsReviewViewModel ObservationsReviewPage
		{
            get;
            private set;
		}

		internal ResultsViewModel ResultsPage
		{
			get;
			private set;
		}

		internal SelectPointsViewModel SelectPointsPage
		{
            get;
            private set;
		}

		internal SetsOfAnglesWizardContext SetsOfAnglesWizardContext
		{
			get
			{
				return this.setsOfAnglesWizardContext;
			}
		}

		/// <summary>
		/// Passes a null application, so in edit mode the sets of angles are taken from the setup's
		/// own application.
		/// </summary>
		public SetsOfAnglesWizardViewModel(IDocumentContext documentContext, ITPSInstrumentSetup setup) : this(documentContext, setup, null)
		{
		}

		public SetsOfAnglesWizardViewModel(IDocumentContext documentContext, ITPSInstrumentSetup setup, ITPSSetsOfAnglesApplication application)
		{
			base.DisplayName = Resources.SOA_Wizard_Name;
			LicenseManager.Instance.CheckOut(Product.Features.Processing_TPS);
			// The setup is boxed into a view model only when one is given; in create mode the
			// context receives null.
			this.setsOfAnglesWizardContext = new SetsOfAnglesWizardContext(documentContext, setup != null ? (TPSInstrumentSetupViewModel)SproutDomainViewModel.Box((TPSInstrumentSetup)setup) : null);
			this.setsOfAnglesWizardContext.InfoChanged += this.OnInfoChanged;
			if (setup != null)
			{
				base.DisplayName = Resources.SOA_Wizard_Name_Edit;
				// Later steps read, and may replace, the parameter on this clone rather than on
				// the setup that was passed in.
				ITPSInstrumentSetup tPSInstrumentSetup = setup.Clone();
				// An explicit application with a parameter takes precedence over the setup's
				// stored one; if neither exists, SetsOfAngles is not assigned here.
				if (application != null && application.Parameter != null)
				{
					this.setsOfAnglesWizardContext.SetsOfAngles = new SetsOfAngles(application, application.Parameter.Method);
				}
				else if (tPSInstrumentSetup.SetsOfAnglesApplication != null)
				{
					// A missing parameter, or a NaN in any of these six thresholds, replaces the
					// whole parameter with one built from project settings. For example, a NaN in
					// only SlopeDistanceFaceDifference still resets all six thresholds.
					if (tPSInstrumentSetup.SetsOfAnglesApplication.Parameter == null || double.IsNaN(tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.HorizontalAngleResidual) || double.IsNaN(tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.VerticalAngleResidual) || double.IsNaN(tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.SlopeDistanceResidual) || double.IsNaN(tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.HorizontalAngleFaceDifference) || double.IsNaN(tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.VerticalAngleFaceDifference) || double.IsNaN(tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.SlopeDistanceFaceDifference))
					{
						tPSInstrumentSetup.SetsOfAnglesApplication.Parameter = TPSSettings.CreateSetsOfAnglesParameter(this.ProjectTPSSettings);
					}
					this.setsOfAnglesWizardContext.SetsOfAngles = new SetsOfAngles(tPSInstrumentSetup.SetsOfAnglesApplication, tPSInstrumentSetup.SetsOfAnglesApplication.Parameter.Method);
				}
				// Pages are built after SetsOfAngles is assigned, so they see the edited data
				// through the context.
				this.SelectPointsPage = new SelectPointsViewModel(this.setsOfAnglesWizardContext);
				this.ObservationsReviewPage = new ObsReviewViewModel(this.setsOfAnglesWizardContext);
				this.ResultsPage = new ResultsViewModel(this.setsOfAnglesWizardContext);
				base.InformationArea = new WizardInformationAreaViewModel();
			}
			else
			{
				this.SetsOfAnglesWizardContext.IsCreateMode = true;
				this.InitializeEmptyPages();
			}
		}

		/// <summary>
		/// Save runs before the base class finishes the wizard.
		/// </summary>
		public override void Finish()
		{
			this.Save();
			base.Finish();
		}

		/// <summary>
		/// The order of these yields is the order in which the pages are shown.
		/// </summary>
		protected override IEnumerable<WizardPageViewModelBase> GetPages()
		{
			yield return this.SelectPointsPage;
			yield return this.ObservationsReviewPage;
			yield return this.ResultsPage;
		}

		private void InitializeEmptyPages()
		{
			base.DisplayName = Resources.SOA_Wizard_Name_New;
			this.SelectPointsPage = new SelectPointsViewModel(this.setsOfAnglesWizardContext);
			this.ObservationsReviewPage = new ObsReviewViewModel(this.setsOfAnglesWizardContext);
			this.ResultsPage = new ResultsViewModel(this.setsOfAnglesWizardContext);
			base.InformationArea = new WizardInformationAreaViewModel();
		}

		/// <summary>
		/// Only a dictionary sender updates the area; any other sender is ignored. The
		/// property-change notification then refreshes bindings to Information.
		/// </summary>
		private void OnInfoChanged(object sender, EventArgs e)
		{
			Dictionary<string, object> dictionary = sender as Dictionary<string, object>;
			if (dictionary != null)
			{
				((WizardInformationAreaViewModel)base.InformationArea).SetInformation(dictionary);
				this.NotifyOfPropertyChange("Information");
			}
		}

		private void Save()
		{
			// Nothing is saved without an application, and nothing is saved if the result was not
			// calculated.
			if (this.SetsOfAnglesWizardContext.SetsOfAngles.Application == null)
			{
				return;
			}
			if (this.SetsOfAnglesWizardContext.SetsOfAngles.IsCalculated)
			{
				TPSInstrumentSetupViewModel tPSInstrumentSetupViewModel = this.SetsOfAnglesWizardContext.TPSInstrumentSetupViewModel;
				// Replaces the setup's application with a view model boxed from the computed
				// result, commits it, and then records a modify operation in the catalog history.
				tPSInstrumentSetupViewModel.SetsOfAnglesApplication = tPSInstrumentSetupViewModel.TryBoxAdditional<TPSSetsOfAnglesApplicationViewModel>(this.SetsOfAnglesWizardContext.SetsOfAngles.Application);
				tPSInstrumentSetupViewModel.Commit();
				setsOfAnglesWizardContext.Catalog.History.Do(Operation.Factory.NewModifyOperation(tPSInstrumentSetupViewModel));
			}
		}
	}
}
