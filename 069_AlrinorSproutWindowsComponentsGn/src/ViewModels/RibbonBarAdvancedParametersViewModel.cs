using System.ComponentModel.Composition;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    /// <summary>
    /// Class for View models ribbon bar advanced parameters.
    /// </summary>
    [Export]
    public sealed class RibbonBarAdvancedParametersViewModel : GnssSettingsAdvancedViewModel
    {
        /// <summary>
        /// MEF supplies the document context, which is handed to the base advanced-settings view
        /// model.
        /// </summary>
        [ImportingConstructor]
        public RibbonBarAdvancedParametersViewModel(IDocumentContext context)
            : base(context)
        {
        }
    }
}
