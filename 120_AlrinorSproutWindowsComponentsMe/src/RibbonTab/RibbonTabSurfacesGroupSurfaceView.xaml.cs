/*
 * Sealed code-behind for a WPF ribbon user control whose constructor only loads its XAML-defined
 * layout via InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab
{
    public sealed partial class RibbonTabSurfacesGroupSurfaceView : UserControl
    {
        public RibbonTabSurfacesGroupSurfaceView()
        {
            InitializeComponent();
        }
    }
}
