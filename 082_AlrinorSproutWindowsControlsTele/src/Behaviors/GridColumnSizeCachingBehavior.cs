/*
 * Shares column widths between Telerik grids that use the same Key. Widths are stored in a static
 * dictionary keyed by Key and then by column index. When a grid initializes, cached widths are
 * applied to its columns by index. After that, every width change copies the widths of all columns
 * back into the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Alrinor.Sprout.Extensions;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridColumnSizeCachingBehavior : Behavior<GridViewDataControl>
    {
        /// <summary>
        /// The lock guards only the lookup or creation of a per-key dictionary at attach time.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<int, GridViewLength>> ColumnSizes = new Dictionary<string, Dictionary<int, GridViewLength>>();

        private Dictionary<int, GridViewLength> dictionary;

        private string key;

        public string Key
        {
            get { return key; }

            set
            {
                // The key can be set once; setting the same value again is allowed, and a
                // different value throws.
                if (!string.IsNullOrEmpty(key) && key != value)
                {
                    throw new InvalidOperationException();
                }

                key = value;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // The check matches the other behavior by type name only, so any class called
            // StoreGridConfigurationBehavior blocks this one.
            if (Interaction.GetBehaviors(AssociatedObject).Any(b => b.GetType().Name == "StoreGridConfigurationBehavior"))
            {
                throw new NotSupportedException();
            }

            // Key must be set before the behavior attaches.
            if (string.IsNullOrEmpty(Key))
            {
                throw new NotSupportedException();
            }

            lock (ColumnSizes)
            {
                dictionary = ColumnSizes.GetOrAdd(key, _ => new Dictionary<int, GridViewLength>());
            }

            AssociatedObject.Initialized += AssociatedObjectInitialized;
        }

        private void AssociatedObjectColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            for (var i = 0; i < AssociatedObject.Columns.Count; i++)
            {
                var column = AssociatedObject.Columns[i];
                dictionary[i] = column.Width;
            }
        }

        private void AssociatedObjectInitialized(object sender, EventArgs e)
        {
            for (var i = 0; i < AssociatedObject.Columns.Count; i++)
            {
                var column = AssociatedObject.Columns[i];

                GridViewLength length;
                // Matching is by position only: if the grid has more columns than the cache, the
                // extra columns keep their own widths.
                if (dictionary.TryGetValue(i, out length))
                {
                    column.Width = length;
                }
            }

            // The handler is subscribed only after the restore loop, so the loop's own width
            // assignments are not recorded.
            AssociatedObject.ColumnWidthChanged += AssociatedObjectColumnWidthChanged;
        }
    }
}
