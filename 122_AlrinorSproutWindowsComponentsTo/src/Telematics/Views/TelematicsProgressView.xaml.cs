using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.Views
{
  /// <summary>
  /// Interaction logic for TelematicsProgressView.xaml
  /// </summary>
  public partial class TelematicsProgressView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TelematicsProgressView"/> class.
    /// </summary>
    public TelematicsProgressView()
    {
      // This loads the XAML-defined content; the view has no other code-behind logic.
      this.InitializeComponent();
    }
  }
}
