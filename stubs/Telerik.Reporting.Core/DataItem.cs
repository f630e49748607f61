// Stand-in for the reporting engine's report model type DataItem (item with its own data source); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public abstract class DataItem : ReportItem, IDataItem
    {
        protected DataItem()
        {
            this.Filters = new List<Filter>();
            this.Sortings = new List<Sorting>();
        }

        public object DataSource { get; set; }

        public IList<Filter> Filters { get; private set; }

        public IList<Sorting> Sortings { get; private set; }
    }
}
