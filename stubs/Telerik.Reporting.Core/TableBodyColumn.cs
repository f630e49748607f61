// Stand-in for the reporting engine's table body column (Telerik.Reporting.TableBodyColumn); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class TableBodyColumn
    {
        public TableBodyColumn()
        {
        }

        public TableBodyColumn(Unit width)
        {
            this.Width = width;
        }

        public Unit Width { get; set; }
    }
}
