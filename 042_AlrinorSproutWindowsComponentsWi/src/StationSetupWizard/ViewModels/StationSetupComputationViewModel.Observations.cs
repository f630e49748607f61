namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
	using System.Collections.Generic;

	public partial class StationSetupComputationViewModel
	{
		// The observation rows of the computation page, rebuilt from the setup's observations on each computation.
		private List<CustomTPSSetupObservationViewModel> tpsSetupObservations;
	}
}
