namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// ViewModel for the Home ribbon tab.
    /// </summary>
    public class RibbonTabHomeViewModel : RibbonTabViewModel
    {
        #region Static Fields

        /// <summary>
        /// The required features for this tab.
        /// </summary>
        public static readonly FeatureDefinition[] RequiredFeatures = { Product.Features.Base };

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabHomeViewModel"/> class.
        /// </summary>
        public RibbonTabHomeViewModel()
        {
            // Home needs only the Base feature, so any licence holding Base shows this tab; the
            // constructor sets only the localized caption and access key.
            Text = Resources.RibbonTab_Home;
            AccessKey = Resources.RibbonTab_Home_AccessKey;
        }

        #endregion
    }
}
