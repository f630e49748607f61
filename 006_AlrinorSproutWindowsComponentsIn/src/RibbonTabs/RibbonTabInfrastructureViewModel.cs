/*
 * Defines a ribbon tab view model that adds nothing to its base except a static list of required
 * features.
 */
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs
{
    public class RibbonTabInfrastructureViewModel : RibbonTabViewModel
    {
        /// <summary>
        /// Being static, this one-element array is shared by every instance and belongs to the
        /// type.
        /// </summary>
        public static readonly FeatureDefinition[] RequiredFeatures = { Product.Features.Infrastructure };
    }
}
