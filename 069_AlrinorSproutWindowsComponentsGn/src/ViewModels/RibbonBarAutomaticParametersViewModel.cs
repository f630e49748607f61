using System.ComponentModel.Composition;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    /// <summary>
    /// Class for View models ribbon bar automatic parameters.
    /// </summary>
    [Export]
    public sealed class RibbonBarAutomaticParametersViewModel : GnssSettingsAutomaticViewModel
    {
        /// <summary>
        /// MEF supplies the document context, which is handed to the base automatic-settings view
        /// model.
        /// </summary>
        [ImportingConstructor]
        public RibbonBarAutomaticParametersViewModel(IDocumentContext context)
            : base(context)
        {
        }
    }
}
