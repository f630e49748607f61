/*
 * Creates provider-specific connection, command and parameter objects for cube queries.
 * CreateParameters binds a whole parameter collection to one command.
 */
using System.Data;

namespace Telerik.Reporting.Processing.Data
{
    interface ICubeCommandProvider
    {
        IDbConnection CreateConnection(string connectionString);
        IDbCommand CreateCommand(string commandText);
        IDbDataParameter CreateParameter(string parameterName, object parameterValue);
        IDbDataParameter CreateParameter(string parameterName, string parameterValue);
        void CreateParameters(IDbCommand command, CubeDataSourceParameterCollection parameters);
    }
}
