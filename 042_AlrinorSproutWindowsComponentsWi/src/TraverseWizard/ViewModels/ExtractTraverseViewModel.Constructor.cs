namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    internal partial class ExtractTraverseViewModel
    {
        /// <summary>
        /// The traverse wizard's first page: it extracts the traverse (its setups between start and end point) from the project.
        /// </summary>
        public ExtractTraverseViewModel(TraverseWizardViewModel parent)
        {
            this.parent = parent;
            this.tpsInstrumentSetupDictionary = new Dictionary<IDomainObject, NodeViewModel<IDomainItemViewModel>>();
            this.tpsTraversSetupViewModels = new List<NodeViewModel<TPSTraverseSetupGridViewModel>>();
            this.tpsTraverseSetups = new List<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>();
            this.tpsTraverseSetupViewModels = new Caliburn.Micro.BindableCollection<NodeViewModel<IDomainItemViewModel>>();
            // No start or end point yet: their ids are empty, as the point setters make them for no point.
            this.startPointId = this.endPointId = string.Empty;
            this.DisplayName = Properties.Resources.Wizard_Traverse_ExtractTraverse;
        }
    }
}
