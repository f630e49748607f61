/*
 * Kinds of source a connection's settings can come from; the resolver uses Configuration.
 */
namespace Telerik.Reporting.Processing.Data
{
    enum DataConnectionType
    {
        InlineString,
        Configuration,
        ServerExplorer
    }
}
