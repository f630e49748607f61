using Application = System.Windows.Application;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using BindableCollection = Caliburn.Micro.BindableCollection<Alrinor.Sprout.Service.Contracts.Telematics.Design>;

// ReSharper disable ConvertClosureToMethodGroup

namespace Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels
{
    /// <summary>
    /// Telematics data view model.
    /// </summary>
    internal sealed class TelematicsDataTabViewModel : TelematicsTabViewModel
    {
        #region Fields

        /// <summary>
        /// The assign command.
        /// </summary>
        private readonly DelegateCommand assignCommand;

        /// <summary>
        /// The clear selection command.
        /// </summary>
        private readonly ICommand clearSelectionCommand;

        /// <summary>
        /// The context menu items.
        /// </summary>
        private readonly List<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems;

        /// <summary>
        /// The delete selected designs command.
        /// </summary>
        private readonly ICommand deleteSelectedDesignsCommand;

        /// <summary>
        /// The designs
        /// </summary>
        private readonly BindableCollection<Design> designs;

        /// <summary>
        /// The download design command.
        /// </summary>
        private readonly ICommand downloadSelectedDesignsCommand;

        /// <summary>
        /// The grid drag drop handler.
        /// </summary>
        private readonly TelematicsDataGridDragDropHandler dataGridDragDropHandler;

        /// <summary>
        /// The root units tree.
        /// </summary>
        private readonly NodeViewModel rootUnitsTree;

        /// <summary>
        /// The selected designs.
        /// </summary>
        private readonly BindableCollection<Design> selectedDesigns;

        /// <summary>
        /// The selected nodes.
        /// </summary>
        private readonly ObservableCollection<NodeViewModel> selectedNodes;

        /// <summary>
        /// The tree context menu items.
        /// </summary>
        private readonly List<NodeViewModel<ContextMenuItemViewModel>> treeContextMenuItems;

        /// <summary>
        /// The tree drag drop handler.
        /// </summary>
        private readonly TelematicsDataTreeDragDropHandler treeDragDropHandler;

