namespace Alrinor.Sprout.Windows.Components.Tools.Bricsys247.Views
{
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// The view of the Bricsys 24/7 service.
  /// </summary>
  public partial class Bricsys247ServiceView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Bricsys247ServiceView"/> class.
    /// </summary>
    public Bricsys247ServiceView()
    {
      // Loads the markup of the view; the control has no content until this call.
      this.InitializeComponent();
    }
  }
}
