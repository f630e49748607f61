using System.Collections.ObjectModel;

namespace Telerik.Reporting.XmlSerialization.Current
{
    partial class ReportSerializable<TReport>
    {
        /// <summary>
        /// Wraps a report for writing: its items, and every data source it or its data items use,
        /// each under a unique name, so that data items can refer to them by DataSourceName.
        /// </summary>
        public ReportSerializable(TReport report)
            : base(report)
        {
            this.dataSources = new Collection<IDataSource>(DataSourceValidator.Validate(new DataSourceCollector(report).Collect()));
            this.items = report.Items;
        }
    }
}