        /// <summary>
        /// The un assign command.
        /// </summary>
        private readonly DelegateCommand unAssignCommand;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="TelematicsDataTabViewModel"/> class.
        /// </summary>
        public TelematicsDataTabViewModel(
            IDocumentContext documentContext,
            ITelematicsService telematicsService,
            TelematicsProgressViewModel progressViewModel)
            : base(documentContext, telematicsService, progressViewModel)
        {
            // The base constructor receives these arguments before these checks run.
            if (documentContext is null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (telematicsService is null)
            {
                throw new ArgumentNullException(nameof(telematicsService));
            }

            if (progressViewModel is null)
            {
                throw new ArgumentNullException(nameof(progressViewModel));
            }

            this.designs = new BindableCollection();
            this.rootUnitsTree = new NodeViewModel<BaseViewModel>(new BaseViewModel(nameof(this.RootUnitsTree)));
            this.selectedDesigns = new BindableCollection();

            this.assignCommand = new DelegateCommand(this.AssignSelection, this.CanAssignSelection);
            this.clearSelectionCommand = new DelegateCommand(this.ClearSelection);
            this.contextMenuItems = new List<NodeViewModel<ContextMenuItemViewModel>>();
            this.dataGridDragDropHandler = new TelematicsDataGridDragDropHandler(this);
            this.deleteSelectedDesignsCommand = new DelegateCommand(this.DeleteSelectedDesigns, this.CanDeleteDesigns);
            this.downloadSelectedDesignsCommand = new DelegateCommand(this.DownloadSelectedDesigns, this.CanDownloadDesigns);
            this.selectedNodes = new ObservableCollection<NodeViewModel>();
            this.treeContextMenuItems = new List<NodeViewModel<ContextMenuItemViewModel>>();
            this.treeDragDropHandler = new TelematicsDataTreeDragDropHandler(this);
            this.unAssignCommand = new DelegateCommand(this.UnAssign, this.CanUnAssign);

            // This must run after the commands are created, because the menu items capture those
            // command instances.
            this.CreateContextMenuItems();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets the assign command.
        /// </summary>
        /// <value>The assign command.</value>
        public DelegateCommand AssignCommand => this.assignCommand;

        /// <summary>
        /// Gets the clear selection command.
        /// </summary>
        /// <value>The clear selection command.</value>
        public ICommand ClearSelectionCommand => this.clearSelectionCommand;

        /// <summary>
        /// Gets the context menu items.
        /// </summary>
        /// <value>The context menu items.</value>
        public List<NodeViewModel<ContextMenuItemViewModel>> ContextMenuItems => this.contextMenuItems;

        /// <summary>
        /// Gets the delete selected designs command.
        /// </summary>
        /// <value>The delete selected designs command.</value>
        public ICommand DeleteSelectedDesignsCommand => this.deleteSelectedDesignsCommand;

        /// <summary>
        /// Gets the designs.
        /// </summary>
        /// <value>The designs.</value>
        public BindableCollection Designs => this.designs;

        /// <summary>
        /// Gets the download selected designs command.
        /// </summary>
        /// <value>The download selected designs command.</value>
        public ICommand DownloadSelectedDesignsCommand => this.downloadSelectedDesignsCommand;

        /// <summary>
        /// Gets the grid drag drop handler.
        /// </summary>
        /// <value>The grid drag drop handler.</value>
        public TelematicsDataGridDragDropHandler GridDragDropHandler => this.dataGridDragDropHandler;

        /// <summary>
        /// Gets the root units tree.
        /// </summary>
        /// <value>The root units tree.</value>
        public NodeViewModel RootUnitsTree => this.rootUnitsTree;

        /// <summary>
        /// Gets the selected designs.
        /// </summary>
        /// <value>The selected designs.</value>
        public BindableCollection SelectedDesigns => this.selectedDesigns;

        /// <summary>
        /// Gets the selected nodes.
        /// </summary>
        /// <value>The selected nodes.</value>
        public ObservableCollection<NodeViewModel> SelectedNodes => this.selectedNodes;

        /// <summary>
        /// Gets the tree context menu items.
        /// </summary>
        /// <value>The tree context menu items.</value>
        public List<NodeViewModel<ContextMenuItemViewModel>> TreeContextMenuItems => this.treeContextMenuItems;

        /// <summary>
        /// Gets the tree drag drop handler.
        /// </summary>
        /// <value>The tree drag drop handler.</value>
        public TelematicsDataTreeDragDropHandler TreeDragDropHandler => this.treeDragDropHandler;

        /// <summary>
        /// Gets the un assign command.
        /// </summary>
        /// <value>The un assign command.</value>
        public DelegateCommand UnAssignCommand => this.unAssignCommand;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Assigns the asynchronous.
        /// </summary>
        /// <param name="selectedUnits">The selected units.</param>
        /// <returns>A Task.</returns>
        public async Task Assign(IEnumerable<Unit> selectedUnits)
        {
            try
            {
                this.ProgressViewModel.IsBusy = true;
                this.ProgressViewModel.BusyContent = Properties.Resources.Telematics_Loading;

#if OTHER_DOMAIN_VERSION
                List<Equipment> selectedEquipment = selectedUnits
                    .SelectMany(x => x.Equipment)
                    .ToList();
#endif

                // Designs are updated one at a time, in order. If one update throws, the earlier
                // ones stay saved on the service, and the reload and tree refresh below are
                // skipped.
                foreach (Design design in this.SelectedDesigns)
                {
                    this.ProgressViewModel.BusyContent = string.Format(Properties.Resources.Telematics_Assigning, design.Name);

                    // Only equipment ids not already in the design's permissions are added, so
                    // assigning again does not create duplicates. Equipment that appears under two
                    // selected units is not filtered out here, though.
#if OTHER_DOMAIN_VERSION
                    var permissions = selectedEquipment.WhereNot(equipment =>
                        design.Permissions.Contains(equipment.Id));
#endif

#if OTHER_DOMAIN_VERSION
                    design.Permissions.AddRange(permissions.Select(x => x.Id));
#endif

                    Task task = this.TelematicsService.UpdateDesignAsync(design, CancellationToken.None);
                    await task;
                }

                // The designs are reloaded from the service before the tree is rebuilt, so the
                // unit children reflect what the service actually stored.
                await this.LoadDesignsAsync();

                // Update the UI
                this.UpdateUnitNodes();
            }
            catch (TelematicsException ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Properties.Resources.Telematics_Error_Unexpected);
            }
            finally
            {
                this.ProgressViewModel.BusyContent = string.Empty;
                this.ProgressViewModel.IsBusy = false;
            }
        }

        /// <summary>
        /// Assigns the selected designs to the selected units.
        /// </summary>
        /// <param name="obj">The object.</param>
        public async void AssignSelection(object obj)
        {
            // Selecting a folder node expands to every unit beneath it. Distinct removes the
            // duplicates that appear when a folder and one of its units are both selected.
            await this.Assign(
                this.SelectedNodes
                    .SelectMany(x => x.SelfAndDescendants())
                    .Distinct()
                    .OfType<NodeViewModel<BaseViewModel<Unit>>>()
                    .Select(x => x.Value.Value));
        }

        /// <summary>
        /// Determines whether this instance can assign the specified selected units.
        /// </summary>
        /// <param name="selectedUnits">The selected units.</param>
        /// <returns>
        /// <c>true</c> if this instance can assign the specified selected units;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool CanAssign(IEnumerable<Unit> selectedUnits)
        {
            // This is false when no designs are selected, or when none of the selected units has
            // any equipment.
#if OTHER_DOMAIN_VERSION
            return this.SelectedDesigns.Any() &&
                selectedUnits.SelectMany(x => x.Equipment).Any();
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        /// <summary>
        /// Called when [load data async].
        /// </summary>
        /// <returns>A Task.</returns>
        public override async Task LoadDataAsync()
        {
            // Designs are loaded first because CreateUnitNode builds each unit's children from the
            // Designs list.
            await this.LoadDesignsAsync();
            await this.LoadUnitsAsync();
        }

        /// <summary>
        /// Uns the assign asynchronous.
        /// </summary>
        /// <param name="obj">The object.</param>
        public async void UnAssign(object obj)
        {
            try
            {
                this.ProgressViewModel.IsBusy = true;
                this.ProgressViewModel.BusyContent = Properties.Resources.Telematics_Loading;

                var designs = this.SelectedNodes.OfType<NodeViewModel<BaseViewModel<Design>>>().ToList();

                // Get the units to unassign the designs from
#if OTHER_DOMAIN_VERSION
                var selectedEquipment = designs
                    .Select(x => x.Parent)
                    .OfType<NodeViewModel<BaseViewModel<Unit>>>()
                    .SelectMany(x => x.Value.Value.Equipment)
                    .Distinct()
                    .ToList();
#endif

                // The same design may be selected under several units. Distinct ensures each
                // design is updated only once.
                foreach (var design in designs.Distinct().Select(x => x.Value.Value))
                {
                    this.ProgressViewModel.BusyContent = string.Format(Properties.Resources.Telematics_UnAssigning, design.Name);

                    // Every permission matching the collected equipment is removed. Permissions
                    // for other units are left unchanged.
#if OTHER_DOMAIN_VERSION
                    design.Permissions.RemoveWhere(permission => selectedEquipment.Any(x => x.Id == permission));
#endif

                    Task task = this.TelematicsService.UpdateDesignAsync(design, CancellationToken.None);
                    await task;
                }

                // The selection is cleared before the reload because the selected design nodes are
                // about to be replaced.
                this.SelectedNodes.Clear();

                await this.LoadDesignsAsync();

                // Update the UI
                this.UpdateUnitNodes();
            }
            catch (TelematicsException ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Properties.Resources.Telematics_Error_Unexpected);
            }
            finally
            {
                // Unlike Assign, BusyContent is not reset here; only IsBusy is cleared.
                this.ProgressViewModel.IsBusy = false;
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Called when [deactivate].
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        protected override void OnDeactivate(bool close)
        {
            // Both Clear flags follow close, so a plain deactivation clears the tree with both set
            // to false, while closing passes true for both.
            this.RootUnitsTree.Children.Clear(close, close);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Determines whether this instance can assign selection.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>
        /// <c>true</c> if this instance can assign selection; otherwise, <c>false</c>.
        /// </returns>
        private bool CanAssignSelection(object arg)
        {
            // This uses the same unit expansion as AssignSelection, so the command is enabled
            // exactly when Assign would have equipment to add.
            return this.CanAssign(
                this.SelectedNodes
                    .SelectMany(x => x.SelfAndDescendants())
                    .Distinct()
                    .OfType<NodeViewModel<BaseViewModel<Unit>>>()
                    .Select(x => x.Value.Value));
        }

        /// <summary>
        /// Determines whether this instance can delete designs.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>
        /// <c>true</c> if this instance can delete designs; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDeleteDesigns(object arg)
        {
            // This is enabled only while the tab is active and at least one design is selected.
            return this.IsActive && this.SelectedDesigns.Any();
        }

        /// <summary>
        /// Determines whether this instance can download designs.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>
        /// <c>true</c> if this instance can download designs; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDownloadDesigns(object arg)
        {
            return this.IsActive && this.SelectedDesigns.Any();
        }

        /// <summary>
        /// Determines whether this instance can un assign.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>
        /// <c>true</c> if this instance can un assign; otherwise, <c>false</c>.
        /// </returns>
        private bool CanUnAssign(object arg)
        {
            // Only design nodes in the tree can be unassigned; selecting unit or folder nodes does
            // not enable this.
            return this.SelectedNodes.OfType<NodeViewModel<BaseViewModel<Design>>>().Any();
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void ClearSelection(object obj)
        {
            this.SelectedNodes.Clear();
            this.SelectedDesigns.Clear();
        }

        /// <summary>
        /// Creates the context menu items.
        /// </summary>
        private void CreateContextMenuItems()
        {
            this.ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.Telematics_Assign,
                    "pack://application:,,,/Alrinor.Sprout.Windows.Components.Tools;component/Images/Telematics/TelematicsAssign.png",
                    "Assign",
                    this.AssignCommand)));

            this.ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.Telematics_Delete,
                    "pack://application:,,,/Alrinor.Sprout.Windows.Components.Tools;component/Images/Telematics/TelematicsDelete.png",
                    "Delete",
                    this.DeleteSelectedDesignsCommand)));

