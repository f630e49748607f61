using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
  /// <summary>
  /// Interaction logic for ServicesView.xaml
  /// </summary>
  public partial class ServicesView : UserControl
  {
    /// <summary>
    /// Caliburn.Micro binds the left ListBox to the view model's ServicesList and shows its active
    /// item in the ActiveItem ContentControl, so both x:Names must keep matching the view model.
    /// </summary>
    public ServicesView()
    {
      InitializeComponent();
    }
  }
}
