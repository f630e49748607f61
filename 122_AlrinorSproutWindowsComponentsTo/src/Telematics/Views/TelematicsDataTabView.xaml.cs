/*
 * Code-behind for a WPF user control whose only logic is loading its XAML-defined content when
 * constructed.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.Views
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for TelematicsDataTabView.xaml.
  /// </summary>
  public partial class TelematicsDataTabView : UserControl
  {
    public TelematicsDataTabView()
    {
      // Named elements from the XAML stay null until this call builds them.
      this.InitializeComponent();
    }
  }
}
