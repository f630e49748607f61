/*
 * Connects a Telerik grid data control to a GridConfigurationComponent under a string key, and
 * manages the grid's sorting and frozen columns. The key comes from Key when the behavior
 * attaches. If Key is empty, the key is read on the first Loaded event, either from the inherited
 * ChildKey property or from AttachedKey. Sorting is applied when the grid initializes or first
 * loads, and again on later loads. A sort shared under SharedSortingKey is kept in a static
 * dictionary that OnSorted updates, and it takes precedence over an ascending default sort. Column
 * HideColumn and AutomaticIsVisible changes go to the behavior on the column's grid, and the
 * grid's filters are cleared when the active project is about to deactivate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Interactivity;
using Caliburn.Micro;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
    /// <summary>
    /// Receives ProjectPreDeactivatingEventArgs through the active project's event aggregator. It
    /// subscribes at the end of OnAttached and unsubscribes in OnDetaching.
    /// </summary>
    public sealed class StoreGridConfigurationBehavior : Behavior<GridViewDataControl>,
        IWeakEventListener<ProjectPreDeactivatingEventArgs>
    {
        /// <summary>
        /// The Inherits flag passes a ChildKey set on an ancestor element down to the grids inside
        /// it. AssociatedObjectLoaded reads the value through the RadGridView and RadTreeListView
        /// owner registrations below.
        /// </summary>
        public static readonly DependencyProperty ChildKeyProperty =
            DependencyProperty.RegisterAttached("ChildKey", typeof(string), typeof(StoreGridConfigurationBehavior),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The callback only forwards a change to a component that already exists. A component
        /// created later reads DocumentContext in its constructor, so it also picks up values set
        /// before it existed.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty =
            DependencyProperty.Register("DocumentContext", typeof(IDocumentContext), typeof(StoreGridConfigurationBehavior),
                new PropertyMetadata(null, OnDocumentContextPropertyChanged));

        /// <summary>
        /// The change callback casts the target to GridViewColumn, so this property is meant to be
        /// set only on grid columns.
        /// </summary>
        public static readonly DependencyProperty HideColumnProperty =
            DependencyProperty.RegisterAttached("HideColumn", typeof(bool), typeof(StoreGridConfigurationBehavior),
                new PropertyMetadata(false, OnHideColumnPropertyChanged));

        /// <summary>
        /// Nullable so that the default null can differ from an explicit true or false. Any change
        /// is routed to the component's UpdateHideState, the same way HideColumn changes are.
        /// </summary>
        public static readonly DependencyProperty AutomaticIsVisibleProperty =
            DependencyProperty.RegisterAttached("AutomaticIsVisible", typeof(bool?), typeof(StoreGridConfigurationBehavior),
                new PropertyMetadata(null, OnAutomaticIsVisibleChanged));

        /// <summary>
        /// Fallback key, read on Loaded only when the ChildKey lookup leaves Key null. Like
        /// ChildKey, it inherits down the element tree.
        /// </summary>
        public static readonly DependencyProperty AttachedKeyProperty =
            DependencyProperty.RegisterAttached("AttachedKey", typeof(string), typeof(StoreGridConfigurationBehavior),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Changes are forwarded to the existing GridConfigurationComponent. While no component
        /// exists, the callback does nothing.
        /// </summary>
        public static readonly DependencyProperty CustomContextMenuItemsProperty =
            DependencyProperty.RegisterAttached("CustomContextMenuItems", typeof(IEnumerable<NodeViewModel<ContextMenuItemViewModel>>),
                typeof(StoreGridConfigurationBehavior), new PropertyMetadata(new List<NodeViewModel<ContextMenuItemViewModel>>(), OnCustomContextMenuItemsChanged));

        /// <summary>
        /// Created in OnAttached when Key is set, or on the first Loaded when it is not. It stays
        /// null if no key is found or if application shutdown had already started, and every call
        /// that uses it is null-guarded.
        /// </summary>
        private GridConfigurationComponent gridConfiguration;
        private string key;
        private string defaultSortColumnUniqueName;
        private string hierarchyColumnUniqueName;
        /// <summary>
        /// Overwritten at the end of OnAttached with the grid's FrozenColumnCount.
        /// AssociatedObjectFrozenColumnsChanged then keeps the grid pinned to this count.
        /// </summary>
        private int initialFrozenColumnCount;
        private string advancedGridConfigurationKey;
        private string sharedSortingKey;
        private bool showConfigContextMenu = true;
        private bool useContextMenuFactory = true;

        /// <summary>
        /// Static, so all behavior instances share it. It maps a SharedSortingKey to a column
        /// UniqueName and a direction. A null value means the last grid sorted under that key had
        /// no column sort, which SetSorting treats differently from a missing key.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, ListSortDirection>> LastSortDescriptors = new Dictionary<string, Tuple<string, ListSortDirection>>();

        /// <summary>
        /// The owner registration uses the same Inherits flag, so a RadGridView read returns the
        /// ChildKey inherited from its ancestors.
        /// </summary>
        private static readonly DependencyProperty RadGridViewChildKeyProperty =
            ChildKeyProperty.AddOwner(typeof(RadGridView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private static readonly DependencyProperty RadTreeListViewChildKeyProperty =
            ChildKeyProperty.AddOwner(typeof(RadTreeListView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets or sets the <see cref="AdvancedGridConfigurationComponent"/> to use for some settings (e.g. number format) instead of a default one.
        /// </summary>
        public string AdvancedGridConfigurationKey
        {
            get { return this.advancedGridConfigurationKey; }
            set { this.advancedGridConfigurationKey = value; }
        }

        public IEnumerable<NodeViewModel<ContextMenuItemViewModel>> CustomContextMenuItems
        {
            get { return (IEnumerable<NodeViewModel<ContextMenuItemViewModel>>)GetValue(CustomContextMenuItemsProperty); }
            set { SetValue(CustomContextMenuItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="GridViewColumn.UniqueName"/> of the column to use as the default sort column when no sorting is set.  If not set, the grid's sorting is left unchanged.
        /// </summary>
        public string DefaultSortColumnUniqueName
        {
            get { return this.defaultSortColumnUniqueName; }
            set { this.defaultSortColumnUniqueName = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDocumentContext"/> containing the settings.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get { return (IDocumentContext)GetValue(DocumentContextProperty); }
            set { SetValue(DocumentContextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="GridViewColumn.UniqueName"/> of the column to use for a hierarchy group column (if needed).
        /// </summary>
        public string HierarchyColumnUniqueName
        {
            get { return this.hierarchyColumnUniqueName; }
            set { this.hierarchyColumnUniqueName = value; }
        }

        /// <summary>
        /// Gets or sets the initial number of frozen columns.
        /// </summary>
        public int InitialFrozenColumnCount
        {
            // Any value set before attaching is replaced by the grid's own FrozenColumnCount at
            // the end of OnAttached.
            get { return this.initialFrozenColumnCount; }
            set { this.initialFrozenColumnCount = value; }
        }

        /// <summary>
        /// Gets or sets the key used to identify the Grid's settings.  If not set, one will use the value of the <see cref="ChildKeyProperty"/> attached property.
        /// </summary>
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }

        /// <summary>
        /// Gets or sets the key under which the grid's sorting is shared.  Grids using the same value restore the sorting last applied to any of them.
        /// </summary>
        public string SharedSortingKey
        {
            get { return this.sharedSortingKey; }
            set { this.sharedSortingKey = value; }
        }

        public bool ShowConfigContextMenu
        {
            get { return this.showConfigContextMenu; }
            set { this.showConfigContextMenu = value; }
        }

        /// <summary>
        /// Determines whether to use the <see cref="GridContextMenuMappingFactory"/> to populate grid's columns context menu or the legacy way.
        /// </summary>
        public bool UseContextMenuFactory {
            get { return this.useContextMenuFactory; }
            set { this.useContextMenuFactory = value; }
        }

        public static string GetAttachedKey(GridViewDataControl element)
        {
            return (string)element.GetValue(AttachedKeyProperty);
        }

        public static bool? GetAutomaticIsVisible(GridViewColumn element)
        {
            return (bool?)element.GetValue(AutomaticIsVisibleProperty);
        }

        public static string GetChildKey(DependencyObject element)
        {
            return (string)element.GetValue(ChildKeyProperty);
        }

        public static bool GetHideColumn(GridViewColumn element)
        {
            return (bool)element.GetValue(HideColumnProperty);
        }

        public static void SetAttachedKey(GridViewDataControl element, string value)
        {
            element.SetValue(AttachedKeyProperty, value);
        }

        public static void SetAutomaticIsVisible(GridViewColumn element, bool? value)
        {
            element.SetValue(AutomaticIsVisibleProperty, value);
        }

        public static void SetChildKey(DependencyObject element, string value)
        {
            element.SetValue(ChildKeyProperty, value);
        }

        public static void SetHideColumn(GridViewColumn element, bool value)
        {
            element.SetValue(HideColumnProperty, value);
        }

        #region IWeakEventListener<ProjectPreDeactivatingEventArgs>

        /// <summary>
        /// Execute.OnUIThread moves the filter clearing onto the UI thread. The null check covers a
        /// behavior that has already detached by the time the queued action runs.
        /// </summary>
        void IWeakEventListener<ProjectPreDeactivatingEventArgs>.Listen(object sender, ProjectPreDeactivatingEventArgs message)
        {
            Execute.OnUIThread(() =>
            {
                var grid = this.AssociatedObject;
                if (grid == null)
                    return;
                grid.FilterDescriptors.Clear();
            });
        }

        #endregion

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();

            // With no explicit key, setup is deferred to Loaded, where a key inherited from
            // ancestor elements or set through AttachedKey can be read.
            if (string.IsNullOrEmpty(this.Key))
            {
                this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
            }
            else
            {
                AutomationProperties.SetAutomationId(this.AssociatedObject, SystemConstants.Testing.AutomationIdPrefix + this.Key);
                // Once shutdown has started, no component is created and no grid handlers are
                // hooked. Hide-state and context-menu updates then have no effect.
                if (!ApplicationExtension.GetIsShutdownStarted(Application.Current))
                {
                    this.gridConfiguration = new GridConfigurationComponent(this.AssociatedObject, this.Key, this.DocumentContext, this.ShowConfigContextMenu)
                    {
                        UseContextMenuFactory = this.UseContextMenuFactory,
                        AdvancedGridConfigurationKey = this.AdvancedGridConfigurationKey,
                        HierarchyColumnUniqueName = this.HierarchyColumnUniqueName,
                        CustomContextMenuItems = this.CustomContextMenuItems,
                    };
                    // Initialized applies sorting once and hooks Sorted. The Loaded handler below
                    // reapplies sorting on every load of the grid.
                    this.AssociatedObject.Initialized += this.AssociatedObjectInitialized;
                    this.AssociatedObject.Loaded += this.RestoreSortingOnLoaded;
                    this.AssociatedObject.FrozenColumnsChanged += this.AssociatedObjectFrozenColumnsChanged;
                }
            }
            // Each step of this chain may be null. Without an active session, project manager or
            // aggregator, the behavior never subscribes, and filters are not cleared when the
            // project deactivates.
            Alrinor.Sprout.Workspace.Session.Session activeSession = SessionManager.Instance.ActiveSession;
            var projectManager = activeSession?.ProjectManager;
            var weakEventAggregator = projectManager?.EventAggregator;
            weakEventAggregator?.Subscribe(this);
            // Runs on both the keyed and deferred paths.
            this.InitialFrozenColumnCount = this.AssociatedObject.FrozenColumnCount;
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            // Removing a handler that was never added has no effect. Because of that, handlers
            // from both setup paths are removed without checking which path ran.
            base.OnDetaching();

            var grid = this.AssociatedObject;
            if (grid != null)
            {
                grid.Loaded -= this.AssociatedObjectLoaded;
                grid.Loaded -= this.RestoreSortingOnLoaded;
                grid.Loaded -= this.RestoreSortingOnReloaded;
                grid.Initialized -= this.AssociatedObjectInitialized;
                grid.FrozenColumnsChanged -= this.AssociatedObjectFrozenColumnsChanged;
                grid.Sorted -= this.OnSorted;
            }

            SessionManager.Instance.ActiveSession?.ProjectManager?.EventAggregator?.Unsubscribe(this);
        }

        /// <summary>
        /// Only the first StoreGridConfigurationBehavior on the column's grid is notified. Changes
        /// made while the column has no DataControl are dropped.
        /// </summary>
        private static void OnAutomaticIsVisibleChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var gridColumn = (GridViewColumn)d;
            var associatedObject = gridColumn.DataControl == null
                ? null
                : Interaction.GetBehaviors(gridColumn.DataControl).OfType<StoreGridConfigurationBehavior>().FirstOrDefault();
            associatedObject?.OnHideOrAutomaticVisibilityChanged(gridColumn);
        }

        private static void OnCustomContextMenuItemsChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            // The `as` cast with a null component returns early, so a context-menu change before
            // the component exists is not stored anywhere but the property itself.
            var behaviorInstance = d as StoreGridConfigurationBehavior;
            var configurationComponent = behaviorInstance?.gridConfiguration;
            if (configurationComponent == null) return;
            configurationComponent.CustomContextMenuItems = (IEnumerable<NodeViewModel<ContextMenuItemViewModel>>)e.NewValue;
        }

        private static void OnDocumentContextPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var behaviorInstance = d as StoreGridConfigurationBehavior;
            var configurationComponent = behaviorInstance?.gridConfiguration;
            if (configurationComponent == null) return;
            configurationComponent.DocumentContext = (IDocumentContext)e.NewValue;
        }

        private static void OnHideColumnPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var gridColumn = (GridViewColumn)d;
            var associatedObject = gridColumn.DataControl == null
                ? null
                : Interaction.GetBehaviors(gridColumn.DataControl).OfType<StoreGridConfigurationBehavior>().FirstOrDefault();
            if (associatedObject == null)
                return;
            associatedObject.OnHideOrAutomaticVisibilityChanged(gridColumn);
        }

        /// <summary>
        /// Example: the initial count is 2 and the user freezes a third column. The grid now
        /// reports 3, so the count is set back to 2. If the reset raises this event again, the
        /// equality check returns early.
        /// </summary>
        private void AssociatedObjectFrozenColumnsChanged(object sender, Telerik.Windows.Controls.GridView.FrozenColumnsChangedEventArgs e)
        {
            var currentValue = this.AssociatedObject.FrozenColumnCount;
            if (currentValue == this.InitialFrozenColumnCount)
            {
                return;
            }

            this.AssociatedObject.FrozenColumnCount = this.InitialFrozenColumnCount;
        }

        /// <summary>
        /// Unhooks itself so sorting is applied only once on initialization. Sorted is hooked only
        /// when SharedSortingKey is set, because OnSorted uses that key as a dictionary index, and
        /// a null key would throw.
        /// </summary>
        private void AssociatedObjectInitialized(object sender, EventArgs e)
        {
            this.SetSorting();
            this.AssociatedObject.Initialized -= this.AssociatedObjectInitialized;
            if (!string.IsNullOrEmpty(this.SharedSortingKey))
            {
                this.AssociatedObject.Sorted += this.OnSorted;
            }
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Resolution order: first the inherited ChildKey through the owner type that matches
            // the grid, then AttachedKey if Key is still null. For other GridViewDataControl
            // types, the current Key is kept.
            if (this.AssociatedObject is RadGridView)
            {
                this.Key = (string)this.AssociatedObject.GetValue(RadGridViewChildKeyProperty);
            }
            else if (this.AssociatedObject is RadTreeListView)
            {
                this.Key = (string)this.AssociatedObject.GetValue(RadTreeListViewChildKeyProperty);
            }

            if (this.Key == null)
            {
                this.Key = GetAttachedKey(this.AssociatedObject);
            }

            // Set even when no key was found, in which case the automation id is just the prefix.
            AutomationProperties.SetAutomationId(this.AssociatedObject, SystemConstants.Testing.AutomationIdPrefix + this.Key);

            // The null check keeps this from replacing a component created earlier. With an empty
            // key, no component is created and the grid is left unconfigured.
            if (this.gridConfiguration == null && !string.IsNullOrEmpty(this.Key))
            {
                this.gridConfiguration = new GridConfigurationComponent(this.AssociatedObject, this.Key, this.DocumentContext, this.ShowConfigContextMenu)
                {
                    UseContextMenuFactory = this.UseContextMenuFactory,
                    AdvancedGridConfigurationKey = this.AdvancedGridConfigurationKey,
                    HierarchyColumnUniqueName = this.HierarchyColumnUniqueName,
                };
            }

            this.SetSorting();
            // Replaces the one-time setup handler, so later Loaded events only reapply sorting.
            this.AssociatedObject.Loaded -= this.AssociatedObjectLoaded;
            this.AssociatedObject.Loaded += this.RestoreSortingOnReloaded;
        }

        private void OnHideOrAutomaticVisibilityChanged(GridViewColumn gridColumn)
        {
            this.gridConfiguration?.UpdateHideState(gridColumn);
        }

        private void OnSorted(object sender, GridViewSortedEventArgs e)
        {
            // Only the first ColumnSortDescriptor is recorded. Further sorted columns and other
            // descriptor types are not shared.
            var columnDescriptor = this.AssociatedObject.SortDescriptors.OfType<ColumnSortDescriptor>().FirstOrDefault();
            if (columnDescriptor == null)
            {
                // A null entry makes every grid under this key clear its sorting the next time
                // SetSorting runs, instead of applying its default sort.
                LastSortDescriptors[this.SharedSortingKey] = null;
                return;
            }

            LastSortDescriptors[this.SharedSortingKey] = new Tuple<string, ListSortDirection>(columnDescriptor.Column.UniqueName, columnDescriptor.SortDirection);
        }

        private void RestoreSortingOnLoaded(object sender, RoutedEventArgs e)
        {
            this.SetSorting();
        }

        private void RestoreSortingOnReloaded(object sender, RoutedEventArgs e)
        {
            this.SetSorting();
        }

        /// <summary>
        /// Applies the shared sort if one is recorded, otherwise the default sort, and is called on
        /// initialize and on load.
        /// </summary>
        private void SetSorting()
        {
            // Without a default column, nothing here runs, including restoring a shared sort.
            if (string.IsNullOrEmpty(this.DefaultSortColumnUniqueName))
            {
                return;
            }

            // Example: grid A was last sorted by column "Name" descending, so the entry is
            // ("Name", Descending). When grid B loads, its sorts are cleared and, if B has a
            // "Name" column, a descending sort on it is added. If B lacks that column, B stays
            // unsorted rather than falling back to the default.
            if (!string.IsNullOrEmpty(this.SharedSortingKey) && LastSortDescriptors.ContainsKey(this.SharedSortingKey))
            {
                var sortDescriptors = this.AssociatedObject.SortDescriptors;
                sortDescriptors.Clear();
                Tuple<string, ListSortDirection> sortState = LastSortDescriptors[this.SharedSortingKey];
                if (sortState == null)
                {
                    return;
                }

                // Looks up the column by UniqueName and checks for null, for the case where this
                // grid lacks the column recorded for the shared key.
                GridViewColumn sharedSortColumn = this.AssociatedObject.Columns[sortState.Item1];
                if (sharedSortColumn == null)
                {
                    return;
                }

                var columnSortDescriptor = new ColumnSortDescriptor
                {
                    Column = sharedSortColumn,
                };
                columnSortDescriptor.SortDirection = sortState.Item2;
                sortDescriptors.Add(columnSortDescriptor);
                return;
            }

            // Any existing sort, whether user-set or restored, is kept. The default sort is
            // applied only when the grid has no sort at all.
            if (this.AssociatedObject.SortDescriptors.Count > 0)
            {
                return;
            }

            GridViewColumn defaultSortColumn = this.AssociatedObject.Columns[this.DefaultSortColumnUniqueName];
            if (defaultSortColumn == null)
            {
                return;
            }

            var defaultSortDescriptor = new ColumnSortDescriptor
            {
                Column = defaultSortColumn,
                SortDirection = ListSortDirection.Ascending
            };
            this.AssociatedObject.SortDescriptors.Add(defaultSortDescriptor);
        }
    }
}
