/*
 * Contract for the database side: schema lookup, queries that return records, and commands that
 * return nothing.
 */
namespace Telerik.Reporting.Cache.AdoNet
{
    interface IDataCommandProvider
    {
        DataSchemaInfo ResolveSchema();
        DataRecordCollection ExecuteQuery(DataCommandInfo command);
        void ExecuteCommand(DataCommandInfo command);
    }
}
