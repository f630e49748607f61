/*
 * Builds the GNSS manager's property grid conductor from its context, handing the base the
 * document context, the selection manager and a property grid view model built over the same
 * document context.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Property grid view model.
    /// </summary>
    public class GNSSManagerPropertyGridViewModel : PropertyGridConductorViewModel
    {
    internal GNSSManagerPropertyGridViewModel(GNSSManagerContext gnssManagerContext)
        : base(gnssManagerContext.DocumentContext, gnssManagerContext.SelectionManger, new Alrinor.Sprout.Windows.Components.PropertyViewer.GNSSManagerPropertyGridViewModel(gnssManagerContext.DocumentContext))
    {
    }

    }
}
