// Stands in for Telerik.Windows.Data.AggregateFunctionCollection of Telerik UI for WPF: the aggregate functions of a grid column.
using System.Collections.ObjectModel;

namespace Telerik.Windows.Data
{
    public class AggregateFunctionCollection : ObservableCollection<AggregateFunction>
    {
    }
}
