/*
 * SQL provider contract matching ICubeDataProvider: a configured check and factories for
 * connections and commands, with optional parameter evaluation.
 */
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    interface ISqlDataProvider : ISimpleDataProvider
    {
        bool IsConfigured { get; }
        IDbConnection CreateConnection();
        IDbCommand CreateCommand(IDbConnection connection, bool evaluateParameters);
        IDbCommand CreateCommand(IDbConnection connection);
    }
}
