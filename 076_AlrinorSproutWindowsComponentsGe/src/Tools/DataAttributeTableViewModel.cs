/*
 * Shows the attribute values of one code as a grid and keeps that grid's selection in step with
 * the document's selection. The constructor resolves the code definition. OnInitialize builds one
 * column for the entity reference and one per code attribute, then loads a row for each matching
 * point, line, area or feature from the query cache. After that, ModelChanged messages from the
 * event aggregator remove rows by entity id and append rows for new entities. Selected rows are
 * passed to the document selection manager, and they drive the context menu and the delete
 * command. Closing, or a ProjectDeactivating message, detaches every handler and empties the
 * table.
 */
#region

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ContextMenu;
    using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.Linq;

#endregion

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    #region


    #endregion

    /// <summary>
    ///     View model for data attribute table tool.
    /// </summary>
    /// <seealso cref="Caliburn.Micro.Screen" />
    /// <seealso cref="Caliburn.Micro.IHandle{Alrinor.Sprout.Interactivity.ModelChangedEventArgs}" />
    public sealed class DataAttributeTableViewModel : Screen, IHandle<ModelChangedEventArgs>,
                                                      IHandle<ProjectDeactivatingEventArgs>
    {
        #region Fields

            /// <summary>
            /// Code definition resolved once in the constructor; it stays null when no lookup table
            /// has a match, and then the table never gets columns or rows.
            /// </summary>
            private readonly ICode code;
            private readonly string codeId;

            private readonly CodeKind codeKind;
            /// <summary>
            /// Optional; when set, only entities and code instances whose data source is identical
            /// to it are shown.
            /// </summary>
            private readonly IDataSource dataSource;

            /// <summary>
            /// Backing table of DataView; its first column holds the entity itself as
            /// IMetadataProvider, and the other columns are filled by code attribute name.
            /// </summary>
            private readonly DataTable dataTable = new DataTable();

            /// <summary>
            /// Maps an entity id to its row so UpdateDataTable can remove rows without scanning the
            /// table; only rows whose provider has a non-empty id are entered.
            /// </summary>
            private readonly IDictionary<string, DataRow> entityIdToDataRow =
                new Dictionary<string, DataRow>();

            private readonly IEventAggregator eventAggregator;

            private readonly BindableCollection<NodeViewModel> contextMenuItems =
                new BindableCollection<NodeViewModel>();

            /// <summary>
            /// Enabled only while HasSelectedItems is true; it runs Delete.
            /// </summary>
            private DelegateCommand deleteCommand;

            private readonly IDocumentContext documentContext;

            private DataRowView selectedItem;

            /// <summary>
            /// Rows selected in the view; every change is passed on to the document selection
            /// manager by OnSelectedItemsCollectionChanged.
            /// </summary>
            private readonly BindableCollection<DataRowView> selectedItems =
                new BindableCollection<DataRowView>{ IsDeferred = false };

        #endregion

        #region Constructors and Destructors

            /// <summary>
            ///     Initializes a new instance of the
            ///     <see cref="DataAttributeTableViewModel" /> class.
            /// </summary>
            /// <param name="documentContext">The document context.</param>
            /// <param name="codeId">The code identifier.</param>
            /// <param name="codeKind">Kind of the code.</param>
            /// <param name="dataSource">The data source.</param>
            /// <exception cref="System.ArgumentNullException">
            /// codeId
            /// or
            /// documentContext
            /// </exception>
            public DataAttributeTableViewModel(IDocumentContext documentContext, string codeId,
                                               CodeKind codeKind, IDataSource dataSource)
            {
                // An empty codeId is also reported as ArgumentNullException, not only null.
                if(string.IsNullOrEmpty(codeId))
                    throw new ArgumentNullException(nameof(codeId));
                this.documentContext = documentContext
                                           ?? throw new ArgumentNullException(nameof(documentContext));
                this.codeId = codeId;
                this.codeKind = codeKind;
                this.dataSource = dataSource;
                // Only the first code lookup table of the query cache is consulted; it is
                // synchronized before any lookup is made.
                var lookupTable =
                    DocumentContext.QueryCache.CodeLookupTables.FirstOrDefault();
                if(lookupTable != null)
                {
                    lookupTable.Synchronize();
                    if(dataSource != null)
                    {
                        // A lookup scoped to the data source is tried first; if it finds nothing,
                        // the lookup by id and kind alone runs as a fallback, so a data source
                        // without its own code still shows the general definition.
                        if(lookupTable.TryGet(dataSource, codeId, codeKind, out var ci))
                            code = (ICode)ci.Code;
                    }

                    if(code == null)
                    {
                        if(lookupTable.TryGet(this.codeId, this.codeKind, out var ci))
                            code = ci.Code;
                    }
                }

                // For example, a codeId of "K12" gives the display name resource text followed by
                // " K12".
                DisplayName = Properties.Resources.DataAttributeTable_DisplayName + " " + codeId;
                eventAggregator =
                    ServiceProvider.Current.GetExport<IEventAggregator>().Value;
                // The can-execute predicate reads HasSelectedItems, so the command is enabled as
                // soon as one row is selected.
                DeleteCommand = new DelegateCommand(sender => Delete(),
                                                    sender => HasSelectedItems);
            }

        #endregion

        #region Public Properties

            /// <summary>
            /// Gets a value indicating whether this instance has
            /// selected items.
            /// </summary>
            /// <value>
            /// <c>true</c>
            /// if this instance has selected items;
            /// otherwise,
            /// <c>false</c>
            /// .
            /// </value>
            public bool HasSelectedItems
            {
                // Raised from OnSelectedItemsCollectionChanged and OnSelectionChanged so that
                // bindings and the delete command re-evaluate.
                get { return SelectedItems.Count > 0; }
            }

            /// <summary>
            /// Gets the context menu items.
            /// </summary>
            /// <value>The context menu items.</value>
            public BindableCollection<NodeViewModel>
                ContextMenuItems
            {
                get { return contextMenuItems; }
            }

            /// <summary>
            /// Gets the data view.
            /// </summary>
            /// <value>The data view.</value>
            public DataView DataView
            {
                // Rows removed in UpdateDataTable leave this view at once, because the view reads
                // the table directly.
                get { return dataTable.DefaultView; }
            }

            /// <summary>
            /// Gets or sets the delete command.
            /// </summary>
            /// <value>The delete command.</value>
            public DelegateCommand DeleteCommand
            {
                get { return deleteCommand; }
                set { deleteCommand = value; }
            }

            /// <summary>
            /// Gets the document context.
            /// </summary>
            /// <value>The document context.</value>
            public IDocumentContext DocumentContext
            {
                get { return documentContext; }
            }

            /// <summary>
            /// Gets or sets the selected item.
            /// </summary>
            /// <value>The selected item.</value>
            public DataRowView SelectedItem
            {
                get { return selectedItem; }
                set { selectedItem = value; }
            }

            /// <summary>
            ///     Gets the selected items.
            /// </summary>
            /// <value>
            ///     The selected items.
            /// </value>
            public BindableCollection<DataRowView> SelectedItems
            {
                get { return selectedItems; }
            }

        #endregion

        #region Public methods

            /// <summary>
            /// Called when context menu opening.
            /// </summary>
            public void OnContextMenuOpening()
            {
                // The menu is rebuilt from scratch on every opening, so it always reflects the
                // current selection.
                using(var appender =
                          new BindableCollectionAppender<NodeViewModel>(
                              ContextMenuItems))
                {
                    appender.Clear();
                    var entityContextMenuFactory = EntityContextMenuFactory.Create(DocumentContext);
                    // Removes the factory's item limit so that no command is dropped from the
                    // menu.
                    entityContextMenuFactory.MaxItems(int.MaxValue);

                    // Selected rows whose first column is empty or does not hold an
                    // IMetadataProvider are skipped.
                    var selectedMetadataProviders =
                        SelectedItems.Select(dataRowView => dataRowView.Row[CommandPatterns.DataTableWithTag.MetadataProviderColumnName])
                                     .WhereNotNull()
                                     .OfType<IMetadataProvider>()
                                     .ToList();

                    // A single-entity menu is built only for exactly one provider whose type is
                    // not in ForceMultiContextMenuTypes; zero providers, several providers, or a
                    // forced type all take the multi-edit path.
                    if(selectedMetadataProviders.Count == 1
                       && !EntityContextMenuFactory.ForceMultiContextMenuTypes.Any(t => t.IsInstanceOfType(selectedMetadataProviders.FirstOrDefault())))
                    {
                        entityContextMenuFactory.Add(selectedMetadataProviders.FirstOrDefault());
                    }
                    else
                    {
                        entityContextMenuFactory
                            .Add(selectedMetadataProviders)
                            .MultiEdit();
                    }

                    // The factory is converted to a NodeViewModelList, and its nodes become the
                    // menu items.
                    appender.AddRange((NodeViewModelList)entityContextMenuFactory);
                }
            }

        #endregion

        #region Explicit Interface Methods

            void IHandle<ModelChangedEventArgs>.Handle(
                ModelChangedEventArgs message)
            {
                // Every model change goes to UpdateDataTable, which decides whether the table is
                // affected.
                UpdateDataTable(message);
            }

            void IHandle<ProjectDeactivatingEventArgs>.Handle(
                ProjectDeactivatingEventArgs message)
            {
                // Runs the full close path directly, so handlers and rows are released before the
                // project goes away.
                OnDeactivate(true);
            }

        #endregion

        #region Methods

            /// <summary>Called when deactivating.</summary>
            /// <param name="close">Inidicates whether this instance will be closed.</param>
            protected override void OnDeactivate(bool close)
            {
                // The context menu is emptied on every deactivation; the rest of the teardown runs
                // only when closing.
                contextMenuItems.Clear();
                if(close)
                {
                    // Clear raises a Reset change whose item lists are null, so the collection
                    // handler passes empty sequences to the selection manager and only refreshes
                    // HasSelectedItems.
                    SelectedItems.Clear();
                    DocumentContext.SelectionManager.SelectionChanged
                        -= OnSelectionChanged;
                    SelectedItems.CollectionChanged -=
                        OnSelectedItemsCollectionChanged;
                    SelectedItem = null;
                    // Rows are removed, but the columns stay in place.
                    dataTable.Clear();
                    entityIdToDataRow.Clear();
                    // After this call no further ModelChanged or ProjectDeactivating messages
                    // reach this instance.
                    eventAggregator.Unsubscribe(this);
                }

                base.OnDeactivate(close);
            }

            /// <summary>
            ///     Called when initializing.
            /// </summary>
            protected override void OnInitialize()
            {
                base.OnInitialize();
                // The subscription is made before the code checks, so a table without a code still
                // receives messages; non-reload changes are then ignored because it has no
                // columns.
                eventAggregator.Subscribe(this);
                SelectedItems.CollectionChanged +=
                    OnSelectedItemsCollectionChanged;
                DocumentContext.SelectionManager.SelectionChanged
                    += OnSelectionChanged;

                // Without a code or with no attributes the table keeps zero columns, and
                // AddDataRows would add nothing.
                if(code?.Attributes == null)
                    return;

                if(code.Attributes.Count == 0)
                    return;

                // The entity column must exist before any row is created, because AddDataRow,
                // Delete, the context menu and selection all read it by this name.
                dataTable.Columns.Add(
                                      CommandPatterns.DataTableWithTag
                                                     .MetadataProviderColumnName,
                                      typeof(IMetadataProvider));
                foreach(var codeAttribute in code.Attributes)
                {
                    // Columns are named after the attribute name, which is also the key AddDataRow
                    // uses; a caption from the description replaces the header only when one is
                    // given.
                    DataColumn dataColumn =
                        new DataColumn(codeAttribute.Name,
                                       GetColumnType(codeAttribute.AttributeType));
                    if(!string.IsNullOrEmpty(codeAttribute.Description))
                        dataColumn.Caption = codeAttribute.Description;
                    dataTable.Columns.Add(dataColumn);
                }

                // The initial rows come from the query cache; later changes arrive through
                // UpdateDataTable.
                AddDataRows(DocumentContext.QueryCache.TechnicalPoints,
                            DocumentContext.QueryCache.Lines,
                            DocumentContext.QueryCache.Areas,
                            DocumentContext.QueryCache.Features);
            }

            /// <summary>
            /// Gets the type of the column.
            /// </summary>
            /// <param name="codeAttributeType">Type of the code attribute.</param>
            /// <returns>Type</returns>
            private static Type GetColumnType(
                CodeAttributeType codeAttributeType)
            {
                // Int maps to int and Real to double; every other attribute type, including any
                // added later, becomes a string column.
                if(codeAttributeType == CodeAttributeType.Int)
                    return typeof(int);
                if(codeAttributeType == CodeAttributeType.Real)
                    return typeof(double);
                return typeof(string);
            }

            private bool AddDataRow(IMetadataProvider metadataProvider,
                                    ICodeInstance    codeInstance)
            {
                // No row is built unless both the code and the instance carry attributes.
                if(code?.Attributes == null || code.Attributes.Count == 0)
                    return false;
                if(codeInstance?.Attributes == null || codeInstance.Attributes.Count == 0)
                    return false;

                var result = false;
                // NewRow creates a detached row; it joins the table only at Rows.Add, so the early
                // return below discards it.
                var dataRow = dataTable.NewRow();
                foreach(var codeAttribute in code.Attributes)
                {
                    // Only non-null values are written, and unset cells stay DBNull. For example,
                    // with attributes Depth (Int) and Name (string) and an instance holding only
                    // Depth=5, the row gets Depth=5, Name stays empty, and the result is true.
                    if(codeInstance.TryGetAttributeValue(codeAttribute, out var value) && value != null)
                    {
                        dataRow[codeAttribute.Name] = value;
                        result = true;
                    }
                }

                // An instance that has none of the code's attributes set produces no row.
                if(!result)
                    return false;

                dataRow[CommandPatterns.DataTableWithTag.MetadataProviderColumnName] =
                    metadataProvider;
                dataTable.Rows.Add(
                                   dataRow);
                // An entity without a usable id is still shown, but it cannot be found when a
                // removal message arrives.
                var id = metadataProvider.IdNoThrow();
                // TryAdd keeps the first row for a duplicate id, so a later row with the same id
                // is not entered in the map.
                if(!string.IsNullOrEmpty(id))
                    entityIdToDataRow.TryAdd(id, dataRow);
                return result;
            }

            private bool AddDataRows(IEnumerable<TechnicalPoint> technicalPoints,
                                     IEnumerable<Line>           lines,
                                     IEnumerable<Area>           areas,
                                     IEnumerable<FeatureEntity> features)
            {
                // Returns false when there is no code, which makes UpdateDataTable skip the
                // new-entity path.
                if(code == null || code.Attributes == null ||
                   code.Attributes.Count == 0)
                    return false;
                var flag = false;
                // Only the collection that matches codeKind is read, and the others are ignored; a
                // kind without a case adds nothing and returns false.
                switch(codeKind)
                {
                    case CodeKind.Point:
                        // With a data source, entities lacking one or pointing to a different one
                        // are skipped before their code instances are examined.
                        foreach(var abstractPoint in dataSource == null
                                                         ? technicalPoints
                                                         : technicalPoints.Where(t => t.DataSource != null && t.DataSource.IsIdentical(dataSource)))
                        {
                            var o = abstractPoint;
                            // For points the code instances are read from the wrapped
                            // AbstractPoint, but the row's provider is the TechnicalPoint itself;
                            // a point without an AbstractPoint gets a null instance, and
                            // AddDataRow rejects it.
                            var ci = abstractPoint.AbstractPoint?.CodeInstances?
                                                  .FirstOrDefault(codeInstance => CheckInstanceAndDataSource(codeInstance,
                                                                                                             dataSource));
                            // The result becomes true as soon as any entity yields a row, which
                            // tells UpdateDataTable that changes need accepting.
                            if(AddDataRow(o, ci))
                                flag = true;
                        }

                        break;
                    case CodeKind.Line:
                        foreach(var line in dataSource == null
                                                ? lines
                                                : lines.Where(l => l.DataSource != null && l.DataSource.IsIdentical(dataSource)))
                        {
                            var line1 = line;
                            // Only the first code instance that matches codeId and the data source
                            // is used, even when an entity carries several matching ones.
                            var ci = line.CodeInstances?
                                         .FirstOrDefault(codeInstance => CheckInstanceAndDataSource(codeInstance,
                                                                                                    dataSource));
                            if(AddDataRow(line1, ci))
                                flag = true;
                        }

                        break;
                    case CodeKind.Area:
                        foreach(var area in dataSource == null
                                                ? areas
                                                : areas.Where(a => a.DataSource != null && a.DataSource.IsIdentical(dataSource)))
                        {
                            var area1 = area;
                            // Areas follow the same rule as lines: filter by data source, then
                            // take the first matching code instance.
                            var ci = area.CodeInstances?
                                         .FirstOrDefault(codeInstance => CheckInstanceAndDataSource(codeInstance,
                                                                                                    dataSource));
                            if(AddDataRow(area1, ci))
                                flag = true;
                        }

                        break;
                    case CodeKind.Feature:
                        foreach(var feature in dataSource == null
                                                   ? features
                                                   : features.Where(f => f.DataSource != null && f.DataSource.IsIdentical(dataSource)))
                        {
                            var feature1 = feature;
                            // Features follow the same rule; entities of other types in the same
                            // message are ignored for this code kind.
                            var ci = feature.CodeInstances?
                                            .FirstOrDefault(codeInstance => CheckInstanceAndDataSource(codeInstance,
                                                                                                       dataSource));
                            if(AddDataRow(feature1, ci))
                                flag = true;
                        }

                        break;
                }

                return flag;
            }

            private bool CheckInstanceAndDataSource(ICodeInstance codeInstance, IDataSource source)
            {
                // The code id is compared ordinally and case-sensitively.
                if(!string.Equals(codeInstance.CodeId, codeId))
                    return false;
                // When a source is given, the instance must also come from an identical data
                // source; otherwise any instance with the right code id matches.
                if(source != null)
                    return codeInstance.DataSource.IsIdentical(source);
                return true;
            }

            private void Delete()
            {
                // Nothing is deleted when there is no perspective or it is already disposed.
                if(DocumentContext.Perspective == null)
                    return;
                if(DocumentContext.Perspective.IsDisposed)
                    return;
                if(SelectedItems.Count == 0)
                    return;
                var list = new List<IEntity>();
                // Only rows whose entity column holds an IEntity are collected; other metadata
                // providers in the selection are left alone.
                using(var enumerator = SelectedItems.Select(dataRowView => dataRowView.Row)
                                                    .GetEnumerator())
                    while(enumerator.MoveNext())
                        if(enumerator.Current[CommandPatterns.DataTableWithTag.MetadataProviderColumnName] is
                               IEntity entity)
                            list.Add(entity);

                if(list.Count <= 0)
                    return;
                // All selected entities are deleted in one history operation, so one step covers
                // the whole selection. The rows themselves are not touched here; they leave the
                // table when the resulting model change reaches UpdateDataTable.
                DocumentContext.Catalog.History.Do(
                                                   Operation.Factory
                                                            .NewSingleOrCompositeOperation(
                                                                                           Operation
                                                                                              .Factory
                                                                                              .NewDeleteOperation(
                                                                                                                  list)));
            }

            private void OnSelectedItemsCollectionChanged(object sender,
                                                          NotifyCollectionChangedEventArgs e)
            {
                // Added rows are translated into SelectedItem wrappers around their entities.
                // Detached or deleted rows and rows without a provider are skipped, and null
                // NewItems becomes an empty sequence.
                IEnumerable<SelectedItem> newSelectedEntities =
                    e.NewItems?.OfType<DataRowView>()
                     .Where(dataRow =>
                                dataRow.Row.RowState != DataRowState.Detached &&
                                dataRow.Row.RowState != DataRowState.Deleted)
                     .Select(dataRow =>
                                 dataRow.Row[CommandPatterns
                                     .DataTableWithTag
                                    .MetadataProviderColumnName])
                     .WhereNotNull()
                     .OfType<IMetadataProvider>()
                     .Select(metadataProvider => new SelectedItem(metadataProvider))
                    ?? Enumerable.Empty<SelectedItem>();

                // Removed rows go through the same filter, so a row already removed from the table
                // is not passed on for deselection.
                IEnumerable<SelectedItem> oldSelectedEntities =
                    e.OldItems?.OfType<DataRowView>()
                     .Where(dataRow =>
                                dataRow.Row.RowState != DataRowState.Detached &&
                                dataRow.Row.RowState != DataRowState.Deleted)
                     .Select(dataRow =>
                                 dataRow.Row[CommandPatterns
                                     .DataTableWithTag
                                    .MetadataProviderColumnName])
                     .WhereNotNull()
                     .OfType<IMetadataProvider>()
                     .Select(metadataProvider => new SelectedItem(metadataProvider))
                    ?? Enumerable.Empty<SelectedItem>();

                // Passes this collection as the sender, which OnSelectionChanged later uses to
                // recognise the change as its own.
                DocumentContext.SelectionManager
                               .AppendAndRemoveSelection(sender,
                                                         newSelectedEntities,
                                                         oldSelectedEntities);
                NotifyOfPropertyChange(nameof(HasSelectedItems));
            }

            private void OnSelectionChanged(object                sender,
                                            SelectionChangedEventArgs e)
            {
                var selectionManager = sender as ISelectionManager;
                if(selectionManager?.SelectionSource != null)
                {
                    // If the selection source is a sequence of DataRowView whose first row belongs
                    // to this table, the change came from this grid, and the local selection is
                    // kept.
                    var hashSet = selectionManager.SelectionSource.Target as IEnumerable<DataRowView>;
                    var obj = hashSet?.FirstOrDefault();
                    if(obj != null && ReferenceEquals(obj.Row.Table,
                                                      dataTable))
                        return;
                }

                // A selection made elsewhere clears only SelectedItem; SelectedItems keeps its
                // rows.
                SelectedItem = null;
                NotifyOfPropertyChange(nameof(SelectedItem));
                NotifyOfPropertyChange(nameof(HasSelectedItems));
            }

            private void UpdateDataTable(ModelChangedEventArgs message)
            {
                // Reload events go through even on a table without columns; other change events
                // are ignored while the table has no columns, since no code attributes exist.
                if(!message.Reload && dataTable.Columns.Count == 0)
                    return;

                // Tracks whether any row was removed or added, so AcceptChanges runs only when the
                // table actually changed.
                var flag = false;
                if(message.RemovedEntities != null)
                {
                    using(var enumerator = message.RemovedEntities.GetEnumerator())
                    {
                        while(enumerator.MoveNext())
                        {
                            var current = enumerator.Current;
                            // Entities without an id are skipped because rows are found only
                            // through the id map.
                            if(!string.IsNullOrEmpty(current.Id))
                            {
                                DataRow dataRow;
                                if(entityIdToDataRow.TryGetValue(
                                       current.Id, out dataRow))
                                {
                                    // Rows.Remove takes the row out of the table entirely instead
                                    // of marking it Deleted; the map entry is dropped as well, so
                                    // a later entity with the same id can be entered again.
                                    dataTable.Rows.Remove(
                                                          dataRow);
                                    entityIdToDataRow.Remove(
                                                             current
                                                                .Id);
                                    flag = true;
                                }
                            }
                        }
                    }
                }

                if(message.NewEntities != null)
                {
                    // New entities are split by type, and AddDataRows applies the same kind, data
                    // source and code id rules as the initial load. For example, with codeKind
                    // Line, only the new Lines whose instance matches can add rows.
                    if(AddDataRows(message
                                      .NewEntitiesOfType<TechnicalPoint>(),
                                   message.NewEntitiesOfType<Line>(),
                                   message.NewEntitiesOfType<Area>(),
                                   message
                                      .NewEntitiesOfType<FeatureEntity>()))
                    {
                        flag = true;
                    }
                }

                // When a message neither removed nor added a row, the table is left untouched.
                if(!flag)
                    return;

                // Commits the added rows to the Unchanged state, so later row-state checks treat
                // them as ordinary rows.
                dataTable.AcceptChanges();
            }
        #endregion
    }
}
