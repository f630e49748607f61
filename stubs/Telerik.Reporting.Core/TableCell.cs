// Stand-in for the reporting engine's cell of a table body (Telerik.Reporting.TableCell); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TableCell
    {
        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public int RowSpan { get; set; }

        public int ColumnSpan { get; set; }

        public ReportItem ReportItem { get; set; }
    }
}
