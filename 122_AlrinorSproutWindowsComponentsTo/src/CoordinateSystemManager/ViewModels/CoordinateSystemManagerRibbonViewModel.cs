using System;
using System.Linq;
using System.Windows.Threading;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using static Alrinor.Sprout.Windows.DockPaneManager;
using Alrinor.Sprout.Workspace;
// (namespace in no part) using Alrinor.Sprout.Workspace.Caching;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public sealed class CoordinateSystemManagerRibbonViewModel : Screen,
        IWeakEventListener<ProjectActivatingEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        private readonly CoordinateSystemManagerContext coordinateSystemManagerContext;
        /// <summary>
        /// This list is created on first access. A bound view reading ExportMenuItems before the
        /// idle-time fill sees an empty collection that is filled later in place.
        /// </summary>
        private readonly Lazy<BindableCollection<ContextMenuItemViewModel>> exportMenuItems =
            new Lazy<BindableCollection<ContextMenuItemViewModel>>(() => new BindableCollection<ContextMenuItemViewModel>());

        private DelegateCommand exportCoordinateSystemsCommand;
        private DelegateCommand exportSelectedCoordinateSystemsCommand;
        private bool isDropDownExport;
        private ProjectPerspective projectPerspective;
        private readonly BindableCollection<ContextMenuItemViewModel> createGeoidFileItems = new BindableCollection<ContextMenuItemViewModel>();
        private readonly BindableCollection<ContextMenuItemViewModel> importItems = new BindableCollection<ContextMenuItemViewModel>();
        private NodeViewModel<ContextMenuItemViewModel> reportNodeViewModel;

        internal CoordinateSystemManagerRibbonViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
        {
            // Construction requires an active session. The initial project perspective is taken
            // from that session's active project and later replaced through the project activating
            // and deactivated events.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.coordinateSystemManagerContext = coordinateSystemManagerContext;
            // The cast assumes the active project is a ProjectPerspective. A null active project
            // leaves projectPerspective null, which disables copy to project until a project is
            // activated.
            projectPerspective = (ProjectPerspective)SessionManager.Instance.ActiveSession.ProjectManager.ActiveProject;
        }

        public bool CanDelete
        {
            get
            {
                if (Perspective == null || Perspective.IsDisposed)
                {
                    return false;
                }

                // An empty selection is rejected here before the deletable-entity query runs.
                // Otherwise only selections containing at least one deletable entity enable
                // Delete.
                if (coordinateSystemManagerContext.SelectionManger.SelectedEntities.Count == 0)
                {
                    return false;
                }

                return CoordinateSystemManager.GetDeletableCoordinateSystemEntities(
                    coordinateSystemManagerContext.SelectionManger.SelectedEntities,
                    coordinateSystemManagerContext.Perspective).Any();
            }
        }

        public bool CanDisplayCopyToProject
        {
            // Copy to project is offered only when the manager is not already working in a project
            // context.
            get { return !coordinateSystemManagerContext.IsProjectContext; }
        }

        public bool CanOpenReport
        {
            get
            {
                if (Perspective == null || Perspective.IsDisposed)
                {
                    return false;
                }

                // With nothing selected, a report can still be opened whenever the cache holds any
                // transformation set. Once something is selected, only a selected transformation
                // set enables it.
                if (!coordinateSystemManagerContext.SelectionManger.SelectedItems.Any())
                {
                    return coordinateSystemManagerContext.DocumentContext.QueryCache.TransformationSets.Any();
                }

                return coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ITransformationSet>().Any();
            }
        }

        public BindableCollection<ContextMenuItemViewModel> CreateGeoidFileItems
        {
            get { return createGeoidFileItems; }
        }

        public IDocumentContext DocumentContext
        {
            get { return coordinateSystemManagerContext.DocumentContext; }
        }

        public BindableCollection<ContextMenuItemViewModel> ExportMenuItems
        {
            get { return exportMenuItems.Value; }
        }

        public bool HasMultipleCoordinateSystemsReports
        {
            // ReportNodeViewModel is assigned in OnActivate, so this is read only after
            // activation.
            get { return ReportNodeViewModel.HasItems; }
        }

        public BindableCollection<ContextMenuItemViewModel> ImportItems
        {
            get { return importItems; }
        }

        public bool IsDropDownExport
        {
            get { return isDropDownExport; }
            set
            {
                // Setting the same value returns early, so no redundant change notification is
                // raised.
                if (isDropDownExport == value)
                {
                    return;
                }

                isDropDownExport = value;
                NotifyOfPropertyChange("IsDropDownExport");
            }
        }

        public NodeViewModel<ContextMenuItemViewModel> ReportNodeViewModel
        {
            get { return reportNodeViewModel; }
            private set { reportNodeViewModel = value; }
        }

        private IPerspective Perspective
        {
            get { return coordinateSystemManagerContext.Perspective; }
        }

        /// <summary>
        /// Initiates the creation of a new coordinate system on the CoordinateSystemCatalog panel.
        /// </summary>
        public void CreateNewCoordinateSystem()
        {
            // The tab index is set before the command runs, so the editor opens on the matching
            // catalog tab. A command that is not found still leaves the tab switched.
            coordinateSystemManagerContext.SelectedTabIndex = 0;
            var command = ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_New_CoordinateSystems_Command, false);
            if (command == null)
            {
                return;
            }

            command.Execute(null);
        }

        /// <summary>
        /// Initiates the creation of a new CSCS reference model on the Convert panel.
        /// </summary>
        public void CreateNewCscsModel()
        {
            // Tab 5 is the same tab used by CreateCscsFieldFile.
            coordinateSystemManagerContext.SelectedTabIndex = 5;
            var command = ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_Ribbon_CreateGeometricNetwork, false);
            if (command == null)
            {
                return;
            }

            command.Execute(null);
        }

        /// <summary>
        /// Initiates the creation of a new datum on the DatumCatalog panel.
        /// </summary>
        public void CreateNewEllipsoid()
        {
            coordinateSystemManagerContext.SelectedTabIndex = 2;
            var command = ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_New_Datum_Command, false);
            if (command == null)
            {
                return;
            }

            command.Execute(null);
        }

        /// <summary>
        /// Initiates the creation of a new Geoid reference model on the Convert panel.
        /// </summary>
        public void CreateNewGeoidModel()
        {
            // Tab 4 is the same tab used by the geoid field file actions.
            coordinateSystemManagerContext.SelectedTabIndex = 4;
            var command = ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_Ribbon_CreateGeoidModel, false);
            if (command == null)
            {
                return;
            }

            command.Execute(null);
        }

        /// <summary>
        /// Initiates the creation of a new projection on the ProjectionCatalog panel.
        /// </summary>
        public void CreateNewProjection()
        {
            coordinateSystemManagerContext.SelectedTabIndex = 3;
            var command = ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_New_Projection_Command, false);
            if (command == null)
            {
                return;
            }

            command.Execute(null);
        }

        /// <summary>
        /// Initiates the creation of a new transformation on the TransformationCatalog panel.
        /// </summary>
        public void CreateNewTransformation()
        {
            coordinateSystemManagerContext.SelectedTabIndex = 1;
            var command = ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_New_Transformation_Command, false);
            if (command == null)
            {
                return;
            }

            command.Execute(null);
        }

        /// <summary>
        /// Deletes selected coordinate system objects.
        /// </summary>
        public void Delete()
        {
            CoordinateSystemManager.Delete(coordinateSystemManagerContext.SelectionManger.SelectedEntities,
                coordinateSystemManagerContext.Perspective);
        }

        /// <summary>
        /// Open coordinate system report page using the first child of the report node view.
        /// </summary>
        public void OpenReport()
        {
            var reportNode = ReportNodeViewModel;
            // When the report node has children, the first child's command is used instead of the
            // node's own. With no children the root node's Value is executed.
            if (HasMultipleCoordinateSystemsReports)
            {
                reportNode = ReportNodeViewModel.Children.FirstOrDefault() as NodeViewModel<ContextMenuItemViewModel>;
            }

            ContextMenuItemViewModel childCommand = null;
            if (reportNode != null)
            {
                childCommand = reportNode.Value;
            }

            // A node without a value, or a command whose CanExecute refuses its parameter, makes
            // this a silent no-op.
            if (childCommand != null && childCommand.Command.CanExecute(childCommand.CommandParameter))
            {
                childCommand.Command.Execute(childCommand.CommandParameter);
            }
        }

        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
            // This keeps the copy target in step with the project being activated, so
            // CopyToProject always writes into the current project.
            projectPerspective = (ProjectPerspective)message.Project;
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Clearing the reference makes CanCopyToProject return false until another project
            // activates.
            projectPerspective = null;
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The subscription is what delivers the project events to the two Listen methods.
            // OnDeactivate removes it only when the screen closes.
            SessionManager.Instance.ActiveSession.ProjectManager.EventAggregator.Subscribe(this);

            coordinateSystemManagerContext.SelectedCategoryChanged += OnCoordinateSystemManagerContextSelecteCategoryChanged;
            coordinateSystemManagerContext.SelectionManger.SelectionChanged += SelectionMangerOnSelectionChanged;

            CreateAndRegisterLocalCommands();

            InitializeImportDropDownContent();
            InitializeExportDropDownContent();
            InitializeCreateGeoidFileDropDownContent();

            // This is built last, after the command registrations above.
            // HasMultipleCoordinateSystemsReports and OpenReport read this node, so they depend on
            // OnActivate having run first.
            ReportNodeViewModel = EntityContextMenuFactory.NewTransformationSetReportMenuItem(DocumentContext, null);
        }

        /// <summary>
        /// Cleanup runs only on close. A plain deactivation keeps the handlers, subscriptions and
        /// registered commands, so reactivation does not depend on re-registering them while they
        /// still exist.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                SessionManager.Instance.ActiveSession.ProjectManager.EventAggregator.Unsubscribe(this);
                coordinateSystemManagerContext.SelectedCategoryChanged -= OnCoordinateSystemManagerContextSelecteCategoryChanged;
                coordinateSystemManagerContext.SelectionManger.SelectionChanged -= SelectionMangerOnSelectionChanged;

                // The export items reference the command instances that are unregistered next, so
                // the list is emptied before the commands go.
                ExportMenuItems?.Clear();
                UnregisterLocalCommands();
            }

            base.OnDeactivate(close);
        }

        #region PRIVATE METHODS

        /// <summary>
        /// Each name here pairs with a registration in CreateAndRegisterLocalCommands. A command
        /// added there and not removed here stays registered after the ribbon closes.
        /// </summary>
        private static void UnregisterLocalCommands()
        {
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.Command_ImportCoordinateSystem_File);
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.Command_FromFileImportExportDropdown_ImportCscsFieldFiles);
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.Command_ImportGeoidModel);
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.CoordinateSystemManager_Command_ImportInfinityCoordinateSystems);
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.Command_ExportCoordinateSystems);
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.Command_SelectedCoordinateSystems_Copy_ToProject);
            CommandProvider.Instance.UnregisterCommand(@"CreateCscsFile");
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.Command_CreateGeoidFieldFile);
            CommandProvider.Instance.UnregisterCommand(Properties.Resources.CoordinateSystemManager_Ribbon_CreateGeoidFieldFile);
        }

        private bool CanCopyToProject(object arg)
        {
            if (Perspective == null || Perspective.IsDisposed)
            {
                return false;
            }

            // Copy needs both a live source perspective and a live, undisposed target project
            // perspective.
            if (projectPerspective == null || projectPerspective.IsDisposed)
            {
                return false;
            }

            // Copying is enabled when at least one selected transformation set, geoid model or
            // CSCS model can be copied. The three kinds are checked in turn and the first match
            // wins.
            if (coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ITransformationSet>()
                .Any(t => CoordinateSystemDataManager.CanCopy(t, projectPerspective)))
            {
                return true;
            }

            if (coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<IGeoidModel>()
                .Any(t => CoordinateSystemDataManager.CanCopy(t, projectPerspective)))
            {
                return true;
            }

            return coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ICscsModel>()
                .Any(t => CoordinateSystemDataManager.CanCopy(t, projectPerspective));
        }

        private bool CanCreateCscsFieldFile(object arg)
        {
            if (Perspective == null || Perspective.IsDisposed)
            {
                return false;
            }

            // Null-conditional access makes the count null when the context or document is
            // missing. A null count compared with 0 is false, as is a count of zero.
            var script = coordinateSystemManagerContext?.DocumentContext?.QueryCache.CscsModels.Count;
            return script > 0;
        }

        private bool CanCreateGeoidFieldFile(object arg)
        {
            if (Perspective == null || Perspective.IsDisposed)
            {
                return false;
            }

            // Creating a geoid field file needs only a document context. Whether any geoid models
            // exist is not checked.
            var script = coordinateSystemManagerContext?.DocumentContext;
            return script != null;
        }

        private bool CanExportSelection(object arg)
        {
            if (Perspective == null || Perspective.IsDisposed)
            {
                return false;
            }

            return coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ITransformationSet>().Any();
        }

        private void CopyToProject(object arg)
        {
            if (Perspective == null || Perspective.IsDisposed)
            {
                return;
            }

            // Unlike CanCopyToProject, this check does not test IsDisposed on the target.
            if (projectPerspective == null)
            {
                return;
            }

            // Each entity kind is copied by its own call. A mixed selection triggers up to three
            // copy operations, each raising a CanCopyToProject change when its callback runs.
            var transformationSets = coordinateSystemManagerContext.SelectionManger.SelectedEntities
                .OfType<ITransformationSet>().ToList();
            if (transformationSets.Any())
            {
                CoordinateSystemDataManager.CopyCoordinateSystems(transformationSets, Perspective, projectPerspective, o => NotifyOfPropertyChange("CanCopyToProject"));
            }

            var geoidModels = coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<IGeoidModel>().ToList();
            if (geoidModels.Any())
            {
                CoordinateSystemDataManager.CopyGeoidModels(geoidModels, Perspective, projectPerspective, o => NotifyOfPropertyChange("CanCopyToProject"));
            }

            var cscsModels = coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ICscsModel>().ToList();
            if (cscsModels.Any())
            {
                CoordinateSystemDataManager.CopyCscsModels(cscsModels, Perspective, projectPerspective, o => NotifyOfPropertyChange("CanCopyToProject"));
            }
        }

        private void CreateAndRegisterLocalCommands()
        {
            DelegateCommand.CreateAndRegister(Properties.Resources.Command_ImportCoordinateSystem_File, arg =>
                CoordinateSystemManager.ImportCoordinateSystems(coordinateSystemManagerContext.Perspective));

            DelegateCommand.CreateAndRegister(Properties.Resources.Command_FromFileImportExportDropdown_ImportCscsFieldFiles, arg =>
                CoordinateSystemManager.ImportCscsModel(coordinateSystemManagerContext.Perspective));

            DelegateCommand.CreateAndRegister(Properties.Resources.Command_ImportGeoidModel, arg =>
                CoordinateSystemManager.ImportGeoidModel(coordinateSystemManagerContext.Perspective));

            DelegateCommand.CreateAndRegister(Properties.Resources.CoordinateSystemManager_Command_ImportInfinityCoordinateSystems, arg =>
                CoordinateSystemManager.ImportInfinityCoordinateSystems(coordinateSystemManagerContext.Perspective));

            exportCoordinateSystemsCommand =
                DelegateCommand.CreateAndRegister(Properties.Resources.Command_ExportCoordinateSystems, arg =>
                    CoordinateSystemManager.ExportCoordinateSystemDatabase(coordinateSystemManagerContext.Perspective));
            exportSelectedCoordinateSystemsCommand =
                DelegateCommand.CreateAndRegister(Properties.Resources.Command_ExportSelectedCoordinateSystems, param =>
                    CoordinateSystemManager.ExportCoordinateSystems(coordinateSystemManagerContext.Perspective,
                        coordinateSystemManagerContext.SelectionManger
                        .SelectedEntities.OfType<TransformationSet>().ToList()), CanExportSelection);
            // Tying the command to selection changes keeps the enabled state of Export Selection
            // current. SelectionMangerOnSelectionChanged also raises the change directly.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(exportSelectedCoordinateSystemsCommand);

            DelegateCommand.CreateAndRegister(Properties.Resources.Command_CreateGeoidFieldFile, CreateGeoidFieldFile, CanCreateGeoidFieldFile);

            DelegateCommand.CreateAndRegister(Properties.Resources.CoordinateSystemManager_Ribbon_CreateGeoidFieldFile, CreateGeoidFile, CanCreateGeoidFieldFile);

            // This command name is a literal rather than a resource, and the same literal is used
            // when unregistering. Both places must change together.
            DelegateCommand.CreateAndRegister(@"CreateCscsFile", CreateCscsFieldFile, CanCreateCscsFieldFile);

            SelectionCommandEnforcer.RefreshOnSelectionChanged(
                DelegateCommand.CreateAndRegister(Properties.Resources.Command_SelectedCoordinateSystems_Copy_ToProject, CopyToProject, CanCopyToProject));
        }

        private void CreateCscsFieldFile(object arg)
        {
            // This switches to the CSCS tab and then shows the convert pane; the two true flags
            // are passed through to the pane manager.
            coordinateSystemManagerContext.SelectedTabIndex = 5;

#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(ToolsPaneIds.ConvertPanelId, true, true);
#endif
        }

        private void CreateGeoidFieldFile(object arg)
        {
            coordinateSystemManagerContext.SelectedTabIndex = 4;
#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(ToolsPaneIds.GeoidPanelId, true, true);
#endif
        }

        /// <summary>
        /// This opens a dialog bound to the shared context after selecting the geoid tab. It is the
        /// only create action here that does not change pane visibility.
        /// </summary>
        private void CreateGeoidFile(object arg)
        {
            coordinateSystemManagerContext.SelectedTabIndex = 4;

            var factory = ServiceProvider.Current.GetExport<ISproutWindowManager>();
#if OTHER_DOMAIN_VERSION
            factory.Value.ShowRadWindow(new CreateGeoidFileViewModel(coordinateSystemManagerContext), DialogStyle.Default, null, true);
#endif
        }

        private void InitializeCreateGeoidFileDropDownContent()
        {
            // The appender wraps the bound collection, so the clear and adds are applied as a
            // batch when it is disposed, not item by item.
            using (var helper = new BindableCollectionAppender<ContextMenuItemViewModel>(CreateGeoidFileItems))
            {
                // Clearing first keeps repeated activations from adding duplicate items.
                helper.Clear();
                helper.Add(new ContextMenuItemViewModel(Properties.Resources.CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel, Properties.Resources.CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel_Tooltip, Properties.Resources.CsysManager_Ribbon_CreateGeoidFieldFile_FromExistingGeoidModel_Description, ApplicationCommand.Create(Properties.Resources.Command_CreateGeoidFieldFile, false)));
                helper.Add(new ContextMenuItemViewModel(Properties.Resources.CsysManager_Ribbon_CreateGeoidFieldFile_FromFile, Properties.Resources.CoordinateSystemManager_Geoid_Create_GeoidFieldFile_LarheadTooltip, Properties.Resources.CoordinateSystemManager_Geoid_Create_GeoidFieldFile_LarheadDescription, ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_Ribbon_CreateGeoidFieldFile, false)));
            }
        }

        private void InitializeExportDropDownContent()
        {
            // The export list is filled later, at application-idle priority on the UI thread,
            // because the export items hold the export commands. This method runs after
            // CreateAndRegisterLocalCommands in OnActivate, so both command fields are already set
            // when the queued work runs.
            Execute.BeginOnUIThread(() =>
            {
                using (var helper = new BindableCollectionAppender<ContextMenuItemViewModel>(exportMenuItems.Value))
                {
                    helper.Clear();
                    helper.Add(new ContextMenuItemViewModel(Properties.Resources.CsysManager_Ribbon_ExportAll, Properties.Resources.CsysManager_Ribbon_ExportAll_Tooltip, Properties.Resources.CsysManager_Ribbon_Exportall_Description, exportCoordinateSystemsCommand));
                    helper.Add(new ContextMenuItemViewModel(Properties.Resources.CsysManager_Ribbon_ExportSelection, Properties.Resources.CsysManager_Ribbon_ExportSelection_Tooltip, Properties.Resources.CsysManager_Ribbon_ExportSelection_Description, exportSelectedCoordinateSystemsCommand));
                }

                NotifyOfPropertyChange("CreateGeoidFileItems");
            }, DispatcherPriority.ApplicationIdle);
        }

        private void InitializeImportDropDownContent()
        {
            using (var helper = new BindableCollectionAppender<ContextMenuItemViewModel>(ImportItems))
            {
                helper.Clear();
                helper.Add(new ContextMenuItemViewModel(Properties.Resources.CoordinateSystemManager_Import_MenuItem_CoordinateSystems,
                    Properties.Resources.CoordinateSystemManager_Import_MenuItem_CoordinateSystems_Tooltip,
                    Properties.Resources.CoordinateSystemManager_Import_MenuItem_CoordinateSystems_Description, ApplicationCommand.Create(Properties.Resources.Command_ImportCoordinateSystem_File, false)));
                helper.Add(new ContextMenuItemViewModel(Properties.Resources.CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles,
                    Properties.Resources.CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles_Tooltip,
                    Properties.Resources.CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles_Description, ApplicationCommand.Create(Properties.Resources.Command_ImportGeoidModel, false)));
                helper.Add(new ContextMenuItemViewModel(Properties.Resources.CoordinateSystemManager_Import_MenuItem_CscsFieldFiles,
                    Properties.Resources.CoordinateSystemManager_Import_MenuItem_CscsFieldFiles_Tooltip,
                    Properties.Resources.CoordinateSystemManager_Import_MenuItem_CscsFieldFiles_Description,
                    ApplicationCommand.Create(Properties.Resources.Command_FromFileImportExportDropdown_ImportCscsFieldFiles, false)));
                helper.Add(new ContextMenuItemViewModel(Properties.Resources.CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems,
                    Properties.Resources.CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems_Tooltip,
                    Properties.Resources.CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems_Description,
                    ApplicationCommand.Create(Properties.Resources.CoordinateSystemManager_Command_ImportInfinityCoordinateSystems, false)));
            }
        }

        private void OnCoordinateSystemManagerContextSelecteCategoryChanged(object sender, EventArgs e)
        {
            // A category switch can change which entities apply, so every bound property is
            // re-read.
            this.Refresh();
        }

        private void SelectionMangerOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Export becomes a drop-down only while at least one transformation set is selected,
            // which matches when Export Selection can execute.
            IsDropDownExport = coordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ITransformationSet>().Any();

            // The null check covers a selection change that arrives before the commands are
            // created in OnActivate.
            exportSelectedCoordinateSystemsCommand?.RaiseCanExecuteChanged();
            // Refresh raises change notifications for every property, so all Can* guards are
            // re-read after each selection change.
            this.Refresh();
        }

        #endregion PRIVATE METHODS
    }
}
