/*
 * Sets the ribbon group's caption from a localized resource and its image key, then calls Bind on
 * the base view model.
 */
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;

public sealed class RibbonTabSurfacesGroupVolumesViewModel : RibbonGroupWithDocumentContextViewModel
{
	public RibbonTabSurfacesGroupVolumesViewModel()
	{
		base.Text = Properties.Resources.RibbonTab_Surfaces_Group_Volumes;
		base.ImageKey = "ofvol48";
		Bind();
	}
}
