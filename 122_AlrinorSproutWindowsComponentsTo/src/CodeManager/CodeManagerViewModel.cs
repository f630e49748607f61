namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
	using Application = System.Windows.Application;
	using LogManager = NLog.LogManager;
	using System;
	using System.Collections.Specialized;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.IO;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Runtime.Caching;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Controls;

	using NLog;


	using Caliburn.Micro;


	using Alrinor.Sprout.ComponentModel.Validation;
	using Alrinor.Sprout.Core.Modularity;
	using Alrinor.Sprout.Data;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Dom.Windows.Features;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Windows;
	using Alrinor.Sprout.Operations;
	using Alrinor.Sprout.Persistence.Contracts;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Utility.Caching;
	using Alrinor.Sprout.Utility.Comparer;
	using Alrinor.Sprout.Windows;
	using Alrinor.Sprout.Windows.Components;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
	using Alrinor.Sprout.Windows.Components.ContextMenu;
	using Alrinor.Sprout.Windows.Components.DocumentContext;
	using Alrinor.Sprout.Windows.Components.Notifications;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using Alrinor.Sprout.Windows.Controls.Telerik;
	using Alrinor.Sprout.Windows.UserControls;
	using Alrinor.Sprout.Windows.UserControls.TaskDialog;
	using Alrinor.Sprout.Windows.ViewModels;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Session;

	using DomCodeTableViewModel = Alrinor.Sprout.Dom.Windows.Coding.CodeTableViewModel;
	using Resources = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources;
	using VirtualCodeTableViewModel = Alrinor.Sprout.Dom.Windows.Coding.VirtualCodeTableViewModel;

	[SuppressMessage("StyleCop.CSharp.SpecialRules", "SA1306:FieldNamesMustBeginWithLowerCaseLetter", Justification = "viewmodels use names without underscore")]
	[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Copyright text is added by template only.")]

	public sealed partial class CodeManagerViewModel : Conductor<CodeManagerTabViewModel>.Collection.OneActive
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		private readonly BlocksTabViewModel blocksTab;
		private readonly CodeTableTabViewModel codeTableTab;
		private readonly List<CodeTableViewModel> codeTables;
		private readonly CodeManagerContext context;
		private readonly List<ExporterViewModel> exporter;
		private readonly List<ImporterViewModel<IList<Type>>> filteredEntityImporter;
		private readonly DelegateCommand importBlocksAndLayersCommand;
		private readonly DelegateCommand importBlocksCommand;
		private readonly DelegateCommand importLayersCommand;
		private readonly DelegateCommand importLineStylesCommand;
		private readonly BindableCollection<ContextMenuItemViewModel> importItems = new BindableCollection<ContextMenuItemViewModel>();
		private readonly LayersTabViewModel layersTab;
		private readonly LineStylesTabViewModel lineStylesTab;
		private readonly List<CodeGroupGridViewModel> selectedCodeGroups = new List<CodeGroupGridViewModel>();
		private readonly List<CodeGridViewModel> selectedCodes = new List<CodeGridViewModel>();
		private readonly List<LayerGridViewModel> selectedLayers = new List<LayerGridViewModel>();
		private readonly ValidationContext validationContext = new ValidationContext();
		private BusyManager busyManager;
		private bool isExporterDropDownOpen;
		private CodeClassificationViewModel selectedCodeClassification;
		private List<NodeViewModel> reports;

		public CodeManagerViewModel(CodeTable codeTable, IDocumentContext documentContext) : this(documentContext)
		{
			codeTableTab = new CodeTableTabViewModel(context, codeTable);

			var defaultClassification = codeTable.DefaultClassification;
			if (!string.IsNullOrEmpty(defaultClassification))
			{
				// The classification is matched by exact, case-sensitive name; when nothing
				// matches, the first known classification is used.
				context.CodeClassification = CodeClassifications.FirstOrDefault(c => string.Equals(c.Name, defaultClassification))?.CodeClassification;
			}

			if (context.CodeClassification == null)
			{
				context.CodeClassification = CodeClassifications.First().CodeClassification;
			}

			// The layer, block and line style tabs all work on the first code table.
			var codeTableVM = codeTableTab.CodeTables[0];

			layersTab = new LayersTabViewModel(context, codeTableVM);
			blocksTab = new BlocksTabViewModel(context, codeTableVM);
			lineStylesTab = new LineStylesTabViewModel(context, codeTableVM);

			Items.Add(codeTableTab);
			Items.Add(layersTab);
			Items.Add(blocksTab);
			Items.Add(lineStylesTab);

			ActiveItem = codeTableTab;
			codeTables = codeTableTab.CodeTables;

			// Each tab is registered as a validation source, so errors on any tab block saving and
			// exporting.
			foreach (var codeTableViewModel in Items)
			{
				validationContext.TryAddValidationRule(codeTableViewModel);
			}

			Reports = new List<NodeViewModel>();
			AddInstanceOrDescendants(Reports, EntityContextMenuFactory.NewCodeReportMenuItem(documentContext, CodeTables?.Select(ct => ct.CodeTableDomainViewModel)));
			AddInstanceOrDescendants(Reports, EntityContextMenuFactory.NewCodeTableReportMenuItem(documentContext, CodeTables?.Select(ct => ct.CodeTableDomainViewModel)));
			DisplayImageKey = "Sprout.Codemanager.ToolPackage";
		}


		private CodeManagerViewModel(IDocumentContext documentContext)
		{
			// This constructor builds only the context, commands, importers and exporters; the
			// tabs are created by the public constructor.
			context = new CodeManagerContext(documentContext, ValidationContext);

			context.SelectedItemChanged += OnSelectedItemChanged;
			context.SelectedRowChanged += OnSelectedRowChanged;

			importLineStylesCommand = new DelegateCommand(param => ImportLineStyles());
			importBlocksAndLayersCommand = new DelegateCommand(param => ImportFilteredEntities());
			importBlocksCommand = new DelegateCommand(param => ImportBlocks());
			importLayersCommand = new DelegateCommand(param => ImportLayers());
			DisplayImageKey = "Sprout.Codemanager.ToolPackage";

			// Readers come from both export contracts; the identity comparer stops an instance
			// exported under both from appearing twice.
			var filteredEntityReaders = ServiceProvider.Current.GetExports<IDataImport>().Select(e => e.Value).OfType<IFilteredEntityReader>().ToHashSet(IdentityComparer.Instance);
			filteredEntityReaders.AddRange(ServiceProvider.Current.GetExports<IFilteredEntityReader>().Select(e => e.Value));

			var exporterInstances = ServiceProvider.Current.GetExports<IDataExport>().Select(e => e.Value).ToList();
			exporterInstances.AddRange(ServiceProvider.Current.GetExports<ICodeTableExport>().Select(i => i.Value).OfType<IDataExport>());

			// Only code table exporters are listed, ordered by their order index, and the built-in
			// code table file export is always appended last.
#if OTHER_DOMAIN_VERSION
			exporter = exporterInstances.Where(i => i is ICodeTableExport).OrderBy(t => t.OrderIndex).Select(i => new ExporterViewModel(i.Name, i.DisplayName, () => ExportCodeTable(i))).ToList();
#endif
#if OTHER_DOMAIN_VERSION
			exporter.Add(new ExporterViewModel(InfinityCodeTableFile.Default.Name, InfinityCodeTableFile.Default.DisplayName, ExportCodeTableFile));
#endif

			// Only readers that accept the block, layer and line style types become importers.
#if OTHER_DOMAIN_VERSION
			filteredEntityImporter = filteredEntityReaders.Where(i => i.IsTypeFilterSupported(new[] { typeof(Block), typeof(ILayer), typeof(LineStyle) })).OfType<IDataImport>().Select(i => new ImporterViewModel<IList<Type>>(i.Name, i.Name, i.SupportedFileTypes, (f, typeFilter) => ImportFilteredEntities(f, (IFilteredEntityReader)i, typeFilter))).ToList();
#endif
		}

		public bool CanConvertLineAreaCodeToPointCode => ActiveItem.CanConvertLineAreaCodeToPointCode;

		public bool CanConvertPointCodeToLineAreaCode => ActiveItem.CanConvertPointCodeToLineAreaCode;

		public bool CanCopyToGlobal
		{
			get
			{
				if (context?.DocumentContext is not ProjectDocumentContext)
				{
					return false;
				}

				if (CodeTables == null)
				{
					return false;
				}

				// Copying to the global catalog needs a project context and at least one non-field
				// table that has code groups.
				return CodeTables.Any(ct => !ct.IsFieldCodeTable && ct.CodeGroups?.Count > 0);
			}
		}

		public bool CanDelete => ActiveItem.CanDelete;

		public bool CanDisplayCopyToProject
		{
			get
			{
				var documentContext = context?.DocumentContext as ProjectDocumentContext;
				return documentContext is not null;
			}
		}

		public bool CanExport
		{
			get
			{
				var currentCodeTable = context?.CurrentCodeTable;
				if (currentCodeTable == null)
				{
					return false;
				}

				return !currentCodeTable.IsFieldCodeTable;
			}
		}

		public bool CanImport
		{
			get
			{
				if (ValidationContext.HasAnyErrors)
				{
					return false;
				}

				var currentCodeTable = context.CurrentCodeTable;
				if (currentCodeTable == null)
				{
					return false;
				}

				// The layers tab allows import even for a field code table; other tabs do not.
				if (ActiveItem is LayersTabViewModel)
				{
					return true;
				}

				return !currentCodeTable.IsFieldCodeTable;
			}
		}

		public bool CanNewCode => codeTableTab.IsActive && codeTableTab.CanNewCode;

		public bool CanNewCodeAttribute => codeTableTab.IsActive && codeTableTab.CanNewCodeAttribute;

		public bool CanNewCodeGroup => codeTableTab.IsActive && codeTableTab.CanNewCodeGroup;

		public bool CanNewLayer => (context?.CurrentCodeTable != null) && !context.CurrentCodeTable.IsFieldCodeTable;

		public bool CanShowGroups => ActiveItem is { CanShowGroups: true };

		public IEnumerable<CodeClassificationViewModel> CodeClassifications => CodeClassificationViewModel.AllClassifications;

		public List<CodeTableViewModel> CodeTables => codeTables;

		public List<ExporterViewModel> Exporter => exporter;

		public string GroupingTooltip => ActiveItem?.GroupingTooltip;

		public BindableCollection<ContextMenuItemViewModel> ImportItems => importItems;

		public bool IsCurrentCodeTableFieldCodeTable => context.CurrentCodeTable.IsFieldCodeTable;

		public bool IsCurrentCodeTableNotFieldCodeTable => !IsCurrentCodeTableFieldCodeTable;

		public bool IsDropDownImport => ActiveItem switch
		{
			BlocksTabViewModel or LineStylesTabViewModel => false,
			LayersTabViewModel => true,
			_ => true
		};

		public bool IsExporterDropDownOpen
		{
			get
			{
				return isExporterDropDownOpen;
			}

			set
			{
				if (isExporterDropDownOpen == value)
				{
					return;
				}

				isExporterDropDownOpen = value;
				NotifyOfPropertyChange(() => IsExporterDropDownOpen);
			}
		}

		public bool IsGroupingEnabled
		{
			get
			{
				return ActiveItem is { IsGroupingEnabled: true };
			}

			set
			{
				if (ActiveItem == null)
				{
					return;
				}

				ActiveItem.IsGroupingEnabled = value;
				NotifyOfPropertyChange(() => IsGroupingEnabled);
			}
		}

		public List<NodeViewModel> Reports
		{
			get
			{
				return reports;
			}

			private set
			{
				reports = value;
			}
		}

		public CodeClassificationViewModel SelectedCodeClassification
		{
			get
			{
				var firstCodeTable = CodeTables.FirstOrDefault();
				if (selectedCodeClassification == null)
				{
					// The default classification is matched here ignoring case, unlike the
					// constructor, which matches it exactly.
					selectedCodeClassification = CodeClassifications.FirstOrDefault(c => string.Equals(c.Name, firstCodeTable?.DefaultClassification, StringComparison.OrdinalIgnoreCase));
				}

				if (selectedCodeClassification == null)
				{
					selectedCodeClassification = CodeClassifications.FirstOrDefault();
				}

				return selectedCodeClassification;
			}

			set
			{
				if (selectedCodeClassification == value)
				{
					return;
				}

				selectedCodeClassification = value;
				foreach (var t in CodeTables)
				{
					// Setting a classification writes its name as the default classification of
					// every table.
					t.DefaultClassification = value.Name;
				}

				context.CodeClassification = value?.CodeClassification;
				NotifyOfPropertyChange(() => SelectedCodeClassification);
#if OTHER_DOMAIN_VERSION
				codeTableTab.NotifyOfPropertyChange(nameof(CodeTableTabViewModel.BlockDefinitionsAvailable));
#endif
			}
		}

		public List<CodeGroupGridViewModel> SelectedCodeGroups => selectedCodeGroups;

		public List<CodeGridViewModel> SelectedCodes => selectedCodes;

		public List<LayerGridViewModel> SelectedLayers => selectedLayers;

		public ValidationContext ValidationContext => validationContext;

		private BusyManager BusyManagerInstance => busyManager ?? (busyManager = BusyManager.Instance);

		public void CloseWithoutSave()
		{
			this.CloseScreen(null);
		}

		public void ConvertLineAreaCodeToPointCode()
		{
			EndEditMode();
			ActiveItem?.ConvertLineAreaCodeToPointCode();
		}

		public void ConvertPointCodeToLineAreaCode()
		{
			EndEditMode();
			ActiveItem?.ConvertPointCodeToLineAreaCode();
		}

		public void CopyToGlobal()
		{
			ExportToGlobal();
		}

		public void Delete()
		{
			EndEditMode();
			ActiveItem?.DeleteSelectedItems();
		}

		public void Import()
		{
			if (codeTableTab.IsActive)
			{
#if OTHER_DOMAIN_VERSION
				ImportCodeTables();
#endif
				return;
			}

			if (blocksTab.IsActive)
			{
				ImportBlocks();
				return;
			}

			if (lineStylesTab.IsActive)
			{
				ImportLineStyles();
			}
		}

		public void NewCode()
		{
			var codeGroupVM = context.CurrentCodeGroup;
#if OTHER_DOMAIN_VERSION
			codeGroupVM?.AddNewCode();
#endif
		}

		public void NewCodeAttribute()
		{
			var currentCodeVM = context.CurrentCode;
			currentCodeVM?.AddNewCodeAttribute();
		}

		public void NewCodeGroup()
		{
			var codeTableVM = context.CurrentCodeTable;
			codeTableVM?.AddNewCodeGroup();
		}

		public void NewLayer()
		{
			ActiveItem = layersTab;
			layersTab.AddNewLayer();
		}

		public void SaveAndClose()
		{
			// Validation is switched on and every node re-raises its errors first, so the grid
			// shows all errors before save is refused.
			validationContext.EnableValidation();
			RaiseAllErrorsChanged();
			if (validationContext.HasAnyErrors)
			{
				return;
			}

			List<Operation> operations = new List<Operation>();

			var catalog = context.DocumentContext.Catalog;

			// Field code tables are never committed or added to the operation list.
			foreach (var codetableVM in codeTableTab.CodeTables.WhereNot(codeTable => codeTable.IsFieldCodeTable))
			{
				var domainVM = (ISproutDomainViewModel)codetableVM.CodeTableDomainViewModel;
				domainVM.Commit();
				operations.Add(Operation.Factory.NewModifyOperation(domainVM));
			}

			// Only the regular code tables are committed to the own catalog; field code tables are skipped.
			catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
			this.CloseScreen(null);
		}

		public void ToggleGrouping()
		{
			ActiveItem?.ToggleGrouping();
			NotifyOfPropertyChange(() => IsGroupingEnabled);
		}

		/// <summary>
		/// Imports blocks, layers and line styles
		/// </summary>
		/// <param name="fileName">The file name.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="typeFilter">The entity types to read.</param>
		internal void ImportFilteredEntities(string fileName, IFilteredEntityReader reader, IEnumerable<Type> typeFilter)
		{
			// The busy ticket is held until the whole merge finishes, including line styles.
			using (BusyManagerInstance.GetTicket(GetType(), nameof(ImportFilteredEntities), Resources.CodeManagerViewModel_Importing_AutoCad_Blocks))
			{
				try
				{
					// A path that no longer exists is ignored without a message.
					if (File.Exists(fileName))
					{
						var autoCadComponents = reader.OpenAndReadEntities(DataContextFactory.FromCatalog(context.DocumentContext.Catalog), fileName, typeFilter.ToArray()).ToList();
						List<BlockGridViewModel> blockToAdd = new List<BlockGridViewModel>();
						// Names are compared case-insensitively, so an imported block named "Tree"
						// is skipped when "TREE" already exists in the table.
						HashSet<string> blockNames = new(context.CurrentCodeTable.Blocks.Select(block => block.Name), StringComparer.InvariantCultureIgnoreCase);
						foreach (var block in autoCadComponents.OfType<Block>())
						{
							//IBlockText Object Im FeatureLayer auf CodeTable gesetzt (Eigenschaft: LayerKind = LayerKind.CodeTable;)
							if (block.AttributeDefinitions != null)
							{
								foreach (var blockTextObject in block.AttributeDefinitions)
								{
									// Layers referenced by block attribute texts are marked as
									// code table layers before the block is wrapped.
									var layer = ((IBlockText)blockTextObject).Feature?.Layer;
									if (layer != null)
									{
										layer.LayerKind = LayerKind.CodeTable;
									}
								}
							}

							var newBlock = new BlockGridViewModel(context, block);
							// Only blocks whose names are new get validation registered and are
							// added; duplicates in the file past the first are still checked
							// against the names of the existing blocks only.
							if (!blockNames.Contains(newBlock.Name))
							{
								blockToAdd.Add(newBlock);
								blocksTab.RegisterBlockValidation(newBlock);
							}
						}

						context.CurrentCodeTable.Blocks.AddRange(blockToAdd);

						//Set CodeTable Domain Object 
						context.CurrentCodeTable.CodeTableDomainViewModel.Blocks.AddRange(blockToAdd.Select(b => b.Block));

						List<LayerGridViewModel> layersToAdd = new();
						HashSet<string> layerNames = new(context.CurrentCodeTable.Layers.Select(layer => layer.Name), StringComparer.InvariantCultureIgnoreCase);
						foreach (var layer in autoCadComponents.OfType<ILayer>().Select(layer =>
						{
							// Every imported layer is marked as a code table layer, including ones
							// later skipped as duplicates.
							layer.LayerKind = LayerKind.CodeTable;
							return new LayerGridViewModel(context, layer);
						}))
						{
							if (!layerNames.Contains(layer.Name))
							{
								layersToAdd.Add(layer);
								layersTab.RegisterLayerValidation(layer);
							}
						}

						context.CurrentCodeTable.Layers.AddRange(layersToAdd);

						//Set CodeTable Domain Object 
						context.CurrentCodeTable.CodeTableDomainViewModel.Layers.AddRange(layersToAdd.Select(l => l.LayerViewModel));
						var codeTableDomainViewModel = context.CurrentCodeTable.CodeTableDomainViewModel;
						// Duplicate layer names left in the domain object are resolved by name
						// after adding.
#if OTHER_DOMAIN_VERSION
						codeTableDomainViewModel.FixDuplicates(new GenericComparer<ILayer>(layer => layer.Name));
#endif
						AddLineStyles(autoCadComponents.OfType<LineStyle>());
					}
				}
				catch (Exception e)
				{
					Logger.Error(e);
				}
			}
		}

		protected override void ChangeActiveItem(CodeManagerTabViewModel newItem, bool closePrevious)
		{
			base.ChangeActiveItem(newItem, closePrevious);
			UpdateImportDropDownContent();
			RefreshRibbonCommands();
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			SubscribeForCodeTableChanges(context.DocumentContext);
		}

		protected override void OnDeactivate(bool close)
		{
			UnsubscribeForCodeTableChanges(context.DocumentContext);
			base.OnDeactivate(close);
		}

		private static void AddInstanceOrDescendants(List<NodeViewModel> collection, object nodeViewModel)
		{
			if (nodeViewModel == null)
			{
				return;
			}

			// A report item without children is added itself; otherwise only its non-null
			// descendants are added.
			if (!((NodeViewModel)nodeViewModel).HasItems)
			{
				collection.Add((NodeViewModel)nodeViewModel);
			}
			else
			{
				collection.AddRange(((NodeViewModel)nodeViewModel).Descendants().WhereNotNull());
			}
		}

		private void AddLineStyles(IEnumerable<LineStyle> lineStyles)
		{
			var queryCache = new Dictionary<string, LineStyle>();
			Dictionary<string, LineStyleGridViewModel> ls = context.CurrentCodeTable.LineStyles.ToDictionary(l => l.Name, l => l, StringComparer.InvariantCultureIgnoreCase);

			var selectedCodes = new List<CodeGridViewModel>();

			if (context.DocumentContext is ProjectDocumentContext documentContext)
			{
				queryCache = documentContext.QueryCache.LineStyles.ToDictionary(l => l.Name, l => l, StringComparer.InvariantCultureIgnoreCase);
			}

			foreach (var lineStyle in lineStyles)
			{
				// A line style that already exists in the project query cache takes the cached
				// values through a partial clone before it is compared with the table.
				if (queryCache.TryGetValue(lineStyle.Name, out var origLineStyle))
				{
#if OTHER_DOMAIN_VERSION
					CloneFactory.Default.PartialCloneFrom(new CloningContext(), lineStyle, origLineStyle);
#endif
				}

				if (ls.TryGetValue(lineStyle.Name, out var lineStyleGridViewModel))
				{
					// We need to create a new entity, that COULD be submitted, if the LineStyle was modified.
					if (!lineStyle.IsIdentical(lineStyleGridViewModel))
					{
						lineStyle.MakeTransient();
					}

#if OTHER_DOMAIN_VERSION
					lineStyleGridViewModel.UpdateLineStyle(lineStyle);
#endif
					// Codes whose style uses this line style are refreshed after the update so
					// their display picks up the change.
					selectedCodes.AddRange(context.CurrentCodeTable.AllCodes.Where(c => c.CodeViewModel?.Style != null && string.Equals(c.CodeViewModel.Style.LineStyleName, lineStyle.Name)));
				}
				else
				{
					context.CurrentCodeTable.LineStyles.Add(new LineStyleGridViewModel(context, lineStyle));
				}
			}

			// update codetable domain entity
			context.CurrentCodeTable.CodeTableDomainViewModel.LineStyles.Clear();
			context.CurrentCodeTable.CodeTableDomainViewModel.LineStyles.AddRange(context.CurrentCodeTable.LineStyles.Select(l => l.DomainViewModel as LineStyleViewModel));
			var codeTable = context.CurrentCodeTable.CodeTableDomainViewModel;
			// The change notification is raised on whichever concrete code table type is present;
			// other types get none.
			switch (codeTable)
			{
				case DomCodeTableViewModel codeTableViewModel:
					codeTableViewModel.NotifyOfPropertyChange(nameof(DomCodeTableViewModel.LineStyles));
					break;
				case VirtualCodeTableViewModel virtualCodeTableViewModel:
					virtualCodeTableViewModel.NotifyOfPropertyChange(nameof(VirtualCodeTableViewModel.LineStyles));
					break;
			}

			foreach (var selectedCode in selectedCodes)
			{
				selectedCode.Refresh();
			}
		}

		private void CommitChanges()
		{
			((ISproutDomainViewModel)context.CurrentCodeTable.CodeTableDomainViewModel).Commit();
		}

		private void EndEditMode()
		{
			// Pending grid edits are ended before commands run, so the edited value is included;
			// without a view nothing happens.
			if (GetView() is not FrameworkElement view)
			{
				return;
			}

			RadGridViewTool.EndEditMode(view);
		}

		private void ExportCodeTableToGlobal(CodeTableViewModel codeTableViewModel)
		{
			using (BusyManagerInstance.GetTicket(GetType(), "ExportCodeTableToGlobal", Resources.CodeManagerViewModel_Exporting_code_table))
			{
				try
				{
					ValidationContext.EnableValidation();
					if (ValidationContext.HasAnyErrors)
					{
						return;
					}

					// The pending edits of the current table are committed before cloning; without
					// this the global copy would lack unsaved changes.
					CommitChanges();
					var codeTable = codeTableViewModel.CodeTable.Clone<ICodeTable>();

					// The exported copy's name is cut to its first 16 characters, so a
					// 20-character name keeps only 16; two tables that share those 16 characters
					// map to the same global entry.
					if (codeTable.Name.Length > 16)
					{
						codeTable.Name = codeTable.Name.Substring(0, 16);
					}

					codeTable.Created = DateTime.Now;
					// The clone and its layers and blocks are made transient so they are created
					// as new entities in the global catalog rather than tied to the project's
					// entities.
					codeTable.MakeTransient();
					codeTable.Layers.ForEach(layer => layer.MakeTransient());
					codeTable.Blocks.ForEach(block => block.MakeTransient());

					var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
					var globalPerspective = (GlobalPerspective)session["Global"];

					CodeTable existingCodeTable;
					using (var operationUnit = globalPerspective.Catalog.BeginRead())
					{
						// The lookup uses the truncated name, so an existing global table with
						// that name is the one replaced.
						existingCodeTable = operationUnit.Get<CodeTable>().FirstOrDefault(ct => ct.Name == codeTable.Name);
					}

					var operations = new List<Operation>();
					// Delete and create run as one composite operation, so one undo restores the
					// previous global table.
					if (existingCodeTable != null)
					{
						operations.Add(Operation.Factory.NewDeleteOperation(existingCodeTable));
					}

					operations.Add(Operation.Factory.NewCreateOperation(codeTable.Entity()));
					globalPerspective.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
				}
				catch (Exception e)
				{
					Logger.Error(e);
				}
			}
		}

		private void ExportCodeTableToLict(string fileName, ExportFolderAttendant attendant, CodeTableViewModel codeTableViewModel)
		{
			// Validation runs before the busy ticket is taken, so nothing shows busy when errors
			// stop the export.
			ValidationContext.EnableValidation();
			if (ValidationContext.HasAnyErrors)
			{
				return;
			}

			using (BusyManagerInstance.GetTicket(GetType(), "ExportCodeTableToLict", Resources.CodeManagerViewModel_Exporting_code_table))
			{
				try
				{
					((ISproutDomainViewModel)codeTableViewModel.CodeTableDomainViewModel).Commit();
					var exportResult = InfinityCodeTableFile.Default.Export(Path.Combine(attendant.ExportPath, fileName), codeTableViewModel.CodeTable);
					ExportResult.CreateAuditLogEntry(context.DocumentContext.Catalog, exportResult);
				}
				catch (Exception e)
				{
					Logger.Error(e);
				}
			}
		}

		/// <summary>
		/// Exports the current code table to the global code tables.
		/// </summary>
		private void ExportToGlobal()
		{
			try
			{
				IsExporterDropDownOpen = false;
				ValidationContext.EnableValidation();
				if (ValidationContext.HasAnyErrors)
				{
					return;
				}

				var globalCodeTableRegister = ServiceProvider.Current.GetExport<IGlobalCodeTableRegister>();
				// A dialog appears only when a register is exported and already lists this name;
				// otherwise the export goes ahead without asking.
				if (globalCodeTableRegister != null && globalCodeTableRegister.Value.CodeTableNames.Contains(context.CurrentCodeTable.Name))
				{
					var taskDialogParameters = new TaskDialogParameters
					{
						Message = $"{string.Format(Resources.ExportToGlobl_Confirm_Exits, context.CurrentCodeTable.Name)}",
						Kind = TaskDialogKind.WarningOkCancel
					};
#if OTHER_DOMAIN_VERSION
					if (Notification.ShowQuestion(taskDialogParameters) != TaskDialogResult.Ok)
					{
						return;
					}
#endif
				}

				// The export runs on a background task after the confirmation; its errors are
				// logged there and are not reported to this caller.
				Task.Factory.StartNew(() => { ExportCodeTableToGlobal(context.CurrentCodeTable); });
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		private void ImportBlocks()
		{
			ImportFilteredEntities(Resources.CodeManagerViewModel_ImportBlocks_Filter, new List<Type> { typeof(Block) });
		}

		private void ImportFilteredEntities()
		{
			ImportFilteredEntities(Resources.CodeManagerViewModel_Import_Filter, new List<Type> { typeof(Block), typeof(ILayer) });
		}

		private void ImportFilteredEntities(string fileFilter, IList<Type> typeFilter)
		{
			var openFileLocationPicker = new OpenFileLocationPicker
			{
#if OTHER_DOMAIN_VERSION
				FileSystemTreeCustomizer = new FileSystemTreeCustomizer($@"/{CodeManagerConstants.CodeTable.DefinitionName}/"),
#endif
				ActionButtonText = Resources.Import
			};

			// A line style import offers only the line style file filter; otherwise a combined
			// filter plus separate filters are offered when a filter text is given.
			if (typeFilter.Contains(typeof(LineStyle)))
			{
				openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Resources.CodeManagerViewModel_Import_Filter_DisplayName_LINFile, Resources.CodeManagerViewModel_Import_Filter_Extension_LINFile));
			}
			else if (!string.IsNullOrEmpty(fileFilter))
			{
				openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(fileFilter, Resources.CodeManagerViewModel_Import_Filter_Extension_DXFFile, Resources.CodeManagerViewModel_Import_Filter_Extension_DWGFile));
				openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Resources.CodeManagerViewModel_Import_Filter_DisplayName_DXFFile, Resources.CodeManagerViewModel_Import_Filter_Extension_DXFFile));
				openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Resources.CodeManagerViewModel_Import_Filter_DisplayName_DWGFile, Resources.CodeManagerViewModel_Import_Filter_Extension_DWGFile));
			}

			var cache = UserFileSystemCache.Default;
			var lastFileName = cache.Get($@"{nameof(CodeManagerViewModel)}.{nameof(ImportFilteredEntities)}") as string;
			if (!string.IsNullOrEmpty(lastFileName) && File.Exists(lastFileName))
			{
				openFileLocationPicker.SelectedFile = lastFileName;
			}

			openFileLocationPicker.AttachFeedback();
			if (openFileLocationPicker.ShowDialog(Application.Current.MainWindow) != true)
			{
				return;
			}

			if (!File.Exists(openFileLocationPicker.SelectedFile))
			{
				return;
			}

			var extension = Path.GetExtension(openFileLocationPicker.SelectedFile);
			if (extension == null)
			{
				return;
			}

			// The first importer that supports the extension is used; if none does, the dialog
			// closes without importing.
			var selectedImporter = filteredEntityImporter.FirstOrDefault(i => i.SupportsFileExtension(extension));
			if (selectedImporter == null)
			{
				return;
			}

			// The chosen file is remembered without expiry and preselected on the next import if
			// it still exists.
			cache.Set($@"{nameof(CodeManagerViewModel)}.{nameof(ImportFilteredEntities)}", openFileLocationPicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
			// The import is queued on the UI thread because it changes bound collections.
			Execute.OnUIThreadAsync(() => selectedImporter.ImportAction(openFileLocationPicker.SelectedFile, typeFilter));
		}

		private void ImportLayers()
		{
			ImportFilteredEntities(Resources.CodeManagerViewModel_ImportLayers_Filter, new List<Type> { typeof(ILayer) });
		}

		private void ImportLineStyles()
		{
			ImportFilteredEntities(string.Empty, new List<Type> { typeof(LineStyle) });
		}

		private void OnCodeGroupsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
		{
			NotifyOfPropertyChange(() => CanShowGroups);
		}

		private void OnSelectedItemChanged(object sender, EventArgs e)
		{
			RefreshRibbonCommands();
		}

		private void OnSelectedRowChanged(object sender, EventArgs e)
		{
			NotifyOfPropertyChange(() => CanConvertLineAreaCodeToPointCode);
			NotifyOfPropertyChange(() => CanConvertPointCodeToLineAreaCode);
		}

		private void RaiseAllErrorsChanged()
		{
			foreach (var codeTableVM in CodeTables)
			{
#if OTHER_DOMAIN_VERSION
				validationContext.RaiseErrorsChanged(codeTableVM);
#endif
				codeTableVM.NotifyOfPropertyChange(null);
				foreach (var codeGroup in codeTableVM.CodeGroups)
				{
#if OTHER_DOMAIN_VERSION
					validationContext.RaiseErrorsChanged(codeGroup);
#endif
					codeTableVM.NotifyOfPropertyChange(null);
					foreach (var code in codeGroup.Codes)
					{
						code.NotifyOfPropertyChange(null);
#if OTHER_DOMAIN_VERSION
						validationContext.RaiseErrorsChanged(code);
#endif
						foreach (var attribute in code.Attributes)
						{
							attribute.NotifyOfPropertyChange(null);
#if OTHER_DOMAIN_VERSION
							validationContext.RaiseErrorsChanged(attribute);
#endif
						}
					}
				}
			}
		}

		private void RefreshRibbonCommands()
		{
			NotifyOfPropertyChange(() => CanConvertLineAreaCodeToPointCode);
			NotifyOfPropertyChange(() => CanConvertPointCodeToLineAreaCode);
			NotifyOfPropertyChange(() => CanDelete);
			NotifyOfPropertyChange(() => CanExport);
			NotifyOfPropertyChange(() => CanNewCode);
			NotifyOfPropertyChange(() => CanNewCodeAttribute);
			NotifyOfPropertyChange(() => CanNewCodeGroup);
			NotifyOfPropertyChange(() => GroupingTooltip);
			NotifyOfPropertyChange(() => IsGroupingEnabled);
			NotifyOfPropertyChange(() => CanShowGroups);
		}

		private void SubscribeForCodeTableChanges(IDocumentContext documentContext)
		{
			if (documentContext is not ProjectDocumentContext)
			{
				return;
			}

			// Only non-field tables in a project context are subscribed; the unsubscribe below
			// uses the same filter so the handlers match.
			CodeTables?.Where(ct => !ct.IsFieldCodeTable).ForEach(codeTableViewModel => codeTableViewModel.CodeGroups.CollectionChanged += OnCodeGroupsCollectionChanged);
		}

		private void UnsubscribeForCodeTableChanges(IDocumentContext documentContext)
		{
			if (documentContext is not ProjectDocumentContext)
			{
				return;
			}

			CodeTables?.Where(ct => !ct.IsFieldCodeTable).ForEach(codeTableViewModel => codeTableViewModel.CodeGroups.CollectionChanged -= OnCodeGroupsCollectionChanged);
		}

		private void UpdateImportDropDownContent()
		{
			// The drop-down is rebuilt on every tab change, so it always holds exactly one entry
			// for the active tab.
			importItems.Clear();

			if (ActiveItem is BlocksTabViewModel)
			{
				importItems.Add(new ContextMenuItemViewModel(Resources.CodeManagerViewModel_Import_Blocks, Resources.CodeManagerViewModel_Import_BlocksAndLayers, $"{Resources.Import}...", importBlocksCommand));
			}
			else if (ActiveItem is LayersTabViewModel)
			{
				importItems.Add(new ContextMenuItemViewModel(Resources.CodeManagerViewModel_Import_Layers, $"{Resources.CodeManagerViewModel_Import_LayersAndBlocks}...", Resources.CodeManagerViewModel_Import_Layers, importLayersCommand));
			}
			else if (ActiveItem is LineStylesTabViewModel)
			{
				importItems.Add(new ContextMenuItemViewModel(Resources.CodeManagerViewModel_Import_LineStyles, $"{Resources.Import}...", Resources.CodeManagerViewModel_Import_LineStyles, importLineStylesCommand));
			}
			else
			{
				importItems.Add(new ContextMenuItemViewModel(Resources.CodeManagerViewModel_Import_BlocksAndLayers, $"{Resources.Import}...", Resources.CodeManagerViewModel_Import_BlocksAndLayers, importBlocksAndLayersCommand));
			}

			importItems.Refresh();
		}
	}
}
