/*
 * WPF user control code-behind with no logic of its own. The constructor just loads the markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
  /// <summary>
  /// Interaction logic for AveragingAndReductionView.xaml
  /// </summary>
  public partial class AveragingAndReductionView : UserControl
  {
    public AveragingAndReductionView()
    {
      this.InitializeComponent();
    }
  }
}
