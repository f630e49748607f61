/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    public partial class MapRenderImageContainerView : UserControl
    {
        public MapRenderImageContainerView()
        {
            InitializeComponent();
        }
    }
}
