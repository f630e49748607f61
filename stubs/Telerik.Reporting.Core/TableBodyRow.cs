// Stand-in for the reporting engine's table body row (Telerik.Reporting.TableBodyRow); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class TableBodyRow
    {
        public TableBodyRow()
        {
        }

        public TableBodyRow(Unit height)
        {
            this.Height = height;
        }

        public Unit Height { get; set; }
    }
}
