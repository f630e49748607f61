/*
 * Labels an ObjectDataSourceParameterCollection in designers with counts like "(3 Parameters)"
 * from the singular noun "Parameter".
 */
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    internal class ObjectDataSourceParameterCollectionConverter : SimpleCollectionConverter<ObjectDataSourceParameterCollection>
    {
        protected override string GetSingleName()
        {
            return "Parameter";
        }
    }
}
