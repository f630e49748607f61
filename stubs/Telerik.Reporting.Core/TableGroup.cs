// Stand-in for the reporting engine's report model type TableGroup (table row or column group); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TableGroup : GroupBase
    {
        public TableGroup()
        {
            this.ChildGroups = new List<TableGroup>();
        }

        public IList<TableGroup> ChildGroups { get; private set; }
    }
}
