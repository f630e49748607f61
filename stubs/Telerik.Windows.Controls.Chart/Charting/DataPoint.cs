// Stands in for Telerik.Charting.DataPoint of Telerik UI for WPF: a chart point, the item it was built from and its selection state.
namespace Telerik.Charting
{
    public abstract class DataPoint
    {
        public object DataItem { get; set; }

        public bool IsSelected { get; set; }
    }
}
