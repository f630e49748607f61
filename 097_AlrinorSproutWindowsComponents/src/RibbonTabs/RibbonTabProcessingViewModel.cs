namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// ViewModel for the Processing ribbon tab.
    /// </summary>
    public class RibbonTabProcessingViewModel : RibbonTabViewModel
    {
        #region Fields

        #region Public Static Fields

        /// <summary>
        /// The required features for this tab.
        /// </summary>
        public static readonly FeatureDefinition[] RequiredFeatures =
        {
            Product.Features.Processing_TPS,
            Product.Features.Processing_Level,
            Product.Features.Processing_GNSS_Dual,
            Product.Features.Processing_GNSS_Single,
            Product.Features.Base
        };

        #endregion

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabProcessingViewModel"/> class.
        /// </summary>
        public RibbonTabProcessingViewModel()
        {
            // The list holds Base and the four processing variants (TPS, Level, dual-frequency and
            // single-frequency GNSS), and each entry is a licensed feature.
            Text = Resources.RibbonTab_Processing;
            // The access key resource should stay unique among the ribbon tabs, otherwise the
            // keyboard shortcut becomes ambiguous.
            AccessKey = Resources.RibbonTab_Processing_AccessKey;
        }

        #endregion
    }
}
