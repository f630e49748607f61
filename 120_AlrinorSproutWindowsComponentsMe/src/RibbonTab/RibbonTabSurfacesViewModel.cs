/*
 * Ribbon tab view model that sets a localized caption and the "M" access key, and lists surface
 * volumes as its single required feature.
 */
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;

public class RibbonTabSurfacesViewModel : RibbonTabViewModel
{
	public static readonly FeatureDefinition[] RequiredFeatures = new FeatureDefinition[1] { Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes };

	public RibbonTabSurfacesViewModel()
	{
		base.Text = Properties.Resources.RibbonTab_Surfaces;
		base.AccessKey = "M";
	}
}
