namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.Views {
  using System.CodeDom.Compiler;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media.Animation;
  using Alrinor.Sprout.Windows.Controls.Primitives;

  /// <summary>
  /// Interaction logic for StationSetupWizardView.xaml
  /// </summary>
  public partial class StationSetupWizardView : UserControl {
  }
}
