using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views
{
	/// <summary>
	/// InstrumentSetupView for SetsOfAnglesView
	/// </summary>
	public partial class SelectSetupView
	{
		#region fields

		bool wireUpEventsHack;

		#endregion

		#region Constructors 

		/// <summary>
		/// Selects the instrument setup view.
		/// </summary>
		public SelectSetupView()
		{
			// Loads the XAML, so named elements exist only after this call.
			InitializeComponent();
		}
		#endregion
	}
}
