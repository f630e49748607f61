/*
 * Declares three small contracts for cube data access: one creates ADO.NET connections, commands
 * and parameters, one maps a name to an alias, and one returns a named schema DataSet.
 */
using System.Data;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;
using Telerik.Reporting.Processing.Data.DataModeling.Tabular;

namespace Telerik.Reporting.Processing.Data
{
    interface ICubeProviderFactory
    {
        IDbConnection CreateConnection();
        IDbCommand CreateCommand();
        IDbDataParameter CreateParameter();
    }

    interface ICubeSchemaMapping
    {
        string GetAlias(string name);
    }

    interface ICubeSchemaProvider
    {
        DataSet GetSchema(string schemaName);
    }
}
