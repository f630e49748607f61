/*
 * Code-behind that only loads the image viewer's XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Views
{
    /// <summary>
    /// Interaction logic for ImageViewerView.xaml
    /// </summary>
    public partial class ImageViewerView : UserControl
    {
        public ImageViewerView()
        {
            // Named XAML elements exist only after this call.
            InitializeComponent();
        }
    }
}
