using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.Views
{
	/// <summary>
	/// Interaction logic for SetsOfAnglesWizardView.xaml
	/// </summary>
	public partial class SetsOfAnglesWizardView : UserControl
	{
		#region c'tors

		/// <summary>
		///     Initializes a new instance of the <see cref="SetsOfAnglesWizardView" /> class.
		/// </summary>
		public SetsOfAnglesWizardView() => this.InitializeComponent();

		#endregion
	}
}
