using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
  /// <summary>
  /// Interaction logic for the clip point cloud window view.
  /// </summary>
  public partial class ClipPointCloudWindowView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ClipPointCloudWindowView"/> class. 
    /// </summary>
    public ClipPointCloudWindowView()
    {
      // Loads the XAML content, which here is only the empty LayoutRoot grid.
      InitializeComponent();
    }
  }
}