            this.ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.Telematics_Download,
                    "pack://application:,,,/Alrinor.Sprout.Windows.Components.Tools;component/Images/Telematics/TelematicsDownload.png",
                    "Download",
                    this.DownloadSelectedDesignsCommand)));

            // Unlike the items above, the icon path and the name are passed in swapped positions
            // here.
            this.TreeContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Properties.Resources.Telematics_UnAssign,
                    "UnAssign",
                    "pack://application:,,,/Alrinor.Sprout.Windows.Components.Tools;component/Images/Telematics/TelematicsUnassign.png",
                    this.UnAssignCommand)));
        }

        /// <summary>
        /// Creates the unit node.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>A NodeViewModel.</returns>
        private NodeViewModel<BaseViewModel<Unit>> CreateUnitNode(Unit unit)
        {
            var node = new NodeViewModel<BaseViewModel<Unit>>(new BaseViewModel<Unit>(unit, unit.Name, unit.Name, string.Empty));
            node.Children.AddRange(this.GetUnitChildren(unit));
            return node;
        }

        /// <summary>
        /// Deletes the selected designs.
        /// </summary>
        /// <param name="obj">The object.</param>
        private async void DeleteSelectedDesigns(object obj)
        {
            string text = string.Concat(
                Properties.Resources.This_action_cannot_be_undone,
                Environment.NewLine,
                Environment.NewLine,
                Properties.Resources.Press_OK_to_continue);

            // Nothing is sent to the service unless the user confirms with OK.
#if OTHER_DOMAIN_VERSION
            var result = global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowWarning(
                Application.Current.MainWindow,
                Properties.Resources.Telematics_DeleteDesignQuestion,
                text);
#endif

#if OTHER_DOMAIN_VERSION
            if (result != TaskDialog.TaskDialogResult.Ok)
            {
                return;
            }
#endif

            try
            {
                this.ProgressViewModel.IsBusy = true;

                // Deletes run one by one. If one fails, the designs already deleted stay deleted,
                // and the list is not reloaded.
                foreach (var design in this.SelectedDesigns)
                {
                    this.ProgressViewModel.BusyContent = string.Format(
                        Properties.Resources.Telematics_DeletingDesign,
                        design.Name);

                    await this.TelematicsService.DeleteDesignAsync(this.SelectedProject.Id, design.Id, CancellationToken.None);
                }

                this.ProgressViewModel.BusyContent = Properties.Resources.Telematics_Loading;

                await this.LoadDesignsAsync();
            }
            catch (TelematicsException ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Properties.Resources.Telematics_Error_Unexpected);
            }
            finally
            {
                this.ProgressViewModel.IsBusy = false;
            }
        }

        /// <summary>
        /// Downloads the designs asynchronous.
        /// </summary>
        /// <param name="obj">The object.</param>
        private async void DownloadSelectedDesigns(object obj)
        {
            try
            {
                this.ProgressViewModel.IsBusy = true;

                foreach (var design in this.SelectedDesigns)
                {
                    string path = Path.Combine(
                        Path.GetDirectoryName(this.DocumentContext.Catalog.Storage.LocalDatabasePath()),
                        "Telematics");

                    string designsPath;

                    // If a "Telematics" folder sits next to the local database, files go into its
                    // "Designs" subfolder. Otherwise they go under the user's documents root in
                    // "Telematics\Projects". The path does not depend on the design, so every
                    // iteration computes the same folder.
                    if (Directory.Exists(path))
                    {
                        designsPath = Path.Combine(path, "Designs");
                    }
                    else
                    {
                        designsPath = Path.Combine(
                            Product.Folders.UserDocumentAlrinorRootPath,
                            "Telematics",
                            "Projects");
                    }

                    // CreateDirectory does nothing when the folder already exists. It must run
                    // before the file check and the download so the target folder is present.
                    Directory.CreateDirectory(designsPath);

                    // Path.Combine returns the second argument unchanged when it is rooted, so a
                    // rooted design name would ignore designsPath entirely. That is why the
                    // containment check below runs on the combined result.
                    string filePath = Path.Combine(designsPath, design.Name);

                    // The design name comes from the service and is joined onto the folder as-is.
                    // A name containing ".." segments or a rooted path would resolve outside the
                    // designs folder. Such a name throws, and the outer catch reports it as an
                    // unexpected error, which ends the whole batch.
                    if (!IsInsideFolder(designsPath, filePath))
                    {
                        throw new InvalidOperationException(string.Format(
                            CultureInfo.InvariantCulture,
                            "The design name '{0}' does not denote a file in '{1}'.",
                            design.Name,
                            designsPath));
                    }

                    // An existing file is only overwritten after the user confirms with OK.
                    if (File.Exists(filePath))
                    {
                        string message = string.Format(
                            CultureInfo.CurrentCulture,
                            Properties.Resources.Telematics_DesignAlreadyExists,
                            design.Name,
                            designsPath);

                        string text = string.Concat(
                            Properties.Resources.This_action_cannot_be_undone,
                            Environment.NewLine,
                            Environment.NewLine,
                            Properties.Resources.Press_OK_to_continue);

#if OTHER_DOMAIN_VERSION
                        var result = global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowWarning(
                            Application.Current.MainWindow,
                            message,
                            text);
#endif

                        // Cancelling the overwrite prompt returns from the whole method, so later
                        // selected designs are not downloaded either. Designs already downloaded
                        // in this run stay on disk. The finally block still clears the busy flag.
#if OTHER_DOMAIN_VERSION
                        if (result != TaskDialog.TaskDialogResult.Ok)
                        {
                            return;
                        }
#endif
                    }

                    this.ProgressViewModel.BusyContent = string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.Telematics_DownloadingDesign,
                        design.Name);

                    await this.TelematicsService.DownloadDesignAsync(
                        this.SelectedProject.Id,
                        design,
                        filePath,
                        CancellationToken.None);
                }
            }
            catch (TelematicsException ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                global::Alrinor.Sprout.Windows.UserControls.TaskDialog.TaskDialog.ShowError(Properties.Resources.Telematics_Error_Unexpected);
            }
            finally
            {
                this.ProgressViewModel.IsBusy = false;
            }
        }

        /// <summary>
        /// Determines whether the file path lies inside the folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns><c>true</c> if the file path lies inside the folder; otherwise, <c>false</c>.</returns>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            // Normalizes the folder and appends exactly one separator, so a sibling that shares a
            // prefix does not pass. For example, with folder "C:\Data\Designs", the root becomes
            // "C:\Data\Designs\", and "C:\Data\DesignsOld\x" is rejected. The comparison ignores
            // case because Windows paths are case-insensitive.
            string root = Path.GetFullPath(folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the unit children.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>An IEnumerable.</returns>
        private IEnumerable<NodeViewModel<BaseViewModel<Design>>> GetUnitChildren(Unit unit)
        {
            // This lists every loaded design whose permissions include the id of any of the unit's
            // equipment. A unit with no equipment gets no children.
#if OTHER_DOMAIN_VERSION
            return this.Designs?
                .Where(x => x.Permissions.Any(permission => unit.Equipment.Select(equipment => equipment.Id).Contains(permission)))
                .Select(design => new NodeViewModel<BaseViewModel<Design>>(
                    new BaseViewModel<Design>(design, design.Name, design.Name, string.Empty)));
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        /// <summary>
        /// Loads the designs asynchronous.
        /// </summary>
        /// <returns>A Task.</returns>
        private async Task LoadDesignsAsync()
        {
            // Only the ids of the selected designs are kept. The reload creates new Design
            // instances, so the selection is rebuilt by id afterwards. A design that no longer
            // exists on the service drops out of the selection.
            var selectedDesigns = this.SelectedDesigns.Select(x => x.Id).ToList();

            // Clearing happens before the project check, so with no project selected the list is
            // left empty rather than stale. The early return still disposes the appender and then
            // skips rebuilding the selection.
            using (var designsAppender = new BindableCollectionAppender<Design>(this.Designs))
            {
                designsAppender.Clear();

                Guid projectId = this.SelectedProject?.Id ?? Guid.Empty;

                if (projectId == Guid.Empty)
                {
                    return;
                }

#if OTHER_DOMAIN_VERSION
                var result = await this.TelematicsService.GetDataListAsync(
                    projectId,
                    ObjectType.Design,
                    CancellationToken.None);
#endif

#if OTHER_DOMAIN_VERSION
                designsAppender.AddRange(result);
#endif
            }

            // The selection is refilled from the freshly loaded list, which keeps SelectedDesigns
            // a subset of Designs.
            using (var selectedDesignsAppender = new BindableCollectionAppender<Design>(this.SelectedDesigns))
            {
                selectedDesignsAppender.Clear();
                selectedDesignsAppender.AddRange(this.Designs.Where(x => selectedDesigns.Contains(x.Id)));
            }
        }

        /// <summary>
        /// Loads the units asynchronous.
        /// </summary>
        private async Task LoadUnitsAsync()
        {
            // The old unit nodes are cleared before the project check, so the tree ends up empty
            // when no project is selected.
            this.RootUnitsTree.Children.Clear(true, false);

            Guid projectId = this.SelectedProject?.Id ?? Guid.Empty;

            if (projectId == Guid.Empty)
            {
                return;
            }

            IList<Unit> result = await this.TelematicsService.GetUnitListAsync(projectId, CancellationToken.None);

            // Units are grouped into folder nodes by display type, with the folders sorted by that
            // key.
#if OTHER_DOMAIN_VERSION
            var groups = result.GroupBy(x => x.DisplayType).OrderBy(x => x.Key);
#endif

#if OTHER_DOMAIN_VERSION
            foreach (var group in groups)
            {
                var folderNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(group.Key));
                folderNode.Children.AddRange(group.Select(this.CreateUnitNode));

                this.RootUnitsTree.Children.Add(folderNode);
            }
#endif
        }

        /// <summary>
        /// Updates the unit nodes.
        /// </summary>
        private void UpdateUnitNodes()
        {
            // The nodes children must be updated to reflect the current assigned designs
            foreach (NodeViewModel<BaseViewModel<Unit>> node in this.RootUnitsTree
                .SelfAndDescendants()
                .OfType<NodeViewModel<BaseViewModel<Unit>>>())
            {
                // Only the design children of each unit node are rebuilt. The folder and unit
                // nodes themselves stay in place, which avoids rebuilding the whole tree.
                node.Children.Clear(true, false);
                node.Children.AddRange(this.GetUnitChildren(node.Value.Value));
            }
        }

        #endregion Private Methods
    }
}
