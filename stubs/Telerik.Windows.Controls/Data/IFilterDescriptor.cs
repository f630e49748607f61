// Stands in for Telerik.Windows.Data.IFilterDescriptor of Telerik UI for WPF: a filter that a data control applies to its items.
namespace Telerik.Windows.Data
{
    public interface IFilterDescriptor
    {
        bool SatisfiesFilter(object dataItem);
    }
}
