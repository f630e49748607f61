/*
 * Extends the Telerik tree view so that each item container is built with the tree's PageSize and
 * LabelPattern, and changes to those two properties or to FilterCondition are pushed to the
 * containers generated at that moment, at any depth. Whatever collection the caller assigns as
 * items source is copied into a private BindableCollection, and that copy is what the tree binds
 * to. If the source raises collection-change notifications, the copy is rebuilt and refreshed on
 * each change. Collections that are INodeViewModelCollectionView are copied in their sorted order.
 * RaiseVisibilityMarkerClicked lets code in the same assembly raise VisibilityMarkerClicked from
 * the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    //--------------------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Displays a hierarchical collection of items.
    /// </summary>
    public class TreeView :
        global::Telerik.Windows.Controls.RadTreeView
    //----------------------------------------------------------------------------------------------------------------------------------
    {
        //==================================================================================================================================
        static TreeView()
        {
            // Points the default style key at this type so the theme style defined for TreeView is
            // used instead of the base tree's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeView), new FrameworkPropertyMetadata(typeof(TreeView)));
        }

        //==================================================================================================================================
        public TreeView()
        {
        }

        //==================================================================================================================================
        private static void FilterConditionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeView)d).FilterConditionChanged(e);
        }

        //==================================================================================================================================
        private static void LabelPatternChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeView)d).LabelPatternChanged(e);
        }

        //==================================================================================================================================
        private static void PageSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeView)d).PageSizeChanged(e);
        }

        //==================================================================================================================================
        private static bool ValidateLabelPattern(object value)
        {
            // Rejects any value that is not a string, null included, so LabelPattern is never
            // null.
            return (value is string);
        }

        //==================================================================================================================================
        private static bool ValidatePageSize(object value)
        {
            // Rejects zero and negative sizes; WPF throws ArgumentException when a value fails
            // this check, and the check also runs on the default of 20.
            return ((int)value > 0);
        }
        #region GETTERS AND SETTERS

        //==================================================================================================================================
        public static readonly DependencyProperty FilterConditionProperty =
            DependencyProperty.Register("FilterCondition", typeof(Predicate<object>), typeof(TreeView),
                                        new PropertyMetadata(null, FilterConditionChanged));

        /// <summary>
        /// The pattern is handed to each new container and, when it changes, to the existing ones.
        /// </summary>
        public static readonly DependencyProperty LabelPatternProperty =
            DependencyProperty.Register("LabelPattern", typeof(string), typeof(TreeView),
                                        new PropertyMetadata("{0} / {1}", LabelPatternChanged), ValidateLabelPattern);

        public static readonly DependencyProperty PageSizeProperty =
            DependencyProperty.Register("PageSize", typeof(int), typeof(TreeView),
                                        new PropertyMetadata(20, PageSizeChanged), ValidatePageSize);

        //==================================================================================================================================
        public Predicate<object> FilterCondition
        {
            get { return (Predicate<object>)GetValue(FilterConditionProperty); }
            set
            {
                SetValue(FilterConditionProperty, value);
            }
        }

        //==================================================================================================================================
        public string LabelPattern
        {
            get { return (string)GetValue(LabelPatternProperty); }
            set
            {
                SetValue(LabelPatternProperty, value);
            }
        }

        //==================================================================================================================================
        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set
            {
                SetValue(PageSizeProperty, value);
            }
        }
        #endregion

        #region METHODS

        //==================================================================================================================================
        private void FilterConditionChanged(DependencyPropertyChangedEventArgs e)
        {
            // Pushes the new predicate, which may be null, to each container generated at this
            // moment; containers created later are built only with PageSize and LabelPattern.
            foreach (var item in GetAllItemContainers().ToList())
            {
                item.SetFilterCondition((Predicate<object>)e.NewValue);
            }
        }

        //==================================================================================================================================
        private void LabelPatternChanged(DependencyPropertyChangedEventArgs e)
        {
            // Only containers that already exist receive the new pattern; later ones get it
            // through GetContainerForItemOverride.
            foreach (var item in GetAllItemContainers())
            {
                item.SetLabelPattern((string)e.NewValue);
            }
        }

        //==================================================================================================================================
        private void PageSizeChanged(DependencyPropertyChangedEventArgs e)
        {
            foreach (var item in GetAllItemContainers())
            {
                item.SetPageSize((int)e.NewValue);
            }
        }

        //==================================================================================================================================
        internal IEnumerable<TreeViewItem> GetAllItemContainers()
        {
            return GetAllItemContainers(this);
        }

        //==================================================================================================================================
        internal IEnumerable<TreeViewItem> GetAllItemContainers(ItemsControl itemsControl)
        {
            // Walks depth first, so each container is followed by all of its descendants: a root A
            // with children B and C yields A, B, B's descendants, then C. ContainerFromIndex
            // returns null for items without a generated container, and those items and their
            // subtrees are left out.
            var items = new List<TreeViewItem>();

            for (int i = 0; i < itemsControl.Items.Count; i++)
            {
                var item = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as TreeViewItem;
                if (item != null)
                {
                    items.Add(item);
                    var childItems = GetAllItemContainers(item);
                    items.AddRange(childItems);
                }
            }

            return items;
        }

        //==================================================================================================================================
        /// <param name="treeViewItem"> The item whose visibility marker was clicked.</param>
        internal void RaiseVisibilityMarkerClicked(TreeViewItem treeViewItem)
        {
            // VisibilityMarkerClicked starts with an empty handler, so it is never null and can be
            // invoked directly.
            VisibilityMarkerClicked(this, new VisibilityMarkerClickedEventArgs(treeViewItem));
        }

        //==================================================================================================================================
        /// <returns>the control to use as a container for item</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each container gets the PageSize and LabelPattern current at its creation.
            return new TreeViewItem(PageSize, LabelPattern);
        }

        //==================================================================================================================================
        /// <param name="oldValue"> The old value of the <see cref="P:System.Windows.Controls.ItemsControl.ItemsSource"></see> property.</param>
        /// <param name="newValue"> The a new value of the <see cref="P:System.Windows.Controls.ItemsControl.ItemsSource"></see> property.</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Assigning boundCollection to base.ItemsSource below runs this override again with
            // boundCollection as newValue; returning here stops that re-entry from clearing the
            // copy.
            if (ReferenceEquals(newValue, boundCollection))
            {
                return;
            }

            // Unhooks the previous source so its later changes no longer rebuild the copy.
            var sourceCollection = source as INotifyCollectionChanged;
            if (sourceCollection != null)
            {
                sourceCollection.CollectionChanged -= SourceCollectionChanged;
            }

            // Clear and AddRange raise no notifications here because boundCollection is not
            // notifying.
            boundCollection.Clear();
            var iNodeViewModelCollectionView = newValue as INodeViewModelCollectionView;
            if (iNodeViewModelCollectionView != null)
            {
                // Every path starts from an empty collection.
                boundCollection.AddRange(iNodeViewModelCollectionView.GetItemsSorted());
            }
                else if (newValue == null)
            {
                boundCollection.Clear();
            }
                else
            {
                // Any other sequence is copied in its enumeration order.
                boundCollection.AddRange(newValue.Cast<object>());
            }

            // The tree always binds to boundCollection, never to the caller's collection.
            base.ItemsSource = boundCollection;

            var newSourceCollection = newValue as INotifyCollectionChanged;
            if (newSourceCollection != null)
            {
                newSourceCollection.CollectionChanged += SourceCollectionChanged;
            }

            // Kept so that the next assignment can unhook it.
            source = newValue;
        }

        //==================================================================================================================================
        /// <param name="sender"> The sender. </param>
        private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every change, whatever its action, rebuilds the whole copy instead of applying the
            // single change.
            boundCollection.Clear();

            var iNodeViewModelCollectionView = sender as INodeViewModelCollectionView;
            boundCollection.AddRange(iNodeViewModelCollectionView?.GetItemsSorted() ?? ((IEnumerable)sender).Cast<object>());

            // Notifications are switched on only around Refresh, which raises one reset, and then
            // off again so later bulk rebuilds stay silent.
            boundCollection.IsNotifying = true;
            boundCollection.Refresh();
            boundCollection.IsNotifying = false;
        }
        #endregion

        #region DATA

        /// <summary>
        /// Starts non-notifying so bulk clear and add calls stay silent until a deliberate Refresh.
        /// </summary>
        private readonly BindableCollection<object> boundCollection = new BindableCollection<object> { IsNotifying = false };

        /// <summary>
        /// The collection most recently assigned by the caller as items source.
        /// </summary>
        private IEnumerable source;
        #endregion

        #region EVENTS

        public event EventHandler<VisibilityMarkerClickedEventArgs> VisibilityMarkerClicked = (sender, e) => { };
        #endregion
    }
}
