using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
// (namespace in no part) using Alrinor.Sprout.Windows.Interactivity.CommandEnforcers;
// (namespace in no part) using Alrinor.Sprout.Windows.Primitives;
// (namespace in no part) using Alrinor.Sprout.Windows.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels
{
	/// <summary>
	/// Viewmodel for the rename window
	/// </summary>
    public class RenameWindowViewModel: Conductor<RenameToolTabViewModel>.Collection.OneActive,
        IDockableProvider,
        IHandle<ProjectPostActivatedEventArgs>,
	    IHandle<ProjectDeactivatingEventArgs>
	{
        #region Fields
        
        /// <summary>
        /// Data sources whose DataFormat is in this set are excluded from renaming, both directly
        /// and when an entity gets its data source through IMetadataProvider.
        /// </summary>
        private static readonly HashSet<string> NotSupportedDataSources = new HashSet<string>
        {
#if OTHER_DOMAIN_VERSION
            FeatureCatalog.DataFormatGSI,
            FeatureCatalog.DataFormatMag,
            FeatureCatalog.DataFormatSisscoRue,
            FeatureCatalog.DataFormatPolyworksAttributeList,
            FeatureCatalog.DataFormatDf3d,
            FeatureCatalog.DataFormatStaffelPltSca,
            FeatureCatalog.DataFormatStaffelPlt,
            FeatureCatalog.DataFormatStaffelWld,
#endif
        };
        
        private readonly IDocumentContextManager documentContextManager;
	    private readonly IEventAggregator eventAggregator;
        private readonly Lazy<IReportingWindowManager> reportingWindowManager = ServiceProvider.Current.GetExport<IReportingWindowManager>();

	    private List<SelectedItem> currentSelection;
        private IDocumentContext documentContext;
        private DomainItemViewModelContext domainItemViewModelContext;
        private bool isBusy;
        private List<ReportDescription> reportDescriptions;
        private int selectedIndex;
        private RenameToolDataSourceItem selectedItem;
        private ReportDescription selectedReportDescription;
        private bool showReport = true;

        #endregion

        #region Private members

	    private readonly RenameToolTabViewModel searchAndReplaceTabViewModel;
	    private readonly ICommand deleteCommand;
	    private readonly RenameToolTabViewModel advancedTabViewModel;
	    private readonly BindableCollection<RenameToolDataSourceItem> selectedItems;

	    #endregion

	    #region Constructors

	    public RenameWindowViewModel(IEventAggregator eventAggregator)
        {
            if (eventAggregator == null)
                throw new ArgumentNullException(nameof(eventAggregator));

            this.DisplayName = Properties.Resources.RenameTool_Title;

            this.advancedTabViewModel = new AdvancedRenameTabViewModel();
            this.searchAndReplaceTabViewModel = new SearchAndReplaceTabViewModel();

            this.Items.Add(this.SearchAndReplaceTabViewModel);
            this.Items.Add(this.AdvancedTabViewModel);
            this.ActiveItem = this.SearchAndReplaceTabViewModel;

            this.eventAggregator = eventAggregator;

            this.eventAggregator.Subscribe(this);

            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

			// The enforcer decides whether the rename command is enabled through CanActivate and
			// runs Activate when it is invoked.
#if OTHER_DOMAIN_VERSION
			ProjectCommandEnforcer.CreateAndRegister(UiCommands.RenameName, this.Activate, this.CanActivate);
#endif

            this.selectedItems = new BindableCollection<RenameToolDataSourceItem>();
            this.deleteCommand = new DelegateCommand(obj => this.RemoveFromPreview(), obj => this.CanRemoveFromPreview());

            // When no report descriptions are found the list stays null; HasMultipleReports then
            // returns false and OpenRenameReport returns early because no description is selected.
#if OTHER_DOMAIN_VERSION
            if (ReportDirectory.Instance.TryGetReportDescriptions(Workspace.Project.ProjectPerspective.NamespaceUri,out this.reportDescriptions))
            {
                this.selectedReportDescription = this.reportDescriptions.FirstOrDefault();
            }
#endif
        }

        #endregion

        #region Properties

        public RenameToolTabViewModel AdvancedTabViewModel => this.advancedTabViewModel;

        public ICommand DeleteCommand => this.deleteCommand;

        /// <summary>
        /// True only when reports are shown and there is more than one report to choose from;
        /// ShowReport raises a change notification for this property as well.
        /// </summary>
        public bool HasMultipleReports
            => this.showReport && this.reportDescriptions != null && this.reportDescriptions.Count > 1;

        /// <inheritdoc/>
        public DockPosition InitialPosition => DockPosition.Tabbed;

        public bool IsBusy
        {
            get => this.isBusy;
            set
            {
                if (this.isBusy == value)
                    return;

                this.isBusy = value;

                this.NotifyOfPropertyChange(nameof(this.IsBusy));
            }
        }

        public List<ReportDescription> ReportDescriptions => this.reportDescriptions;

        public RenameToolTabViewModel SearchAndReplaceTabViewModel => this.searchAndReplaceTabViewModel;

        public int SelectedIndex
        {
            get => this.selectedIndex;
            set
            {
                if (this.selectedIndex == value)
                    return;

                this.selectedIndex = value;
                // Switching tabs by index also switches the conducted active item, which triggers
                // OnActivationProcessed and recalculates the preview. The value must be a valid
                // index into Items.
                this.ActiveItem = this.Items[value];
                this.NotifyOfPropertyChange(()=> this.SelectedIndex);
            }
        }
        public RenameToolDataSourceItem SelectedItem
        {
            get => this.selectedItem;
            set
            {
                if (this.selectedItem == value)
                    return;

                this.selectedItem = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedItem));
            }
        }

        public BindableCollection<RenameToolDataSourceItem> SelectedItems => this.selectedItems;

        public ReportDescription SelectedReportDescription
        {
            get => this.selectedReportDescription;
            set
            {
                if(object.Equals(this.selectedReportDescription, value))
                    return;

                this.selectedReportDescription = value;
                this.NotifyOfPropertyChange(()=> this.SelectedReportDescription);
            }
        }

        public bool ShowReport
        {
            get => this.showReport;
            set
            {
                if (this.showReport == value)
                    return;

                this.showReport = value;
                this.NotifyOfPropertyChange(()=> this.ShowReport);
                this.NotifyOfPropertyChange(()=> this.HasMultipleReports);
            }
        }

        #endregion

        public async void Apply()
        {
            // Apply is async void and can be re-entered from the UI while the operation runs; this
            // guard makes a second click a no-op until IsBusy is reset in finally.
            if (this.isBusy)
                return;

            // The finally block re-subscribes to SelectionChanged and clears IsBusy on every exit,
            // including the early return on validation errors, so the pane keeps tracking
            // selection after a failed attempt.
            try
            {
                this.IsBusy = true;
                // Unsubscribed while renaming so that selection changes raised by the rename and
                // by the RemoveSelection call below do not rebuild the preview data source
                // mid-apply.
                this.documentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;

                // Validation is switched on only at apply time, so errors show after the user
                // tries to apply rather than while typing.
                this.ActiveItem.ValidationContext.EnableValidation();
                Operation operation = (Operation)RenameToolTabViewModel.DataSource.Operation;
                RenameToolTabViewModel.DataSource.Data.ForEach(x => x.ValidationContext.EnableValidation());

                // An empty preview blocks the apply too; then FirstOrDefault yields null and only
                // the selection is cleared.
                if (!RenameToolTabViewModel.DataSource.Data.Any()
                    || RenameToolTabViewModel.DataSource.Data.Any(x => x.HasErrors)
                    || this.ActiveItem.HasErrors)
                {
                    // select the first erroneous element
                    this.SelectedItem = RenameToolTabViewModel.DataSource.Data.FirstOrDefault(x => x.HasErrors);
                    return;
                }

                // run at a worker thread and wait till the task is finished before using the result 
                await Task.Run(() => { this.documentContext?.Perspective.Catalog.History.DoSync(operation); });

                // Settings are saved only after a successful operation, and only for the active
                // tab.
                this.SaveRenameSettings();

                // Validation is switched off again so the cleared or rebuilt preview does not show
                // stale error state.
                RenameToolTabViewModel.DataSource.Data.ForEach(x => x.ValidationContext.DisableValidation());

                if(this.ShowReport)
                    this.OpenRenameReport();

                // clear the old selection to access the modified values next time
                RenameToolTabViewModel.DataSource.Data.Clear();
                // The selection is removed so the next activation reloads entities and shows the
                // names as they are after the rename.
                this.documentContext.SelectionManager.RemoveSelection(this.documentContext.SelectionManager.SelectedItems);
            }
            finally
            {
                this.documentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
                this.IsBusy = false;
            }
        }

        public void RemoveFromPreview()
        {
            // Removes the rows selected in the preview grid; the command is enabled only while at
            // least one row is selected.
            RenameToolTabViewModel.DataSource.Data.RemoveRange(this.SelectedItems);
        }

        /// <inheritdoc/>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            ((RenameToolDataSource)RenameToolTabViewModel.DataSource).Context = null;

            this.domainItemViewModelContext = null;

            // Clear selection
            this.currentSelection = null;
            
            // The handler is detached before the context is dropped so that a deactivated
            // project's selection manager no longer holds this view model.
            var selectionManager = this.documentContext?.SelectionManager;
            if (selectionManager != null)
            {
                selectionManager.SelectionChanged -= this.OnSelectionChanged;
            }

            documentContext = null;
        }

        /// <inheritdoc/>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            if (message == null)
                return;

            // If the project has no document context the pane stays without context, and
            // CanActivate returns false until a later activation succeeds.
            if (!this.documentContextManager.TryGetProjectDocumentContext(out IDocumentContext context))
                return;

            this.documentContext = context;
            this.documentContext.SelectionManager.SelectionChanged += OnSelectionChanged;

            var viewModelContextProvider = DomainItemViewModelContextProvider.Instance;
            this.domainItemViewModelContext = viewModelContextProvider.GetViewModelContext(context);
            ((RenameToolDataSource)RenameToolTabViewModel.DataSource).Context = this.domainItemViewModelContext;

            // Loading is async void and its exceptions are swallowed, so an activation is never
            // blocked by unreadable stored settings.
            this.LoadRenameSettings();
        }

        protected override void OnActivationProcessed(RenameToolTabViewModel item, bool success)
        {
            base.OnActivationProcessed(item, success);

            // The data source is shared by both tabs, so changing the active tab only needs the
            // preview recomputed with the new tab's rules.
            this.ActiveItem.CalculatePreviewDataSource();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            
            // A selection captured before the view existed is applied once the view is attached.
            this.SetActiveItemDataSource(this.currentSelection);
        }

        #region Private Methods

        private bool CanRename(SelectedItem item)
        {
            object entity = item?.Entity;
            // When the selected item has no loaded entity, the object reference is resolved
            // against the current document's resolver.
            entity = entity ?? ((IObjectReference)item?.ObjectReference)?.TryGetObject<Alrinor.Sprout.Model.Entity>(this.documentContext?.Resolver);

			if (!(entity is IEntity iEntity))
				return false;

			if (entity is IDataSource dataSource)
				return !NotSupportedDataSources.Contains(dataSource.DataFormat);

			// Technical points can be renamed only when their abstract point is a model entity and
			// lies outside an MVS trajectory.
			if (entity is ITechnicalPoint point)
			{
				if (point.AbstractPoint is Alrinor.Sprout.Model.Entity)
					return !point.IsInsideMvsTrajectory();

				return false;
			}

			// Features can be renamed only when they are library objects.
			if (entity is IFeature feature)
				return feature.IsLibraryObject();

			IDataSource metadataDataSource = (iEntity as IMetadataProvider)?.DataSource();

			return metadataDataSource != null && !NotSupportedDataSources.Contains(metadataDataSource.DataFormat);
		}

		private void Activate(object parameters)
		{
            // The pane is made visible even if the parameters are not usable, so invoking the
            // command always shows the tool.
#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(UiDockPanes.RenameToolDockPane, true, true);
#endif

            if (!(parameters is RenameToolParameters renameToolParameters))
                return;

            this.currentSelection = renameToolParameters.SelectedItems?.Where(this.CanRename).ToList();

            this.SetActiveItemDataSource(this.currentSelection);
		}

        private bool CanActivate(object parameters)
        {
            if (this.documentContext == null)
                return false;

            if (!(parameters is RenameToolParameters renameToolParameters))
                return false;

            IEnumerable<SelectedItem> selectedItems = renameToolParameters.SelectedItems?.Where(this.CanRename);

            if (selectedItems == null)
                return false;

            if (!selectedItems.Any())
                return false;

            return true;
        }

        private bool CanRemoveFromPreview()
        {
            return this.SelectedItems.Any();
        }

        private async void LoadRenameSettings()
        {
            try
            {
                using (var operationUnit = (ICatalogOperationUnit)this.documentContext.Catalog.BeginRead())
                {
					foreach (var item in this.Items)
						await item.LoadSettingsAsync(operationUnit);
				}
            }
            catch
            {
            }
        }

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
#if OTHER_DOMAIN_VERSION
			bool? isVisible = DockPaneManagerProvider
				.Instance
				.IsVisible(UiDockPanes.RenameToolDockPane);
