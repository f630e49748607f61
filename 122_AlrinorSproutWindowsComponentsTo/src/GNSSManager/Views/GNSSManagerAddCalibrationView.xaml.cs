/*
 * Code-behind for a WPF user control; its constructor only calls InitializeComponent, which loads
 * the layout declared in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
  /// <summary>
  /// Interaction logic for GNSSManagerAddCalibrationView.xaml
  /// </summary>
  public partial class GNSSManagerAddCalibrationView : UserControl
  {
    public GNSSManagerAddCalibrationView()
    {
      this.InitializeComponent();
    }
  }
}
