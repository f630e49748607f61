// Stand-in for the reporting engine's report model type Table (table, crosstab or list); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Table : DataItem
    {
        public Table()
        {
            this.RowGroups = new TableGroupCollection(null, this);
            this.ColumnGroups = new TableGroupCollection(null, this);
            this.Body = new TableBody();
            this.Corner = new TableCellContainer();
        }

        public IList<TableGroup> RowGroups { get; private set; }

        public IList<TableGroup> ColumnGroups { get; private set; }

        public TableBody Body { get; private set; }

        public TableCellContainer Corner { get; private set; }
    }
}
