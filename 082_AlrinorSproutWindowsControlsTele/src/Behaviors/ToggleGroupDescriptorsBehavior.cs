/*
 * Switches a GridViewDataControl between a configured grouping and no grouping as IsEnabled
 * changes. The grouping comes either from column names, turned into ascending
 * ColumnGroupDescriptor objects on the grid's columns, or from ready-made descriptors. Both end up
 * in the groupDescriptors list. Grouping is applied only while the grid is loaded and visible;
 * earlier changes wait for the Loaded or IsVisibleChanged handler. Columns used for grouping are
 * hidden while grouping is on, and shown again when it is turned off or the list is rebuilt.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Interactivity;

    using Alrinor.Sprout.Extensions;

    using global::Telerik.Windows.Controls.GridView;
    using global::Telerik.Windows.Data;

    /// <summary>
    /// Provides the Toggle GroupDescriptors Behavior.
    /// </summary>
    public sealed class ToggleGroupDescriptorsBehavior : Behavior<GridViewDataControl>
    {
        #region Fields

        /// <summary>
        /// Names used to look up grid columns. Each new value rebuilds groupDescriptors from them.
        /// </summary>
        public static readonly DependencyProperty ColumnGroupDescriptorsProperty = DependencyProperty.Register(
            "ColumnGroupDescriptors",
            typeof(IList<string>),
            typeof(ToggleGroupDescriptorsBehavior),
            new PropertyMetadata(new List<string>(), OnColumnGroupDescriptorsPropertyChanged));

        /// <summary>
        /// Descriptors used as given. This property and ColumnGroupDescriptors each rebuild the
        /// same list, so whichever was set last wins.
        /// </summary>
        public static readonly DependencyProperty GenericGroupDescriptorsProperty = DependencyProperty.Register(
            "GenericGroupDescriptors",
            typeof(IList<IGroupDescriptor>),
            typeof(ToggleGroupDescriptorsBehavior),
            new PropertyMetadata(new List<IGroupDescriptor>(), OnGenericGroupDescriptorsPropertyChanged));

        /// <summary>
        /// A new value applies or removes grouping at once only when the grid is loaded and
        /// visible.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached(
                "IsEnabled",
                typeof(bool),
                typeof(ToggleGroupDescriptorsBehavior),
                new PropertyMetadata(false, OnIsEnabledChanged));

        /// <summary>
        /// The grouping applied when enabled. When it is empty, both Group and UnGroup do nothing.
        /// </summary>
        private readonly List<IGroupDescriptor> groupDescriptors = new List<IGroupDescriptor>();

        /// <summary>
        /// True between Loaded and Unloaded. It keeps the Loaded work from running twice and holds
        /// back changes while the grid is out of the tree.
        /// </summary>
        private bool isLoaded;

        #endregion

        #region Properties

        public IList<string> ColumnGroupDescriptors
        {
            get
            {
                return (IList<string>)this.GetValue(ColumnGroupDescriptorsProperty);
            }

            set
            {
                this.SetValue(ColumnGroupDescriptorsProperty, value);
            }
        }

        public IList<IGroupDescriptor> GenericGroupDescriptors
        {
            get
            {
                return (IList<IGroupDescriptor>)this.GetValue(GenericGroupDescriptorsProperty);
            }

            set
            {
                this.SetValue(GenericGroupDescriptorsProperty, value);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return (bool)this.GetValue(IsEnabledProperty);
            }

            set
            {
                this.SetValue(IsEnabledProperty, value);
            }
        }

        #endregion

        #region Methods

        protected override void OnAttached()
        {
            this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
            this.AssociatedObject.Unloaded += this.AssociatedObjectUnloaded;
            this.AssociatedObject.IsVisibleChanged += this.AssociatedObjectIsVisibleChanged;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Loaded -= this.AssociatedObjectLoaded;
            this.AssociatedObject.Unloaded -= this.AssociatedObjectUnloaded;
            this.AssociatedObject.IsVisibleChanged -= this.AssociatedObjectIsVisibleChanged;

            base.OnDetaching();
        }

        private static void OnColumnGroupDescriptorsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ToggleGroupDescriptorsBehavior)?.UpdateGroups(e.NewValue as IList<string>);
        }

        private static void OnGenericGroupDescriptorsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ToggleGroupDescriptorsBehavior)?.UpdateGroups(e.NewValue as IList<IGroupDescriptor>);
        }

        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toggleGroupDescriptorsBehavior = d as ToggleGroupDescriptorsBehavior;
            // When the grid is not loaded or not visible, the new value is only stored, and the
            // Loaded or IsVisibleChanged handler applies it later.
            if (toggleGroupDescriptorsBehavior == null || !toggleGroupDescriptorsBehavior.isLoaded || toggleGroupDescriptorsBehavior.AssociatedObject == null || !toggleGroupDescriptorsBehavior.AssociatedObject.IsVisible)
            {
                return;
            }

            toggleGroupDescriptorsBehavior.UpdateGroupDescriptors((bool)e.NewValue);
        }

        private void AssociatedObjectIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to visible on a loaded grid reapplies the current IsEnabled value.
            if (!this.isLoaded || !(bool)e.NewValue)
            {
                return;
            }

            this.UpdateGroupDescriptors(this.IsEnabled);
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            if (this.isLoaded)
            {
                return;
            }

            this.isLoaded = true;
            // An empty list is rebuilt from ColumnGroupDescriptors now that the grid has columns.
            // A list that is not empty, for example one set through GenericGroupDescriptors, is
            // kept.
            if (this.groupDescriptors.Count == 0)
            {
                this.UpdateGroups(this.ColumnGroupDescriptors);
            }

            this.UpdateGroupDescriptors(this.IsEnabled);
        }

        private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            this.isLoaded = false;
        }

        private void Group()
        {
            // SequenceEqual compares item by item and in order, so a grid that already holds these
            // descriptors is left untouched.
            if (this.groupDescriptors.Count == 0 || this.AssociatedObject.GroupDescriptors.SequenceEqual(this.groupDescriptors))
            {
                return;
            }

            // Any grouping already on the grid is replaced, not merged.
            this.AssociatedObject.GroupDescriptors.Clear();
            this.AssociatedObject.GroupDescriptors.AddRange(this.groupDescriptors);
            this.SetColumnIsVisibleProperty(false);
        }

        private void SetColumnIsVisibleProperty(bool isVisible)
        {
            // Only column descriptors with a column are touched; other descriptors leave column
            // visibility alone.
            foreach (var columnGroupDescriptor in this.groupDescriptors.OfType<ColumnGroupDescriptor>().Where(columnGroupDescriptor => columnGroupDescriptor.Column != null))
            {
                columnGroupDescriptor.Column.IsVisible = isVisible;
            }
        }

        private void UnGroup()
        {
            // With nothing configured, the grid's grouping is left as it is when disabling.
            if (this.groupDescriptors.Count == 0)
            {
                return;
            }

            // Clears every group on the grid, including groups that did not come from this
            // behavior.
            this.AssociatedObject.GroupDescriptors.Clear();
            this.SetColumnIsVisibleProperty(true);
        }

        private void UpdateGroupDescriptors(bool isEnabled)
        {
            if (isEnabled)
            {
                this.Group();
            }
            else
            {
                this.UnGroup();
            }
        }

        private void UpdateGroups(ICollection<string> groups)
        {
            // Columns hidden by the old list are shown first. The grid's current grouping is not
            // cleared here and changes only at the next Group or UnGroup.
            this.SetColumnIsVisibleProperty(true);
            this.groupDescriptors.Clear();
            // Without an attached grid the list stays empty, and the Loaded handler fills it
            // later.
            if (groups == null || groups.Count == 0 || this.AssociatedObject == null)
            {
                return;
            }

            foreach (var groupColumnId in groups)
            {
                // A value set before the behavior is attached is resolved when the grid loads.
                var column = this.AssociatedObject.Columns[groupColumnId];
                // An id whose column lookup gives null is skipped. For example, ids A and B where
                // only A exists give one descriptor.
                if (column == null)
                {
                    continue;
                }

                this.groupDescriptors.Add(new ColumnGroupDescriptor { Column = column, SortDirection = ListSortDirection.Ascending });
            }
        }

        private void UpdateGroups(ICollection<IGroupDescriptor> groups)
        {
            this.SetColumnIsVisibleProperty(true);
            this.groupDescriptors.Clear();
            if (groups == null || groups.Count == 0)
            {
                return;
            }

            // Descriptors are added as given, keeping their own columns and sort directions.
            this.groupDescriptors.AddRange(groups);
        }

        #endregion
    }
}
