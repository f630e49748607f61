/*
 * Lists the reflectors held in the "Predefined" global catalog as item view models, and lets the
 * user create, edit and delete them or copy a selection into the active project. Every change is
 * submitted as an operation to a catalog's History. The visible list changes only when a
 * GlobalCatalogChangedEventArgs for that catalog comes back through the event aggregator, and
 * those updates are queued onto the UI thread. Subscription to that aggregator and the first read
 * of the catalog both happen lazily, on the first access to Reflectors. The
 * editingReflectorInfoViewModel and isCreateNew fields gate CanNew, CanDelete and
 * CanAssignToProject while a row is being edited or a new reflector is pending. OnInitialize must
 * run first, because it creates the lazy list and captures the session.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Backstage.Tools;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using Application = System.Windows.Application;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    public sealed class ReflectorsToolViewModel : ToolsItem,
        IHandle<GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        /// Static, so it is shared by every instance and resolved on first access; OnInitialize
        /// uses it to fetch the global predefined document context.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() =>
            ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
        private readonly Lazy<GlobalPerspective> predefinedPerspective;
        private ICommand deleteCommand;
        /// <summary>
        /// Set by a row's BeginEditing and cleared by its EndEditing; while it is non-null, new,
        /// delete and assign are all disabled.
        /// </summary>
        private ReflectorInfoViewModel editingReflectorInfoViewModel;
        private bool isCreateNew;
        /// <summary>
        /// Handle compares each incoming new reflector's name with this value to decide which row
        /// should start editing in its first column once it loads.
        /// </summary>
        private string lastNewReflectorName;
        /// <summary>
        /// Created only in OnInitialize, so Reflectors must not be read before initialization has
        /// run.
        /// </summary>
        private Lazy<BindableCollection<ReflectorInfoViewModel>> reflectors;
        private Session session;
        private IDocumentContext documentContext;
        /// <summary>
        /// OnInitialize hooks its CollectionChanged event, so every selection change re-raises the
        /// dependent Can* notifications.
        /// </summary>
        private readonly BindableCollection<ReflectorInfoViewModel> selectedReflectors = new BindableCollection<ReflectorInfoViewModel>();

        /// <summary>
        /// Gets whether <see cref="SelectedReflectors"/> can be assigned to the current <see cref="Project"/> or not.
        /// </summary>
        public bool CanAssignToProject
        {
            get
            {
                // Assignment is blocked while any row is in edit mode.
                if (this.editingReflectorInfoViewModel != null)
                {
                    return false;
                }

                // The as-cast yields null both when there is no active project and when it is not
                // a ProjectPerspective; both cases disable assignment.
                var activeProject = this.session.ProjectManager.ActiveProject as ProjectPerspective;
                if (activeProject == null)
                {
                    return false;
                }

                var queryCacheReflectors = activeProject.QueryCache.TPSReflectors;
                var selectedReflectors = this.SelectedReflectors;

                // True only if at least one row is selected, none of them is already in the
                // project's query cache, and none is predefined. For example, selecting two
                // reflectors when one is already in the project gives false.
                return selectedReflectors.Count > 0 && selectedReflectors.All(reflectorViewModel => !queryCacheReflectors.Contains(reflectorViewModel.Reflector)) && !selectedReflectors.Any(r => r.IsPredefined);
            }
        }

        /// <summary>
        /// Gets whether deleting the <see cref="SelectedReflectors"/> is permitted or not.
        /// </summary>
        public bool CanDelete => (this.editingReflectorInfoViewModel == null) && this.HasSelectedReflectors && !this.SelectedReflectors.Any(r => r.IsPredefined);

        /// <summary>
        /// Gets whether a new reflector can be added or not.
        /// </summary>
        public bool CanNew => !this.isCreateNew && this.editingReflectorInfoViewModel == null;

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public ICommand DeleteCommand => this.deleteCommand ?? (this.deleteCommand = new DelegateCommand(obj => this.Delete(), obj => this.CanDelete));

        public IDocumentContext DocumentContext { get => this.documentContext; private set => this.documentContext = value; }

        /// <summary>
        /// Gets the collection of reflectors within the document.
        /// </summary>
        public BindableCollection<ReflectorInfoViewModel> Reflectors => this.reflectors.Value;

        /// <summary>
        /// Gets the collection <see cref="ReflectorInfoViewModel"/>s that are currently selected. 
        /// </summary>
        public BindableCollection<ReflectorInfoViewModel> SelectedReflectors => this.selectedReflectors;

        /// <summary>
        /// Gets whether <see cref="SelectedReflectors"/> contains any <see cref="ReflectorInfoViewModel"/> instances.
        /// </summary>
        private bool HasSelectedReflectors => this.SelectedReflectors.Any();

        /// <summary>
        /// Gets or sets whether the tool is in create new reflector mode.
        /// </summary>
        private bool IsCreateNew
        {
            get
            {
                return this.isCreateNew;
            }

            set
            {
                // Notifications are raised only on a real change, so setting the same value twice
                // is silent.
                if (this.isCreateNew != value)
                {
                    this.isCreateNew = value;
                    this.NotifyOfPropertyChange("Item");
                    this.NotifyOfPropertyChange("CanNew");
                }
            }
        }

        private GlobalPerspective PredefinedPerspective => this.predefinedPerspective.Value;

        private ReflectorInfoViewModel SelectedReflector
        {
            get
            {
                // Returns the first selected row, or null when nothing is selected.
                return this.SelectedReflectors.FirstOrDefault();
            }

            set
            {
                // Notifications are suspended so that the clear and the add do not each raise an
                // event; the single Refresh below sends one reset, which triggers
                // OnSelectedReflectorsCollectionChanged once.
                this.SelectedReflectors.IsNotifying = false;
                if (this.SelectedReflectors.Count > 0)
                {
                    this.SelectedReflectors.Clear();
                }

                // Assigning null leaves the selection empty.
                if (value != null)
                {
                    this.SelectedReflectors.Add(value);
                }

                this.SelectedReflectors.IsNotifying = true;
                this.SelectedReflectors.Refresh();
            }
        }

        /// <summary>
        /// Assigns the selected reflectors to the current project.
        /// </summary>
        public void AssignToProject()
        {
            // A null active project passes the cast and returns at the check below.
            var project = (ProjectPerspective)(this.session.ProjectManager.ActiveProject);
            if (project == null)
            {
                return;
            }

            if (!this.HasSelectedReflectors)
            {
                return;
            }

            // Wraps one create operation per selected reflector into a single composite operation
            // on the project's catalog. On completion, Refresh re-raises all property
            // notifications, so CanAssignToProject is re-evaluated against the updated cache.
            project.Catalog.History.Do(
                Operation.Factory.NewCompositeOperation(this.SelectedReflectors.Select(reflectorInfoViewModel =>
                    (Operation)Operation.Factory.NewCreateOperation(reflectorInfoViewModel.Reflector))),
                this.OnAssingToProjectCompleted,
                OperationNotificationOptions.Default);
        }

        /// <summary>
        /// Deletes the selected reflectors.
        /// </summary>
        public void Delete()
        {
            // The parameterless overload always asks for confirmation; DeleteCommand goes through
            // it.
            this.Delete(true);
        }

        /// <summary>
        /// Deletes the selected reflector.
        /// </summary>
        /// <param name="askForSure">Asks the user for confirmation if true, otherwise deletes the selected reflectors without asking.</param>
        public void Delete(bool askForSure)
        {
            if (askForSure)
            {
                if (this.SelectedReflectors == null)
                {
                    return;
                }

                if (this.SelectedReflectors.Count == 0)
                {
                    return;
                }

                string title;
                // With one selected row the prompt names it; with several it shows only the count.
                if (this.SelectedReflectors.Count == 1)
                {
                    title = String.Format(CultureInfo.CurrentCulture,
                      Resources.ReflectorsToolViewModel_Delete_Are_you_sure_you_want_to_delete_the_target,
                      this.SelectedReflectors.Single().Name);
                }
                else
                {
                    title = String.Format(CultureInfo.CurrentCulture,
                      Resources.ReflectorsToolViewModel_Delete_Are_you_sure_you_want_to_delete__0__targets,
                      this.SelectedReflectors.Count);
                }

                // Any result other than OK cancels the delete.
                if (TaskDialog.ShowWarning(Application.Current.MainWindow, title, $"{Resources.This_action_cannot_be_undone}{Environment.NewLine}{Environment.NewLine}{Resources.Press_OK_to_continue}", null, null) != TaskDialogResult.Ok)
                {
                    return;
                }
            }

            // When askForSure is false, no emptiness check runs, so an empty selection produces a
            // composite with no operations. Rows are removed in OnDeleteReflectorsCompleted, using
            // whatever is selected at that time.
            this.PredefinedPerspective.Catalog.History.Do(
                Operation.Factory.NewCompositeOperation(this.SelectedReflectors.Select(reflectorInfoViewModel => (Operation)Operation.Factory.NewDeleteOperation(reflectorInfoViewModel.Reflector))),
                this.OnDeleteReflectorsCompleted,
                OperationNotificationOptions.Background);
        }

        /// <summary>
        /// Creates a new reflector.
        /// </summary>
        public void New()
        {
            // Create mode disables CanNew until OnNewReflectorCreated turns it off again.
            this.IsCreateNew = true;
            this.SelectedReflector = null;

            var existingNames = this.GetExistingNames();
            // The default display name is used as is when free; otherwise NumberedNameBuilder
            // appends a number to avoid every name in the current list.
            var name = NumberedNameBuilder.AppendNumberIfNameExits(Resources.NewReflectorViewModel_DisplayName_New_reflector, existingNames);
            this.lastNewReflectorName = name;
            var reflector = new TPSReflector(name, 0d);
            reflector.DataSource = DataSource.UserEntered;
            // No row is added here; it appears only when the catalog's change event reaches
            // Handle, which then flags it for editing because its name matches
            // lastNewReflectorName.
            this.PredefinedPerspective.Catalog.History.Do(Operation.Factory.NewCreateOperation(reflector), this.OnNewReflectorCreated, OperationNotificationOptions.Default);
        }

        /// <summary>
        /// Called from the tool window when this item's tab page is activated.
        /// </summary>
        public void OnActivated()
        {
            // Each activation of the tab starts with an empty selection.
            this.SelectedReflector = null;
        }


        /// <summary>
        /// Receives catalog change events through the aggregator subscription made in
        /// LoadReflectors.
        /// </summary>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle( GlobalCatalogChangedEventArgs message )
        {
            if( message == null )
            {
                throw new ArgumentNullException( nameof( message ) );
            }

            // Events from every other global catalog are ignored.
            if( message.GlobalCatalogId != "Predefined" )
            {
                return;
            }

            // Events that involve no TPSReflector are ignored.
            if( !message.AnyChangesOfType<TPSReflector>() )
            {
                return;
            }

            if( message.AnyNewEntityOfType<TPSReflector>() )
            {
                // Each kind of change is queued on the UI thread rather than run inline, so the
                // list is updated after this method returns.
                Execute.BeginOnUIThread( () =>
                 {
                     foreach( TPSReflector r in message.NewEntities.OfType<TPSReflector>() )
                     {
                         var reflectorInfoViewModel = this.CreateReflectorInfoViewModel( r, this.reflectors.Value );
                         // The match is by name only, so any new reflector that carries the last
                         // generated name is flagged for first-column editing.
                         if( reflectorInfoViewModel.Name == this.lastNewReflectorName )
                         {
                             reflectorInfoViewModel.StartEditOnFirstColumnOnLoad = true;
                         }

                         this.reflectors.Value.Add( reflectorInfoViewModel );
                     }
                 } );
            }

            if( message.AnyModifiedEntityOfType<TPSReflector>() )
            {
                Execute.BeginOnUIThread(() =>
                 {
                     foreach( var r in message.ModifiedEntitiesOfType<TPSReflector>() )
                     {
                         // Rows are matched by reflector Id; modified reflectors that have no row
                         // are skipped.
                         var modifiedReflector = System.Linq.Enumerable.FirstOrDefault<ReflectorInfoViewModel>(this.reflectors.Value, r1 => r1.Reflector.IsIdentical(r.Id));

                         if (modifiedReflector != null)
                         {
                             modifiedReflector.UpdateReflector(r);
                         }
                     }
                 } );
            }

            if( message.AnyRemovedEntityOfType<TPSReflector>() )
            {
                Execute.BeginOnUIThread( () =>
                 {
                     foreach( TPSReflector r in message.RemovedEntitiesOfType<TPSReflector>() )
                     {
                         // Removed reflectors that have no row are skipped, for example when
                         // OnDeleteReflectorsCompleted has already removed them.
                         var deletedReflector = System.Linq.Enumerable.FirstOrDefault<ReflectorInfoViewModel>(this.reflectors.Value, r1 => r1.Reflector.IsIdentical(r.Id));

                         if( deletedReflector != null )
                         {
                             // Handlers are detached before removal, so a removed row can no
                             // longer drive edit state or modify operations here.
                             this.UnregisterEvents( deletedReflector );
                             this.reflectors.Value.Remove( deletedReflector );
                         }
                     }
                 } );
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Deferring the list means the catalog is read, and the aggregator subscribed, only
            // when Reflectors is first accessed.
            this.reflectors = new Lazy<BindableCollection<ReflectorInfoViewModel>>(this.LoadReflectors);
            this.SelectedReflectors.CollectionChanged += this.OnSelectedReflectorsCollectionChanged;

            // Initialization fails with ActiveSessionRequiredException when no session is active.
            this.session = SessionManager.Instance.ActiveSession;
            if (this.session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.DocumentContext = ReflectorsToolViewModel.DocumentContextManager.Value.GetGlobalPredefinedDocumentContext();
        }

        private ReflectorInfoViewModel CreateReflectorInfoViewModel(TPSReflector r, BindableCollection<ReflectorInfoViewModel> res)
        {
            // Every row created through this method has its edit and change events wired, and
            // UnregisterEvents must mirror this.
            var vm = new ReflectorInfoViewModel(r, res);
            this.RegisterEvents(vm);
            return vm;
        }

        private ISet<string> GetExistingNames()
        {
            // Names are collected into a set, so duplicate names collapse to a single entry.
            return this.reflectors.Value.Select(c => c.Name).ToHashSet();
        }

        private BindableCollection<ReflectorInfoViewModel> LoadReflectors()
        {
            // Subscribing here rather than in OnInitialize means catalog events are handled only
            // once the list has been built from the query cache.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            var reflectorInfoViewModels = new BindableCollection<ReflectorInfoViewModel>();
            // Each row receives the collection that is being built, the same one that Reflectors
            // will later return.
            reflectorInfoViewModels.AddRange(this.PredefinedPerspective.QueryCache.TPSReflectors.Select(ct => this.CreateReflectorInfoViewModel(ct, reflectorInfoViewModels)));

            return reflectorInfoViewModels;
        }

        private void OnAssingToProjectCompleted(IOperation operation)
        {
            this.Refresh();
        }

        private void OnDeleteReflectorsCompleted(IOperation obj)
        {
            // Marshalled to the UI thread because the history runs the delete with background
            // notification.
            Execute.OnUIThread(() =>
            {
                this.Reflectors.RemoveRange(this.SelectedReflectors);
            });
        }

        private void OnNewReflectorCreated(IOperation obj)
        {
            this.IsCreateNew = false;
        }

        private void OnReflectorInfoViewModelBeginEditing(object sender, EventArgs e)
        {
            // The sender must be a ReflectorInfoViewModel, otherwise the cast throws.
            this.editingReflectorInfoViewModel = (ReflectorInfoViewModel)sender;
            this.NotifyOfPropertyChange(() => this.CanNew);
            this.NotifyOfPropertyChange(() => this.CanDelete);
            this.NotifyOfPropertyChange(() => this.CanAssignToProject);
        }

        private void OnReflectorInfoViewModelChanged(object sender, EventArgs e)
        {
            var vm = sender as ReflectorInfoViewModel;

            if (vm == null)
            {
                return;
            }

            // Predefined reflectors and rows with validation errors are never written back to the
            // catalog.
            if (vm.IsPredefined)
            {
                return;
            }

            if (vm.HasErrors)
            {
                return;
            }

            // The row is committed first, then a modify operation for its reflector is recorded
            // while a read unit on the catalog is held; the unit is disposed after submission.
            vm.Commit();

            var catalog = this.PredefinedPerspective.Catalog;
            using (var unit = catalog.BeginRead())
            {
                catalog.History.Do(
                    Operation.Factory.NewModifyOperation(unit, vm.Reflector));
            }
        }

        private void OnReflectorInfoViewModelEndEditing(object sender, EventArgs e)
        {
            // Clearing the editing row re-enables the actions that BeginEditing disabled.
            this.editingReflectorInfoViewModel = null;
            this.NotifyOfPropertyChange(() => this.CanNew);
            this.NotifyOfPropertyChange(() => this.CanDelete);
            this.NotifyOfPropertyChange(() => this.CanAssignToProject);
        }

        private void OnSelectedReflectorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(() => this.SelectedReflector);
            this.NotifyOfPropertyChange(() => this.CanDelete);
            this.NotifyOfPropertyChange(() => this.CanAssignToProject);
        }

        /// <summary>
        /// Attaches the three handlers that UnregisterEvents detaches; the two methods must stay
        /// symmetric, or a removed row will keep calling into this tool.
        /// </summary>
        private void RegisterEvents(ReflectorInfoViewModel vm)
        {
            vm.BeginEditing += this.OnReflectorInfoViewModelBeginEditing;
            vm.EndEditing += this.OnReflectorInfoViewModelEndEditing;
            vm.Changed += this.OnReflectorInfoViewModelChanged;
        }

        private void UnregisterEvents(ReflectorInfoViewModel vm)
        {
            vm.BeginEditing -= this.OnReflectorInfoViewModelBeginEditing;
            vm.EndEditing -= this.OnReflectorInfoViewModelEndEditing;
            vm.Changed -= this.OnReflectorInfoViewModelChanged;
        }
    }
}
