/*
 * Code-behind for the WPF user control in StationSetupResultView.xaml; the class only loads its
 * markup, and its visible content comes from there.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views {
  // Utilities
  using System.CodeDom.Compiler;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Media.Animation;
  
  // Special Sprout objects
  using Alrinor.Sprout.Windows.Controls;
  using Alrinor.Sprout.Windows.Controls.Primitives;

  /// <summary>
  /// Interaction logic for StationSetupResultView.xaml
  /// </summary>
  public partial class StationSetupResultView : UserControl {
    public StationSetupResultView() {
      // Runs the generated InitializeComponent, which creates the XAML elements and assigns the
      // named ones to fields.
      this.InitializeComponent();
    }
  }
}
