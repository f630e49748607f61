/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab
{
    public partial class RibbonTabSurfacesGroupSettingsView : UserControl
    {
        public RibbonTabSurfacesGroupSettingsView()
        {
            this.InitializeComponent();
        }
    }
}
