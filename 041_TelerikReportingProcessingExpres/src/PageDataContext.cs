/*
 * Collects per-item data for page-level aggregates. Data objects accumulate in lists keyed by item
 * name inside a ValueObject, and each list is exposed as an IDataAggregate. Its GetData flattens
 * any nested aggregates. GetPageContext fetches the instance stored in the evaluation context
 * under the PageDataContext key, and Clear replaces the whole map. A lookup for an unknown name
 * creates and stores an empty list, so both reading and adding work on first use.
 */
using System.Collections;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    internal class PageDataContext
    {
        public const string PageDataContextObject = "PageDataContext";
        private ValueObject pageData;

        public static PageDataContext GetPageContext(object context)
        {
            object value;

            ((IValueObject)context).TryGetValue(PageDataContext.PageDataContextObject, out value);

            return (PageDataContext)value;
        }

        public PageDataContext()
        {
            this.pageData = new ValueObject();
        }

        /// <summary>
        /// Gets the page exec data.
        /// </summary>
        /// <param name="itemName">The item name.</param>
        public IDataAggregate GetPageExecData(string itemName)
        {
            return this.GetPageExecDataInternal(itemName);
        }

        public void AddPageExecDataToContext(string itemName, object data)
        {
            PageExecData pageExecData = this.GetPageExecDataInternal(itemName);

            pageExecData.Add(data);
        }

        public void Clear()
        {
            this.pageData = new ValueObject();
        }

        PageExecData GetPageExecDataInternal(string itemName)
        {
            object value;

            if ( !((IValueObject)this.pageData).TryGetValue(itemName, out value))
            {
                value = new PageExecData();

                this.pageData.SetValue(itemName, value);
            }

            return (PageExecData)value;
        }

        #region PageExecData

        class PageExecData : ArrayList, IDataAggregate
        {
            IEnumerable IDataAggregate.GetData()
            {
                // Items that are themselves IDataAggregate are expanded through their own GetData,
                // while other items are yielded as they are. For example, items [a, group(b, c)]
                // yield a, b, c.
                foreach (var itemData in this)
                {
                    var group = itemData as IDataAggregate;
                    if (group != null)
                    {
                        foreach (var dataItem in group.GetData())
                        {
                            yield return dataItem;
                        }
                    }
                    else
                    {
                        yield return itemData;
                    }
                }
            }
        }

        #endregion
    }
}
