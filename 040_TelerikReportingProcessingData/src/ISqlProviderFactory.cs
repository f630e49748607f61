/*
 * Creates blank ADO.NET objects for a SQL provider, a parser and a resolver bound to a given
 * connection, and fills a command's parameters.
 */
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    interface ISqlProviderFactory
    {
        IDbConnection CreateConnection();
        IDbCommand CreateCommand();
        IDbDataParameter CreateParameter();
        ISqlCommandParser CreateParser(IDbConnection connection);
        ISqlCommandResolver CreateResolver(IDbConnection connection);
        void DeriveParameters(IDbCommand command);
    }
}
