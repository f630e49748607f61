// Stands in for the XAML string conversion of Telerik UI for WPF's DataPointBinding: a property name becomes a binding to that property.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.Windows.Controls.ChartView
{
    public class DataPointBindingConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value is string propertyName ? new DataPointBinding(propertyName) : base.ConvertFrom(context, culture, value);
        }
    }
}
