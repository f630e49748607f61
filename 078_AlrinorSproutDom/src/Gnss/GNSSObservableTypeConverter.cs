/*
 * Lets component-model code turn strings into GNSSObservable values and back. Parsing is handed to
 * the GNSSObservable string constructor and formatting to its ToString.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Alrinor.Sprout.Dom.Gnss
{
    public sealed class GNSSObservableTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var s = value as string;
            if (s != null)
            {
                // Parsing follows that constructor's rules: empty text throws, and unrecognised
                // segments become Unknown.
                return new GNSSObservable(s);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Unboxing throws if value is null or is not a GNSSObservable.
                var gnssObservable = (GNSSObservable) value;
                return gnssObservable.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
