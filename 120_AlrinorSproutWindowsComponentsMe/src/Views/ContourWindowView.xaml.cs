/*
 * Code-behind for the contour window view; its constructor only loads the XAML-defined content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views
{
    /// <summary>
    /// Interaction logic for ContourWindowView.xaml
    /// </summary>
    public partial class ContourWindowView : UserControl
    {
        public ContourWindowView()
        {
            InitializeComponent();
        }
    }
}
