// Stand-in for the reporting engine's action placed on an item adorner (Telerik.Reporting.Processing.IAdornerAction); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public interface IAdornerAction : IAction
    {
        ItemAdorner Adorner { get; }
    }
}
