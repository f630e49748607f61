/*
 * Walks every report in a document and calls one callback for each data item. Data items are every
 * report item that implements IDataItem and, for each report, the AvailableValues of each report
 * parameter. Visit(document, action) stores the callback and has to be the entry point; otherwise
 * nothing is called.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.XmlSerialization
{
    class DataItemVisitor : ReportItemVisitor
    {
        Action<IDataItem> visitDataItemAction;

        public void Visit(IReportDocument reportDocument, Action<IDataItem> action)
        {
            this.visitDataItemAction = action;

            foreach (var report in reportDocument.Reports)
            {
                this.Visit(report);
            }
        }

        internal override void Visit(ReportItemBase item)
        {
            IDataItem dataNode = item as IDataItem;

            if (dataNode != null)
            {
                VisitDataItem(dataNode);
            }

            // The item is reported first, and then base.Visit continues the walk.
            base.Visit(item);
        }

        internal override void VisitReport(Report item)
        {
            VisitReportParameters(item.ReportParameters);
        }

        private void VisitReportParameters(IEnumerable<ReportParameter> reportParameters)
        {
            foreach (var param in reportParameters)
            {
                VisitDataItem(param.AvailableValues);
            }
        }

        private void VisitDataItem(IDataItem dataItem)
        {
            if (visitDataItemAction != null)
            {
                visitDataItemAction(dataItem);
            }
        }
    }
}
