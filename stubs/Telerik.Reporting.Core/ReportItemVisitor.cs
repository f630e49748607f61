// Stand-in for the reporting engine's report model type ReportItemVisitor (walker over a report's items); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    /// <summary>
    /// Visit dispatches an item to the method of its kind; the base methods of container kinds
    /// visit their children.
    /// </summary>
    internal abstract class ReportItemVisitor
    {
        internal virtual void Visit(ReportItemBase item)
        {
            if (item is Report) this.VisitReport((Report)item);
            else if (item is DetailSection) this.VisitDetailSection((DetailSection)item);
            else if (item is GroupSection) this.VisitGroupSection((GroupSection)item);
            else if (item is ReportSection) this.VisitReportSection((ReportSection)item);
            else if (item is ReportSectionBase) this.VisitReportSectionBase((ReportSectionBase)item);
            else if (item is TextBox) this.VisitTextBox((TextBox)item);
            else if (item is HtmlTextBox) this.VisitHtmlTextBox((HtmlTextBox)item);
            else if (item is PictureBox) this.VisitPictureBox((PictureBox)item);
            else if (item is CheckBox) this.VisitCheckBox((CheckBox)item);
            else if (item is Barcode) this.VisitBarcode((Barcode)item);
            else if (item is SubReport) this.VisitSubreport((SubReport)item);
            else if (item is Table) this.VisitTable((Table)item);
            else if (item is Chart) this.VisitChart((Chart)item);
            else if (item is Shape) this.VisitShape((Shape)item);
            else if (item is ReportItem) this.VisitReportItem((ReportItem)item);
        }

        protected void VisitChildren(ReportItemBase item)
        {
            foreach (ReportItemBase child in item.Items)
            {
                this.Visit(child);
            }
        }

        internal virtual void VisitReport(Report item) { this.VisitChildren(item); }
        internal virtual void VisitReportSectionBase(ReportSectionBase item) { this.VisitChildren(item); }
        internal virtual void VisitDetailSection(DetailSection item) { this.VisitReportSectionBase(item); }
        internal virtual void VisitGroupSection(GroupSection item) { this.VisitReportSectionBase(item); }
        internal virtual void VisitReportSection(ReportSection item) { this.VisitReportSectionBase(item); }
        internal virtual void VisitReportItem(ReportItem item) { this.VisitChildren(item); }
        internal virtual void VisitTextBox(TextBox item) { this.VisitReportItem(item); }
        internal virtual void VisitHtmlTextBox(HtmlTextBox item) { this.VisitReportItem(item); }
        internal virtual void VisitPictureBox(PictureBox item) { this.VisitReportItem(item); }
        internal virtual void VisitCheckBox(CheckBox item) { this.VisitReportItem(item); }
        internal virtual void VisitBarcode(Barcode item) { this.VisitReportItem(item); }
        internal virtual void VisitSubreport(SubReport item) { this.VisitReportItem(item); }
        internal virtual void VisitTable(Table item) { this.VisitReportItem(item); }
        internal virtual void VisitChart(Chart item) { this.VisitReportItem(item); }
        internal virtual void VisitShape(Shape item) { this.VisitReportItem(item); }
    }
}
