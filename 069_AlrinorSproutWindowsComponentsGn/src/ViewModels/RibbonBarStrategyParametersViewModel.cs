namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    #region ================= Usings ==================

    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Gnss.Properties;

    #endregion

    /// <summary>
    /// The viewmodel for the ribbon user control.
    /// </summary>
    public sealed class RibbonBarStrategyParametersViewModel : GnssSettingsStrategyViewModel
    {
        #region ================= Constructors ==================

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonBarStrategyParametersViewModel"/> class.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public RibbonBarStrategyParametersViewModel(IDocumentContext context)
            : base(context)
        {
        }

        #endregion
    }
}
