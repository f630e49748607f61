using Telerik.Reporting.Processing.Data.DataModeling.Simple;

namespace Telerik.Reporting.Processing.Data
{
    abstract partial class SimpleDataProvider<TDataSource>
    {
        /// <summary>
        /// An empty model named after the data source; the schema adapter fills in its measures.
        /// </summary>
        SimpleDataModel CreateSchema()
        {
            string name = this.DataSource.Name;
            return new SimpleDataModel { Name = name, Description = name };
        }
    }
}
