/*
 * View model for a ribbon group that takes its caption from a resource string, then calls the
 * inherited Bind during construction.
 */
using Alrinor.Sprout.Windows.Components.RibbonTabs;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab
{
    public class RibbonTabSurfacesGroupSettingsViewModel : RibbonGroupWithDocumentContextViewModel
    {
        public RibbonTabSurfacesGroupSettingsViewModel()
        {
            this.Text = Properties.Resources.RibbonTab_Surfaces_Group_Settings;
            // Called last, when Text already holds the resource caption.
            Bind();
        }
    }
}
