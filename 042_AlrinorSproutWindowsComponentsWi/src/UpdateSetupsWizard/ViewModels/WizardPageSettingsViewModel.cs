/*
 * Drives a wizard page where the user moves instrument setups from an available list into the
 * context's list of setups to update. On activation, the available list is built on a background
 * task from the context's setup view models, but only while that node has no items. The add
 * methods append nodes whose Id is not yet in the update list and disable them. The remove methods
 * clear each node's children, re-enable it and revert its domain view model. Every mutation
 * re-raises the Can* properties so bound actions refresh, and CanGoNext switches validation back
 * on so navigation is blocked while the update list is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed partial class WizardPageSettingsViewModel : WizardPageViewModelBase
    {
        #region Fields
        /// <summary>
        /// Parent node whose children are the setups offered for selection; LoadAvailableSetups
        /// fills it.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> availableSetupsNode;
        /// <summary>
        /// Shared wizard context: it supplies the document context, the source setup view models
        /// and the node of setups chosen for update, which this page both reads and changes.
        /// </summary>
        private readonly UpdateSetupsWizardContext updateSetupsWizardContext;
        /// <summary>
        /// Multi-selection in the available grid; AddSetup iterates this collection, not the single
        /// selected item.
        /// </summary>
        private BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>> selectedAvailableSetupsViewModels;
        /// <summary>
        /// Current item of the available grid; AddSetup only uses it as a guard before adding the
        /// multi-selection.
        /// </summary>
        private NodeViewModel<TPSInstrumentSetupGridViewModel> selectedAvailableSetupViewModel;
        private BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>> selectedSetupsToUpdateViewModels;
        private NodeViewModel<TPSInstrumentSetupGridViewModel> selectedSetupToUpdateViewModel;
        #endregion
        #region Properties

        public INodeViewModelCollectionView AvailableSetupsNodeChildrenView => this.availableSetupsNode.Children.ChildrenView;

        /// <summary>
        /// True only when an item is selected and its Id is not already in the update list.
        /// </summary>
        public bool CanAddSetup => SelectedAvailableSetupViewModel is not null && CanAdd(SelectedAvailableSetupViewModel);

        /// <summary>
        /// True when at least one available child is not yet in the update list; an empty list
        /// gives false without calling CanAdd.
        /// </summary>
        public bool CanAddSetups => this.availableSetupsNode.Children.Count > 0 && CanAdd(this.availableSetupsNode.Children);

        public bool CanRemoveSetup => SelectedSetupToUpdateViewModel is not null;

        /// <summary>
        /// Enables removal of everything as soon as the update list holds any child, whatever is
        /// selected.
        /// </summary>
        public bool CanRemoveSetups => this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.Count > 0;

        public IDocumentContext DocumentContext => this.updateSetupsWizardContext.DocumentContext;

        public BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>> SelectedAvailableSetupsViewModels
        {
            get => this.selectedAvailableSetupsViewModels;
            set
            {
                // Assigning the same collection again raises no notifications.
                if (Equals(value, this.selectedAvailableSetupsViewModels))
                {
                    return;
                }
                this.selectedAvailableSetupsViewModels = value;
                this.NotifyOfPropertyChange(nameof(SelectedAvailableSetupsViewModels));
                // Both add flags depend on the selection, so they are re-raised along with the
                // property itself.
                this.NotifyOfPropertyChange(nameof(CanAddSetup));
                this.NotifyOfPropertyChange(nameof(CanAddSetups));
            }

        }
        public NodeViewModel<TPSInstrumentSetupGridViewModel> SelectedAvailableSetupViewModel
        {
            get => this.selectedAvailableSetupViewModel;
            set
            {
                if (value == this.selectedAvailableSetupViewModel)
                {
                    return;
                }
                this.selectedAvailableSetupViewModel = value;
                this.NotifyOfPropertyChange(nameof(SelectedAvailableSetupViewModel));
                this.NotifyOfPropertyChange(nameof(CanAddSetup));
                this.NotifyOfPropertyChange(nameof(CanAddSetups));
            }
        }

        public BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>> SelectedSetupsToUpdateViewModels
        {
            get => this.selectedSetupsToUpdateViewModels;
            set
            {
                if (Equals(value, this.selectedSetupsToUpdateViewModels))
                {
                    return;
                }
                this.selectedSetupsToUpdateViewModels = value;
                this.NotifyOfPropertyChange(nameof(SelectedSetupsToUpdateViewModels));
                // The remove flags are re-raised because a new selection can change whether
                // removal is possible.
                this.NotifyOfPropertyChange(nameof(CanRemoveSetup));
                this.NotifyOfPropertyChange(nameof(CanRemoveSetups));
            }
        }

        public NodeViewModel<TPSInstrumentSetupGridViewModel> SelectedSetupToUpdateViewModel
        {
            get => this.selectedSetupToUpdateViewModel;
            set
            {
                if (value == this.selectedSetupToUpdateViewModel)
                {
                    return;
                }
                this.selectedSetupToUpdateViewModel = value;
                this.NotifyOfPropertyChange(nameof(SelectedSetupToUpdateViewModel));
                this.NotifyOfPropertyChange(nameof(CanRemoveSetup));
                this.NotifyOfPropertyChange(nameof(CanRemoveSetups));
            }
        }

        public INodeViewModelCollectionView SetupsToUpdateNodeChildrenView => this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.ChildrenView;
        #endregion
        public void AddSetup()
        {
            // Validation stays off until CanGoNext turns it on again, so the empty-list error does
            // not appear while the list is still being built.
            ValidationContext.DisableValidation();
            // With no current item nothing is added, even when the multi-selection is not empty.
            if (SelectedAvailableSetupViewModel is null)
            {
                return;
            }

            using (var list = new NodeViewModelListAppender(this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children))
            {
                // Items already in the update list are skipped: with A and B selected and A
                // already added, only B is appended and disabled.
                foreach (var setup in SelectedAvailableSetupsViewModels.Where(CanAdd))
                {
                    list.Add(setup);
                    // A disabled node marks the setup as taken in the available grid; the remove
                    // methods set it back to true.
                    setup.IsEnabled = false;
                }
            }

            // Adding can make both add flags false and the remove-all flag true, so all three are
            // refreshed.
            NotifyOfPropertyChange(nameof(CanAddSetup));
            NotifyOfPropertyChange(nameof(CanAddSetups));
            NotifyOfPropertyChange(nameof(CanRemoveSetups));
        }

        public void AddSetups()
        {
            ValidationContext.DisableValidation();
            using (var list = new NodeViewModelListAppender(this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children))
            {
                foreach (var setup in this.availableSetupsNode.Children.Where(CanAdd))
                {
                    list.Add(setup);
                    setup.IsEnabled = false;
                }
            }

            NotifyOfPropertyChange(nameof(CanAddSetup));
            NotifyOfPropertyChange(nameof(CanAddSetups));
            NotifyOfPropertyChange(nameof(CanRemoveSetups));
        }

        public override bool CanGoNext()
        {
            // Validation is switched on here, so the empty-list rule first takes effect when the
            // user tries to move on.
            ValidationContext.EnableValidation();
            return !ValidationContext.HasAnyErrors;
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Binds the rule to SetupsToUpdateNodeChildrenView, so any error is reported against
            // that property.
            yield return ValidationRuleContainer.Simple(this, () => SetupsToUpdateNodeChildrenView, ValidateSetupsToUpdateNode);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "VSTHRD100:Avoid async void methods", Justification = "<Ausstehend>")]
        protected override async void OnActivate()
        {
            base.OnActivate();
            // A later activation finds the node already filled and keeps the current list,
            // including its disabled flags, instead of loading it again.
            if (this.availableSetupsNode.HasItems)
            {
                return;
            }

            // Loading runs on a thread-pool task; OnActivate returns to its caller at the first
            // await.
            await Task.Run(this.LoadAvailableSetups);
        }
        private bool CanAdd(Identifyable nodeViewModel)
        {
            // Identity is by Id rather than by reference; a null node counts as not addable.
            return nodeViewModel is not null && !this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.ContainsId(nodeViewModel.Id);
        }

        private bool CanAdd(IEnumerable<NodeViewModel> nodeViewModels)
        {
            // True if any node passes the single-node check; an empty sequence gives false.
            return nodeViewModels.Any(this.CanAdd);
        }

        private string ValidateSetupsToUpdateNode()
        {
            // A null or empty children list fails; an empty string means the rule passes.
            if (this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children is not null &&
                this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.Count != 0)
            {
                return string.Empty;
            }

            return Resources.Wizard_UpdateSetups_ToolTip_MinimumSetupsMustBeAdded;
        }

        public void RemoveSetup()
        {
            if (this.SelectedSetupToUpdateViewModel is null)
            {
                return;
            }

            // Both guards must pass: a current item and a non-empty multi-selection.
            if (this.SelectedSetupsToUpdateViewModels is null || this.SelectedSetupsToUpdateViewModels.Count == 0)
            {
                return;
            }

            // Each selected node loses its child nodes and is removed from the update list by Id.
            // It is then re-enabled for adding again, and its domain view model is reverted.
            this.SelectedSetupsToUpdateViewModels.ForEach(n =>
            {
                n.Children.Clear();
                this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.RemoveById(n.Id);
                n.IsEnabled = true;
                n.Value.RevertDomainViewModel();
            });

            NotifyOfPropertyChange(nameof(CanRemoveSetup));
            NotifyOfPropertyChange(nameof(CanRemoveSetups));
            NotifyOfPropertyChange(nameof(CanAddSetup));
            NotifyOfPropertyChange(nameof(CanAddSetups));
        }

        public void RemoveSetups()
        {
            // Only children of the grid node type are reset here, but the Clear call below removes
            // every child whatever its type.
            this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.OfType<NodeViewModel<TPSInstrumentSetupGridViewModel>>().ForEach(n =>
            {
                n.Children.Clear();
                n.IsEnabled = true;
                n.Value.RevertDomainViewModel();
            });
            this.updateSetupsWizardContext.TPSInstrumentSetupsNodeViewModels.Children.Clear();

            this.NotifyOfPropertyChange(nameof(CanRemoveSetup));
            this.NotifyOfPropertyChange(nameof(CanRemoveSetups));
            this.NotifyOfPropertyChange(nameof(CanAddSetup));
            this.NotifyOfPropertyChange(nameof(CanAddSetups));
        }

        private void LoadAvailableSetups()
        {
            using var appender = new NodeViewModelListAppender(this.availableSetupsNode.Children);
            // The children are cleared first, so a repeated load does not duplicate entries.
            appender.Clear();
            foreach (var tpsInstrumentSetup in this.updateSetupsWizardContext.TPSInstrumentSetupsViewModels)
            {
                // One new node is made for each setup view model, wrapped with the context's
                // domain item view model context.
                appender.Add(new NodeViewModel<TPSInstrumentSetupGridViewModel>(new TPSInstrumentSetupGridViewModel(this.updateSetupsWizardContext.DomainItemViewModelContext, tpsInstrumentSetup)));
            }
        }
    }
}
