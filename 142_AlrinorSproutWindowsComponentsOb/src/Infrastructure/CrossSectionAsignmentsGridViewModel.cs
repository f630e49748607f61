/*
 * Exposes a flag, fixed once the view model is constructed, telling the grid whether there are no
 * station equations.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;

    internal sealed partial class CrossSectionAsignmentsGridViewModel : BaseViewModel
    {
        private readonly bool hasNoStationEquations;

        public bool HasNoStationEquations => this.hasNoStationEquations;
    }
}
