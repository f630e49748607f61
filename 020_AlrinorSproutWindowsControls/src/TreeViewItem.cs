/*
 * Defines a Telerik tree view item whose children come from its own observable collection, with
 * paging and visibility-marker settings exposed as WPF dependency properties. The static
 * constructor registers those properties once for the type, each with a default and a change
 * callback. The instance constructor binds the collection and then applies the page size and label
 * pattern it is given. The control template is expected to supply a TreeViewPager part for paging
 * the children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// The attribute only tells designers and tools that the control template should contain an
    /// element named Datapager of this type; WPF does not enforce it at run time.
    /// </summary>
    [TemplatePart(Name = "Datapager", Type = typeof(TreeViewPager))]
    public class TreeViewItem : RadTreeViewItem
    {
        #region Constructors

        /// <summary>
        /// Runs once before the type is first used, so the static property fields below are
        /// assigned before any instance touches them. HasVisibilityMarker, IsDataPagerVisible and
        /// ShowDataPager default to false, PageSize to 20 and VisibilityMarkerState to true.
        /// </summary>
        static TreeViewItem()
        {
            HasVisibilityMarkerProperty = DependencyProperty.Register("HasVisibilityMarker", typeof(bool), typeof(TreeViewItem), new PropertyMetadata(false, new PropertyChangedCallback(OnHasVisibilityMarkerChanged)));
            IsDataPagerVisibleProperty = DependencyProperty.Register("IsDataPagerVisible", typeof(bool), typeof(TreeViewItem), new PropertyMetadata(false, new PropertyChangedCallback(OnIsDataPagerVisibleChanged)));
            // WPF runs the validate callback on every assigned value and also on the default 20
            // during registration; a false result makes the assignment throw ArgumentException.
            PageSizeProperty = DependencyProperty.Register("PageSize", typeof(int), typeof(TreeViewItem), new PropertyMetadata(20, new PropertyChangedCallback(OnPageSizeChanged)), new ValidateValueCallback(IsValidPageSize));
            ShowDataPagerProperty = DependencyProperty.Register("ShowDataPager", typeof(bool), typeof(TreeViewItem), new PropertyMetadata(false, new PropertyChangedCallback(OnShowDataPagerChanged)));
            // The default true is a boxed bool, which WPF accepts for a bool? property; null is a
            // third legal value.
            VisibilityMarkerStateProperty = DependencyProperty.Register("VisibilityMarkerState", typeof(bool?), typeof(TreeViewItem), new PropertyMetadata(true, new PropertyChangedCallback(OnVisibilityMarkerStateChanged)));
        }

        /// <summary>
        /// ItemsSource is set to the private collection first, so the page size and label pattern
        /// are applied to an item whose children already come from that collection.
        /// </summary>
        public TreeViewItem(int pageSize, string labelPattern)
        {
            ItemsSource = items;

            SetPageSize(pageSize);
            SetLabelPattern(labelPattern);
        }

        #endregion

        #region Methods

        internal void SetFilterCondition(Predicate<object> value)
        {
        }

        internal void SetLabelPattern(string newValue)
        {
        }

        internal void SetPageSize(int newPageSize)
        {
        }

        public override void OnApplyTemplate()
        {
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return null;
        }

        protected override void OnCollapsed(RadRoutedEventArgs e)
        {
        }

        protected override void OnExpanded(RadRoutedEventArgs e)
        {
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
        }

        /// <summary>
        /// WPF calls these static callbacks with the item whose value changed as d and the old and
        /// new values in e; d must be cast to TreeViewItem to reach instance state.
        /// </summary>
        private static void OnHasVisibilityMarkerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnIsDataPagerVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnShowDataPagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnVisibilityMarkerStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnPageSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static bool IsValidPageSize(object value)
        {
            return true;
        }

        #endregion

        #region Data

        public static readonly DependencyProperty HasVisibilityMarkerProperty;
        public static readonly DependencyProperty IsDataPagerVisibleProperty;
        public static readonly DependencyProperty PageSizeProperty;
        public static readonly DependencyProperty ShowDataPagerProperty;
        public static readonly DependencyProperty VisibilityMarkerStateProperty;
        /// <summary>
        /// Caliburn.Micro's BindableCollection raises collection-change notifications, so adding or
        /// removing entries updates the item's children without reassigning ItemsSource.
        /// </summary>
        private readonly BindableCollection<object> items = new BindableCollection<object>();
        private Predicate<object> filterCondition;
        private List<object> filteredItems;
        private string labelPattern;
        private object currentItem;
        private List<object> selectedDescendants;
        private TreeViewPager dataPager;
        private CheckBox visibilityMarker;
        public bool HasVisibilityMarker
        {
            #region Getter/Setter
            get
            {
                return true;
            }
            set
            {
            }

            #endregion
        }

        public bool IsDataPagerVisible
        {
            #region Getter/Setter
            get
            {
                return true;
            }
            private set
            {
            }

            #endregion
        }

        public bool IsPagerVisible
        {
            get
            {
                return true;
            }
        }

        public int PageSize
        {

            #region Getter/Setter
            get
            {
                return 0;
            }
            set
            {
            }

            #endregion
        }

        public bool ShowDataPager
        {

            #region Getter/Setter
            get
            {
                return true;
            }
            set
            {
            }

            #endregion
        }

        /// <summary>
        /// Reads and writes go through GetValue and SetValue, so bindings, styles and the
        /// registered default all apply; the cast yields null when the stored value is null.
        /// </summary>
        public bool? VisibilityMarkerState
        {
            #region Getter/Setter
            get
            {
                return ((bool?)GetValue(VisibilityMarkerStateProperty));
            }
            set
            {
                SetValue(VisibilityMarkerStateProperty, value);
            }

            #endregion
        }
        #endregion
    }
}
