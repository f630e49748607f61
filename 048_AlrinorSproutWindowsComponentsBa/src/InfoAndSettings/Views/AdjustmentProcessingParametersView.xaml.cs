/*
 * Code-behind for a WPF user control. Its constructor does nothing beyond calling
 * InitializeComponent to build the XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
  /// <summary>
  /// Interaction logic for AdjustmentProcessingParametersView.xaml
  /// </summary>
  public partial class AdjustmentProcessingParametersView : UserControl
  {
    public AdjustmentProcessingParametersView()
    {
      this.InitializeComponent();
    }
  }
}