#endif

			var selectedItems = e.SelectedItems?.Where(this.CanRename).ToList();
			this.currentSelection = selectedItems;
			// The filtered selection is always remembered, but the preview is rebuilt only while
			// the pane is visible, so hidden panes skip the work and pick it up on activation or
			// view attach.
#if OTHER_DOMAIN_VERSION
			if (isVisible == true)
				this.SetActiveItemDataSource(this.currentSelection);
#endif
		}

        private void OpenRenameReport()
        {
            // The wait cursor is shown before the null check, so it also appears briefly when no
            // report is selected.
            WaitCursor.ShowWaitUntilIdle();

            if (this.selectedReportDescription == null)
                return;

            // Fill report dependencies
            var reportOptions = new Dictionary<string, object>();

            IEnumerable<Tuple<string, string, string>> items =
                ((RenameToolDataSource) RenameToolTabViewModel.DataSource).Data.Select(x =>
                    new Tuple<string, string, string>(
                        x.SourceValue,
                        x.RenamedValue,
                        x.DisplayTypeName));

            reportOptions.Add("RenameToolReportItems", items);

            // Project perspectives use a project data context; otherwise the report falls back to
            // the catalog.
            ProjectPerspective perspective = this.documentContext.Perspective as ProjectPerspective;
            DataContext context = 
                perspective != null ? 
                    DataContextFactory.FromProject(perspective) 
                    : DataContextFactory.FromCatalog((this.documentContext?.Catalog));
            
            this.reportingWindowManager.Value.ShowReportWindow(this.selectedReportDescription, context, reportOptions);
        }

	    private async void SaveRenameSettings()
	    {
		    using (var operationUnit = (ICatalogOperationUnit)this.documentContext.Catalog.BeginReadWrite())
		    {
			    await this.ActiveItem.SaveSettingsAsync(operationUnit);
		    }
	    }

        private void SetActiveItemDataSource(IEnumerable<SelectedItem> selectedItems)
        {
            // A null selection leaves the current preview unchanged, while an empty list still
            // replaces the data.
            if (selectedItems == null) return;

            RenameToolTabViewModel.DataSource.SetData(selectedItems);

            this.ActiveItem.CalculatePreviewDataSource();
        }

	    #endregion
    }
}
