/*
 * SQL counterpart of the cube command provider: it creates connections, commands of a given
 * command type, typed parameters, and binds a parameter collection to a command.
 */
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    interface ISqlCommandProvider
    {
        IDbConnection CreateConnection(string connectionString);
        IDbCommand CreateCommand(string commandText, SqlDataSourceCommandType commandType);
        IDbDataParameter CreateParameter(string parameterName, DbType parameterType, object parameterValue);
        void CreateParameters(IDbCommand command, SqlDataSourceParameterCollection parameters);
    }
}
