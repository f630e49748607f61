using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels
{
    public sealed partial class LocalGridTechnicalPointSelectorFlyoutViewModel
    {
        /// <summary>
        /// Activates the flyout as it opens, which loads the project's points into the selector.
        /// </summary>
        public void InFlight() => ((IActivate)this).Activate();

        /// <summary>
        /// Deactivates the flyout after accept or cancel; with <paramref name="close"/> it is closed.
        /// </summary>
        public void Reset(bool close) => ((IDeactivate)this).Deactivate(close);
    }
}
