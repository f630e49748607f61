namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.Views
{
  using System.Windows.Controls;

  /// <summary>
  /// Interaction logic for TelematicsMainView.xaml.
  /// </summary>
  public partial class TelematicsMainView : UserControl
  {
    /// <summary>
    /// Loads the main view's XAML layout, including the search bar; controls declared there exist
    /// only after this call.
    /// </summary>
    public TelematicsMainView()
    {
      this.InitializeComponent();
    }
  }
}
