/*
 * Code-behind for the user control declared in StationSetupParametersView.xaml; the partial class
 * is completed by the code generated from that markup, and this half only starts the loading of
 * it.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views {
	// Utilities
	using System.CodeDom.Compiler;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using Caliburn.Micro;
	using Alrinor.Sprout.Reporting;

	// Special Sprout objects
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Geomatics.Tps;
	using Alrinor.Sprout.Windows.Components.Wizards;
	using Alrinor.Sprout.Windows.Controls.Primitives;
    using Alrinor.Sprout.Windows.Controls;


	using Alrinor.Sprout.Utility;


	/// <summary>
	/// Interaction logic for StationSetupParametersView.xaml
	/// </summary>
	public partial class StationSetupParametersView : UserControl {
		/// <summary>
		/// Public and parameterless, so the control can be created from XAML or by code.
		/// </summary>
		public StationSetupParametersView() {
			// Parses and attaches the markup content; until this runs, fields for named elements
			// are unset.
			this.InitializeComponent();
		}
	}
}
