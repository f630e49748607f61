/*
 * Wraps a local-grid technical point selector in a flyout and turns its current choice into a
 * confirmed result. The constructor builds the inner selector with the given header and tooltip.
 * Activating or deactivating the flyout does the same to the selector. OnOk copies the selector's
 * choice into SelectedPointViewModel and OnCancel clears it, so callers read that property once
 * the flyout closes.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels
{
    public sealed partial class LocalGridTechnicalPointSelectorFlyoutViewModel : Screen, IFlyoutViewModel
    {
        private readonly LocalGridTechnicalPointSelectorViewModel localGridTechnicalPointSelectorViewModel;
        private NodeViewModel<ExtendedTechnicalPointGridViewModel> selectedPointViewModel;

        public LocalGridTechnicalPointSelectorFlyoutViewModel(IDocumentContext documentContext, string header, string tooltip)
        {
            // Both the context and its perspective must be non-null; if either is missing, the
            // constructor throws before the inner selector is built.
            if (documentContext == null)
                throw new ArgumentNullException(nameof(documentContext));

            if (documentContext.Perspective == null)
                throw new ArgumentNullException(nameof(documentContext));

            this.localGridTechnicalPointSelectorViewModel = new LocalGridTechnicalPointSelectorViewModel(documentContext)
            {
                Header = header,
                Tooltip = tooltip
            };
        }

        public LocalGridTechnicalPointSelectorViewModel LocalGridTechnicalPointSelectorViewModel
            => this.localGridTechnicalPointSelectorViewModel;

        public NodeViewModel<ExtendedTechnicalPointGridViewModel> SelectedPointViewModel
        {
            get => this.selectedPointViewModel;
            private set => this.selectedPointViewModel = value;
        }
        public void OnCancel()
            => this.SelectedPointViewModel = null;

        public void OnOk()
        {
            // With nothing chosen in the selector, a previously confirmed point is kept rather
            // than overwritten with null.
            if (this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModel == null)
                return;

            this.SelectedPointViewModel = this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModel;
        }

        protected override void OnActivate()
        {
            // The 'as' cast yields null when the perspective is not a ProjectPerspective, and the
            // '?.' yields null when the context is missing.
            var project = this.LocalGridTechnicalPointSelectorViewModel.DocumentContext?.Perspective as ProjectPerspective;
            // The project is passed only while the selector has no selected project; otherwise
            // null is passed.
            this.LocalGridTechnicalPointSelectorViewModel.Activate(this.LocalGridTechnicalPointSelectorViewModel.SelectedProject == null ? project : null);
        }

        protected override void OnDeactivate(bool close)
            => this.LocalGridTechnicalPointSelectorViewModel.Deactivate();
    }
}
