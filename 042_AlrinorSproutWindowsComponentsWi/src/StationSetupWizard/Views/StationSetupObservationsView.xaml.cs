/*
 * Code-behind for the user control declared in StationSetupObservationsView.xaml; only the
 * constructor is written here, and the markup supplies the content.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views {
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.Geomatics.Tps;
    using Telerik.Windows;

	/// <summary>
	/// Interaction logic for StationSetupObservationsView.xaml
	/// </summary>
	public partial class StationSetupObservationsView : UserControl {
		public StationSetupObservationsView() {
			// Loads the XAML-defined content into this instance through the generated
			// InitializeComponent.
			this.InitializeComponent();
		}
	}
}
