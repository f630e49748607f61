// Stands in for Telerik.Windows.Data.IGroupDescriptor of Telerik UI for WPF: one grouping level of a data control.
namespace Telerik.Windows.Data
{
    public interface IGroupDescriptor
    {
    }
}
