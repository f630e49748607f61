/*
 * Filters a ListBox's items by the text of a SearchTextBox elsewhere in the tree, and the two are
 * linked through a string key. A SearchTextBox adds itself to a static dictionary when its
 * attached Key is set. The behavior finds the box through its SearchKey (kept in TextBoxKey),
 * first when SearchKey changes and again on the list's Initialized event. On Loaded it installs
 * UserFilter as the items filter and subscribes to the box's Search and Clear events; each of
 * these refreshes the ItemsSource's default view so the filter runs again. Unloaded removes the
 * subscriptions and disables the box, and a lookup only succeeds if the box's Key was set first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;

using JetBrains.Annotations;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed.")]
    public sealed class ListBoxFilterSearchTextBoxBehavior : Behavior<ListBox>
    {
        /// <summary>
        /// Attached to a SearchTextBox. Its change callback keeps the shared SearchTextBoxes
        /// registry in step with the key and throws for any other element type.
        /// </summary>
        public static readonly DependencyProperty KeyProperty = DependencyProperty.RegisterAttached(
            "Key",
            typeof(string),
            typeof(ListBoxFilterSearchTextBoxBehavior),
            new PropertyMetadata(default(string), OnKeyChanged));

        /// <summary>
        /// Dotted property path read from each item, e.g. "Address.City". When it is empty, which
        /// is the default, filtering is turned off and every item is shown.
        /// </summary>
        public static readonly DependencyProperty FilterMemberProperty = DependencyProperty.RegisterAttached(
            "FilterMember",
            typeof(string),
            typeof(ListBoxFilterSearchTextBoxBehavior),
            new PropertyMetadata(string.Empty));

        /// <summary>
        /// Key of the SearchTextBox to pair with. Setting it copies the value to TextBoxKey and
        /// looks the box up at once.
        /// </summary>
        public static readonly DependencyProperty SearchKeyProperty = DependencyProperty.RegisterAttached(
            "SearchKey",
            typeof(string),
            typeof(ListBoxFilterSearchTextBoxBehavior),
            new PropertyMetadata(default(string), OnSearchKeyChanged));

        /// <summary>
        /// Shared by every behavior instance in the process; it maps each key to the SearchTextBox
        /// registered under it most recently. An entry is removed only when a box's Key changes
        /// from a non-empty value.
        /// </summary>
        private static readonly Dictionary<string, SearchTextBox> SearchTextBoxes = new Dictionary<string, SearchTextBox>();

        /// <summary>
        /// The box found for TextBoxKey, or null when the key is empty or not yet registered. It is
        /// set by UpdateSearchTextBox and OnAssociatedObjectInitialized.
        /// </summary>
        private SearchTextBox searchTextBox;

        private string hp;

        public string FilterMember
        {
            get => (string)GetValue(FilterMemberProperty);

            set => SetValue(FilterMemberProperty, value);
        }

        public string SearchKey
        {
            get => (string)GetValue(SearchKeyProperty);

            set => SetValue(SearchKeyProperty, value);
        }

        /// <summary>
        /// A plain CLR property over hp rather than a dependency property, so it cannot be bound.
        /// UpdateSearchTextBox keeps it equal to SearchKey.
        /// </summary>
        public string TextBoxKey
        {
            get => this.hp;

            set => this.hp = value;
        }

        [AttachedPropertyBrowsableForType(typeof(SearchTextBox))]
        public static string GetKey(SearchTextBox element) => (string)element.GetValue(KeyProperty);

        public static void SetKey(
            SearchTextBox element,
            string value)
        {
            element.SetValue(KeyProperty, value);
        }

        /// <summary>
        /// Only lifecycle events are hooked here. The filter and the SearchTextBox events are wired
        /// in Loaded, once ItemsSource and the box are known.
        /// </summary>
        protected override void OnAttached()
        {
            this.AssociatedObject.Initialized += this.OnAssociatedObjectInitialized;
            this.AssociatedObject.Loaded += this.OnAssociatedObjectLoaded;
            this.AssociatedObject.Unloaded += this.OnAssociatedObjectUnloaded;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Unloaded -= this.OnAssociatedObjectUnloaded;
            this.AssociatedObject.Loaded -= this.OnAssociatedObjectLoaded;
            this.AssociatedObject.Initialized -= this.OnAssociatedObjectInitialized;

            base.OnDetaching();
        }

        /// <summary>
        /// Walks a dot-separated path of public property names by reflection, one segment per step.
        /// It returns null for a null object, an empty path, a missing property or a null
        /// intermediate value; e.g. "Address.City" reads item.Address and then its City.
        /// </summary>
        private static object GetPropertyValue(object obj, string propertyName)
        {
            if (obj == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            var parts = propertyName.Split(new[] { '.' });
            foreach (var part in parts)
            {
                // The null-conditional handles an intermediate property that returned null: target
                // becomes null and the path resolves to null.
                var target = obj?.GetType().GetProperty(part);

                if (target != null)
                {
                    obj = target.GetValue(obj);
                    continue;
                }

                return null;
            }

            return obj;
        }

        /// <summary>
        /// Removes the old key's entry, then maps the new key to this box, replacing any box
        /// already stored under that key, so the last registration with a given key wins. Removal
        /// goes by key only, whichever box that key currently maps to.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Reviewed.")]
        private static void OnKeyChanged(
            [NotNull] DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var newValue = (string)e.NewValue;
            if (!(d is SearchTextBox))
            {
                throw new ArgumentException(Properties.Resources.ListBoxFilterKeyUsedOnInvalidObject);
            }

            var oldValue = (string)e.OldValue;
            if (!string.IsNullOrEmpty(oldValue))
            {
                SearchTextBoxes.Remove(oldValue);
            }

            if (!string.IsNullOrEmpty(newValue))
            {
                if (SearchTextBoxes.ContainsKey(newValue))
                {
                    SearchTextBoxes[newValue] = (SearchTextBox)d;
                }
                else
                {
                    SearchTextBoxes.Add(newValue, (SearchTextBox)d);
                }
            }
        }

        /// <summary>
        /// Registered as attached, but it only acts when the owner is a behavior instance. A change
        /// on any other element is ignored.
        /// </summary>
        private static void OnSearchKeyChanged(
            [NotNull] DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is ListBoxFilterSearchTextBoxBehavior listBox)
            {
                listBox.UpdateSearchTextBox((string)e.NewValue);
            }
        }

        /// <summary>
        /// Refreshes the default collection view of ItemsSource so its filter is evaluated again
        /// against the current text. It does nothing when ItemsSource is null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Intentional.")]
        private void ClearFilter()
        {
            if (this.AssociatedObject.ItemsSource != null)
            {
                CollectionViewSource.GetDefaultView(this.AssociatedObject.ItemsSource).Refresh();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Intentional.")]
        private void OnAssociatedObjectInitialized(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.TextBoxKey))
            {
                return;
            }

            SearchTextBoxes.TryGetValue(this.TextBoxKey, out this.searchTextBox);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Intentional.")]
        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            if (this.AssociatedObject.ItemsSource != null &&
                this.searchTextBox != null)
            {
                this.AssociatedObject.Items.Filter = this.UserFilter;
                this.searchTextBox.IsEnabled = true;
                this.searchTextBox.Search += this.OnSearch;
                this.searchTextBox.Clear += this.OnClear;
            }
            else
            {
                this.ClearFilter();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Intentional.")]
        private void OnAssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.searchTextBox != null)
            {
                {
                    this.searchTextBox.Search -= this.OnSearch;
                    this.searchTextBox.Clear -= this.OnClear;
                    this.searchTextBox.IsEnabled = false;
                }
            }

            this.ClearFilter();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "RCS1163:UnusedParameter", Justification = "Mandated.")]
        [SuppressMessage("Microsoft.Design", "IDE0060:RemoveUnusedParameter", Justification = "Mandated.")]
        private void OnClear(object sender, RoutedEventArgs e)
        {
            this.ClearFilter();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Reviewed.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "In use.")]
        private void OnSearch(object sender, RoutedEventArgs e)
        {
            this.ClearFilter();
            if (this.AssociatedObject.ItemsSource != null)
            {
                CollectionViewSource.GetDefaultView(this.AssociatedObject.ItemsSource).Refresh();
            }
        }

        /// <summary>
        /// Called from the SearchKey change callback. A non-empty key replaces searchTextBox with
        /// the lookup result, which is null if the key is not registered. An empty key refreshes
        /// the view and drops the box.
        /// </summary>
        private void UpdateSearchTextBox(string key)
        {
            this.TextBoxKey = key;

            if (!string.IsNullOrEmpty(key))
            {
                SearchTextBoxes.TryGetValue(this.TextBoxKey, out this.searchTextBox);
            }
            else
            {
                this.ClearFilter();
                this.searchTextBox = null;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed.")]
        private bool UserFilter(object item)
        {
            if (string.IsNullOrEmpty(this.searchTextBox?.Text) ||
                string.IsNullOrEmpty(this.FilterMember))
            {
                return true;
            }

            var val = ListBoxFilterSearchTextBoxBehavior.GetPropertyValue(item, FilterMember) as string;
            return val == null || val.IndexOf(this.searchTextBox.Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
