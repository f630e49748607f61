/*
 * Maps parsed parameter information to the matching data source parameter.
 */
namespace Telerik.Reporting.Processing.Data
{
    interface ISqlParameterMapping
    {
        SqlDataSourceParameter GetParameter(SqlParameterInfo parameterInfo);
    }
}
