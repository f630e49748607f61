// Stand-in for the reporting engine's available values of a report parameter (Telerik.Reporting.ReportParameterAvailableValues); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ReportParameterAvailableValues : IDataItem
    {
        public ReportParameterAvailableValues()
        {
            this.Filters = new List<Filter>();
            this.Sortings = new List<Sorting>();
        }

        string IDataItem.Name
        {
            get { return string.Empty; }
        }

        public IList<Filter> Filters { get; private set; }

        public IList<Sorting> Sortings { get; private set; }

        public object DataSource { get; set; }

        public string ValueMember { get; set; }

        public string DisplayMember { get; set; }
    }
}
