/*
 * Extends the Telerik tree view item so that a node's children can be filtered and shown one page
 * at a time, and so that a marker in the header can still be clicked after it scrolls out of view.
 * Any collection assigned as ItemsSource, other than boundCollection itself, is copied into
 * originalSource and filtered into filterdSource. The current page, or all items when paging is
 * off, is then copied into boundCollection, which becomes the real ItemsSource. The TreeViewPager
 * template part owns the page position, and its PositionChanged event refills boundCollection and
 * updates PageIndex. Child containers are created as this same type and carry the page size, label
 * pattern and filter down the tree, while clicks on the marker or its floating copy are reported
 * to the parent TreeView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.DragDrop;
using Execute = Caliburn.Micro.Execute;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Requires a TreeViewPager part named Datapager in the template; OnApplyTemplate throws
    /// InvalidOperationException without it.
    /// </summary>
    [TemplatePart(Name = "Datapager", Type = typeof(TreeViewPager))]
    public class TreeViewItem : RadTreeViewItem
    {
        /// <summary>
        /// Changing this flag re-applies the marker value through SetVisibilityMarker without
        /// touching the enum type or visualizations.
        /// </summary>
        public static readonly DependencyProperty HasVisibilityMarkerProperty = DependencyProperty.Register(
            "HasVisibilityMarker", typeof(bool), typeof(TreeViewItem), new PropertyMetadata(false, OnHasVisibilityMarkerChanged));

        /// <summary>
        /// Only settable from inside the class, by UpdatePagerVisibility; its change callback shows
        /// or collapses the pager part.
        /// </summary>
        public static readonly DependencyProperty IsDataPagerVisibleProperty = DependencyProperty.Register(
            "IsDataPagerVisible", typeof(bool), typeof(TreeViewItem), new PropertyMetadata(false, OnIsDataPagerVisiblePropertyChanged));

        /// <summary>
        /// Defaults to 20, and ValidatePageSize rejects zero and negative values, so the divisions
        /// by PageSize here never see zero from this property.
        /// </summary>
        public static readonly DependencyProperty PageSizeProperty = DependencyProperty.Register(
            "PageSize", typeof(int), typeof(TreeViewItem), new PropertyMetadata(20, PageSizePropertyChangedCallback), ValidatePageSize);

        /// <summary>
        /// Turns paging on or off; when it is off, every filtered child is shown and the pager
        /// stays hidden.
        /// </summary>
        public static readonly DependencyProperty ShowDataPagerProperty = DependencyProperty.Register(
            "ShowDataPager", typeof(bool), typeof(TreeViewItem), new PropertyMetadata(false, OnShowDataPagerPropertyChangedCallback));

        public static readonly DependencyProperty VisibilityMarkerEnumTypeProperty = DependencyProperty.Register(
            "VisibilityMarkerEnumType", typeof(Type), typeof(TreeViewItem), new PropertyMetadata(null, OnVisibilityMarkerEnumTypeChanged));

        /// <summary>
        /// A null value collapses the header marker.
        /// </summary>
        public static readonly DependencyProperty VisibilityMarkerValueProperty = DependencyProperty.Register(
            "VisibilityMarkerValue", typeof(object), typeof(TreeViewItem), new PropertyMetadata(null, OnVisibilityMarkerStateChanged));

        public static readonly DependencyProperty VisibilityMarkerVisualizationsProperty = DependencyProperty.Register(
            "VisibilityMarkerVisualizations", typeof(IEnumerable), typeof(TreeViewItem), new PropertyMetadata(new List<EnumVisualization>(), OnVisibilityMarkerVisualizationsChanged));

        /// <summary>
        /// Zero-based page number kept in step with the pager: PagerPositionChanged writes it, and
        /// its callback moves the pager, so a bound value can restore a page.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register(
            "PageIndex", typeof(int), typeof(TreeViewItem), new PropertyMetadata(0, OnPageIndexChanged));

        /// <summary>
        /// Extra size added around the floating marker copy.
        /// </summary>
        private const double InViewPortMargin = 2;

        /// <summary>
        /// Shared descriptor for Background, used so the floating marker copy can follow the item's
        /// background; each item attaches on Loaded and detaches on Unloaded.
        /// </summary>
        private static readonly PropertyDescriptor BackgroundPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(BackgroundProperty, typeof(TreeViewItem));

        /// <summary>
        /// The collection actually used as ItemsSource. Notification is off by default, so bulk
        /// Clear and Add calls raise nothing until the explicit Refresh.
        /// </summary>
        private readonly BindableCollection<object> boundCollection = new BindableCollection<object> { IsNotifying = false };

        /// <summary>
        /// filterCondition is applied to originalSource to build filterdSource, which paging and
        /// index lookups use. With no filter, filterdSource is the same list instance as
        /// originalSource, and it stays null until a source or filter is first set.
        /// </summary>
        private Predicate<object> filterCondition;
        private List<object> filterdSource;
        private ContentPresenter header;
        private Grid inViewportGrid;
        private EnumVisualizationControl inViewportVisibilyElement;

        private string labelPattern;
        /// <summary>
        /// Item to bring back into view after refiltering; it is set by a child's selection or to
        /// the first item of the page shown.
        /// </summary>
        private object lastSelectedValue;
        /// <summary>
        /// Snapshot of the assigned source, rebuilt in full on each collection change rather than
        /// patched.
        /// </summary>
        private List<object> originalSource = new List<object>();

        private TreeViewPager pager;

        /// <summary>
        /// Source whose CollectionChanged is being handled, kept so the handler can be detached
        /// when ItemsSource is replaced.
        /// </summary>
        private INotifyCollectionChanged subscribedSource;

        private Grid rootGrid;
        /// <summary>
        /// Marker part from the template; inViewportGrid and inViewportVisibilyElement hold the
        /// floating copy made while this marker is scrolled out of view.
        /// </summary>
        private EnumVisualizationControl visiblityElement;

        /// <summary>
        /// Used by GetContainerForItemOverride so children share the parent's paging settings. The
        /// PageSize assignment runs validation, and any resulting pager reset does nothing yet
        /// because no template has been applied.
        /// </summary>
        public TreeViewItem(int pageSize, string labelPattern)
        {
            PageSize = pageSize;
            this.labelPattern = labelPattern;
            Selected += TreeViewItem_Selected;
            MouseEnter += OnHeaderEnter;
            MouseLeave += OnMouseLeave;

            Loaded += OnItemLoaded;
            Unloaded += OnItemUnloaded;
        }

        static TreeViewItem()
        {
            // Makes the item look up its own default style instead of RadTreeViewItem's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeViewItem), new FrameworkPropertyMetadata(typeof(TreeViewItem)));
        }

        public bool HasVisibilityMarker
        {
            get { return (bool)GetValue(HasVisibilityMarkerProperty); }
            set { SetValue(HasVisibilityMarkerProperty, value); }
        }

        public bool IsDataPagerVisible
        {
            get { return (bool)GetValue(IsDataPagerVisibleProperty); }
            private set { SetValue(IsDataPagerVisibleProperty, value); }
        }

        public bool IsPagerVisible
        {
            get
            {
                return ShowDataPager && filterdSource.Count > PageSize;
            }
        }

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        public bool ShowDataPager
        {
            get { return (bool)GetValue(ShowDataPagerProperty); }
            set { SetValue(ShowDataPagerProperty, value); }
        }

        public Type VisibilityMarkerEnumType
        {
            get { return (Type)GetValue(VisibilityMarkerEnumTypeProperty); }
            set { SetValue(VisibilityMarkerEnumTypeProperty, value); }
        }

        public object VisibilityMarkerValue
        {
            get { return GetValue(VisibilityMarkerValueProperty); }
            set { SetValue(VisibilityMarkerValueProperty, value); }
        }

        public IEnumerable VisibilityMarkerVisualizations
        {
            get { return (IEnumerable)GetValue(VisibilityMarkerVisualizationsProperty); }
            set { SetValue(VisibilityMarkerVisualizationsProperty, value); }
        }

        /// <summary>
        /// Handlers are removed from the parts of any earlier template before new parts are
        /// fetched, so re-templating does not leave old parts calling in.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (pager != null)
            {
                pager.PositionChanged -= PagerPositionChanged;
            }

            if (visiblityElement != null)
            {
                visiblityElement.Clicked -= VisibilityElementMouseDown;
            }

            pager = GetTemplateChild("Datapager") as TreeViewPager;
            if (pager == null)
            {
                throw new InvalidOperationException("Datapager not found");
            }

            // The pager gets the current filtered count before PositionChanged is subscribed; a
            // still-null filterdSource counts as zero items.
            SetPageSizeAndResetPager(filterdSource, PageSize, labelPattern);

            pager.PositionChanged += PagerPositionChanged;

            base.OnApplyTemplate();

            // The pager is shown only when paging is on, the node is expanded and there is more
            // than one page.
            UpdatePagerVisibility(ShowDataPager && IsExpanded);

            // Restores the page held in PageIndex onto the new pager.
            pager.GoToPage(PageIndex);

            visiblityElement = GetTemplateChild("PART_VisibilityElement") as EnumVisualizationControl;
            header = GetTemplateChild("Header") as ContentPresenter;
            rootGrid = GetTemplateChild("RootElement") as Grid;

            if (visiblityElement != null)
            {
                visiblityElement.Clicked += VisibilityElementMouseDown;
            }

            // Pushes the current marker type, visualizations and value into the newly fetched
            // part.
            SetVisibilityMarker(true);
        }

        /// <summary>
        ///     Sets the new filter condition.
        /// </summary>
        /// <param name="value">The value.</param>
        internal void SetFilterCondition(Predicate<object> value)
        {
            filterCondition = value;

            if (originalSource == null)
            {
                return;
            }

            // The remembered selection is captured first, because resetting the pager raises
            // PositionChanged, whose handler overwrites lastSelectedValue with the first item of
            // the page.
            var newSelectedValue = lastSelectedValue;

            // A null condition shows everything and shares the original list instead of copying
            // it.
            filterdSource = filterCondition == null
            ? originalSource
                : originalSource.Where(filterCondition.Invoke).ToList();

            var showPager = ShowDataPager;

            if (pager != null)
            {
                SetPageSizeAndResetPager(filterdSource, PageSize, labelPattern);
            }

            // Refills boundCollection from the pager's clamped position, or with all items when
            // paging is off.
            UpdateItemSource(filterdSource, showPager);

            UpdatePagerVisibility(ShowDataPager && IsExpanded);

            // Jumps to the page holding the remembered item, if it passed the filter.
            BringIntoCurrentPage(newSelectedValue);
        }

        /// <summary>
        /// The pattern is stored for children created later and forwarded to the pager, which
        /// throws on null.
        /// </summary>
        internal void SetLabelPattern(string newValue)
        {
            labelPattern = newValue;

            pager?.SetLabelPattern(newValue);
        }

        /// <summary>
        /// When the value changes, the PageSize callback calls back into this method, so the pager
        /// is reset from both calls; when it does not change, only the reset below runs.
        /// </summary>
        internal void SetPageSize(int newPageSize)
        {
            PageSize = newPageSize;

            SetPageSizeAndResetPager(filterdSource, newPageSize, labelPattern);
        }

        /// <summary>
        /// Each child container is this type with the parent's page size, label pattern and filter.
        /// On a new child, setting the filter only stores the condition and an empty filtered list.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            var item = new TreeViewItem(PageSize, labelPattern);

            item.SetFilterCondition(filterCondition);

            return item;
        }

        /// <summary>
        /// Collapsing hides the pager and rechecks floating markers across the tree, since the rows
        /// below move.
        /// </summary>
        protected override void OnCollapsed(RadRoutedEventArgs e)
        {
            UpdatePagerVisibility(false);

            UpdateEyesInTree();

            base.OnCollapsed(e);
        }

        /// <summary>
        /// Expanding shows the pager only if paging is on and there is more than a page of items.
        /// </summary>
        protected override void OnExpanded(RadRoutedEventArgs e)
        {
            UpdatePagerVisibility(ShowDataPager);

            UpdateEyesInTree();

            base.OnExpanded(e);
        }

        /// <summary>
        /// Assigning boundCollection to ItemsSource at the end of UpdateItemSource comes back here,
        /// and this check ends that re-entry.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (newValue == boundCollection)
            {
                return;
            }

            var showPager = ShowDataPager;

            // Stops listening to the previous source before taking the new one.
            if (subscribedSource != null)
            {
                subscribedSource.CollectionChanged -= SourceCollectionChanged;
                subscribedSource = null;
            }

            SetOriginalSource(newValue);

            filterdSource = filterCondition != null
            ? originalSource.Where(filterCondition.Invoke).ToList()
                : originalSource;

            if (pager != null)
            {
                SetPageSizeAndResetPager(filterdSource, PageSize, labelPattern);
                UpdatePagerVisibility(ShowDataPager && IsExpanded);
            }

            UpdateItemSource(filterdSource, showPager);

            // Only notifying sources are tracked, and any change to them rebuilds everything in
            // SourceCollectionChanged.
            if (newValue is INotifyCollectionChanged newNotifyingCollection)
            {
                subscribedSource = newNotifyingCollection;
                newNotifyingCollection.CollectionChanged += SourceCollectionChanged;
            }
        }

        private static void OnHasVisibilityMarkerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).OnHasVisibilityMarkerChanged(e);
        }

        /// <summary>
        /// Maps IsDataPagerVisible onto the pager's Visibility; nothing happens before the template
        /// supplies a pager.
        /// </summary>
        private static void OnIsDataPagerVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as TreeViewItem;

            if (item?.pager == null)
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                item.pager.Visibility = Visibility.Visible;
            }
            else
            {
                item.pager.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// When PagerPositionChanged sets PageIndex, GoToPage computes the position the pager
        /// already has and raises nothing, so the two do not loop.
        /// </summary>
        private static void OnPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).pager?.GoToPage((int)e.NewValue);
        }

        private static void OnShowDataPagerPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).ShowDataPagerChanged(e);
        }

        private static void OnVisibilityMarkerEnumTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).OnVisibilityMarkerEnumTypeChanged(e);
        }

        private static void OnVisibilityMarkerStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).OnVisibilityMarkerStateChanged(e);
        }

        private static void OnVisibilityMarkerVisualizationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).OnVisibilityMarkerVisualizationsChanged(e);
        }

        private static void PageSizePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeViewItem)d).PageSizeChanged(e);
        }

        /// <summary>
        /// A value below one fails validation, and WPF then throws ArgumentException for the
        /// assignment.
        /// </summary>
        private static bool ValidatePageSize(object value)
        {
            return (int)value > 0;
        }

        /// <summary>
        ///     Sets current page position to datasource index.
        /// </summary>
        /// <param name="dataItem">Data item</param>
        private void BringIntoCurrentPage(object dataItem)
        {
            if (dataItem == null)
            {
                return;
            }

            // Lookup uses Equals on filterdSource; a null or missing item leaves the page
            // unchanged. For example, index 47 with page size 20 moves the pager to position 40.
            var index = filterdSource.IndexOf(dataItem);

            if (index > -1)
            {
                pager?.BringIntoCurrentPage(index);
            }
        }

        /// <summary>
        /// Shows a copy of the header marker inside the visible part of the row when the real
        /// marker lies outside the ScrollViewer's visible area. This runs only while the marker is
        /// visible, which means it has a value.
        /// </summary>
        private void CreateViewPortEye()
        {
            if (visiblityElement?.Visibility == Visibility.Visible)
            {
                if (visiblityElement != null)
                {
                    var parent = this.ParentOfType<ScrollViewer>();
                    var eyeBounds = visiblityElement.TransformToAncestor(parent).TransformBounds(new Rect(new Point(0, 0), visiblityElement.RenderSize));

                    // Rect.Intersect returns Rect.Empty only when the marker and viewport do not
                    // overlap at all, so a partly visible marker gets no copy.
                    if (Rect.Intersect(new Rect(new Point(0, 0), parent.RenderSize), eyeBounds) == Rect.Empty)
                    {
                        var headerBounds = rootGrid.TransformToAncestor(parent).TransformBounds(new Rect(new Point(0, 0), rootGrid.RenderSize));
                        var intersection = Rect.Intersect(new Rect(new Point(0, 0), parent.RenderSize), headerBounds);

                        // The first call builds the copy; later calls only refresh its value,
                        // position and background.
                        if (inViewportGrid == null)
                        {
                            // The left margin puts the copy at the viewport's right edge: a
                            // viewport 300 wide, a row offset of 50 and a marker 16 wide give 300
                            // - 50 - 16 - 4 = 230.
                            var grid = new Grid
                            {
                                Height = visiblityElement.RenderSize.Height + InViewPortMargin,
                                Width = visiblityElement.RenderSize.Width + InViewPortMargin + 4,
                                Background = Background,
                                HorizontalAlignment = HorizontalAlignment.Left,
                                Margin = new Thickness(parent.ViewportWidth - headerBounds.X - eyeBounds.Width - 4, 0, 0, 2)
                            };

                            // The copy mirrors the original's settings, and its clicks raise the
                            // same TreeView notification as the original.
                            inViewportVisibilyElement = new EnumVisualizationControl();
                            inViewportVisibilyElement.Clicked += OnPopupClicked;
                            inViewportVisibilyElement.EnumType = visiblityElement.EnumType;
                            inViewportVisibilyElement.Visualizations = visiblityElement.Visualizations;
                            inViewportVisibilyElement.MissingIcon = visiblityElement.MissingIcon;
                            inViewportVisibilyElement.SwitchMode = visiblityElement.SwitchMode;
                            inViewportVisibilyElement.Value = visiblityElement.Value;

                            grid.Children.Add(inViewportVisibilyElement);
                            rootGrid.Children.Add(grid);

                            inViewportGrid = grid;
                        }
                        else
                        {
                            inViewportVisibilyElement.Value = visiblityElement.Value;
                            // Here the offset comes from the visible width of the row instead: a
                            // visible width of 250 and a marker 16 wide give 230.
                            inViewportGrid.Margin = new Thickness(intersection.Width - visiblityElement.RenderSize.Width - 4, 0, 0, 0);
                            inViewportGrid.Background = Background;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the floating copy's background matching the item's.
        /// </summary>
        private void OnBackgroundChanged(object sender, EventArgs e)
        {
            if (inViewportGrid != null)
            {
                inViewportGrid.Background = Background;
            }
        }

        private void OnItemLoaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps a repeated Loaded from attaching the handler twice.
            BackgroundPropertyDescriptor.RemoveValueChanged(this, OnBackgroundChanged);
            BackgroundPropertyDescriptor.AddValueChanged(this, OnBackgroundChanged);
        }

        private void OnItemUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaches while unloaded so the shared descriptor stops calling into this item.
            BackgroundPropertyDescriptor.RemoveValueChanged(this, OnBackgroundChanged);
        }

        private void OnHasVisibilityMarkerChanged(DependencyPropertyChangedEventArgs e)
        {
            SetVisibilityMarker(false);
        }

        private void OnHeaderEnter(object sender, MouseEventArgs e)
        {
            // The floating copy exists only while the mouse is over the item.
            CreateViewPortEye();
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            RemoveViewportEye();
        }

        /// <summary>
        /// Clicks on the floating copy are reported exactly as clicks on the original marker.
        /// </summary>
        private void OnPopupClicked(object sender, EventArgs e)
        {
            (ParentTreeView as TreeView)?.RaiseVisibilityMarkerClicked(this);
        }

        private void OnVisibilityMarkerEnumTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            SetVisibilityMarker(true);
        }

        private void OnVisibilityMarkerStateChanged(DependencyPropertyChangedEventArgs e)
        {
            SetVisibilityMarker(false);
        }

        private void OnVisibilityMarkerVisualizationsChanged(DependencyPropertyChangedEventArgs e)
        {
            SetVisibilityMarker(true);
        }

        /// <summary>
        /// Loads the page that starts at the pager's position, then records the page number. For
        /// example, 45 items, page size 20 and position 40 give items 40 to 44 and PageIndex 2.
        /// </summary>
        private void PagerPositionChanged(object sender, EventArgs e)
        {
            if (ShowDataPager)
            {
                boundCollection.Clear();

                for (var i = pager.CurrentPosition; i < (pager.CurrentPosition + PageSize); i++)
                {
                    // Stops early when the last page is short.
                    if (filterdSource.Count == i)
                    {
                        break;
                    }

                    boundCollection.Add(filterdSource[i]);
                }

                // Notification is switched on only around Refresh, so listeners see one reset
                // instead of one event per item.
                boundCollection.IsNotifying = true;
                boundCollection.Refresh();
                boundCollection.IsNotifying = false;
            }

            // The first shown item becomes the remembered value. With paging off, the collection
            // is not refilled and keeps its current contents.
            lastSelectedValue = boundCollection.FirstOrDefault();

            PageIndex = pager.CurrentPosition / PageSize;
        }

        private void PageSizeChanged(DependencyPropertyChangedEventArgs e)
        {
            SetPageSize((int)e.NewValue);
        }

        /// <summary>
        /// Takes the floating copy out of the row and unhooks its click handler; does nothing when
        /// there is no copy.
        /// </summary>
        private void RemoveViewportEye()
        {
            if (inViewportGrid != null)
            {
                rootGrid.Children.Remove(inViewportGrid);
                inViewportVisibilyElement.Clicked -= OnPopupClicked;

                inViewportGrid = null;
                inViewportVisibilyElement = null;
            }
        }

        private void SetOriginalSource(IEnumerable source)
        {
            // Sorted view collections contribute their sorted items, null becomes an empty list,
            // and other sequences are copied in enumeration order.
            if (source is INodeViewModelCollectionView collectionView)
            {
                originalSource = collectionView.GetItemsSorted().Cast<object>().ToList();
            }
            else if (source == null)
            {
                originalSource = new List<object>();
            }
            else
            {
                originalSource = source.Cast<object>().ToList();
            }
        }

        private void SetPageSizeAndResetPager(IList<object> source, int newPageSize, string newLabelPattern)
        {
            // A null list is passed as zero items, and nothing happens without a pager.
            pager?.SetSizeAndReset(source?.Count ?? 0, newPageSize, newLabelPattern);
        }

        /// <summary>
        /// updateVisualizations is true when the enum type or visualizations may have changed;
        /// otherwise only visibility and value are refreshed. Both the header marker and any
        /// floating copy are updated.
        /// </summary>
        private void SetVisibilityMarker(bool updateVisualizations)
        {
            if (visiblityElement != null)
            {
                visiblityElement.Visibility = VisibilityMarkerValue != null ? Visibility.Visible : Visibility.Collapsed;

                if (updateVisualizations)
                {
                    visiblityElement.EnumType = VisibilityMarkerEnumType;
                    visiblityElement.Visualizations = VisibilityMarkerVisualizations;
                }

                visiblityElement.Value = VisibilityMarkerValue;
            }

            if (inViewportVisibilyElement != null)
            {
                if (updateVisualizations)
                {
                    inViewportVisibilyElement.EnumType = VisibilityMarkerEnumType;
                    inViewportVisibilyElement.Visualizations = VisibilityMarkerVisualizations;
                }

                inViewportVisibilyElement.Value = VisibilityMarkerValue;
            }
        }

        private void ShowDataPagerChanged(DependencyPropertyChangedEventArgs e)
        {
            // Rebuilds the filtered list and reloads children using the new flag, since the pager
            // position only applies while paging.
            filterdSource = filterCondition != null
            ? originalSource.Where(filterCondition.Invoke).ToList()
                : originalSource;

            SetPageSizeAndResetPager(filterdSource, PageSize, labelPattern);
            UpdateItemSource(filterdSource, (bool)e.NewValue);

            UpdatePagerVisibility((bool)e.NewValue);
        }

        private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change, including a single add or remove, re-copies and re-filters the whole
            // source and resets the pager, which clamps its position to the new count.
            SetOriginalSource((IEnumerable)sender);

            filterdSource = filterCondition != null
            ? originalSource.Where(filterCondition.Invoke).ToList()
                : originalSource;

            if (pager != null)
            {
                pager.SetSizeAndReset(filterdSource.Count, PageSize, labelPattern);
                UpdatePagerVisibility(ShowDataPager && IsExpanded);
            }

            UpdateItemSource(filterdSource, ShowDataPager);

            BringIntoCurrentPage(lastSelectedValue);
        }

        private void TreeViewItem_Selected(object sender, RadRoutedEventArgs e)
        {
            // Records this item's DataContext in its parent, so the parent can return to the page
            // holding it after refiltering or a source change.
            if (ParentItem is TreeViewItem parent)
            {
                parent.lastSelectedValue = DataContext;
            }
        }

        private void UpdateEyesInTree()
        {
            // Deferred to ApplicationIdle so layout after expanding or collapsing is finished
            // before positions are measured. Each TreeViewItem found under the RadTreeView drops
            // its floating marker, and only the one under the mouse rebuilds it.
            Execute.BeginOnUIThread(() =>
            {
                var list = this.ParentOfType<RadTreeView>()?.ChildrenOfType<TreeViewItem>().ToList();

                if (list == null)
                {
                    return;
                }

                foreach (var item in list)
                {
                    item.RemoveViewportEye();

                    if (item.IsMouseOver)
                    {
                        item.CreateViewPortEye();
                    }
                }
            }, DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// With paging, copies at most PageSize items starting at the pager's position; without it,
        /// copies everything. For example, 45 items, position 40 and page size 20 give 5 items.
        /// </summary>
        private void UpdateItemSource(List<object> source, bool showPager)
        {
            if (source == null)
            {
                return;
            }

            // There is nothing to add and nothing to clear, so ItemsSource is left as it is.
            if (source.Count <= 0 && boundCollection.Count <= 0)
            {
                return;
            }

            var addedItems = 0;
            var skip = 0;

            if (showPager && pager != null)
            {
                skip = pager.CurrentPosition;
            }

            boundCollection.Clear();

            foreach (var item in source.Skip(skip))
            {
                boundCollection.Add(item);
                addedItems++;

                if (showPager && addedItems == PageSize)
                {
                    break;
                }
            }

            boundCollection.IsNotifying = true;
            boundCollection.Refresh();
            boundCollection.IsNotifying = false;

            // Re-entry into OnItemsSourceChanged from this assignment returns at once.
            ItemsSource = boundCollection;
        }

        private void UpdatePagerVisibility(bool showPager)
        {
            if (pager == null || filterdSource == null)
            {
                return;
            }

            // With page size 20, 20 items keep the pager hidden and 21 items show it.
            if (showPager && filterdSource.Count > PageSize)
            {
                IsDataPagerVisible = true;
            }
            else
            {
                IsDataPagerVisible = false;
            }
        }

        private void VisibilityElementMouseDown(object sender, EventArgs eventArgs)
        {
            (ParentTreeView as TreeView)?.RaiseVisibilityMarkerClicked(this);
        }
    }
}
