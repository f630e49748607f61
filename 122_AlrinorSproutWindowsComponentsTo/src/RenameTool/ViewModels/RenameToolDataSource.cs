using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels
{
    /// <summary>
    /// The RenameToolDataSource that serves as item source for the grid and collects the data.
    /// </summary>
    public sealed class RenameToolDataSource
    {
        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>the context.</value>
        public DomainItemViewModelContext Context { get; set; }

        /// <summary>
        /// Gets the data.
        /// </summary>
        public BindableCollection<RenameToolDataSourceItem> Data { get; } = new BindableCollection<RenameToolDataSourceItem>();

        /// <summary>
        /// Gets the operation to be executed when renaming the items.
        /// </summary>
        public Operation Operation => new RenameEntitiesOperation(this.Data.SelectMany(x => x.Commit()).ToList());

        /// <summary>
        /// Sets the data accordingly to the provided items.
        /// </summary>
        /// <param name="items">the SelectedItems.</param>
        public void SetData(IEnumerable<SelectedItem> items)
        {
            // Keyed by ItemId and kept in insertion order, so duplicates across selections
            // collapse to the first one built and the grid keeps selection order.
            var retainedData = new OrderedDictionary();

            // Changes go through the appender, so Data is cleared and refilled as one batch.
            using (BindableCollectionAppender<RenameToolDataSourceItem> dataItemsAppender = new BindableCollectionAppender<RenameToolDataSourceItem>(this.Data))
            {
                dataItemsAppender.Clear();

                foreach (var selectedItem in items)
                {
#if OTHER_DOMAIN_VERSION
                    var itemsForSelection = DataSourceItemFactory.BuildDataSourceItem(this.Context, selectedItem);
#endif

#if OTHER_DOMAIN_VERSION
                    foreach (var dataSourceItem in itemsForSelection)
                    {
                        // A second item with an ItemId already present is dropped, because
                        // OrderedDictionary.Add throws on a duplicate key.
                        if (!retainedData.Contains(dataSourceItem.ItemId))
                        {
                            retainedData.Add(dataSourceItem.ItemId, dataSourceItem);
                        }
                    }
#endif
                }

                // Mark for deletion if not compatible (previously removed)
                var removeItems = new List<string>();
                foreach (RenameToolDataSourceItem item in retainedData.Values)
                {
                    // Compatibility is judged against the full deduplicated set, so all items are
                    // gathered first and removed only after this pass.
                    if (!item.IsCompatible(retainedData))
                    {
                        removeItems.Add(item.ItemId);
                    }

                    // Also remove transient items
#if OTHER_DOMAIN_VERSION
                    if (item.IsTransient())
                    {
                        // An item that is both incompatible and transient is added twice; removing
                        // a key that is already gone does nothing.
                        removeItems.Add(item.ItemId);
                    }
#endif
                }

                // Removal waits until the loop ends, because changing the dictionary while its
                // Values are enumerated would throw.
                foreach (var removeItem in removeItems)
                {
                    retainedData.Remove(removeItem);
                }

                dataItemsAppender.AddRange(retainedData.Values.Cast<RenameToolDataSourceItem>());
            }
        }
    }
}
