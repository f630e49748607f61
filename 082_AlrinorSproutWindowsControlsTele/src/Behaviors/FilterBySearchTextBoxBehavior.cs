/*
 * Filters a Telerik grid by the text of a SearchTextBox, which it finds by key in a static
 * registry shared by every instance. Search boxes register themselves through the attached Key
 * property. The behavior looks up its box by TextBoxKey when the grid initializes or when
 * SearchKey changes. On Loaded it enables the box, subscribes to its Search and Clear events and
 * applies a case-insensitive Contains filter on FilterMember; Unloaded reverses this. Changes to
 * the grid's items can also trigger an optional command.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public sealed class FilterBySearchTextBoxBehavior : System.Windows.Interactivity.Behavior<GridViewDataControl>
    {
        /// <summary>
        /// Set on a SearchTextBox; its change callback registers the box in SearchTextBoxes under
        /// the new key.
        /// </summary>
        public static readonly DependencyProperty KeyProperty = DependencyProperty.RegisterAttached(
            "Key", typeof(string), typeof(FilterBySearchTextBoxBehavior), new PropertyMetadata(null, OnKeyChanged));

        public static readonly DependencyProperty FilterMemberProperty = DependencyProperty.RegisterAttached(
            "FilterMember", typeof(string), typeof(FilterBySearchTextBoxBehavior),
            new PropertyMetadata("Value.FilterName"));

        /// <summary>
        /// The behavior reads this as an ordinary property; a change swaps the search box it
        /// listens to.
        /// </summary>
        public static readonly DependencyProperty SearchKeyProperty = DependencyProperty.RegisterAttached(
            "SearchKey", typeof(string), typeof(FilterBySearchTextBoxBehavior),
            new PropertyMetadata(null, OnSearchKeyChanged));

        public static readonly DependencyProperty NotifyFilterItemsChangeCommandProperty = DependencyProperty.Register(
            "NotifyFilterItemsChangeCommand", typeof(ICommand), typeof(FilterBySearchTextBoxBehavior));

        /// <summary>
        /// Keyed by the Key value; when a later box registers under the same key, it replaces the
        /// earlier one.
        /// </summary>
        private static readonly Dictionary<string, SearchTextBox> SearchTextBoxes = new Dictionary<string, SearchTextBox>();

        /// <summary>
        /// This is the only filter this instance adds, so ClearFilter removes just it and leaves
        /// any other descriptors on the grid in place.
        /// </summary>
        private FilterDescriptor descriptor;

        private SearchTextBox searchTextBox;

        /// <summary>
        /// Gets or sets the property path on which the filtering should be applied.
        /// </summary>
        /// <value>
        /// The property path.
        /// </value>
        public string FilterMember
        {
            get { return (string)GetValue(FilterMemberProperty); }
            set { SetValue(FilterMemberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the search key.
        /// </summary>
        /// <value>
        /// The search key.
        /// </value>
        public string SearchKey
        {
            get { return (string)GetValue(SearchKeyProperty); }
            set { SetValue(SearchKeyProperty, value); }
        }

        /// <summary>
        /// A plain property: set it before the grid initializes, or let UpdateSearchTextBox set it.
        /// </summary>
        public string TextBoxKey { get; set; }

        public ICommand NotifyFilterItemsChangeCommand
        {
            get { return (ICommand)GetValue(NotifyFilterItemsChangeCommandProperty); }

            set { SetValue(NotifyFilterItemsChangeCommandProperty, value); }
        }

        /// <summary>
        /// An unknown id does nothing. The text is cleared through Caliburn's UI-thread dispatcher,
        /// so callers on any thread can use this, and it is written only when not already empty.
        /// </summary>
        public static void ClearSearchTextBox(string searchTextBoxId)
        {
            SearchTextBox searchTextBox;
            if (!SearchTextBoxes.TryGetValue(searchTextBoxId, out searchTextBox))
            {
                return;
            }

            Execute.BeginOnUIThread(() =>
            {
                if (!string.IsNullOrEmpty(searchTextBox.Text))
                {
                    searchTextBox.Text = string.Empty;
                }
            });
        }

        public static string GetKey(SearchTextBox element)
        {
            return (string)element.GetValue(KeyProperty);
        }

        public static void SetKey(SearchTextBox element, string value)
        {
            element.SetValue(KeyProperty, value);
        }

        protected override void OnAttached()
        {
            AssociatedObject.Initialized += AssociatedObjectInitialized;
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.Unloaded += AssociatedObjectUnloaded;
            AssociatedObject.Items.CollectionChanged += Items_CollectionChanged;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.Initialized -= AssociatedObjectInitialized;
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            AssociatedObject.Unloaded -= AssociatedObjectUnloaded;
            AssociatedObject.Items.CollectionChanged -= Items_CollectionChanged;
            base.OnDetaching();
        }

        /// <summary>
        /// Clearing Key passes a null key, and Dictionary.ContainsKey(null) throws
        /// ArgumentNullException.
        /// </summary>
        private static void OnKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var key = (string)e.NewValue;

            // Only SearchTextBox instances may carry this attached property.
            if (!(d is SearchTextBox))
            {
                throw new ArgumentException("d");
            }

            if (SearchTextBoxes.ContainsKey(key))
            {
                SearchTextBoxes[key] = (SearchTextBox)d;
            }
            else
            {
                SearchTextBoxes.Add((string)e.NewValue, (SearchTextBox)d);
            }
        }

        private static void OnSearchKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = d as FilterBySearchTextBoxBehavior;
            if (behavior != null)
            {
                behavior.UpdateSearchTextBox((string)e.NewValue);
            }
        }

        /// <summary>
        /// Applies the filter to the items source of the <see cref="GridViewDataControl"/>.
        /// </summary>
        /// <param name="filterText"></param>
        private void ApplyFilter(string filterText)
        {
            // This brackets the removal and the addition, so listeners are notified only once the
            // pair is complete.
            AssociatedObject.FilterDescriptors.SuspendNotifications();
            ClearFilter();

            // Null or empty text leaves the grid unfiltered. Text is trimmed, so " abc " filters
            // on "abc". Whitespace-only text trims to "", which Contains matches for every row.
            if (!string.IsNullOrEmpty(filterText))
            {
                // The false argument makes the match case-insensitive.
                descriptor = new FilterDescriptor(
                    FilterMember, FilterOperator.Contains, filterText.Trim(), false, typeof(string));
                AssociatedObject.FilterDescriptors.Add(descriptor);
            }

            AssociatedObject.FilterDescriptors.ResumeNotifications();
        }

        private void AssociatedObjectInitialized(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TextBoxKey))
            {
                return;
            }

            // The box must have registered its Key before this runs; on a miss TryGetValue sets
            // searchTextBox to null.
            SearchTextBoxes.TryGetValue(TextBoxKey, out searchTextBox);
        }

        /// <summary>
        /// Called when [loaded] of the <see cref="GridViewDataControl"/> this behavior is attached to.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Applying the box's current text at once restores a filter that was typed before this
            // grid loaded.
            if (searchTextBox != null)
            {
                searchTextBox.IsEnabled = true;
                searchTextBox.Search += OnSearch;
                searchTextBox.Clear += OnClear;
                ApplyFilter(searchTextBox.Text);
            }
            else
            {
                // With no box, only this behavior's own filter is removed.
                ClearFilter();
            }
        }

        /// <summary>
        /// Called when [unloaded] of the <see cref="GridViewDataControl"/> this behavior is attached to.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            if (searchTextBox != null)
            {
                searchTextBox.Search -= OnSearch;
                searchTextBox.Clear -= OnClear;
                searchTextBox.IsEnabled = false;
            }

            // The filter is dropped on unload and rebuilt from the box text on the next Loaded.
            ClearFilter();
        }

        /// <summary>
        /// Clears the filter of the <see cref="GridViewDataControl"/>.
        /// </summary>
        private void ClearFilter()
        {
            if (descriptor != null)
            {
                AssociatedObject.FilterDescriptors.Remove(descriptor);
            }
        }

        private void OnClear(object sender, RoutedEventArgs e)
        {
            ClearFilter();
        }

        private void OnSearch(object sender, RoutedEventArgs e)
        {
            // ApplyFilter clears the filter as well; the text is read from whichever box raised
            // the event.
            ClearFilter();
            var textBox = (SearchTextBox)sender;
            ApplyFilter(textBox.Text);
        }

        /// <summary>
        /// While loaded, the old box is unsubscribed first so it stops driving this grid. An empty
        /// key removes the filter and drops the box. The Loaded handler then re-runs to subscribe
        /// the new box and apply its text. If the grid is not loaded, the real Loaded event does
        /// this later.
        /// </summary>
        private void UpdateSearchTextBox(string key)
        {
            var loaded = AssociatedObject != null && AssociatedObject.IsLoaded;
            if (loaded && searchTextBox != null)
            {
                searchTextBox.Search -= OnSearch;
                searchTextBox.Clear -= OnClear;
            }

            TextBoxKey = key;

            if (!string.IsNullOrEmpty(key))
            {
                SearchTextBoxes.TryGetValue(TextBoxKey, out searchTextBox);
            }
            else
            {
                ClearFilter();
                searchTextBox = null;
            }

            if (loaded)
            {
                AssociatedObjectLoaded(AssociatedObject, new RoutedEventArgs());
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The command runs with a null parameter, and only when CanExecute(null) is true.
            if (NotifyFilterItemsChangeCommand != null && NotifyFilterItemsChangeCommand.CanExecute(null))
            {
                NotifyFilterItemsChangeCommand.Execute(null);
            }
        }
    }
}
