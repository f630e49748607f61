namespace Alrinor.Sprout.Windows.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Shows a bound content as text, and the converter parameter (or nothing) in place of a missing or blank one.
    /// </summary>
    public sealed class EmptyContentStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value == null ? null : System.Convert.ToString(value, culture);
            return string.IsNullOrWhiteSpace(text) ? parameter as string ?? string.Empty : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
