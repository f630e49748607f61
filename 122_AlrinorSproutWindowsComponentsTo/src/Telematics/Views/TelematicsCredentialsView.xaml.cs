using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.Views
{
  /// <summary>
  /// Interaction logic for TelematicsCredentialsView.xaml
  /// </summary>
  public partial class TelematicsCredentialsView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TelematicsCredentialsView"/> class.
    /// </summary>
    public TelematicsCredentialsView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Handles the error mesage area visibility change and adapts the window height appropriately.
    /// Unfortunately, binding does not work for Window.Height.
    /// </summary>
    /// <param name="sender">Origin of the event.</param>
    /// <param name="e">Event information.</param>
    private void OnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // There is no window while the view is not hosted, so resizing is skipped then.
      var window = Window.GetWindow(this) as Window;
      if (window == null)
      {
        return;
      }

      // The window height is sized to its content, frame included, after layout whenever the error
      // field is shown or hidden, since Window.Height cannot be bound.
      window.SizeToContent = SizeToContent.Height;
    }
  }
}
