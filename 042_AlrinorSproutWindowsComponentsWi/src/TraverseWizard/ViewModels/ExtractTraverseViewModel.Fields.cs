namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    // The backing fields of the properties in ExtractTraverseViewModel.BindableProperties.cs, under the names that piece reads them by.
    internal partial class ExtractTraverseViewModel
    {
        private bool ul;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel um;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel un;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel uo;
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel up;
        private readonly Caliburn.Micro.BindableCollection<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>> uq =
            new Caliburn.Micro.BindableCollection<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>>();
    }
}
