namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.Views
{
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for TelematicsUnitsTabView.xaml.
  /// </summary>
  public partial class TelematicsUnitsTabView : UserControl
  {
  }
}
