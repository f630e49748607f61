/*
 * Code-behind for a user control whose content is defined entirely in its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.Views
{
    /// <summary>
    /// Interaction logic for ImagesToolView.xaml
    /// </summary>
    public partial class ImagesToolView : UserControl
    {
        public ImagesToolView()
        {
            // Builds the control's visual content from its XAML markup.
            InitializeComponent();
        }
    }
}
