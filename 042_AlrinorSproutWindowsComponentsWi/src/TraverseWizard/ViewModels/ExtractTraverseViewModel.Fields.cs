/*
 * Declares the selection state of the extract-traverse page. It records whether the user chose the
 * start point, keeps one point-picking flyout each for the start, start target, end and end target
 * points, and holds the tree of source instrument setups.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    // The backing fields of the properties in ExtractTraverseViewModel.BindableProperties.cs, under the names that piece reads them by.
    internal partial class ExtractTraverseViewModel
    {
        private bool isStartPointUserSelected;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel selectEndPointFlyout;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel selectEndTargetPointFlyout;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel selectStartPointFlyout;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel selectStartTargetPointFlyout;
        /// <summary>
        /// Readonly and created once, so anything bound to it keeps the same collection while its
        /// contents change in place.
        /// </summary>
        private readonly Caliburn.Micro.BindableCollection<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>> sourceInstrumentSetupViewModels =
            new Caliburn.Micro.BindableCollection<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>>();
    }
}
