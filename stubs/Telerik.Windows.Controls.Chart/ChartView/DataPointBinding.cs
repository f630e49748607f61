// Stands in for Telerik.Windows.Controls.ChartView.DataPointBinding of Telerik UI for WPF: reads a data point's value from a bound item; a XAML string names the item's property.
using System.ComponentModel;

namespace Telerik.Windows.Controls.ChartView
{
    [TypeConverter(typeof(DataPointBindingConverter))]
    public class DataPointBinding
    {
        public DataPointBinding(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public string PropertyName { get; }

        public object GetValue(object instance)
        {
            return instance?.GetType().GetProperty(this.PropertyName)?.GetValue(instance);
        }
    }
}
