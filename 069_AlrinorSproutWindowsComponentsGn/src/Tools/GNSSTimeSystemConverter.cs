/*
 * A one-way WPF converter that rewrites a DateTime into the time system named by a DateTimeFormat.
 * The multi-binding form takes the format from a second bound value and otherwise from the
 * converter parameter, then uses the single-value path.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Alrinor.Sprout.Math.Units;

    internal sealed class GNSSTimeSystemConverter : IValueConverter, IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a DateTime, or has no DateTimeFormat, passes through
            // unchanged.
            if (!(value is DateTime dt))
                return value;

            if (!(parameter is DateTimeFormat dtf))
                return value;

            // An Unspecified DateTime is treated as local time before its time system is applied.
            if (dt.Kind == DateTimeKind.Unspecified)
                dt = DateTime.SpecifyKind(dt, DateTimeKind.Local);

            return dt.ApplyTimeSystem(dtf.TimeSystemKind);
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length < 1)
                return null;

            var value = values[0];

            // For example, values {dt, fmt} use fmt, while values {dt} fall back to the
            // ConverterParameter.
            var dateTimeFormat = values.Length > 1 ? values[1] : parameter;

            return Convert(value, targetType, dateTimeFormat, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
