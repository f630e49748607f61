/*
 * Adds a search box to the context menu and hides menu items whose string header does not contain
 * the searched text. Callers supply extra content through a second ExtendedContent property
 * registered on this subclass. Its change callback stacks the search box above that content and
 * writes the result into the base class's property. While the menu is loaded, the box is enabled
 * and wired to filtering; on closing it is unwired, disabled and all items are shown again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Enums;
using Telerik.Windows;
using Telerik.Windows.Controls;


namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    public class FilterableContextMenu : ExtendedContextMenu
    {
        #region Costants
        /// <summary>
        /// Hides the inherited field of the same name. Only this registration has a change
        /// callback, while the base property receives the composed content.
        /// </summary>
        public static readonly DependencyProperty ExtendedContentProperty;
        #endregion

        #region Fields

        private SearchTextBox searchTextBox;

        #endregion

        #region Constructors

        static FilterableContextMenu()
        {
            ExtendedContentProperty = DependencyProperty.Register("ExtendedContent", typeof(FrameworkElement), typeof(FilterableContextMenu),
                new PropertyMetadata(null, OnExtendedContentChanged));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterableContextMenu), new FrameworkPropertyMetadata(typeof(FilterableContextMenu)));
        }

        #endregion

        /// <summary>
        /// This property reads and writes the ExtendedContent property registered on this class,
        /// so OnExtendedContentChanged is triggered through this accessor.
        /// </summary>
        public FrameworkElement ExtendedContent
        {
            get => (FrameworkElement)GetValue(ExtendedContentProperty);
            set => SetValue(ExtendedContentProperty, value);
        }

        #region Override Methods
        public override void OnApplyTemplate()
        {
            // The search box may already exist if OnExtendedContentChanged ran first. When no
            // content was supplied, the search box alone becomes the base content.
            if (searchTextBox == null)
                searchTextBox = new SearchTextBox {SearchMode = SearchMode.Default};

            if (GetValue(ExtendedContextMenu.ExtendedContentProperty) == null)
                SetValue(ExtendedContextMenu.ExtendedContentProperty, searchTextBox);

            base.OnApplyTemplate();
        }

        protected override void OnClosed(RadRoutedEventArgs e)
        {
            // Undoes the subscriptions made in OnLoaded. Restoring all items means a reopened menu
            // stays unfiltered until OnLoaded reapplies the box's text.
            if (searchTextBox != null)
            {
                searchTextBox.Search -= OnSearch;

                searchTextBox.Clear -= OnClear;

                searchTextBox.IsEnabled = false;
            }

            ClearFilter();

            base.OnClosed(e);
        }

        protected override void OnLoaded(RoutedEventArgs e)
        {
            if (searchTextBox != null)
            {
                searchTextBox.IsEnabled = true;

                searchTextBox.Search += OnSearch;

                searchTextBox.Clear += OnClear;

                ApplyFilter(searchTextBox.Text);
            }
            else
                ClearFilter();

            base.OnLoaded(e);
        }

        #endregion

        #region Properties

        private static void OnExtendedContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var menu = d as FilterableContextMenu;

            if (menu == null)
                return;

            if (menu.searchTextBox == null)
                menu.searchTextBox = new SearchTextBox {SearchMode = SearchMode.Default};

            // Non-null only when the base value is a StackPanel, such as one built by an earlier
            // call; otherwise a new panel is made below if needed.
            var stackPanel = menu.GetValue(ExtendedContextMenu.ExtendedContentProperty) as StackPanel;

            var oldElement = e.OldValue as FrameworkElement;

            if (oldElement != null && stackPanel != null)
                stackPanel.Children.Remove(oldElement);

            var newElement = e.NewValue as FrameworkElement;

            if (newElement != null)
            {
                if (stackPanel == null)
                    stackPanel = new StackPanel {Orientation = Orientation.Vertical};

                // Example: setting ExtendedContent to a button while the base holds only the
                // search box builds a new panel of [search box, button]. With two children, that
                // panel becomes the base content.
                if (stackPanel.Children.Count == 0)
                    stackPanel.Children.Add(menu.searchTextBox);

                stackPanel.Children.Add(newElement);
            }

            // A panel left holding only the search box, as after resetting ExtendedContent to
            // null, is replaced by the search box alone.
            if (stackPanel != null && stackPanel.Children.Count > 1)
                menu.SetValue(ExtendedContextMenu.ExtendedContentProperty, stackPanel);
            else
                menu.SetValue(ExtendedContextMenu.ExtendedContentProperty, menu.searchTextBox);
        }

        #endregion

        #region Events

        private void ApplyFilter(string filterText)
        {
            if (string.IsNullOrEmpty(filterText))
                return;

            if (Items == null)
                return;

            foreach (var child in this.ChildrenOfType<RadMenuItem>())
            {
                // Items with a non-string header are never hidden. Matching ignores case, and
                // nothing here shows an item again.
                if (child.Header is string value && value.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    child.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void ClearFilter()
        {
            if (Items == null)
                return;

            foreach (var child in this.ChildrenOfType<RadMenuItem>())
            {
                child.Visibility = Visibility.Visible;
            }
        }

        private void OnClear(object sender, RoutedEventArgs e)
        {
            ClearFilter();
        }

        private void OnSearch(object sender, RoutedEventArgs e)
        {
            // Clearing first restores the items the previous query hid, since ApplyFilter only
            // collapses items.
            ClearFilter();

            var searchTxt = (SearchTextBox)sender;

            ApplyFilter(searchTxt.Text);
        }

        #endregion

    }
}
