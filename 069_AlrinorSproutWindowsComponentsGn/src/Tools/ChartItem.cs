/*
 * Models one node in a tree of charts. Each ChartItem is a Caliburn.Micro conductor of child
 * ChartItems with one active child, and it also holds its own ChartDataItemCollection series plus
 * axis labels, units and measures. Series visibility is tracked by name in
 * HiddenChartDataItemCollections. The show, hide, show-only and show-all handlers and the
 * per-series PropertyChanged handler keep that set, the series flags and an optional Decorator
 * chart in step, then raise VisibilityChanged with the affected series tags. The
 * ignorePropertyChanged flag must be raised around bulk visibility edits so the per-series handler
 * does not react to each single change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    public sealed partial class ChartItem : Conductor<ChartItem>.Collection.OneActive, IChartItem
    {
        /// <summary>
        /// These commands are passed to the context menu entries built in BuildContextMenuItems for
        /// the hide, show-all, show and show-only entries.
        /// </summary>
        private readonly DelegateCommand hideCommand;
        private readonly DelegateCommand showAllCommand;
        private readonly DelegateCommand showCommand;
        private readonly DelegateCommand showOnlyCommand;
        private ChartKind chartKind;
        private string description;
        private bool forceReload;
        /// <summary>
        /// While true, OnPropertyChanged ignores series property changes. The bulk show and hide
        /// methods set it so that a series flip does not edit the hidden-name set a second time or
        /// raise one VisibilityChanged per series. They clear it before recomputing IsVisible and
        /// raising one combined event.
        /// </summary>
        private bool ignorePropertyChanged;
        private string imageKey;
        private bool isActiveItem;
        private bool isEnabled;
        private bool isSelected;
        private bool isVisible;
        /// <summary>
        /// Single-selection value. Its setter raises SelectionChanged directly, separate from the
        /// multi-selection list below.
        /// </summary>
        private ChartDataItemCollection selectedItem;
        /// <summary>
        /// Multi-selection list read by the context menu and the visibility commands. When it is
        /// null, nothing can be hidden or shown through the selection.
        /// </summary>
        private BindableCollection<ChartDataItemCollection> selectedItems;
        private string title;
        private string xLabel;
        private Alrinor.Sprout.Model.Measures.MeasureBase xMeasureBase;
        private string xUnit;
        private string yLabel;
        private Alrinor.Sprout.Model.Measures.MeasureBase yMeasureBase;
        private Alrinor.Sprout.Model.Measures.MeasureBase ySecondaryMeasureBase;
        private string ySecondaryUnit;
        private string yUnit;

        /// <inheritdoc />
        internal event EventHandler<ChartDataItemCollectionSelectionChangedEventArgs> SelectionChanged = (sender, args) => { };

        /// <inheritdoc />
        internal event EventHandler<ChartDataItemVisibilityChangedEventArgs> VisibilityChanged = (sender, args) => { };

        /// <inheritdoc />
        public HashSet<ChartKind> AvailableChartKinds { get; }

        /// <inheritdoc />
        public ChartKind ChartKind
        {
            get { return this.chartKind; }
            set
            {
                // Returning on an equal value means bindings see no change notification when
                // nothing changed. The other plain setters below follow the same pattern.
                if (Equals(value, this.chartKind))
                {
                    return;
                }

                this.chartKind = value;

                this.NotifyOfPropertyChange(nameof(this.ChartKind));
            }
        }

        /// <inheritdoc />
        public IChartTemplate ChartTemplate { get; set; }

        /// <inheritdoc />
        public BindableCollection<ContextMenuItemViewModel> ContextMenuItems { get; }

        /// <inheritdoc />
        public BindableCollection<ChartDataItemCollection> DataItemCollection { get; }

        /// <inheritdoc />
        public ChartItem Decorator { get; set; }

        /// <inheritdoc />
        public string Description
        {
            get { return this.description; }
            set
            {
                if (Equals(value, this.description))
                {
                    return;
                }

                this.description = value;

                this.NotifyOfPropertyChange(nameof(this.Description));
            }
        }

        /// <inheritdoc />
        public Action<Stream, string> ExportData { get; internal set; }

        /// <inheritdoc />
        public bool ForceReload
        {
            get { return this.forceReload; }
            set
            {
                if (Equals(this.forceReload, value))
                {
                    return;
                }

                this.forceReload = value;

                this.NotifyOfPropertyChange(nameof(this.ForceReload));
            }
        }

        /// <inheritdoc />
        public bool HasItems => this.Items.Count > 0;

        /// <inheritdoc />
        public bool HasSelectedItems => this.SelectedItems.Count > 0;

        /// <inheritdoc />
        public HashSet<string> HiddenChartDataItemCollections { get; set; }

        /// <inheritdoc />
        public ChartAxisKind HorizontalAxis { get; set; }

        /// <inheritdoc />
        public string ImageKey
        {
            get { return this.imageKey; }
            set
            {
                if (Equals(value, this.imageKey))
                {
                    return;
                }

                this.imageKey = value;

                this.NotifyOfPropertyChange(nameof(this.ImageKey));
            }
        }

        /// <inheritdoc />
        public bool IsActiveItem
        {
            get { return this.isActiveItem; }
            set
            {
                // This is the parent in the chart tree, if it is itself a ChartItem. It is null
                // for a root chart or for one hosted by another conductor.
                var chartItem = this.Parent as ChartItem;

                // Even when the value is unchanged, the notification is raised again and a
                // still-inactive parent is activated. This lets an item already flagged active
                // pull its parent back into the active state.
                if (Equals(this.isActiveItem, value))
                {
                    if (value && chartItem != null && !chartItem.isActiveItem)
                    {
                        this.TryActivateParent(chartItem);
                    }

                    this.NotifyOfPropertyChange(nameof(this.IsActiveItem));
                    return;
                }

                if (chartItem != null && value)
                {
                    if (!Equals(chartItem.ActiveItem, this))
                    {
                        // When this chart becomes active and has children but no active child, it
                        // first picks the child already flagged active, else the first child.
                        // Activating a group therefore shows one of its members.
                        if (this.HasItems && this.ActiveItem == null)
                        {
                            var item = this.Items.FirstOrDefault(i => i.IsActiveItem) ?? this.Items.FirstOrDefault();
                            this.ActiveItem = item;

                            var activeItem = this.ActiveItem;
                            // The chosen child is notified so its bindings pick up its active
                            // state.
                            activeItem?.NotifyOfPropertyChange(nameof(this.IsActiveItem));
                        }

                        // Makes this chart the parent's active item. If the grandparent is not
                        // already showing the parent, TryActivateParent lifts the parent one more
                        // level.
                        chartItem.ActiveItem = this;

                        var parent = chartItem.Parent as ChartItem;
                        if (!Equals(parent?.ActiveItem, chartItem))
                        {
                            this.TryActivateParent(chartItem);
                        }
                    }
                }

                this.isActiveItem = value;
                this.NotifyOfPropertyChange(nameof(this.IsActiveItem));
            }
        }

        /// <inheritdoc />
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (Equals(this.isEnabled, value))
                {
                    return;
                }

                this.isEnabled = value;

                this.NotifyOfPropertyChange(nameof(this.IsEnabled));
            }
        }

        /// <inheritdoc />
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (Equals(value, this.isSelected))
                {
                    return;
                }

                this.isSelected = value;

                this.NotifyOfPropertyChange(nameof(this.IsSelected));
            }
        }

        /// <inheritdoc />
        public bool IsVisible
        {
            get { return this.isVisible; }
            set
            {
                if (Equals(value, this.isVisible))
                {
                    return;
                }

                this.isVisible = value;

                this.NotifyOfPropertyChange(nameof(this.IsVisible));
            }
        }

        /// <inheritdoc />
        public override void ActivateItem(ChartItem item)
        {
            // After the conductor activates the item, one level of active state is pushed down. A
            // child with its own children gets an active grandchild (the flagged one first, else
            // the first). Otherwise the item itself is flagged active through its setter.
            base.ActivateItem(item);

            if (item == null)
            {
                return;
            }

            if (this.HasItems && item.HasItems)
            {
                var ci = item;
                ci.ActiveItem = item.Items.FirstOrDefault(i => i.IsActiveItem) ?? item.Items.FirstOrDefault();
            }
            else
            {
                item.IsActiveItem = true;
            }

            // The field is written directly, not through the IsActiveItem setter, so this chart is
            // marked active without running the setter's parent walk. The notification is still
            // raised for bindings.
            this.isActiveItem = true;
            this.NotifyOfPropertyChange(nameof(this.IsActiveItem));
        }

        /// <inheritdoc />
        public ChartDataItemCollection SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                if (Equals(this.selectedItem, value))
                {
                    return;
                }

                // The event carries one-element lists of the new and old value. A first selection
                // therefore reports before as a list holding null, and clearing the selection
                // reports after as a list holding null.
                var before = new List<ChartDataItemCollection> { this.selectedItem };
                var after = new List<ChartDataItemCollection> { value };

                this.selectedItem = value;

                this.NotifyOfPropertyChange(nameof(this.SelectedItem));

                this.SelectionChanged(this, new ChartDataItemCollectionSelectionChangedEventArgs(after, before));
            }
        }

        /// <inheritdoc />
        public BindableCollection<ChartDataItemCollection> SelectedItems
        {
            get { return this.selectedItems; }
            set
            {
                if (Equals(value, this.selectedItems))
                {
                    return;
                }

                this.selectedItems = value;

                // HasSelectedItems is derived from the list, so replacing the list also notifies
                // that property.
                this.NotifyOfPropertyChange(nameof(this.SelectedItems));
                this.NotifyOfPropertyChange(nameof(this.HasSelectedItems));
            }
        }

        /// <inheritdoc />
        public string Title
        {
            get { return this.title; }
            set
            {
                if (Equals(value, this.title))
                {
                    return;
                }

                this.title = value;

                this.NotifyOfPropertyChange(nameof(this.Title));
            }
        }

        /// <inheritdoc />
        public ChartAxisKind VerticalAxis { get; set; }

        /// <inheritdoc />
        public string XLabel
        {
            get { return this.xLabel; }
            set
            {
                if (object.Equals(value, this.xLabel))
                {
                    return;
                }

                this.xLabel = value;

                this.NotifyOfPropertyChange(nameof(this.XLabel));
            }
        }

        /// <inheritdoc />
        public Alrinor.Sprout.Model.Measures.MeasureBase XMeasureBase
        {
            get { return this.xMeasureBase; }
            set
            {
                if (Equals(value, this.xMeasureBase))
                {
                    return;
                }

                this.xMeasureBase = value;

                this.NotifyOfPropertyChange(nameof(this.XMeasureBase));
            }
        }

        /// <inheritdoc />
        public string XUnit
        {
            get { return this.xUnit; }
            set
            {
                if (object.Equals(value, this.xUnit))
                {
                    return;
                }

                this.xUnit = value;

                this.NotifyOfPropertyChange(nameof(this.XUnit));
            }
        }

        /// <inheritdoc />
        public string YLabel
        {
            get { return this.yLabel; }
            set
            {
                if (Equals(value, this.yLabel))
                {
                    return;
                }

                this.yLabel = value;

                this.NotifyOfPropertyChange(nameof(this.YLabel));
            }
        }

        /// <inheritdoc />
        public Alrinor.Sprout.Model.Measures.MeasureBase YMeasureBase
        {
            get { return this.yMeasureBase; }
            set
            {
                if (Equals(value, this.yMeasureBase))
                {
                    return;
                }

                this.yMeasureBase = value;

                this.NotifyOfPropertyChange(nameof(this.YMeasureBase));
            }
        }

        /// <inheritdoc />
        public Alrinor.Sprout.Model.Measures.MeasureBase YSecondaryMeasureBase
        {
            get { return this.ySecondaryMeasureBase; }
            set
            {
                if (Equals(value, this.ySecondaryMeasureBase))
                {
                    return;
                }

                this.ySecondaryMeasureBase = value;

                this.NotifyOfPropertyChange(nameof(this.YSecondaryMeasureBase));
            }
        }

        /// <inheritdoc />
        public string YSecondaryUnit
        {
            get { return this.ySecondaryUnit; }
            set
            {
                if (object.Equals(value, this.ySecondaryUnit))
                {
                    return;
                }

                this.ySecondaryUnit = value;

                this.NotifyOfPropertyChange(nameof(this.YSecondaryUnit));
            }
        }

        /// <inheritdoc />
        public string YUnit
        {
            get { return this.yUnit; }
            set
            {
                if (Equals(value, this.yUnit))
                {
                    return;
                }

                this.yUnit = value;

                this.NotifyOfPropertyChange(nameof(this.YUnit));
            }
        }

        /// <inheritdoc />
        public void Add(ChartDataItemCollection chartDataItemCollection, bool isNotifying = false)
        {
            // By default (isNotifying false) the collection raises no change notification for this
            // add. The previous IsNotifying value is restored afterwards, so callers can add
            // series silently without changing the collection's setting.
            var originalNotification = this.DataItemCollection.IsNotifying;

            this.DataItemCollection.IsNotifying = isNotifying;

            // A series whose name is in the hidden set starts hidden. This happens before
            // subscribing below, so the initial hide does not reach OnPropertyChanged and raises
            // no VisibilityChanged.
            if (this.HiddenChartDataItemCollections != null)
            {
                if (this.HiddenChartDataItemCollections.Contains(chartDataItemCollection.Name))
                {
                    chartDataItemCollection.IsVisible = false;
                }
            }

            // Subscribing lets OnPropertyChanged track later visibility toggles of this series.
            // ClearData removes this handler again.
            chartDataItemCollection.PropertyChanged += this.OnPropertyChanged;

            this.DataItemCollection.Add(chartDataItemCollection);

            this.DataItemCollection.IsNotifying = originalNotification;
        }

        /// <inheritdoc />
        public void Add(ChartItem chartItem)
        {
            // Child charts are added without a duplicate check, and the Items notification is
            // raised explicitly after the add.
            this.Items.Add(chartItem);

            this.NotifyOfPropertyChange(nameof(this.Items));
        }

        /// <inheritdoc />
        public void AddRange(IEnumerable<ChartDataItemCollection> chartDataItemCollections)
        {
            // Each series goes through the same steps as in the single Add: the hidden check, then
            // subscribing. Here each series is added through the appender, which is disposed when
            // the loop ends.
            using (var appender = new BindableCollectionAppender<ChartDataItemCollection>(this.DataItemCollection))
            {
                foreach (var chartDataItemCollection in chartDataItemCollections)
                {
                    if (this.HiddenChartDataItemCollections != null)
                    {
                        if (this.HiddenChartDataItemCollections.Contains(chartDataItemCollection.Name))
                        {
                            chartDataItemCollection.IsVisible = false;
                        }
                    }

                    chartDataItemCollection.PropertyChanged += this.OnPropertyChanged;

                    appender.Add(chartDataItemCollection);
                }
            }
        }

        /// <inheritdoc />
        public void AddRange(IEnumerable<ChartItem> chartItems)
        {
            // Adds all child charts in one call, then raises a single Items notification.
            this.Items.AddRange(chartItems);

            this.NotifyOfPropertyChange(nameof(this.Items));
        }

        /// <inheritdoc />
        public void ClearData()
        {
            // Clearing is recursive. Each child and each child's decorator is cleared first, then
            // this chart's own series.
            foreach (var chartItem in this.Items)
            {
                chartItem.ClearData();
                chartItem.Decorator?.ClearData();
            }

            foreach (var item in this.DataItemCollection)
            {
                // The handler is detached before the series is emptied. Any property changes that
                // Clear raises therefore no longer reach OnPropertyChanged, and the hidden-name
                // set is left as it was.
                item.PropertyChanged -= this.OnPropertyChanged;
                item.Clear();
            }

            this.Decorator?.ClearData();

            // The decorator is dropped after it is cleared, and ExportData is reset below.
            // HiddenChartDataItemCollections is kept, so series re-added with the same names come
            // back hidden through Add.
            this.Decorator = null;

            this.DataItemCollection.Clear();

            this.ExportData = null;
        }

        /// <inheritdoc />
        public void GetLinearHorizontalAxisRange(out double minValue, out double maxValue)
        {
            // With no series the range is left open, from negative to positive infinity. The
            // static helper would otherwise return the extreme finite values.
            minValue = double.NegativeInfinity;
            maxValue = double.PositiveInfinity;

            if (this.DataItemCollection.Count <= 0)
            {
                return;
            }

            GetLinearHorizontalAxisRange(this, out minValue, out maxValue);
        }

        /// <inheritdoc />
        public void GetLinearVerticalAxisRange(out double minValue, out double maxValue)
        {
            minValue = double.NegativeInfinity;
            maxValue = double.PositiveInfinity;

            var measureBase = this.YMeasureBase;

            // Azimuth and elevation get fixed ranges whatever the data holds. Azimuth runs from
            // zero up to a full turn of 2π and elevation from zero up to π/2, both converted to
            // decimal degrees.
            if (measureBase is Alrinor.Sprout.Model.Measures.Azimuth)
            {
                minValue = 0;
                maxValue = (2 * System.Math.PI).ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            }
            else if (measureBase is Alrinor.Sprout.Model.Measures.Elevation)
            {
                minValue = 0;
                maxValue = (System.Math.PI / 2).ToAngleInUnit(AngularUnit.DecimalDegrees);
            }
            else
            {
                // Other measures take the data range. For a chart with no series the helper's loop
                // never runs, so minValue stays double.MaxValue and maxValue stays
                // double.MinValue.
                GetLinearVerticalAxisRange(this, out minValue, out maxValue);
            }
        }

        /// <inheritdoc />
        public bool IsCartesianChart()
        {
            // Classification reads the field. Kinds that appear in neither this switch nor
            // IsPolarChart make both methods return false.
            switch (this.chartKind)
            {
                case ChartKind.Scatter:
                case ChartKind.Line:
                case ChartKind.StackedBar:
                case ChartKind.StackedBar100:
                case ChartKind.Point:
                case ChartKind.StackedColumn:
                case ChartKind.StackedColumn100:
                case ChartKind.StackedSpline:
                case ChartKind.StackedSpline100:
                case ChartKind.StackedArea:
                case ChartKind.StackedArea100:
                case ChartKind.Bar:
                case ChartKind.Column:
                case ChartKind.Spline:
                case ChartKind.Area:
                    return true;
                default:
                    return false;
            }
        }

        /// <inheritdoc />
        public bool IsPolarChart()
        {
            switch (this.chartKind)
            {
                case ChartKind.PolarLine:
                case ChartKind.PolarArea:
                case ChartKind.PolarScatter:
                case ChartKind.PolarPoint:
                case ChartKind.RadarSpline:
                case ChartKind.RadarArea:
                    return true;
                default:
                    return false;
            }
        }

        /// <inheritdoc />
        public void OnContextMenuOpening(object arg)
        {
            // The menu is rebuilt on each opening so its entries and labels match the current
            // selection and visibility.
            this.BuildContextMenuItems();
        }

        /// <inheritdoc />
        public void Remove(ChartItem chartItem)
        {
            // Removing a chart that is not a child does nothing and raises no notification.
            if (!this.Items.Contains(chartItem))
            {
                return;
            }

            this.Items.Remove(chartItem);

            this.NotifyOfPropertyChange(nameof(this.Items));
        }

        /// <inheritdoc />
        public void UpdateChartDataItemCollectionVisibility()
        {
            // Re-applies the hidden-name set to every series, and a null set makes every series
            // visible. The guard stops OnPropertyChanged from editing the set being read and from
            // raising VisibilityChanged. This chart's own IsVisible is not recomputed.
            this.ignorePropertyChanged = true;

            foreach (var chartDataItemCollection in this.DataItemCollection)
            {
                chartDataItemCollection.IsVisible = this.HiddenChartDataItemCollections == null || !this.HiddenChartDataItemCollections.Contains(chartDataItemCollection.Name);
            }

            this.UpdateDecoratorVisibility();

            this.ignorePropertyChanged = false;
        }

        /// <inheritdoc />
        public void UpdateStatistics(IComparable minXValue, IComparable maxXValue, IComparable minYValue, IComparable maxYValue, bool initialize)
        {
            // Forwards the same bounds and initialize flag to every series; this chart keeps no
            // statistics of its own.
            foreach (var chartDataItemCollection in this.DataItemCollection)
            {
                chartDataItemCollection.UpdateStatistics(minXValue, maxXValue, minYValue, maxYValue, initialize);
            }
        }

        private static void GetLinearHorizontalAxisRange(object chartItem, out double minValue, out double maxValue)
        {
            // Starting from the opposite extremes lets the first series set both bounds. Bounds
            // that are not boxed doubles, including null, fall back to those extremes and so never
            // win. For series with ranges 2..5 and -1..3 the result is -1..5.
            minValue = double.MaxValue;
            maxValue = double.MinValue;

            // The parameter is typed object and cast back, so passing anything but a ChartItem
            // throws InvalidCastException.
            foreach (var dataItemCollection in ((ChartItem)chartItem).DataItemCollection)
            {
                var minimum = dataItemCollection.MinHorizontalAxis as double? ?? double.MaxValue;
                var maximum = dataItemCollection.MaxHorizontalAxis as double? ?? double.MinValue;

                if (minimum < minValue)
                {
                    minValue = minimum;
                }

                if (maximum > maxValue)
                {
                    maxValue = maximum;
                }
            }
        }

        private static void GetLinearVerticalAxisRange(object chartItem, out double minValue, out double maxValue)
        {
            minValue = double.MaxValue;
            maxValue = double.MinValue;

            foreach (var dataItemCollection in ((ChartItem)chartItem).DataItemCollection)
            {
                // Same reduction as the horizontal helper, applied to the vertical bounds of each
                // series.
                var minimum = dataItemCollection.MinVerticalAxis as double? ?? double.MaxValue;
                var maximum = dataItemCollection.MaxVerticalAxis as double? ?? double.MinValue;

                if (minimum < minValue)
                {
                    minValue = minimum;
                }

                if (maximum > maxValue)
                {
                    maxValue = maximum;
                }
            }
        }

        private void BuildContextMenuItems()
        {
            // The menu is cleared and refilled in a fixed order: show, show only, show all, hide,
            // then a series' own command. An entry uses the Enable or Disable wording instead of
            // Show or Hide when every series it refers to is editable.
            using (var appender = new BindableCollectionAppender<ContextMenuItemViewModel>(this.ContextMenuItems))
            {
                appender.Clear();

                // With no selection list the menu stays empty. This includes the show-all entry,
                // which is only checked inside this block.
                if (this.selectedItems != null)
                {
                    // The show entry appears when any selected series is hidden, whether or not
                    // that series is enabled.
                    if (this.selectedItems.Any(i => !i.IsVisible))
                    {
                        appender.Add(new ContextMenuItemViewModel(this.selectedItems.All(s => s.IsEditable) ? Resources.Chart_Enable : Resources.Chart_Show, "ChartShow", this.showCommand));
                    }

                    // Show-only needs only a non-empty selection.
                    if (this.selectedItems.Any())
                    {
                        appender.Add(new ContextMenuItemViewModel(this.selectedItems.All(s => s.IsEditable) ? Resources.Chart_EnableOnly : Resources.Chart_ShowOnly, "ChartShowOnly", this.showOnlyCommand));
                    }

                    if (this.CanShowAll(null))
                    {
                        appender.Add(new ContextMenuItemViewModel(this.DataItemCollection.All(s => s.IsEditable) ? Resources.Chart_EnableAll : Resources.Chart_ShowAll, "ChartShowAll", this.showAllCommand));
                    }

                    if (this.selectedItems.Any(i => i.IsVisible))
                    {
                        appender.Add(new ContextMenuItemViewModel(this.selectedItems.All(s => s.IsEditable) ? Resources.Chart_Disable : Resources.Chart_Hide, "ChartHide", this.hideCommand));
                    }

                    // A series-specific command is offered only when exactly one series is
                    // selected and it supplies a command. The entry uses that series' command
                    // title and parameter.
                    if (this.selectedItems.Count == 1)
                    {
                        var cci = this.selectedItems?.FirstOrDefault();
                        ICommand command = cci?.Command;
                        if (command != null)
                        {
                            appender.Add(new ContextMenuItemViewModel(cci.CommandTitle, "ChartCommand", cci.Command, cci.CommandParameter));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one selected series is both visible and enabled, which are the series
        /// Hide would change. False when there is no selection list.
        /// </summary>
        private bool CanHide(object arg)
        {
            if (this.selectedItems == null)
            {
                return false;
            }

            return this.selectedItems.Any(i => i.IsVisible && i.IsEnabled);
        }

        /// <summary>
        /// Mirror of CanHide: true when at least one selected series is hidden and enabled.
        /// </summary>
        private bool CanShow(object arg)
        {
            if (this.selectedItems == null)
            {
                return false;
            }

            return this.selectedItems.Any(i => !i.IsVisible && i.IsEnabled);
        }

        private bool CanShowAll(object arg)
        {
            // Looks at all series, not the selection: true when any enabled series is hidden.
            return this.DataItemCollection.Any(i => !i.IsVisible && i.IsEnabled);
        }

        private void Hide(object obj)
        {
            if (this.selectedItems == null || this.selectedItems.Count == 0)
            {
                return;
            }

            // Only enabled series are hidden; disabled ones in the selection keep their state.
            // Each hidden name goes into the set and each non-null tag is collected for one
            // combined event. For example, hiding three selected series of which two carry tags
            // raises one VisibilityChanged with those two tags as hidden and null as shown.
            this.ignorePropertyChanged = true;

            var cci = new List<object>();
            foreach (var chartDataItemCollection in this.selectedItems.Where(i => i.IsEnabled))
            {
                chartDataItemCollection.IsVisible = false;

                if (this.HiddenChartDataItemCollections != null)
                {
                    this.HiddenChartDataItemCollections.Add(chartDataItemCollection.Name);
                }

                cci.AddIfNotNull(chartDataItemCollection.Tag);
            }

            // The decorator's matching series follow the updated hidden-name set while the guard
            // is still up.
            this.UpdateDecoratorVisibility();

            this.ignorePropertyChanged = false;

            // This chart counts as visible while any of its series is visible. The event below is
            // skipped when no hidden series had a tag.
            this.IsVisible = this.DataItemCollection.Any(i => i.IsVisible);

            if (cci.Count > 0)
            {
                this.VisibilityChanged(this, new ChartDataItemVisibilityChangedEventArgs(null, cci));
            }
        }

        /// <summary>
        /// Handles visibility toggles of single series made outside the bulk methods. It keeps the
        /// hidden-name set and the decorator in step and recomputes this chart's IsVisible. It then
        /// raises VisibilityChanged with the tag in either the shown or the hidden list, and null
        /// for the other list.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.ignorePropertyChanged)
            {
                return;
            }

            var chartDataItemCollection = sender as ChartDataItemCollection;

            if (chartDataItemCollection == null)
            {
                return;
            }

            // Only IsVisible changes matter; other property changes of the series are ignored.
            if (!string.Equals(e.PropertyName, nameof(ChartDataItemCollection.IsVisible)))
            {
                return;
            }

            if (chartDataItemCollection.IsVisible)
            {
                this.HiddenChartDataItemCollections?.Remove(chartDataItemCollection.Name);
            }
            else
            {
                this.HiddenChartDataItemCollections?.Add(chartDataItemCollection.Name);
            }

            this.UpdateDecoratorVisibility();

            this.IsVisible = this.DataItemCollection.Any(i => i.IsVisible);

            // Series without a tag still update the set and the decorator but raise no event.
            if (chartDataItemCollection.Tag == null)
            {
                return;
            }

            this.VisibilityChanged(
                this,
                new ChartDataItemVisibilityChangedEventArgs(
                    chartDataItemCollection.IsVisible ? new object[] { chartDataItemCollection.Tag } : null,
                    chartDataItemCollection.IsVisible ? null : new object[] { chartDataItemCollection.Tag }));
        }

        private void OnSelectedPointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Mirrors the selection list's changes onto each series' IsSelected flag, reporting
            // added series as after and removed ones as before. On a Reset both NewItems and
            // OldItems are null, so no flag changes and the event carries two empty lists.
            var before = new List<ChartDataItemCollection>();
            var after = new List<ChartDataItemCollection>();

            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<ChartDataItemCollection>())
                {
                    item.IsSelected = true;
                    after.Add(item);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var chartDataItemCollection in e.OldItems.OfType<ChartDataItemCollection>())
                {
                    chartDataItemCollection.IsSelected = false;
                    before.Add(chartDataItemCollection);
                }
            }

            // The menu is built here only while it is still empty; otherwise it is rebuilt when
            // the menu opens.
            if (this.ContextMenuItems.Count == 0)
            {
                this.BuildContextMenuItems();
            }

            this.SelectionChanged(this, new ChartDataItemCollectionSelectionChangedEventArgs(after, before));

            this.NotifyOfPropertyChange(nameof(this.SelectedItems));
            this.NotifyOfPropertyChange(nameof(this.HasSelectedItems));
        }

        private void Show(object obj)
        {
            if (this.selectedItems == null || this.selectedItems.Count == 0)
            {
                return;
            }

            // Mirror of Hide: enabled selected series are made visible and their names are removed
            // from the hidden set. The combined event lists the collected tags as shown and null
            // as hidden.
            this.ignorePropertyChanged = true;

            var cci = new List<object>();
            foreach (var chartDataItemCollection in this.selectedItems.Where(i => i.IsEnabled))
            {
                chartDataItemCollection.IsVisible = true;

                if (this.HiddenChartDataItemCollections != null)
                {
                    this.HiddenChartDataItemCollections.Remove(chartDataItemCollection.Name);
                }

                cci.AddIfNotNull(chartDataItemCollection.Tag);
            }

            // Like Hide, this syncs the decorator before the guard is lifted.
            this.UpdateDecoratorVisibility();

            this.ignorePropertyChanged = false;

            this.IsVisible = this.DataItemCollection.Any(i => i.IsVisible);

            if (cci.Count > 0)
            {
                this.VisibilityChanged(this, new ChartDataItemVisibilityChangedEventArgs(cci, null));
            }
        }

        private void ShowAll(object obj)
        {
            // An empty chart has nothing to show. Otherwise every enabled series is made visible
            // and its name removed from the set, while disabled hidden series stay hidden.
            if (this.DataItemCollection.Count == 0)
            {
                return;
            }

            this.ignorePropertyChanged = true;

            var cci = new List<object>();

            foreach (var chartDataItemCollection in this.DataItemCollection.Where(i => i.IsEnabled))
            {
                chartDataItemCollection.IsVisible = true;

                if (this.HiddenChartDataItemCollections != null)
                {
                    this.HiddenChartDataItemCollections.Remove(chartDataItemCollection.Name);
                }

                cci.AddIfNotNull(chartDataItemCollection.Tag);
            }

            this.UpdateDecoratorVisibility();

            this.ignorePropertyChanged = false;

            this.IsVisible = this.DataItemCollection.Any(i => i.IsVisible);

            // No event is raised when none of the shown series had a tag.
            if (cci.Count == 0)
            {
                return;
            }

            this.VisibilityChanged(this, new ChartDataItemVisibilityChangedEventArgs(cci, null));
        }

        private void ShowOnly(object obj)
        {
            // A selection is required to know what to keep. With an empty selection every enabled
            // series would be hidden.
            if (this.selectedItems == null || this.selectedItems.Count == 0)
            {
                return;
            }

            this.ignorePropertyChanged = true;

            var cciToShow = new List<object>();
            var cciToHide = new List<object>();

            // This holds every enabled series, whatever its current visibility, and disabled
            // series are left untouched. With enabled A, B and C and only B selected, B is shown
            // and A and C are hidden.
            var visible = this.DataItemCollection.Where(i => i.IsEnabled);
            foreach (var chartDataItemCollection in visible)
            {
                if (this.selectedItems.Contains(chartDataItemCollection))
                {
                    chartDataItemCollection.IsVisible = true;

                    if (this.HiddenChartDataItemCollections != null)
                    {
                        this.HiddenChartDataItemCollections.Remove(chartDataItemCollection.Name);
                    }

                    cciToShow.AddIfNotNull(chartDataItemCollection.Tag);
                }
                else
                {
                    chartDataItemCollection.IsVisible = false;

                    if (this.HiddenChartDataItemCollections != null)
                    {
                        this.HiddenChartDataItemCollections.Add(chartDataItemCollection.Name);
                    }

                    cciToHide.AddIfNotNull(chartDataItemCollection.Tag);
                }
            }

            this.UpdateDecoratorVisibility();

            this.ignorePropertyChanged = false;

            this.IsVisible = this.DataItemCollection.Any(i => i.IsVisible);

            // One event carries both tag lists. It is skipped only when neither side collected a
            // tag.
            if (cciToShow.Count > 0 || cciToHide.Count > 0)
            {
                this.VisibilityChanged(this, new ChartDataItemVisibilityChangedEventArgs(cciToShow, cciToHide));
            }
        }

        private void TryActivateParent(ChartItem chartItem)
        {
            // Lifts chartItem one level by flagging it active through its field, which skips its
            // IsActiveItem setter, and making it its own parent's active item. Nothing happens
            // when chartItem has no ChartItem parent.
            var tparent = chartItem.Parent as ChartItem;

            if (tparent == null)
            {
                return;
            }

            chartItem.isActiveItem = true;

            // The notification is raised on the parent chart, before the parent's active item is
            // changed.
            tparent.NotifyOfPropertyChange(nameof(this.IsActiveItem));

            tparent.ActiveItem = chartItem;
        }

        private void UpdateDecoratorVisibility()
        {
            // Without a hidden-name set or a decorator there is nothing to mirror.
            if (this.HiddenChartDataItemCollections == null)
            {
                return;
            }

            if (this.Decorator == null)
            {
                return;
            }

            // Decorator series are matched to this chart's series by name only. Each enabled
            // decorator series is visible exactly when its name is not in this chart's hidden set,
            // and disabled ones keep their state.
            foreach (var chartDataItemCollection in this.Decorator.DataItemCollection.Where(i => i.IsEnabled))
            {
                chartDataItemCollection.IsVisible = !this.HiddenChartDataItemCollections.Contains(chartDataItemCollection.Name);
            }
        }
    }
}
