/*
 * Sets up a ribbon tab view model that takes its caption and access key from resource strings and
 * publishes the two product features tied to the tab.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
	public class RibbonTabAdjustmentsViewModel : RibbonTabViewModel
	{
		public static readonly FeatureDefinition[] RequiredFeatures = new FeatureDefinition[2]
		{
			Product.Features.Adjustment1D,
			Product.Features.Adjustment3D
		};

		public RibbonTabAdjustmentsViewModel()
		{
			// Both values are read once, when the view model is constructed.
			base.AccessKey = Properties.Resources.RibbonTab_Adjustments_AccessKey;
			base.Text = Properties.Resources.RibbonTab_Adjustments;
		}
	}
}
