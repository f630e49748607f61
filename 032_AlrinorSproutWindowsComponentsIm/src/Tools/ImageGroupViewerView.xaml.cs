using System.Windows.Controls;
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools;
using static ImageGroupViewerView;
/// <summary>
/// Interaction logic for ImageGroupViewerView.xaml
/// </summary>
/// <seealso cref="UserControl" />
public partial class ImageGroupViewerView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ImageGroupViewerView"/> class.
    /// </summary>
    public ImageGroupViewerView() => InitializeComponent();
}
