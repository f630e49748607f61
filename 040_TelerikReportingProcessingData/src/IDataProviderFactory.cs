/*
 * Builds an initialized data provider for a data source definition.
 */
namespace Telerik.Reporting.Processing.Data
{
    interface IDataProviderFactory
    {
        IDataProvider Create(IDataSource definition, object expressionContext);
    }
}
