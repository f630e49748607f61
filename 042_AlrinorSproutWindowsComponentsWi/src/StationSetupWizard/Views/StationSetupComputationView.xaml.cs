/*
 * Code-behind for the WPF user control defined in StationSetupComputationView.xaml; it holds no
 * logic of its own, so everything it shows comes from that markup.
 */
using System.IO.IsolatedStorage;

namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views {
	// Utilities
	using System.CodeDom.Compiler;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using Telerik.Windows.Controls;

	// Special Sprout objects
	//   Geometry
	using Alrinor.Sprout.Geomatics.Tps;
	using Alrinor.Sprout.Windows;

	/// <summary>
	/// Interaction logic for StationSetupComputationView.xaml
	/// </summary>
	public partial class StationSetupComputationView : UserControl {
		public StationSetupComputationView() {
			// Builds the element tree from the XAML; without this call the control would show no
			// content.
			this.InitializeComponent();
		}
	}
}
