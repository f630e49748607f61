/*
 * Code-behind for the GNSS setup view; its constructor only loads the XAML-defined component tree.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
	/// <summary>Interaction logic for ChangeGnssSetupView.xaml.</summary>
	public partial class ChangeGnssSetupView : UserControl
	{
		#region Ctor

		public ChangeGnssSetupView()
		{
			InitializeComponent();
		}

		#endregion
	}
}
