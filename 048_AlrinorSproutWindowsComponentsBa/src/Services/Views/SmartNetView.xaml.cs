using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
  /// <summary>
  /// Interaction logic for SmartNetView.xaml
  /// </summary>
  public partial class SmartNetView : UserControl
  {
    /// <summary>
    /// WPF's PasswordBox.Password cannot be data-bound, so the Password box relies on
    /// Caliburn.Micro naming conventions instead.
    /// </summary>
    public SmartNetView()
    {
      InitializeComponent();
    }
  }
}
