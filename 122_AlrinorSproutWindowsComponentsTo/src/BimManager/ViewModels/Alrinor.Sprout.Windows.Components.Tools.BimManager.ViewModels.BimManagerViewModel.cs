/*
 * Hosts a structure tab and a types tab as conductor items, and both share one BimManagerContext
 * built from the project document context. On activation the view model subscribes to the event
 * aggregator, creates both tabs once and points the context at a usable project document context.
 * If no tab was chosen earlier, it then activates the first tab. SelectedIndex switches between
 * the two tabs. Project events replace the stored context and clear the search text, and
 * deactivation unsubscribes.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    // (namespace in no part) using Alrinor.Sprout.Windows.Controls.Primitives.GridView;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class BimManagerViewModel : Conductor<Screen>.Collection.OneActive, IHandle<ProjectDeactivatedEventArgs>, IHandle, IHandle<ProjectPostActivatedEventArgs>
    {
        /// <summary>
        /// Resolved on first use and shared by every instance; it supplies contexts on project
        /// post-activation and when activation finds no usable perspective.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager
            = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
        private readonly BimManagerContext bimManagerContext;
        private readonly IEventAggregator eventAggregator;
        private ProjectDocumentContext projectDocumentContext;
        private int selectedIndex;
        private string searchText;
        private Screen structureTabItemViewModel;
        private Screen typesTabItemViewModel;

        public BimManagerViewModel(IDocumentContext documentContext)
        {
            // Only a ProjectDocumentContext is accepted; null or any other context type throws
            // ArgumentNullException.
            this.projectDocumentContext = (documentContext as ProjectDocumentContext) ?? throw new ArgumentNullException(nameof(documentContext));

            base.DisplayName = Resources.BimManager_Title;
            base.DisplayImageKey = "CATEGORY_CIVILENGINE";
            this.bimManagerContext = new BimManagerContext(this.projectDocumentContext);
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        public string SearchText
        {
            get
            {
                return this.searchText;
            }
            set
            {
                this.searchText = value;
            }
        }
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // Assigning the current index again returns early, so ActiveItem is not reset and
                // no change notification is raised.
                if (this.selectedIndex == value)
                {
                    return;
                }
                this.selectedIndex = value;
                // Only index 1 selects the types tab; 0, 2 or -1 all select the structure tab.
                // Both tabs are null until OnActivate creates them.
                if (this.selectedIndex == 1)
                {
                    base.ActiveItem = this.TypesTabItemViewModel;
                }
                else
                {
                    base.ActiveItem = this.StructureTabItemViewModel;
                }
                base.NotifyOfPropertyChange("SelectedIndex");
            }
        }
        public Screen StructureTabItemViewModel
        {
            get
            {
                return this.structureTabItemViewModel;
            }
            private set
            {
                this.structureTabItemViewModel = value;
            }
        }
        public Screen TypesTabItemViewModel
        {
            get
            {
                return this.typesTabItemViewModel;
            }
            private set
            {
                this.typesTabItemViewModel = value;
            }
        }

        /// <summary>
        /// Only the stored field is cleared; bimManagerContext keeps the context it was last given.
        /// </summary>
        void IHandle<ProjectDeactivatedEventArgs>.Handle(ProjectDeactivatedEventArgs message)
        {
            this.projectDocumentContext = null;
            this.ClearSearchText();
        }

        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            // The cast yields null if the manager returns a context of another type.
            this.projectDocumentContext = (DocumentContextManager.Value.GetProjectDocumentContext(message.Project) as ProjectDocumentContext);
            this.ClearSearchText();
        }

        protected override void OnActivate()
        {
            // Paired with Unsubscribe in OnDeactivate, so project events are handled only while
            // this screen is active.
            this.eventAggregator.Subscribe(this);
            // Tabs are built only on the first activation; later activations reuse the existing
            // Items.
            if (this.Items.Count == 0)
            {
                // The context is reassigned only while the grid cache is still null.
                if (this.bimManagerContext.ObjectGridViewModelCache == null)
                {
                    IPerspective perspective = null;
                    ProjectDocumentContext docContext = this.projectDocumentContext;
                    if (docContext != null)
                    {
                        perspective = docContext.Perspective;
                    }

                    // With no context, no perspective or a disposed perspective, the parameterless
                    // lookup replaces the stored context before it is passed on.
                    if (perspective == null || perspective.IsDisposed)
                    {
                        this.projectDocumentContext = DocumentContextManager.Value.GetProjectDocumentContext() as ProjectDocumentContext;
                    }
                    this.bimManagerContext.SetDocumentContext(this.projectDocumentContext);
                }
                // The null-coalescing assignment keeps tab instances that were already created
                // instead of replacing them.
                this.StructureTabItemViewModel = (this.StructureTabItemViewModel ?? new StructureTabItemViewModel(this.bimManagerContext));
                this.TypesTabItemViewModel = (this.TypesTabItemViewModel ?? new TypesTabItemViewModel(this.bimManagerContext));
                this.Items.AddRange(new List<Screen>
                {
                    this.StructureTabItemViewModel,
                    this.TypesTabItemViewModel
                });
            }
            this.ClearSearchText();
            base.OnActivate();
            // A previously active tab is kept; otherwise the first item, which is the structure
            // tab, becomes active.
            base.ActiveItem = (base.ActiveItem ?? Enumerable.FirstOrDefault<Screen>(base.Items));
        }

        protected override void OnDeactivate(bool close)
        {
            this.eventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
            // Only closing drops the context; a plain deactivation keeps it for the next
            // activation.
            if (close)
            {
                this.projectDocumentContext = null;
            }
        }
        private void ClearSearchText()
        {
            this.SearchText = string.Empty;
            // The SearchText setter raises no notification, so the change is announced here.
            base.NotifyOfPropertyChange("SearchText");
        }

    }
}
