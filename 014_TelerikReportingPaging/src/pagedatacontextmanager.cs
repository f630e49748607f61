/*
 * Collects the data of report items referenced by page-level expressions into the report's page
 * data context; the empty manager does nothing. The full manager extracts the referenced item
 * names from the report definition once, in its constructor. CollectData adds an element's data
 * object only when its name is in that list and the element is a report item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Paging
{
    class PageDataContextEmptyManager : IPageDataContextManager
    {
        public void ClearData()
        {
        }

        public void CollectData(Processing.ProcessingElement processingElement)
        {
        }
    }

	class PageDataContextManager : IPageDataContextManager
	{
		readonly IList<string> usedInPageExecItems;
		readonly PageDataContext pageDataContext;

		public PageDataContextManager(Processing.Report report)
		{
			pageDataContext = PageDataContext.GetPageContext(report.ExpressionContext);
			usedInPageExecItems = Telerik.Reporting.Processing.ReportPageExecScopesExtractor.ExtractScopes((Telerik.Reporting.Report)report.ItemDefinition);
		}

		public void ClearData()
		{
			pageDataContext.Clear();
		}

		public void CollectData(Processing.ProcessingElement processingElement)
		{
			string itemName = processingElement.Name;

			// The name must match a listed name exactly, and listed elements that are not report
			// items are skipped.
			if (usedInPageExecItems.Contains(itemName))
			{
				Processing.ReportItemBase reportItemBase = processingElement as Processing.ReportItemBase;

				if (null != reportItemBase)
				{
					pageDataContext.AddPageExecDataToContext(itemName, reportItemBase.DataObject);
				}
			}
		}
	}
}
