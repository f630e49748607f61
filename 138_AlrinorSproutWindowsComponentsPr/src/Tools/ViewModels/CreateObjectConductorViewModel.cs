/*
 * Hosts a set of create-object forms, one active at a time, and drives the active one through the
 * Create and Cancel commands. OnActivate fills Items with eight forms, and Activate then selects
 * one, initializes it with an object and shows the create-object pane. When a project deactivates,
 * the pane is hidden, the document context is dropped and initialized forms are uninitialized;
 * once a project has activated, its document context is looked up. Hiding the pane runs
 * OnDeactivate(true), which uninitializes and removes every form until the next OnActivate.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using IDockableProvider = Alrinor.Sprout.Windows.IDockableProvider;
    using DockPosition = Alrinor.Sprout.Windows.DockPosition;

    public sealed class CreateObjectConductorViewModel : 
        Conductor<ICreateObjectViewModel>.Collection.OneActive, 
        IDockableProvider, 
        IWeakEventListener<ProjectDeactivatedEventArgs>, 
        IWeakEventListener<ProjectPostActivatedEventArgs>
    {
        /// <summary>
        /// Resolved once in the constructor and used only to fetch the document context whenever a
        /// project post-activates.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Stays null until a project post-activates, and goes back to null when that project
        /// deactivates.
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        /// The shell makes one conductor for its dock (new CreateObjectConductorViewModel()); as the project property grid
        /// does, it takes the document context manager from the service provider, hears project activation through the
        /// session's project event aggregator and closes when its pane is hidden.
        /// </summary>
        public CreateObjectConductorViewModel()
        {
            this.documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            Alrinor.Sprout.Workspace.Session.SessionManager.Instance.ActiveSession.ProjectManager.EventAggregator.Subscribe(this);
            DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;
        }

        /// <summary>
        /// False while no form is active.
        /// </summary>
        public bool CanCancel
        {
            get
            {
                return this.ActiveItem != null && this.ActiveItem.CanCancel;
            }
        }

        public bool CanCreate
        {
            get
            {
                return this.ActiveItem != null && this.ActiveItem.CanCreate;
            }
        }

        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            private set
            {
                this.documentContext = value;
            }
        }

        DockPosition IDockableProvider.InitialPosition
        {
            get
            {
                return DockPosition.Floating;
            }
        }

        /// <summary>
        /// The pane is hidden even when no form is active, so Cancel always closes the pane.
        /// </summary>
        public void Cancel()
        {
            var item = this.ActiveItem;
            if (item != null)
            {
                item.Cancel();
            }

            DockPaneManagerProvider.Instance.SetPaneVisibility(
                DockPaneKeys.CreateObjectPaneKey, 
                false, 
                true);
        }

        public void Create()
        {
            if (this.ActiveItem == null)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(
                    DockPaneKeys.CreateObjectPaneKey, 
                    false, 
                    true);
                return;
            }

            // The active form runs its own create step; the conductor only decides afterwards
            // whether the pane can close.
            this.ActiveItem.Create();

            // On errors the pane stays open, so the form and its errors stay in view for
            // correction.
            if (this.ActiveItem.HasErrors)
            {
                return;
            }

            DockPaneManagerProvider.Instance.SetPaneVisibility(
                DockPaneKeys.CreateObjectPaneKey, 
                false, 
                true);
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Only the pane hiding is queued to the UI thread; the state reset below runs at once
            // on the calling thread, so it can finish before the pane hides.
            Execute.BeginOnUIThread(() =>
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(
                    DockPaneKeys.CreateObjectPaneKey,
                    false,
                    true);
            });

            this.DocumentContext = null;
            this.ActiveItem = null;

            foreach (var item in this.Items)
            {
                var screen = item as Screen;
                // Items that are not Screens are always uninitialized; Screens only if they have
                // been initialized.
                if (screen == null || screen.IsInitialized)
                {
                    item.UnInitialize();
                }
            }
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            this.DocumentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);
        }

        internal void Activate(ICreateObjectViewModel createObjectViewModel, object o)
        {
            // Re-activating the same form keeps its instance, but Initialize below still runs each
            // time, so every call starts the form over with the new object.
            if (this.ActiveItem != createObjectViewModel)
            {
                this.ActiveItem = createObjectViewModel;
            }

            this.ActiveItem.Initialize(o);
            DockPaneManagerProvider.Instance.SetPaneVisibility(
                DockPaneKeys.CreateObjectPaneKey,
                true,
                true);
            // The command guards depend on the active form, so they are notified with it.
            this.NotifyOfPropertyChange("ActiveItem");
            this.NotifyOfPropertyChange("CanCreate");
            this.NotifyOfPropertyChange("CanCancel");
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Clearing first means a second activation rebuilds the eight forms instead of adding
            // duplicates.
            this.Items.Clear();
            // Each form gets this conductor as its parent and a display name; the order of these
            // calls is the order of Items.
            this.Items.Add(new CreateTechnicalPointViewModel(this, "Technical Point"));
            this.Items.Add(new CreateAlignmentViewModel(this, "Alignment"));
            this.Items.Add(new CreateRoadViewModel(this, "Road"));
            this.Items.Add(new CreateMaterialLayerViewModel(this, "Material Layer"));
            this.Items.Add(new CreateCrossSectionTemplateViewModel(this, "Cross Section Template"));
            this.Items.Add(new CreateCrossSectionComponentTemplateViewModel(this, "Cross Section Component Template"));
            this.Items.Add(new CreateCutFillMapViewModel(this, "Cut / Fill Map"));
            this.Items.Add(new CreateComparisonMapViewModel(this, "Comparison Map"));
        }

        protected override void OnDeactivate(bool close)
        {
            // Dropping the active form first means no form is active while the forms are
            // uninitialized and removed.
            this.ActiveItem = null;

            foreach (var item in this.Items)
            {
                var screen = item as Screen;
                if (screen == null || screen.IsInitialized)
                {
                    item.UnInitialize();
                }
            }

            // Items stays empty until OnActivate runs again, so Activate must not be called before
            // that.
            this.Items.Clear();

            base.OnDeactivate(close);
        }

        private void OnPaneStateChanged(
            object sender,
            PaneStateChangedEventArgs e)
        {
            // Only hiding this pane matters; showing it or changing other panes is ignored.
            if (string.Equals(e.PaneKey, DockPaneKeys.CreateObjectPaneKey) && !e.IsVisible)
            {
                // OnDeactivate is called directly, which empties the forms but does not go through
                // the conductor's own deactivation path.
                this.OnDeactivate(true);
            }
        }
    }
}
