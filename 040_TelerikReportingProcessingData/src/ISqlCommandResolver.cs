/*
 * Turns SQL text and its parameter collection into a SqlCommandInfo.
 */
namespace Telerik.Reporting.Processing.Data
{
    interface ISqlCommandResolver
    {
        SqlCommandInfo ResolveCommand(string commandText, SqlDataSourceParameterCollection parameters);
    }
}
