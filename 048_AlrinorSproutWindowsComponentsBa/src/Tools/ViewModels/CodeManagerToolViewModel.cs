namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Windows.Components.Tools.CodeManager;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Utility;
    using NLog;
    using Alrinor.Sprout.Windows.Components.Backstage.Tools.Views;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Interactivity;

    /// <summary>
    /// Provides the view model for the <see cref="CodeManagerToolView"/>.
    /// </summary>
    public sealed class CodeManagerToolViewModel : ToolsItem, 
                                                   IHandle<GlobalCatalogChangedEventArgs>,
                                                   Contracts.IGlobalCodeTableRegister
    {
        #region Static Fields

        /// <summary>
        /// Lazy, so the service lookup waits until the document context is first needed rather than
        /// running when the type loads.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// This is the single instance: the constructor is private, and it runs only on the first
        /// read of Instance.
        /// </summary>
        private static readonly Lazy<CodeManagerToolViewModel> InstanceField = new Lazy<CodeManagerToolViewModel>(() => new CodeManagerToolViewModel());

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        /// Resolved on first use, and throws ActiveSessionRequiredException if no session is active
        /// at that moment rather than at construction.
        /// </summary>
        private readonly Lazy<GlobalPerspective> codeTablePerspective = new Lazy<GlobalPerspective>(() => (SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException())[GlobalCatalogId.CodeTables]);

        /// <summary>
        /// Lazy because loading the list also subscribes this instance to catalog messages; see
        /// LoadCodeTables.
        /// </summary>
        private readonly Lazy<BindableCollection<CodeTableInfoViewModel>> codeTables;

        private readonly BindableCollection<CodeTableInfoViewModel> selectedCodeTables = new BindableCollection<CodeTableInfoViewModel>();

        private ICommand deleteCommand;

        private IDocumentContext documentContext;

        private CodeTableInfoViewModel editingCodeTableInfoViewModel;

        private bool isCreatingNew;

        private string lastNewCodeTableName;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeManagerToolViewModel"/> class.
        /// </summary>
        private CodeManagerToolViewModel()
        {
            // LoadCodeTables runs on the first read of CodeTables, so catalog change messages are
            // only received after the list has been requested once.
            this.codeTables = new Lazy<BindableCollection<CodeTableInfoViewModel>>(this.LoadCodeTables);
            // Every change in the selection re-raises the Can* properties that depend on it.
            this.SelectedCodeTables.CollectionChanged += OnSelectedCodeTablesCollectionChanged;
            // Registers this instance as the export, so anyone resolving IGlobalCodeTableRegister
            // gets this same object.
            ServiceProvider.Current.RegisterExport<Contracts.IGlobalCodeTableRegister>(this);
            this.DisplayImageKey = "Backstage.Tools.CodeTables.16.png";
            this.DisplayName = Resources.CodeManagerToolViewModel_CodeTableManager;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the instance of the view model.
        /// </summary>
        public static CodeManagerToolViewModel Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Gets a value indicating whether the cancel action can be executed.
        /// </summary>
        /// <value>Always true.</value>
        public bool CanCancel
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether selected code tables can be deleted.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                // no code table has been selected.
                if (this.SelectedCodeTable == null)
                {
                    return false;
                }

                // cannot delete a code table while a code table is editing.
                if (this.editingCodeTableInfoViewModel != null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the selected code table can be exported.
        /// </summary>
        public bool CanExport
        {
            get
            {
                // no code table has been selected.
                if (this.SelectedCodeTable == null)
                {
                    return false;
                }

                // cannot export a code table while a code table is editing.
                if (this.editingCodeTableInfoViewModel != null)
                {
                    return false;
                }

                // a task is execution now.
                if (BusyManager.Instance.IsBusy)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether codes can be imported.
        /// </summary>
        public bool CanImport
        {
            get
            {
                // cannot import a code table while a code table is editing.
                if (this.editingCodeTableInfoViewModel != null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether new code table can be added.
        /// </summary>
        public bool CanNew
        {
            get
            {
                // cannot create a new code table while a code table is editing.
                if (this.editingCodeTableInfoViewModel != null)
                {
                    return false;
                }

                // cannot create a new code table while creating a new code table.
                if (this.isCreatingNew)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets the collection of names of code tables.
        /// </summary>
        public IEnumerable<string> CodeTableNames
        {
            get
            {
                return CodeTables.Select(ct => ct.Name);
            }
        }

        /// <summary>
        /// Gets the collection of information of code tables.
        /// </summary>
        public IEnumerable<CodeTableInfoViewModel> CodeTables
        {
            get { return this.codeTables.Value; }
        }

        /// <summary>
        /// Gets the command to delete a code table.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                // Created once and reused; CanExecute reads CanDelete on each query, so it follows
                // selection and editing state.
                return this.deleteCommand ?? (this.deleteCommand = new DelegateCommand(obj => this.Delete(true), obj => this.CanDelete));
            }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                // Resolved once and cached for later calls.
                return this.documentContext ?? (this.documentContext = (IDocumentContext)DocumentContextManager.Value.GetGlobalDocumentContext(GlobalCatalogId.CodeTables));
            }
        }

        /// <summary>
        /// Gets the list of information of selected code tables.
        /// </summary>
        public BindableCollection<CodeTableInfoViewModel> SelectedCodeTables
        {
            get { return this.selectedCodeTables; }
        }

        #endregion

        #region Properties

        private GlobalPerspective CodeTablePerspective
        {
            get { return this.codeTablePerspective.Value; }
        }

        private bool HasSelectedCodeTables
        {
            get { return SelectedCodeTables.Any(); }
        }

        private CodeTableInfoViewModel SelectedCodeTable
        {
            get { return this.SelectedCodeTables.FirstOrDefault(); }
            // Keeps at most one selected item: the selection is cleared, then the value is added
            // if it is not null.
            set
            {
                // to avoid multiple selected-changed events.
                this.SelectedCodeTables.IsNotifying = false;

                // remove all selected objects.
                if (this.SelectedCodeTables.Count > 0)
                {
                    this.SelectedCodeTables.Clear();
                }

                // the view model can be nothing.
                if (value != null)
                {
                    this.SelectedCodeTables.Add(value);
                }

                this.SelectedCodeTables.IsNotifying = true;

                // refresh the status bar text.
                this.SelectedCodeTables.Refresh();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Deletes the selected code tables.
        /// </summary>
        public void Delete()
        {
            this.Delete(true);
        }

        /// <summary>
        /// Deletes the selected code tables.
        /// </summary>
        /// <param name="askForSure">A value indicating whether asks the user to confirm this action.</param>
        public void Delete(bool askForSure)
        {
            // there is no selected code table.
            if (!this.HasSelectedCodeTables)
            {
                return;
            }

            string message;

            if (askForSure)
            {
                // delete one code table.
                if (this.SelectedCodeTables.Count == 1)
                {
                    message = string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.CodeManagerToolViewModel_Delete_Are_you_sure_you_want_to_delete_the_code_table,
                        this.SelectedCodeTables.Single().Name);
                }
                else
                {
                    message =
                        string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.CodeManagerToolViewModel_Delete_Are_you_sure_you_want_to_delete__0__code_tables,
                        this.SelectedCodeTables.Count);
                }
            }
            else
            {
                message = null;
            }

            // confirm this action.
            if (askForSure &&
                TaskDialog.ShowWarning(
                    Application.Current.MainWindow,
                    message,
                    Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + Resources.Press_OK_to_continue,
                    null,
                    null) != TaskDialogResult.Ok)
            {
                return;
            }

            // remove the code table from database.
            this.CodeTablePerspective.Catalog.History.Do(
                Operation.Factory.NewCompositeOperation(
                this.SelectedCodeTables.Select(codeTableViewModel => Operation.Factory.NewDeleteOperation(codeTableViewModel.CodeTable))));

            // remove the code table from the collection.
            this.codeTables.Value.RemoveRange(this.SelectedCodeTables);
        }

        /// <summary>
        /// Exports the selected code table.
        /// </summary>
        public void Export()
        {
            try
            {
                var codeTable = SelectedCodeTable.CodeTable;
                // A missing or transient table is not exported.
                if (codeTable == null || codeTable.IsTransient())
                {
                    return;
                }

                // to clone a copy for exporting.
                codeTable = codeTable.CloneIfReadOnly();

                // to start to export.
                new CodeManagerViewModel(codeTable, this.DocumentContext)
                    .ExportCodeTableFile();
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message.
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Invoked when the global catalog is changed.
        /// </summary>
        /// <param name="message">The message to handle.</param>
        public void Handle(GlobalCatalogChangedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // Messages for other catalogs are ignored.
            if (message.GlobalCatalogId != GlobalCatalogId.CodeTables)
            {
                return;
            }

            // nothing of the code tables has been changed.
            if (!message.AnyChangesOfType<CodeTable>())
            {
                return;
            }

            // when a code map has been added.
            if (message.AnyNewEntityOfType<CodeTable>())
            {
                // The changes are applied on the UI thread through a queued call, so they run
                // after Handle has returned.
                Execute.BeginOnUIThread(() =>
                {
                    foreach (var ct in message.NewEntities.OfType<CodeTable>())
                    {
                        var viewModel = this.CreateCodeTableInfoViewModel(ct, this.codeTables.Value);
                        // Only the row whose name matches the one CreateNewCodeTable just
                        // generated opens in inline edit on load.
                        viewModel.StartEditOnFirstColumnOnLoad = ct.Name == this.lastNewCodeTableName;
                        this.codeTables.Value.Add(viewModel);
                    }
                });
            }

            // when a code map has been changed.
            if (message.AnyModifiedEntityOfType<CodeTable>())
            {
                Execute.BeginOnUIThread(() =>
                {
                    foreach (var ct in message.ModifiedEntitiesOfType<CodeTable>())
                    {
                        // Matched by identity id, because the modified entity is not the same
                        // object the view model holds.
                        var viewModel = this.codeTables.Value.FirstOrDefault(ctvm => ctvm.CodeTable.IsIdentical(ct.Id()));
                        if (viewModel != null)
                        {
                            viewModel.UpdateCodeTable(ct);
                        }
                    }
                });
            }

            // when a code map has been removed.
            if (message.AnyRemovedEntityOfType<CodeTable>())
            {
                Execute.BeginOnUIThread(() =>
                {
                    foreach (var ct in message.RemovedEntitiesOfType<CodeTable>())
                    {
                        var viewModel = this.codeTables.Value.FirstOrDefault(s => s.CodeTable.IsIdentical(ct.Id()));
                        if (viewModel != null)
                        {
                            // The handlers are detached before removal so a removed row can no
                            // longer change the editing or Can* state.
                            this.UnregisterEvents(viewModel);
                            this.codeTables.Value.Remove(viewModel);
                        }
                    }
                });
            }

            // Raises change notification for all properties; it runs before the queued UI updates
            // above.
            this.Refresh();
        }

        /// <summary>
        /// Imports the code table.
        /// </summary>
        public void Import()
        {
            try
            {
                // opens the open file dialog to select code to import.
                var openFileLocationPicker = new OpenFileLocationPicker();
                // The tree filter and the extension filter below both restrict what files can be
                // picked.
                openFileLocationPicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer("*.txpt");
                openFileLocationPicker.ActionButtonText = Resources.CodeManagerToolView_Import;
                openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(
                    string.Format(CultureInfo.InvariantCulture, "{0} (*{1})", InfinityCodeTableFile.Default.DisplayName, InfinityCodeTableFile.Default.Extension), new string[]
                    {
                        "*" + InfinityCodeTableFile.Default.Extension,
                    }));

                FeedbackProvider.AttachFeedback(openFileLocationPicker);
                // ShowDialog returns a nullable bool; only true continues, and false or null end
                // the import.
                if (openFileLocationPicker.ShowDialog(Application.Current.MainWindow) != true)
                {
                    return;
                }

                string fileName;
                fileName = openFileLocationPicker.SelectedFile;

                ICodeTable ct;
                // A path that no longer exists ends the import without a message.
                if (!File.Exists(fileName))
                {
                    return;
                }

                // load a code table from file.
                ct = InfinityCodeTableFile.Default.Load(fileName);

                // avoid duplicate names.
                var ctList = this.CodeTables.Select(m => m.Name).ToHashSet();
                string baseName;

                baseName = ct.Name;
                // Appends a number when the name is already taken and keeps the result within 16
                // characters, for example a second imported "Roads" becomes a numbered variant.
                ct.Name = NumberedNameBuilder.AppendNumberIfNameExitsAndCheckLength(baseName, ctList, 16);

                // The table, its layers and its blocks are all made transient so the create
                // operation treats them as new entities.
                ct.MakeTransient();
                ct.Layers.ForEach(layer => layer.MakeTransient());
                ct.Blocks.ForEach(block => block.MakeTransient());

                // reset the attributes whose choice list is empty.
                foreach (var attribute in ct.CodeGroups.SelectMany(cg => cg.Codes).SelectMany(c => c.Attributes))
                {
                    // Only identifier attributes are checked; others keep their choice lists as
                    // they are.
                    if (attribute.ValueRegion != CodeAttributeRegion.Identifier)
                    {
                        continue;
                    }

                    // An identifier attribute with a null or empty choice list is switched to a
                    // field code with no choice list.
                    if ((attribute.Choicelist == null) ||
                        !attribute.Choicelist.Any())
                    {
                        attribute.Choicelist = null;
                        attribute.ValueRegion = CodeAttributeRegion.FieldCode;
                    }
                }

                // avoid duplicate layer names.
                DomainObject.FixDuplicates<ILayer>(ct, new GenericComparer<ILayer>(l => l.Name));

                this.CodeTablePerspective.Catalog.History.Do(Operation.Factory.NewCreateOperation(ct.Entity()));
            }
            catch (Exception ex)
            {
                // Any failure during the import is logged and not rethrown.
                Logger.Error(ex, Resources.Error_Register_code_table_failed);
            }
        }

        /// <summary>
        /// Creates a new code table.
        /// </summary>
        public void New()
        {
            this.CreateNewCodeTable();
        }

        /// <summary>
        /// Invoked when the code map manager has clicked.
        /// </summary>
        /// <param name="o">The object that has been clicked. When the user clicks on the blank area of list box, this argument will be null.</param>
        public void OpenCodeTableManager(object o)
        {
            var viewModel = o as CodeTableInfoViewModel;

            // Null when the blank area of the list is clicked, or when the item has no table.
            if (viewModel?.CodeTable == null)
            {
                return;
            }

            // Transient tables are not opened in the editor.
            if (viewModel.CodeTable.IsTransient())
            {
                return;
            }

            // finish the pending edit first.
            if (viewModel.IsEditing)
            {
                ((CodeManagerToolView)this.GetView()).EndEdit();
                viewModel.Commit();
            }

            this.LoadCurrentCodeTable(viewModel);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Busy changes are only followed while the screen is active; the handler is removed
            // again on deactivation.
            BusyManager.Instance.PropertyChanged += this.BusyManagerPropertyChanged;
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">A value indicating whether the item will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            BusyManager.Instance.PropertyChanged -= this.BusyManagerPropertyChanged;
            base.OnDeactivate(close);
        }

        private void BusyManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsBusy affects CanExport, so other busy-manager properties are ignored.
            if (string.Equals(e.PropertyName, nameof(BusyManager.IsBusy)))
            {
                this.NotifyOfPropertyChange(nameof(this.CanExport));
            }
        }

        private CodeTableInfoViewModel CreateCodeTableInfoViewModel(CodeTable ct, BindableCollection<CodeTableInfoViewModel> res)
        {
            // The shared collection is passed to each row view model along with the table.
            var viewModel = new CodeTableInfoViewModel(ct, res);
            this.RegisterEvents(viewModel);
            return viewModel;
        }

        private void CreateNewCodeTable()
        {
            CodeTable codeTable;

            // Blocks CanNew until the create operation reports back.
            this.isCreatingNew = true;

            // track the code table's name.
            var existingNames = this.GetExistingNames();
            // Picks the default new-table name, numbered when that name already exists, and keeps
            // it so the arriving entity can be recognised in Handle.
            this.lastNewCodeTableName = NumberedNameBuilder.AppendNumberIfNameExits(Resources.CodeManagerToolViewModel_NewTable, existingNames);

            codeTable = new CodeTable();
            codeTable.Name = this.lastNewCodeTableName;
            codeTable.Created = DateTime.Now;

            // The callback clears the flag and re-raises CanNew; the notification is asynchronous,
            // so CanNew stays false until it arrives.
            this.CodeTablePerspective.Catalog.History.Do(Operation.Factory.NewCreateOperation(codeTable), _ =>
            {
                this.isCreatingNew = false;
                this.NotifyOfPropertyChange(nameof(this.CanNew));
            }, OperationNotificationOptions.Asynchronous);
        }

        private ISet<string> GetExistingNames()
        {
            return this.codeTables.Value.Select(ct => ct.Name).ToHashSet();
        }

        private BindableCollection<CodeTableInfoViewModel> LoadCodeTables()
        {
            // register events.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            var codeTableInfoViewModels = new BindableCollection<CodeTableInfoViewModel>();

            // Each row view model gets the collection it is being added to.
            codeTableInfoViewModels.AddRange(CodeTablePerspective.QueryCache.CodeTables.Select(ct =>
            {
                return this.CreateCodeTableInfoViewModel(ct, codeTableInfoViewModels);
            }));

            return codeTableInfoViewModels;
        }

        private void LoadCurrentCodeTable(CodeTableInfoViewModel selected)
        {
            if (selected == null)
            {
                throw new ArgumentNullException(nameof(selected));
            }

            if (selected.CodeTable == null)
            {
                // A row without a table cannot be opened.
                throw new NullReferenceException(nameof(selected.CodeTable));
            }

            // Read-only tables are opened as a copy.
            CodeManagerComponent.ShowCodeManager(selected.CodeTable.CloneIfReadOnly(), this.DocumentContext);
        }

        private void OnCodeTableInfoViewModelBeginEditing(object sender, EventArgs e)
        {
            // Only one row is tracked as editing; all Can* properties depend on it.
            this.editingCodeTableInfoViewModel = (CodeTableInfoViewModel)sender;

            this.NotifyOfPropertyChange(nameof(this.CanNew));
            this.NotifyOfPropertyChange(nameof(this.CanDelete));
            this.NotifyOfPropertyChange(nameof(this.CanExport));
            this.NotifyOfPropertyChange(nameof(this.CanImport));
        }

        private void OnCodeTableInfoViewModelChanged(object sender, EventArgs e)
        {
            var viewModel = sender as CodeTableInfoViewModel;

            // has error?
            if (viewModel == null)
            {
                // A sender of another type is ignored.
                return;
            }

            // Rows with validation errors are neither committed nor written to the catalog.
            if (viewModel.HasErrors)
            {
                return;
            }

            viewModel.Commit();

            var catalog = this.CodeTablePerspective.Catalog;
            // The modify operation needs a read unit from the catalog, which is disposed once the
            // operation has been issued.
            using (var unit = catalog.BeginRead())
            {
                catalog.History.Do(Operation.Factory.NewModifyOperation(unit, viewModel.CodeTable));
            }

            this.NotifyOfPropertyChange(nameof(this.CanNew));
            this.NotifyOfPropertyChange(nameof(this.CanDelete));
            this.NotifyOfPropertyChange(nameof(this.CanExport));
            this.NotifyOfPropertyChange(nameof(this.CanImport));
        }

        private void OnCodeTableInfoViewModelEndEditing(object sender, EventArgs e)
        {
            this.editingCodeTableInfoViewModel = null;

            this.NotifyOfPropertyChange(nameof(this.CanNew));
            this.NotifyOfPropertyChange(nameof(this.CanDelete));
            this.NotifyOfPropertyChange(nameof(this.CanExport));
            this.NotifyOfPropertyChange(nameof(this.CanImport));
        }

        private void OnSelectedCodeTablesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(nameof(this.CanNew));
            this.NotifyOfPropertyChange(nameof(this.CanDelete));
            this.NotifyOfPropertyChange(nameof(this.CanExport));
            this.NotifyOfPropertyChange(nameof(this.CanImport));
        }

        private void RegisterEvents(CodeTableInfoViewModel vm)
        {
            vm.Changed += this.OnCodeTableInfoViewModelChanged;
            vm.BeginEditing += this.OnCodeTableInfoViewModelBeginEditing;
            vm.EndEditing += this.OnCodeTableInfoViewModelEndEditing;
        }

        private void UnregisterEvents(CodeTableInfoViewModel vm)
        {
            vm.Changed -= this.OnCodeTableInfoViewModelChanged;
            vm.BeginEditing -= this.OnCodeTableInfoViewModelBeginEditing;
            vm.EndEditing -= this.OnCodeTableInfoViewModelEndEditing;
        }

        #endregion
    }
}
