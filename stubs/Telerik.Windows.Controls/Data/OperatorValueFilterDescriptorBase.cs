// Stands in for Telerik.Windows.Data.OperatorValueFilterDescriptorBase of Telerik UI for WPF: its UnsetValue marks a filter value that is not set.
namespace Telerik.Windows.Data
{
    public abstract class OperatorValueFilterDescriptorBase
    {
        public static readonly object UnsetValue = new object();
    }
}
