/*
 * Core provider contract: initialized with a data source and expression context, it exposes a
 * schema model, executes queries and is disposable.
 */
using System;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;

namespace Telerik.Reporting.Processing.Data
{
    interface IDataProvider : IDisposable
    {
        void Initialize(IDataSource dataSource, object expressionContext);
        IDataModel GetSchema();
        ResultSet Execute(MultidimensionalQuery query);
    }
}
