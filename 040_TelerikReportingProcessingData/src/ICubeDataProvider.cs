/*
 * Provider contract that CubeSchemaAdapter calls back into: a configured check plus factories for
 * connections, commands (with or without parameter evaluation) and name mappings.
 */
namespace Telerik.Reporting.Processing.Data
{
    interface ICubeDataProvider : ISimpleDataProvider
    {
        bool IsConfigured { get; }
        System.Data.IDbConnection CreateConnection();
        System.Data.IDbCommand CreateCommand(System.Data.IDbConnection connection, bool evaluateParameters);
        System.Data.IDbCommand CreateCommand(System.Data.IDbConnection connection);
        ICubeSchemaMapping CreateMapping();
    }
}
