/*
 * Persists and restores a Telerik grid's column layout (display order, width, visibility) and its
 * sort under a per-key record in the active session's local catalog, and builds the grid's context
 * menu. The constructor loads stored settings through a process-wide cache and hooks grid events.
 * Init, run once the grid is initialized, captures default visibility and order, applies saved
 * settings and only then listens for width and order changes. User edits update the settings
 * dictionary, set configChanged and queue SaveSettings on the thread pool, which writes under a
 * lock and refreshes the cache. Column visibility is recomputed from advanced providers, attached
 * properties, saved settings and defaults.
 */
namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ContextMenu;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;
    using NLog;
    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Data;
    internal sealed class GridConfigurationComponent
    {
        /// <summary>
        /// Getter for GridViewDataControl's non-public Selection property; OnContextMenuOpening
        /// uses it to reach the selection object and call its public Select method by reflection.
        /// </summary>
        private static readonly Func<object, object> Selection = DelegateFactory.CreateGetter(typeof(GridViewDataControl).GetProperty("Selection", BindingFlags.Instance | BindingFlags.NonPublic));
        /// <summary>
        /// Built on first access from every exported IAdvancedGridConfigurationProvider, then
        /// shared by all instances; TryGetProviders looks providers up here by
        /// AdvancedGridConfigurationKey.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ICollection<IAdvancedGridConfigurationProvider>>> AdvancedGridConfigurationProvider = new Lazy<Dictionary<string, ICollection<IAdvancedGridConfigurationProvider>>>(CreateAdvancedGridConfigurationProviderDictionary);
        /// <summary>
        /// Shared by all instances and keyed by persistenceKey, so a second grid with the same key
        /// reuses what was read or last saved instead of reading the catalog. A null from the
        /// GetOrAdd factory (no stored record) is cached too, until SaveSettings replaces it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, GridConfigurationCacheItem> GridColumnSettingCache = new ConcurrentDictionary<string, GridConfigurationCacheItem>();
        private static readonly Logger Logger=NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Unique names of columns that carry an automatic IsVisible value at Init time; handed to
        /// the column dialog.
        /// </summary>
        private readonly HashSet<string> automaticVisibilityColumns;
        private readonly Lazy<IPersistenceCatalog> catalog;
        /// <summary>
        /// Columns that advanced providers want hidden; UpdateVisibility checks this set before
        /// anything else.
        /// </summary>
        private readonly HashSet<string> columnsHiddenByAdvancedProviders;
        private readonly GridViewDataControl dataControl;
        /// <summary>
        /// Each named column's IsVisible as captured in Init, before saved settings are applied;
        /// used as the fallback visibility and to tell the dialog which columns start hidden.
        /// </summary>
        private readonly Dictionary<string, bool> defaultVisibilities;
        private readonly IDocumentContextManager documentContextManager;
        private readonly string key;
        /// <summary>
        /// Position of each named column in the Columns collection at Init, counting only columns
        /// that have a UniqueName; lets the dialog restore the original order.
        /// </summary>
        private readonly Dictionary<string, int> originalColumnPositions;
        /// <summary>
        /// Catalog key of the GenericSettings record and of the cache entry, e.g. key "Orders"
        /// gives "GridConfiguration_Orders".
        /// </summary>
        private readonly string persistenceKey;
        /// <summary>
        /// Serializes SaveSettings calls, which run on thread-pool tasks and may overlap.
        /// </summary>
        private readonly object saveSettingSyncRoot=new();
        /// <summary>
        /// Column settings by unique name. It can also hold settings for columns the grid no longer
        /// has, because LoadConfiguration copies in every stored entry; those are kept and written
        /// back on each save.
        /// </summary>
        private readonly Dictionary<string, GridColumnSetting> settings=new();
        private readonly bool showConfigContextMenu;
        /// <summary>
        /// Set by any user change to order, width, sort or columns; cleared when a save takes its
        /// snapshot and set again if that save fails, so a failed save is retried on the next trigger.
        /// </summary>
        private bool configChanged ;
        private IDocumentContext documentContext;
        /// <summary>
        /// Unique name of the saved sort column, or null when the grid is unsorted.
        /// </summary>
        private string sortColumn;
        /// <summary>
        /// ListSortDirection stored as an int (0 ascending, 1 descending); only meaningful while
        /// sortColumn is set.
        /// </summary>
        private int sortDirection ;
        private bool useContextMenuFactory=true;

        /// <summary>
        /// Requires a grid and a non-empty key. Init runs now if the grid is already initialized,
        /// otherwise on its Initialized event. In that second case LoadConfiguration fills settings
        /// and the sort fields first, and Init later applies them.
        /// </summary>
        public GridConfigurationComponent(GridViewDataControl dataControl, string key, IDocumentContext documentContext, bool showConfigContextMenu)
        {
            if (dataControl == null)
            {
                throw new ArgumentNullException(nameof(dataControl));
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            // Deferred so that no session is needed until the catalog is first read or written;
            // without an active session, access throws ActiveSessionRequiredException, which
            // LoadConfiguration and SaveSettings catch and log.
            this.catalog = new Lazy<IPersistenceCatalog>(() =>
            {
                var session = SessionManager.Instance.ActiveSession;
                if (session == null)
                {
                    throw new ActiveSessionRequiredException();
                }

                return session.LocalUserInventory.Catalog;
            });
            this.dataControl = dataControl;
            this.key = key;
            this.showConfigContextMenu = showConfigContextMenu;
            this.persistenceKey = "GridConfiguration_" + this.key;
            this.documentContext = documentContext;
            this.originalColumnPositions = new Dictionary<string, int>();
            this.automaticVisibilityColumns = new HashSet<string>();
            this.defaultVisibilities = new Dictionary<string, bool>();
            this.columnsHiddenByAdvancedProviders = new HashSet<string>();
            // Unload saves pending changes and detaches from the advanced providers.
            this.dataControl.Unloaded += this.DataControlUnloaded;
            if (this.dataControl.IsInitialized)
            {
                this.Init();
            }
            else
            {
                this.dataControl.Initialized += this.DataControlInitialized;
            }

            this.dataControl.LostFocus += this.DataControlLostFocus;
            this.dataControl.Sorted += this.DataControlSorted;
            // With a null dispatcher, SetConfiguration runs on this thread. When Init has already
            // run, this overrides the layout Init derived from the bare columns.
            this.LoadConfiguration(null);
        }

        public string AdvancedGridConfigurationKey { get; set; }
        public IEnumerable<NodeViewModel<ContextMenuItemViewModel>> CustomContextMenuItems { get; set; }
        public GridViewDataControl DataControl
        {
            get
            {
                return this.dataControl;
            }
        }

        public IDocumentContext DocumentContext
        {
            // Falls back to the project document context when none was given or it was set to
            // null.
            get => this.documentContext ?? this.documentContextManager.GetProjectDocumentContext();
            set
            {
                this.documentContext = value;
            }
        }

        private IPersistenceCatalog Catalog
        {
            get
            {
                return this.catalog.Value;
            }
        }

        public string HierarchyColumnUniqueName { get; set; }
        public string Key
        {
            get
            {
                return this.key;
            }
        }

        /// <summary>
        /// Read only when the context menu opens, so a change takes effect at the next opening.
        /// </summary>
        public bool UseContextMenuFactory
        {
            get
            {
                return this.useContextMenuFactory;
            }
            set
            {
                if (this.useContextMenuFactory != value)
                {
                    this.useContextMenuFactory = value;
                }
            }
        }

        /// <summary>
        /// Applies one saved setting to its matching column; the names must match or
        /// ArgumentException is thrown.
        /// </summary>
        internal void ApplyToColumn(GridColumnSetting setting, GridViewColumn column)
        {
            if (column.UniqueName != setting.ColumnKey)
            {
                throw new ArgumentException("The specified column setting does not match with the given column", nameof(setting));
            }

            // A position outside the column range is ignored, e.g. with 5 columns Position 5 is
            // skipped and 4 is applied.
            if (setting.Position > -1 && column.DataControl.Columns.Count > setting.Position)
            {
                column.DisplayIndex = setting.Position;
            }

            double? settingWidth = setting.Width;
            // Missing width or unit clears the local Width so the column falls back to its default
            // width.
            if (!settingWidth.HasValue || !setting.WidthUnitType.HasValue)
            {
                column.ClearValue(GridViewColumn.WidthProperty);
            }
            else if (settingWidth >= 20 && !MathPrecision.AlmostEqual(settingWidth.Value, column.Width.Value))
            {
                column.Width = new GridViewLength(settingWidth.Value, setting.WidthUnitType.Value);
            }

            // Visibility is recomputed rather than copied from the setting, so providers and
            // attached properties still win.
            this.UpdateVisibility((string)column.UniqueName);
        }

        internal void UpdateHideState(GridViewColumn gridColumn)
        {
            this.UpdateVisibility((string)gridColumn.UniqueName);
        }

        /// <summary>
        /// Builds the provider lookup once for the Lazy field, adding each export under its own
        /// Key.
        /// </summary>
        private static Dictionary<string, ICollection<IAdvancedGridConfigurationProvider>> CreateAdvancedGridConfigurationProviderDictionary()
        {
            var dict = new Dictionary<string, ICollection<IAdvancedGridConfigurationProvider>>();
            foreach (var export in ServiceProvider.Current.GetExports<IAdvancedGridConfigurationProvider>())
            {
                dict.Add(export.Value.Key, key => new List<IAdvancedGridConfigurationProvider>(), export.Value);
            }

            return dict;
        }

        private void AppendCustomMenuItems(EntityContextMenuFactory contextMenuFactory)
        {
            // With no custom items nothing is added, not even the separator.
            if (this.CustomContextMenuItems == null || !this.CustomContextMenuItems.Any())
            {
                return;
            }

            foreach (var menuItem in this.CustomContextMenuItems)
            {
                contextMenuFactory.Add(menuItem);
            }

            contextMenuFactory.AddSeperator();
        }

        /// <summary>
        /// Repairs display indexes when two columns share a non-negative index or an index reaches
        /// the column count. Columns are sorted by DisplayIndex and renumbered from 0, e.g. 0, 2, 2
        /// becomes 0, 1, 2. OrderBy is stable, so tied columns keep their collection order, and
        /// negative indexes sort first.
        /// </summary>
        private void CheckDuplicateDisplayIndex()
        {
            var isError = false;
            var existing = new HashSet<int>();
            foreach (var column in this.dataControl.Columns)
            {
                if ((column.DisplayIndex > -1 && !existing.Add(column.DisplayIndex)) || column.DisplayIndex >= this.dataControl.Columns.Count)
                {
                    isError = true;
                    break;
                }
            }

            if (!isError)
            {
                return;
            }

            Logger.Warn("Duplicate display index found for data control {0}", this.key);
            var orderedColumns = this.dataControl.Columns.Cast<GridViewColumn>().OrderBy(g => g.DisplayIndex).ToArray();
            for (var i = 0; i < orderedColumns.Length; i++)
            {
                orderedColumns[i].DisplayIndex = i;
            }

            // SaveSettings writes only if configChanged is already set; the renumbering itself
            // does not set it.
            Task.Factory.StartNew(this.SaveSettings);
        }

        /// <summary>
        /// Records a moved column's new position. Unchanged positions return early; for unknown or
        /// unnamed columns a save is still queued, which writes only if earlier changes are
        /// pending.
        /// </summary>
        private void DataControlColumnDisplayIndexChanged(object sender, GridViewColumnEventArgs e)
        {
            var uniqueName = (string)e.Column.UniqueName;
            if (!string.IsNullOrEmpty(uniqueName) && this.settings != null && this.settings.ContainsKey(uniqueName))
            {
                if (this.settings[uniqueName].Position == e.Column.DisplayIndex)
                {
                    return;
                }

                this.settings[uniqueName].Position = e.Column.DisplayIndex;
                this.configChanged = true;
            }

            Task.Factory.StartNew(this.SaveSettings);
        }

        /// <summary>
        /// Stores ActualWidth, the rendered width in pixels, as the saved width. An exact match
        /// with the stored width returns without saving.
        /// </summary>
        private void DataControlColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            var uniqueName = (string)e.Column.UniqueName;
            if (string.IsNullOrEmpty(uniqueName) || this.settings == null || !this.settings.ContainsKey(uniqueName))
            {
                Task.Factory.StartNew(this.SaveSettings);
                return;
            }

            if (this.settings[uniqueName].Width == e.Column.ActualWidth)
            {
                return;
            }

            this.settings[uniqueName].Width = e.Column.ActualWidth;
            this.configChanged = true;
            Task.Factory.StartNew(this.SaveSettings);
        }

        /// <summary>
        /// Detaches after the first call so Init runs only once through this path.
        /// </summary>
        private void DataControlInitialized(object sender, EventArgs e)
        {
            this.Init();
            this.DataControl.Initialized -= this.DataControlInitialized;
        }

        /// <summary>
        /// Saves any pending change when focus leaves the grid.
        /// </summary>
        private void DataControlLostFocus(object sender, RoutedEventArgs e)
        {
            if (this.configChanged)
            {
                Task.Factory.StartNew(this.SaveSettings);
            }
        }

        /// <summary>
        /// Tracks only the first ColumnSortDescriptor. Clearing the sort or switching column or
        /// direction sets configChanged and queues a save; re-raising the same sort does nothing.
        /// </summary>
        private void DataControlSorted(object sender, GridViewSortedEventArgs e)
        {
            var sortDescriptor = this.dataControl.SortDescriptors.OfType<ColumnSortDescriptor>().FirstOrDefault();
            if (sortDescriptor == null)
            {
                if (this.sortColumn == null)
                {
                    return;
                }

                this.configChanged = true;
                this.sortColumn = null;
                this.sortDirection = 0;
            }
            else
            {
                var newSortColumn = (string)sortDescriptor.Column.UniqueName;
                var newSortDirection = (int)sortDescriptor.SortDirection;
                if (Equals(this.sortColumn, newSortColumn) && newSortDirection == this.sortDirection)
                {
                    return;
                }

                this.configChanged = true;
                this.sortColumn = newSortColumn;
                this.sortDirection = newSortDirection;
            }

            Task.Factory.StartNew(this.SaveSettings);
        }

        /// <summary>
        /// Queues the pending save before detaching. The providers' HiddenColumnsChanged
        /// subscriptions from Init are removed so they no longer reach this instance.
        /// </summary>
        private void DataControlUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.configChanged)
            {
                Task.Factory.StartNew(this.SaveSettings);
            }

            if (!this.TryGetProviders(out var providers))
            {
                return;
            }

            foreach (var provider in providers)
            {
                provider.HiddenColumnsChanged -= this.UpdateHiddenColumns;
            }
        }

        private void ExportGridViewDataControl(object obj)
        {
            if (this.dataControl == null)
            {
                return;
            }

            // Runs on the UI thread, which the export needs to read the grid. It passes whether
            // any row is selected, and the export is disposed when the delegate finishes.
            Execute.OnUIThreadAsync(delegate
            {
                using var export = new GridViewDataControlExport(
                    this.dataControl,
                    this.dataControl.SelectedItems?.Count > 0,
                    this.DocumentContext);
                export.Export();
            });
        }

        /// <summary>
        /// Captures defaults before any saved setting touches the columns, then applies settings.
        /// Columns without a saved setting get a new one read from the column. Width and order
        /// handlers are attached last, so applying stored values here is not taken for a user
        /// change.
        /// </summary>
        private void Init()
        {
            var visiblePosition = 0;
            this.automaticVisibilityColumns.Clear();
            this.defaultVisibilities.Clear();
            foreach (var c in this.dataControl.Columns)
            {
                if (string.IsNullOrEmpty(c.UniqueName))
                {
                    Logger.Log(LogLevel.Warn, string.Format(CultureInfo.InvariantCulture, "The UniqueName of the column {0} ({1}) is not filled on the data control you encouter the issue. The columns will be not correctly configured. Your data control key is {2}", c.Name, c.Header, this.key));
                    continue;
                }

                // IsVisible is captured here, before the loop below changes it, so it holds the
                // grid's own default.
                this.defaultVisibilities[(string)c.UniqueName] = c.IsVisible;
                this.originalColumnPositions[(string)c.UniqueName] = visiblePosition++;
                var isVisible = StoreGridConfigurationBehavior.GetAutomaticIsVisible(c);
                if (isVisible.HasValue)
                {
                    this.automaticVisibilityColumns.Add(c.UniqueName);
                }
            }

            if (this.showConfigContextMenu)
            {
                this.SetContextMenu();
            }

            // Rebuilt from every registered provider for the key, and each provider is subscribed
            // so later changes update the columns.
            this.columnsHiddenByAdvancedProviders.Clear();
            if (this.TryGetProviders(out var agcProviders))
            {
                foreach (var agcProvider in agcProviders)
                {
                    agcProvider.HiddenColumnsChanged += this.UpdateHiddenColumns;
                    this.columnsHiddenByAdvancedProviders.AddRange(agcProvider.HiddenColumns);
                }
            }

            foreach (var column in this.dataControl.Columns)
            {
                var uniqueName = (string)column.UniqueName;
                if (string.IsNullOrEmpty(uniqueName))
                {
                    continue;
                }

                if (this.settings.TryGetValue(uniqueName, out var setting))
                {
                    this.ApplyToColumn(setting, column);
                    // Header is refreshed from the live column, so the saved text follows the
                    // current language.
                    setting.Header = Convert.ToString(column.Header, CultureInfo.CurrentCulture);
                }
                else
                {
                    // UseAutomaticVisibility is set only if the column carries an automatic
                    // IsVisible value now.
                    setting = new GridColumnSetting { ColumnKey = uniqueName, UseAutomaticVisibility = StoreGridConfigurationBehavior.GetAutomaticIsVisible(column).HasValue };
                    setting.ReadColumn(column);
                    this.settings.Add(uniqueName, setting);
                }

                this.UpdateVisibility(uniqueName);
            }

            this.CheckDuplicateDisplayIndex();
            this.SetHierarchyColumn();
            // sortColumn may already be set by LoadConfiguration in the constructor; a name that
            // no longer matches a column is ignored.
            if (!string.IsNullOrEmpty(this.sortColumn))
            {
                var sortColumn = this.dataControl.Columns[this.sortColumn];
                if (sortColumn != null)
                {
                    this.dataControl.SortDescriptors.Clear();
                    this.dataControl.SortDescriptors.Add(new ColumnSortDescriptor { Column = sortColumn, SortDirection = (ListSortDirection)this.sortDirection });
                }
            }

            this.dataControl.ColumnWidthChanged += this.DataControlColumnWidthChanged;
            this.dataControl.ColumnDisplayIndexChanged += this.DataControlColumnDisplayIndexChanged;
        }

        /// <summary>
        /// Reads the stored record at most once per key per process through the cache, copies its
        /// column settings into settings and applies them. Any failure, including no active
        /// session, is logged and leaves the grid unchanged.
        /// </summary>
        private void LoadConfiguration(Dispatcher resultDispatcher)
        {
            try
            {
                var gridColumnSettings = GridColumnSettingCache.GetOrAdd(this.persistenceKey, k =>
                {
                    using ICatalogOperationUnit operationUnit = this.Catalog.BeginRead();
                    var genericSettings = operationUnit.Get<GenericSettings, string>(k);
                    if (genericSettings == null)
                    {
                        return null;
                    }

                    var cacheItem = new GridConfigurationCacheItem();
                    // The direction is read only when a sort column was stored, since SaveSettings
                    // writes the two together.
                    if (genericSettings.Properties.ContainsKey("SortColumn"))
                    {
                        cacheItem.SortColumn = (string)genericSettings.Properties["SortColumn"];
                        cacheItem.SortDirection = (int)genericSettings.Properties["SortColumnDirection"];
                    }

                    if (genericSettings.Properties.ContainsKey("GridColumnSettings"))
                    {
                        // Column settings are stored as one serialized byte array.
                        cacheItem.ColumnSettings = BinaryConverter.FromByteArray<List<GridColumnSetting>>((byte[])genericSettings.Properties["GridColumnSettings"]);
                    }

                    return cacheItem;
                });

                // No stored record for this key, or a null cached earlier for it: the grid keeps
                // its defaults.
                if (gridColumnSettings == null)
                {
                    return;
                }

                foreach (var columnSetting in gridColumnSettings.ColumnSettings)
                {
                    this.settings[columnSetting.ColumnKey] = columnSetting;
                }

                // When called off the dispatcher's thread, column changes are posted to that
                // thread.
                if (resultDispatcher != null && !resultDispatcher.CheckAccess())
                {
                    resultDispatcher.BeginInvoke(new Action(() => this.SetConfiguration(gridColumnSettings)));
                    return;
                }

                this.SetConfiguration(gridColumnSettings);
            }
            catch (Exception exception)
            {
                Logger.Info(exception, "Unable to load the existing datacontrol configuration");
            }
        }

        /// <summary>
        /// A sender that is not a RadContextMenu marks the event handled.
        /// </summary>
        private void OnContextMenuOpening(object sender, RadRoutedEventArgs e)
        {
            if (sender is RadContextMenu radContextMenu)
            {
                this.OnContextMenuOpening(radContextMenu);
                return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Falls back to the static menu (Save As and Select Columns only) when the factory is off,
        /// no row was clicked, the row's data is not a NodeViewModel or its value is not an
        /// IDomainObjectContainer. Otherwise the clicked row is selected first and an entity menu
        /// is built for the selection.
        /// </summary>
        private void OnContextMenuOpening(RadContextMenu contextMenu)
        {
            if (!this.useContextMenuFactory)
            {
                this.SetStaticContextMenu(contextMenu);
                return;
            }

            var row = contextMenu.GetClickedElement<GridViewRow>();
            if (row == null)
            {
                this.SetStaticContextMenu(contextMenu);
                return;
            }

            var selectedViewModel = row.DataContext as NodeViewModel;
            if (selectedViewModel == null)
            {
                // For rows without a NodeViewModel, right-clicking an unselected row replaces the
                // selection with that row.
                if (!row.IsSelected)
                {
                    row.GridViewDataControl?.UnselectAll();
                    row.IsSelected = true;
                }

                this.SetStaticContextMenu(contextMenu);
                return;
            }

            if (!row.IsSelected)
            {
                // Selection.Select is called with default options on the clicked item; its effect
                // on the rest of the selection is decided by the Telerik selection object.
                var selection = Selection(row.GridViewDataControl);
                selection.GetType().GetMethod("Select", BindingFlags.Instance | BindingFlags.Public).Invoke(
                    selection,
                    new object[] { selectedViewModel, default(SelectionModificationOptions) });
            }

            if (selectedViewModel.ValueViewModel is not IDomainObjectContainer)
            {
                this.SetStaticContextMenu(contextMenu);
                return;
            }

            var selectedViewModels = this.dataControl.SelectedItems
                .OfType<NodeViewModel>()
                .Where(v => v.ValueViewModel is IDomainObjectContainer)
                .ToList();
            var contextMenuFactory = EntityContextMenuFactory.Create(this.DocumentContext);
            // Multi-edit is used when the selection does not hold exactly one domain object, e.g.
            // two selected rows, or when the single value's type carries
            // ForceMultiContextMenuAttribute.
            if (selectedViewModels.Count != 1
                || selectedViewModels.First().ValueViewModel.GetType().GetAttributes<ForceMultiContextMenuAttribute>().Any())
            {
                contextMenuFactory.Add(selectedViewModels).MultiEdit();
            }
            else
            {
                contextMenuFactory.Add(selectedViewModel);
            }

            this.AppendCustomMenuItems(contextMenuFactory);
            contextMenuFactory.AddSeperator()
                .Add(new ContextMenuItemViewModel(Resources.GridConfigurationComponent_SaveAs, "GridConfigurationSaveAs", "SaveAsIcon", new DelegateCommand(this.ExportGridViewDataControl)))
                .Add(new ContextMenuItemViewModel(Resources.GridConfigurationComponent_SelectColumns, "GridConfigurationSelectColumns", "SelectColumnsIcon", new DelegateCommand(this.OpenColumnWindow)));
            contextMenuFactory.Build(contextMenu);
        }

        /// <summary>
        /// Refreshes saved settings from the live columns and opens the column dialog. On
        /// confirmation the settings are applied to the columns and saved once.
        /// </summary>
        private void OpenColumnWindow(object o)
        {
            foreach (var column in this.dataControl.Columns)
            {
                var uniqueName = (string)column.UniqueName;
                if (string.IsNullOrEmpty(uniqueName))
                {
                    Logger.Log(
                        LogLevel.Warn,
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "The UniqueName of the column {0} is not filled on the DataControl. The columns will be not correctly configured.",
                            column.Name));
                    continue;
                }

                if (this.settings.TryGetValue(uniqueName, out var existingSetting))
                {
                    existingSetting.ReadColumn(column);
                }
            }

            var windowManager = IoC.Get<ISproutWindowManager>(null);
            var typeDisplay = Resources.GridConfigurationComponent_OpenColumnWindow_Unknown;
            var docDisplay = Resources.GridConfigurationComponent_OpenColumnWindow_Unknown;
            // Type and document labels stay at the resource's "unknown" text unless the first item
            // or the grid's DataContext is a NodeViewModel.
            var model = this.dataControl.Items != null && this.dataControl.Items.Count > 0 ? this.dataControl.Items[0] as NodeViewModel : null;
            if (model?.ValueViewModel != null)
            {
                typeDisplay = model.ValueViewModel.GetType().Name;
            }

            if (this.dataControl.DataContext is NodeViewModel documentModel)
            {
                docDisplay = documentModel.ValueViewModel.GetType().Name;
            }

            // Columns hidden by providers or by the HideColumn attached property are left out of
            // the dialog, as are settings for columns the grid no longer has.
            var hiddenColumns = new HashSet<string>();
            if (this.TryGetProviders(out var advancedConfigurations))
            {
                foreach (var advancedConfiguration in advancedConfigurations)
                {
                    hiddenColumns.AddRange(advancedConfiguration.HiddenColumns);
                }
            }

            foreach (var column in this.dataControl.Columns)
            {
                if (StoreGridConfigurationBehavior.GetHideColumn(column))
                {
                    hiddenColumns.Add(column.UniqueName);
                }
            }

            var gridColumns = this.dataControl.Columns.OfType<GridViewColumn>().Select(c => (string)c.UniqueName).ToHashSet();
            var gridColumnSettings = this.settings.Values.Where(c => !hiddenColumns.Contains(c.ColumnKey) && gridColumns.Contains(c.ColumnKey)).ToList();
            // Reloads the provider-hidden set from every provider, not just one, before the dialog
            // result is applied.
            this.UpdateAllHiddenColumns();
            var result = windowManager.ShowRadWindow(new ConfigViewModel(gridColumnSettings, this.key, typeDisplay, docDisplay, this.defaultVisibilities.Where(d => !d.Value).Select(d => d.Key).ToHashSet(), this.originalColumnPositions, this.automaticVisibilityColumns), new Dictionary<string, object>
            {
                { "MinHeight", 400 },
                { "MaxHeight", 600 },
                { "MinWidth", 400 },
                { "MaxWidth", 600 },
                { "WindowStartupLocation", WindowStartupLocation.CenterOwner },
                { "Owner", System.Windows.Application.Current.MainWindow },
            }, true);
            // Cancel or closing the dialog keeps the columns as they are.
            if (result != true)
            {
                return;
            }

            // Handlers are detached while settings are applied, so each column move or resize does
            // not record a change and queue its own save.
            this.dataControl.ColumnDisplayIndexChanged -= this.DataControlColumnDisplayIndexChanged;
            this.dataControl.ColumnWidthChanged -= this.DataControlColumnWidthChanged;
            foreach (var column in this.dataControl.Columns)
            {
                var uniqueName = (string)column.UniqueName;
                if (string.IsNullOrEmpty(uniqueName))
                {
                    Logger.Log(
                        LogLevel.Warn,
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "The UniqueName of the column {0} is not filled on the DataControl. The columns will be not correctly configured.",
                            column.Name));
                    continue;
                }

                // Nothing is copied back from the dialog; this loop applies the GridColumnSetting
                // objects that were passed to it, creating a setting for any named column still
                // missing one.
                var gridColumnSetting = this.settings.GetOrAdd(uniqueName, n => new GridColumnSetting { ColumnKey = n, UseAutomaticVisibility = StoreGridConfigurationBehavior.GetAutomaticIsVisible(column).HasValue });
                this.ApplyToColumn(gridColumnSetting, column);
            }

            this.dataControl.ColumnDisplayIndexChanged += this.DataControlColumnDisplayIndexChanged;
            this.dataControl.ColumnWidthChanged += this.DataControlColumnWidthChanged;
            // Forces one save for the whole dialog result.
            this.configChanged = true;
            Task.Factory.StartNew(this.SaveSettings);
        }

        /// <summary>
        /// Runs on a thread-pool task under saveSettingSyncRoot, so overlapping triggers write one
        /// after another. Calls that find configChanged cleared by an earlier save return at once.
        /// </summary>
        private void SaveSettings()
        {
            lock (this.saveSettingSyncRoot)
            {
                if (!this.configChanged)
                {
                    return;
                }

                try
                {
                    using (var operationUnit = (ICatalogOperationUnit)this.Catalog.BeginReadWrite())
                    {
                        GenericSettings genericSettings = null;
                        bool isNew = false;
                        // If the read throws, the error is logged, isNew stays false and a fresh
                        // record is created below.
                        try
                        {
                            genericSettings = operationUnit.Get<GenericSettings, string>(this.persistenceKey);
                            isNew = genericSettings == null;
                        }
                        catch (Exception exception)
                        {
                            Logger.Info(exception, "Unable to load the existing datacontrol configuration");
                        }

                        if (genericSettings == null)
                        {
                            genericSettings = new GenericSettings(this.persistenceKey)
                            {
                                Properties = new Dictionary<string, object>()
                            };
                        }
                        else
                        {
                            // Properties are cleared so the record holds only the three entries
                            // written below.
                            genericSettings.Properties.Clear();
                        }

                        // Cleared before taking the snapshot, so a change made during the write
                        // sets the flag again and is saved next time.
                        this.configChanged = false;
                        var columnSettings = this.settings.Values.ToList();
                        genericSettings.Properties["GridColumnSettings"] = BinaryConverter.ToByteArray(columnSettings, PersistenceSerializerEncoding.None);
                        genericSettings.Properties["SortColumn"] = this.sortColumn;
                        genericSettings.Properties["SortColumnDirection"] = this.sortDirection;
                        // The second argument is true when the record was not detected as new.
                        operationUnit.Put(genericSettings, !isNew);
                        // Keeps the cache in step with the catalog, so instances created later
                        // with the same key load this state.
                        GridColumnSettingCache.AddOrUpdate(
                            this.persistenceKey,
                            new GridConfigurationCacheItem(columnSettings, this.sortColumn, this.sortDirection));
                    }

                }
                catch (Exception exception)
                {
                    // Restores the flag so the next trigger retries the save.
                    this.configChanged = true;
                    Logger.Error(exception, "Unable to save the datacontrol configuration.");
                }
            }
        }

        /// <summary>
        /// Applies stored settings only to columns present in the grid, then repairs indexes,
        /// places the hierarchy column and restores the sort. With no stored sort column,
        /// sortColumn is cleared and sortDirection is left as it was.
        /// </summary>
        private void SetConfiguration(GridConfigurationCacheItem config)
        {
            foreach (var item in config.ColumnSettings)
            {
                var existingColumn = this.dataControl.Columns[item.ColumnKey];
                if (existingColumn == null)
                {
                    continue;
                }

                this.settings[item.ColumnKey] = item;
                this.ApplyToColumn(item, existingColumn);
            }

            this.CheckDuplicateDisplayIndex();
            this.SetHierarchyColumn();
            if (!string.IsNullOrEmpty(config.SortColumn))
            {
                var sortColumn = this.dataControl.Columns[config.SortColumn];
                if (sortColumn != null)
                {
                    this.dataControl.SortDescriptors.Clear();
                    this.dataControl.SortDescriptors.Add(new ColumnSortDescriptor { Column = sortColumn, SortDirection = (ListSortDirection)config.SortDirection });
                }

                this.sortColumn = config.SortColumn;
                this.sortDirection = config.SortDirection;
            }
            else
            {
                this.sortColumn = null;
            }
        }

        private void SetContextMenu()
        {
            // Reuses a context menu already attached to the grid, otherwise creates and attaches
            // one; the items are built at each opening.
            var radContextMenu = RadContextMenu.GetContextMenu(this.dataControl);
            if (radContextMenu == null)
            {
                radContextMenu = new RadContextMenu();
                RadContextMenu.SetContextMenu(this.dataControl, radContextMenu);
            }

            radContextMenu.Opening += this.OnContextMenuOpening;
        }

        /// <summary>
        /// Only tree list views have a hierarchy column. Its display index is used when set,
        /// otherwise its position in Columns.
        /// </summary>
        private void SetHierarchyColumn()
        {
            if (this.dataControl is not RadTreeListView treeView)
            {
                return;
            }

            var column = string.IsNullOrEmpty((string)this.HierarchyColumnUniqueName) ? null : this.dataControl.Columns[(string)this.HierarchyColumnUniqueName];
            if (column == null)
            {
                return;
            }
            
            treeView.HierarchyColumnIndex = column.DisplayIndex > -1 ? column.DisplayIndex : this.dataControl.Columns.IndexOf(column);
        }

        private void SetStaticContextMenu(RadContextMenu contextMenu)
        {
            // Built without a document context, unlike the entity menu.
            var contextMenuFactory = EntityContextMenuFactory.Create();
            this.AppendCustomMenuItems(contextMenuFactory);
            contextMenuFactory
                .Add(new ContextMenuItemViewModel(Resources.GridConfigurationComponent_SaveAs, "GridConfigurationSaveAs", "SaveAsIcon", new DelegateCommand(this.ExportGridViewDataControl)))
                .Add(new ContextMenuItemViewModel(Resources.GridConfigurationComponent_SelectColumns, "GridConfigurationSelectColumns", "SelectColumnsIcon", new DelegateCommand(this.OpenColumnWindow)))
                .Build(contextMenu);
        }

        /// <summary>
        /// Returns false when no key is set or no provider is registered under it.
        /// </summary>
        private bool TryGetProviders(out ICollection<IAdvancedGridConfigurationProvider> agcProviders)
        {
            if (string.IsNullOrEmpty(this.AdvancedGridConfigurationKey))
            {
                agcProviders = null;
                return false;
            }

            return AdvancedGridConfigurationProvider.Value.TryGetValue(this.AdvancedGridConfigurationKey, out agcProviders);
        }

        /// <summary>
        /// Replaces the provider-hidden set with the union of all providers' hidden columns.
        /// </summary>
        private void UpdateAllHiddenColumns()
        {
            this.columnsHiddenByAdvancedProviders.Clear();
            if (!this.TryGetProviders(out var providers))
            {
                return;
            }

            foreach (var provider in providers)
            {
                this.columnsHiddenByAdvancedProviders.AddRange(provider.HiddenColumns);
            }
        }

        /// <summary>
        /// Raised by one provider, possibly off the UI thread, so the work is posted there. The set
        /// is replaced with the sender's hidden columns only, not the union that Init and
        /// UpdateAllHiddenColumns build, and then every named column is rechecked.
        /// </summary>
        private void UpdateHiddenColumns(object sender, EventArgs e)
        {
            Execute.BeginOnUIThread(delegate
            {
                this.columnsHiddenByAdvancedProviders.Clear();
                this.columnsHiddenByAdvancedProviders.AddRange(((IAdvancedGridConfigurationProvider)sender).HiddenColumns);

                foreach (var column in this.dataControl.Columns)
                {
                    var columnKey = (string)column.UniqueName;
                    if (string.IsNullOrEmpty(columnKey))
                    {
                        Logger.Log(
                            LogLevel.Warn,
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "The UniqueName of the column {0} is not filled on the DataControl. The columns will be not correctly configured.",
                                column.Name));
                        continue;
                    }

                    this.UpdateVisibility(columnKey);
                }
            });
        }

        /// <summary>
        /// Precedence: hidden by a provider, then the HideColumn attached property, then the
        /// automatic value when the setting allows it, then the saved Visible flag, then the
        /// default from Init, else visible. Columns not found return without change.
        /// </summary>
        private void UpdateVisibility(string uniqueName)
        {
            var column = this.dataControl.Columns[uniqueName];
            if (column == null)
            {
                return;
            }

            if (this.columnsHiddenByAdvancedProviders.Contains(uniqueName))
            {
                column.IsVisible = false;
                return;
            }

            if (StoreGridConfigurationBehavior.GetHideColumn(column))
            {
                column.IsVisible = false;
                return;
            }

            if (this.settings.TryGetValue(uniqueName, out var setting))
            {
                var automaticIsVisible = StoreGridConfigurationBehavior.GetAutomaticIsVisible(column);
                if (setting.UseAutomaticVisibility && automaticIsVisible.HasValue)
                {
                    column.IsVisible = automaticIsVisible.Value;
                    return;
                }

                column.IsVisible = setting.Visible;
                return;
            }

            // Reached only for columns with no setting, e.g. one added after Init; a column
            // unknown to defaultVisibilities is shown.
            column.IsVisible = this.defaultVisibilities.TryGetValue(uniqueName, out var defaultVisibility) ? defaultVisibility : true;
        }
    }
}
