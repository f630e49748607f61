// Stands in for Telerik.Windows.Data.FilterOperator of Telerik UI for WPF: how a filter compares a member with its value.
namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        StartsWith,
        Contains,
        IsNotEqualTo
    }
}
