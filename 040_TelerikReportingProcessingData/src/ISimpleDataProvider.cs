/*
 * Provider that exposes its expression context and calculated fields.
 */
namespace Telerik.Reporting.Processing.Data
{
    interface ISimpleDataProvider : IDataProvider
    {
        object ExpressionContext { get; }
        CalculatedFieldCollection CalculatedFields { get; }
    }
}
