/*
 * Labels a SqlDataSourceParameterCollection in designers with counts like "(2 Parameters)" from
 * the singular noun "Parameter".
 */
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    internal class SqlDataSourceParameterCollectionConverter : SimpleCollectionConverter<SqlDataSourceParameterCollection>
    {
        protected override string GetSingleName()
        {
            return "Parameter";
        }
    }
}
