/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
  /// <summary>
  /// Interaction logic for AdjustmentParameterView.xaml
  /// </summary>
  public partial class AdjustmentParameterView : UserControl
  {
    public AdjustmentParameterView()
    {
      this.InitializeComponent();
    }
  }
}
