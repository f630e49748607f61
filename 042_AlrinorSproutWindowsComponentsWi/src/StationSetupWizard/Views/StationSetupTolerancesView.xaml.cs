/*
 * Code-behind for the user control in StationSetupTolerancesView.xaml; the constructor loads the
 * markup, and the class adds no other behavior.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views {
	// Utilities
	using System.CodeDom.Compiler;
	using System.Windows;
	using System.Windows.Media.Animation;
	using Geometry;
	using Alrinor.Sprout.Geomatics.Tps;

	using Alrinor.Sprout.Windows.Controls;

	/// <summary>
	/// Interaction logic for StationSetupTolerancesView.xaml
	/// </summary>
	public partial class StationSetupTolerancesView : UserControl {
		public StationSetupTolerancesView() {
			// Creates the XAML-defined child elements; without this call the control has no
			// content.
			this.InitializeComponent();
		}
	}
}
