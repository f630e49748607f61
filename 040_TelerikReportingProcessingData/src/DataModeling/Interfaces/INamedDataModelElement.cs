/*
 * Model element that also carries a name and an expression.
 */
namespace Telerik.Reporting.Processing.Data.DataModeling.Interfaces
{
    interface INamedDataModelElement : IDataModelElement
    {
        string Name { get; }
        string Expression { get; }
    }
}
