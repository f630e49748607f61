/*
 * Extends the Telerik tree view with its own item containers, a filter condition, a label pattern,
 * a page size and an event for clicks on an item's visibility marker. Each dependency property
 * change passes through a static callback to an instance handler. The filter predicate becomes the
 * Items filter, while page size and label pattern changes only refresh Items. Each time
 * ItemsSource changes, an item cache is rebuilt from Items and re-subscribed, so that later
 * changes to that cache also refresh Items.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeView;
using Alrinor.Sprout.Utility.Extensions;
using System.Windows;

#endregion

namespace Alrinor.Sprout.Windows.Controls
{
    public class TreeView : RadTreeView
    {
        public static readonly DependencyProperty FilterConditionProperty;
        public static readonly DependencyProperty LabelPatternProperty;
        public static readonly DependencyProperty PageSizeProperty;

        /// <summary>
        /// Null until the first ItemsSource change; after that it is replaced on each change, and
        /// its CollectionChanged event triggers an Items refresh.
        /// </summary>
        private BindableCollection<object> _itemCache;

        #region VisibilityMarkerClicked

        #region Event

        /// <summary>
        /// Backing delegate for VisibilityMarkerClicked, used through the explicit add and remove
        /// accessors below.
        /// </summary>
        private EventHandler<VisibilityMarkerClickedEventArgs> _visibilityMarkerClicked;

        public event EventHandler<VisibilityMarkerClickedEventArgs> VisibilityMarkerClicked
        {
            add { _visibilityMarkerClicked += value; }
            remove { this._visibilityMarkerClicked -= value; }
        }

        private static EventHandler<VisibilityMarkerClickedEventArgs> _treeViewVisibilityMarkerClicked;

        #endregion

        #region Implementation

        /// <summary>
        /// Does nothing when there are no subscribers or when the item's DataContext is not a
        /// TreeViewItemBase; otherwise it raises the event with the item's data and the requested
        /// marker state.
        /// </summary>
        internal void RaiseVisibilityMarkerClicked(TreeViewItem treeViewItem)
        {
            if (this._visibilityMarkerClicked != null)
            {
                var galleryItem = treeViewItem.DataContext as TreeViewItemBase;

                if (galleryItem != null)
                {
                    // The argument is the toggled state, not the current one: Expanded gives
                    // Collapsed, and any other marker gives Expanded.
                    this._visibilityMarkerClicked(this, new VisibilityMarkerClickedEventArgs(galleryItem, treeViewItem.VisibilityMarker == TreeViewEntryVisibilityMarker.Expanded ? TreeViewEntryVisibilityMarker.Collapsed : TreeViewEntryVisibilityMarker.Expanded));
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        ///   Gets or sets the filter condition.
        /// </summary>
        /// <value> The filter condition. </value>
        public Predicate<object> FilterCondition
        {
            get { return (Predicate<object>)GetValue(FilterConditionProperty); }
            set { this.SetValue(FilterConditionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the label pattern.
        /// </summary>
        /// <value> The label pattern. </value>
        public string LabelPattern
        {
            get { return (string)GetValue(LabelPatternProperty); }
            set { this.SetValue(LabelPatternProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the page.
        /// </summary>
        /// <value> The size of the page. </value>
        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { this.SetValue(PageSizeProperty, value); }
        }

        #region static TreeView()

        /// <summary>
        ///   Initializes the <see cref="TreeView" /> class.
        /// </summary>
        static TreeView()
        {
            // Defaults are a null filter, a page size of 20 and a label pattern of "{0}". The
            // validate callbacks reject a page size of zero or less and a null or empty pattern,
            // and WPF's SetValue throws for a rejected value.
            FilterConditionProperty = DependencyProperty.Register("FilterCondition", typeof(Predicate<object>), typeof(TreeView), new PropertyMetadata(null, new PropertyChangedCallback(OnFilterConditionChanged)));
            PageSizeProperty = DependencyProperty.Register("PageSize", typeof(int), typeof(TreeView), new PropertyMetadata(20, new PropertyChangedCallback(OnPageSizeChanged)), new ValidateValueCallback(ItemPageSizeChanged));
            LabelPatternProperty = DependencyProperty.Register("LabelPattern", typeof(string), typeof(TreeView), new PropertyMetadata("{0}", new PropertyChangedCallback(OnLabelPatternChanged)), new ValidateValueCallback(CanHandleLabelPattern));
        }

        /// <summary>
        ///   Creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns> An new instance of <see cref="TreeViewItem" />. </returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated container is this namespace's TreeViewItem, which is the type that
            // DescendantsAndSelf casts to and that RaiseVisibilityMarkerClicked reads.
            return new TreeViewItem();
        }

        /// <summary>
        /// Called when the items source changes.
        /// </summary>
        /// <param name="oldValue"> The old value. This parameter may be null. </param>
        /// <param name="newValue"> The new value. This parameter may be null. </param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Detach the old cache first so that it stops refreshing Items after it has been
            // replaced.
            if (this._itemCache != null)
            {
                this._itemCache.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.ItemCacheCollectionChanged);
                this._itemCache = null;
            }

            // The cache is built from the current Items and subscribed before the base handler
            // runs.
            this._itemCache = this.Items.ToBindableCollection();
            this._itemCache.CollectionChanged += new NotifyCollectionChangedEventHandler(this.ItemCacheCollectionChanged);
            this.Items.Refresh();

            base.OnItemsSourceChanged(oldValue, newValue);
        }

        private static void OnFilterConditionChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((TreeView)sender).OnFilterConditionChanged(e);
        }

        /// <summary>
        /// Recursive pre-order walk that casts its argument to TreeViewItem, so any other type
        /// throws. Only children in Items that are TreeViewItem instances are followed. For
        /// example, a root with children A (which holds A1) and B yields root, A, A1, B.
        /// </summary>
        private static List<TreeViewItem> DescendantsAndSelf(object item)
        {
            var treeViewItem = (TreeViewItem)item;
            var results = new List<TreeViewItem>();
            results.Add(treeViewItem);
            treeViewItem.Items.OfType<TreeViewItem>().Select(DescendantsAndSelf).ForEach(results.AddRange);
            return results;
        }

        private static void OnPageSizeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((TreeView)sender).OnPageSizeChanged(e);
        }

        private static void OnLabelPatternChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((TreeView)sender).OnLabelPatternChanged(e);
        }

        /// <summary>
        /// Rejects null and "", so LabelPattern always holds a non-empty string.
        /// </summary>
        private static bool CanHandleLabelPattern(object value)
        {
            return !string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// A validator despite its name: 1 passes, while 0 and -5 are rejected.
        /// </summary>
        private static bool ItemPageSizeChanged(object value)
        {
            return ((int)value) > 0;
        }

        private void OnFilterConditionChanged(DependencyPropertyChangedEventArgs e)
        {
            // A null new value clears the filter, so every item is shown again.
            this.Items.Filter = (Predicate<object>)e.NewValue;
        }

        private void OnPageSizeChanged(DependencyPropertyChangedEventArgs e)
        {
            // Only refreshes the item view; the new size itself is not used here.
            this.Items.Refresh();
        }

        private void OnLabelPatternChanged(DependencyPropertyChangedEventArgs e)
        {
            // Only refreshes the item view; the new pattern itself is not used here.
            this.Items.Refresh();
        }

        private void ItemCacheCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset in the cache re-runs the Items view, including its filter.
            this.Items.Refresh();
        }

        #endregion
    }
}
