/*
 * Ribbon tab view model for imaging, giving the tab its localized caption and the "I" access key.
 */
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public class RibbonTabImagingViewModel : RibbonTabViewModel
    {
        #region Static Fields
        /// <summary>
        /// The base product feature is the only required one here. The array is public and static
        /// so it can be read without an instance.
        /// </summary>
        public static readonly FeatureDefinition[] RequiredFeatures = {Product.Features.Base};
        #endregion
        
        #region Constructors
        public RibbonTabImagingViewModel()
        {
            Text = global::Alrinor.Sprout.Windows.Components.Imaging.Properties.Resources.RibbonTab_Imaging;
            AccessKey = "I";
        }
        #endregion
    }
}
