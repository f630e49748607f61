// Stand-in for the reporting engine's text form of a Unit (Telerik.Reporting.Drawing.UnitConverter):
// converts a Unit to and from its invariant text, e.g. "2.5cm".
using System;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.Reporting.Drawing
{
    public class UnitConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            return text != null ? Unit.Parse(text) : base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Unit)
            {
                return ((Unit)value).ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
