/*
 * Ribbon tab view model for scanning. The static constructor sets RequiredFeatures to the single
 * scanning product feature, shared by all instances. Each new instance takes its tab caption and
 * access key from the resource strings.
 */
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab {
	using Alrinor.Sprout.Branding;
	using Alrinor.Sprout.Licensing;

	public class RibbonTabScanningViewModel : RibbonTabViewModel
	{
		// Methods

		static RibbonTabScanningViewModel() { RequiredFeatures = new FeatureDefinition[] { Product.Features.Scanning }; }

		public RibbonTabScanningViewModel()
		{
			this.Text = Properties.Resources.RibbonTab_Scanning;
			this.AccessKey = Properties.Resources.RibbonTabScanning_Access;
		}

		// Fields
		public static readonly FeatureDefinition[] RequiredFeatures;
    }
}
