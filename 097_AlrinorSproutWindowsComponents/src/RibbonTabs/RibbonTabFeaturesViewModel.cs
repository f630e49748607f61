namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// ViewModel for the Features ribbon tab.
    /// </summary>
    public class RibbonTabFeaturesViewModel : RibbonTabViewModel
    {
        #region Fields

        #region Public Static Fields

        /// <summary>
        /// Required features for all features ribbon tab
        /// </summary>
        public static readonly FeatureDefinition[] RequiredFeatures = {Product.Features.Base};

        #endregion

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabFeaturesViewModel"/> class.
        /// </summary>
        public RibbonTabFeaturesViewModel()
        {
            // Caption and access key come from resources so the tab follows the UI culture; the
            // static RequiredFeatures array, not this constructor, carries the licensing rule for
            // the tab.
            Text = Resources.RibbonTab_Features;
            // The access key is kept separate from the caption text so each culture can choose a
            // letter that really occurs in its own translation.
            AccessKey = Resources.RibbonTab_Features_AccessKey;
        }

        #endregion
    }
}
