// Stand-in for the reporting engine's body cells of a table (Telerik.Reporting.TableBody); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TableBody : TableCellContainer
    {
        public TableBody()
        {
            this.Rows = new List<TableBodyRow>();
            this.Columns = new List<TableBodyColumn>();
        }

        public IList<TableBodyRow> Rows { get; private set; }

        public IList<TableBodyColumn> Columns { get; private set; }
    }
}
