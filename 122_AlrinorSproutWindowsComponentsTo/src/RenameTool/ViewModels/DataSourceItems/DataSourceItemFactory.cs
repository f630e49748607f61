using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems
{
    /// <summary>
    /// Builds one multi-selection rename item from the current selection.
    /// </summary>
    internal static class DataSourceItemFactory
    {
        /// <summary>
        /// Creates a new <see cref="RenameToolDataSourceItem"/>.
        /// </summary>
        /// <param name="dataSourceItems">List of items to be transformed</param>
        /// <param name="context">The viewModel context</param>
        /// <returns>A new <see cref="RenameToolDataSourceItem"/></returns>
        public static RenameToolDataSourceItem Create(OrderedDictionary dataSourceItems, DomainItemViewModelContext context)
        {
            var retVal = new List<RenameToolDataSourceItem>();

            // Only the first entry is checked, so a cloud-point selection is assumed to hold
            // nothing but cloud points; any other entry makes the cast below throw.
#if OTHER_DOMAIN_VERSION
            var firstCloudPoint = dataSourceItems[0] as CloudPointDataSourceItem;
#endif
#if OTHER_DOMAIN_VERSION
            if (firstCloudPoint != null)
            {
#if OTHER_DOMAIN_VERSION
                var pointIds = dataSourceItems.Values.Cast<CloudPointDataSourceItem>().Select(c => c.PointId);
#endif
                // Cloud points are resolved to technical points by point identifier, which can
                // yield more or fewer items than were selected.
#if OTHER_DOMAIN_VERSION
                var technicalPoints = context.DocumentContext.QueryCache.GetTechnicalPointsFromPointIds(pointIds);
#endif
                technicalPoints.ForEach(p => retVal.Add(new TechnicalPointDataSourceItem(context, p)));
            }
            else
            {
                var item = dataSourceItems[0] as RenameToolDataSourceItem;
                // Other selections are rebuilt from the first entry only, so the result always
                // wraps a single item.
#if OTHER_DOMAIN_VERSION
                retVal.Add(item.CreateInstance(context, item.DomainObject));
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION
            return new MultiSelectionRenameToolDataSourceItem(retVal);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
