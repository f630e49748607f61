/*
 * Configures a ribbon tab's localized caption and access key, and publishes the product features
 * the tab requires.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
	public class RibbonTabExternalServicesViewModel : RibbonTabViewModel
	{
		public static readonly FeatureDefinition[] RequiredFeatures;

		public RibbonTabExternalServicesViewModel()
		{
			Text = Properties.Resources.RibbonTab_ExternalServices;
			AccessKey = "X";
		}

		static RibbonTabExternalServicesViewModel()
		{
			// Runs once, in the static constructor, before the type is first used.
			RequiredFeatures = new[] { Product.Features.Base };
		}
	}
}
