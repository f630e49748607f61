/*
 * Gathers the distinct data sources a report uses, in order of first appearance. It takes those
 * referenced by its data items through DataItemVisitor first, then those in the report's
 * DataSources collection.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.XmlSerialization
{
    class DataSourceCollector
    {
        private readonly Report report;

        public DataSourceCollector(Report report)
        {
            this.report = report;
        }

        public IList<IDataSource> Collect()
        {
            List<IDataSource> dataSources = new List<IDataSource>();

            new DataItemVisitor().Visit(this.report, (dataItem) =>
                {
                    // Values that are not an IDataSource, such as a Type, become null and are
                    // skipped.
                    IDataSource dataSource = dataItem.DataSource as IDataSource;
                    AddDataSource(dataSource, dataSources);
                });

            foreach (var dataSource in this.report.DataSources)
            {
                AddDataSource(dataSource, dataSources);
            }

            return dataSources;
        }

        static void AddDataSource(IDataSource dataSource, List<IDataSource> dataSources)
        {
            if (dataSource == null)
            {
                return;
            }

            // Contains uses Equals, so a data source referenced from several places appears only
            // once.
            if (!dataSources.Contains(dataSource))
            {
                dataSources.Add(dataSource);
            }
        }
    }
}
