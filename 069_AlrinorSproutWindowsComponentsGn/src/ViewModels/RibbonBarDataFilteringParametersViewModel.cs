namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    #region ================= Usings ==================

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;

    #endregion

    /// <summary>
    /// The viewmodel for the ribbon user control.
    /// </summary>
    public sealed class RibbonBarDataFilteringParametersViewModel : GnssSettingsDataFilteringViewModel
    {
        #region ================= Constructors ==================

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonBarDataFilteringParametersViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public RibbonBarDataFilteringParametersViewModel(IDocumentContext context)
            : base(context)
        {
            // The ribbon variant sets only the image key here; the display name is left to
            // whatever the base class sets.
            DisplayImageKey = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.GnssSettings_DataFiltering_Header;
        }

        #endregion
    }
}
