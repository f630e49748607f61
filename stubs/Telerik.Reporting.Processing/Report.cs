// Stand-in for the reporting engine's processing element tree (processed report); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Collections.Generic;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public class Report : ReportItemBase
    {
        public PageSettings PageSettings { get; set; } = new PageSettings();

        public PageSection PageHeader { get; set; }

        public PageSection PageFooter { get; set; }

        public IList<Watermark> Watermarks { get; } = new List<Watermark>();

        public bool IsNestedReport { get; set; }

        public string DocumentName { get; set; }

        public object ExpressionContext { get; set; }

        public Unit ColumnSpacing { get; set; }

        public int ColumnCount { get; set; } = 1;
    }
}
