namespace Alrinor.Sprout.Windows.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Turns a bound value into a <see cref="DateTime"/>: a date passes through, a number is read as an OLE automation date and a
    /// text is parsed in the invariant culture; anything else gives null.
    /// </summary>
    public sealed class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTime dateTime:
                    return dateTime;
                case double number:
                    return DateTime.FromOADate(number);
                case string text when DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed):
                    return parsed;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime dateTime && targetType == typeof(double) ? dateTime.ToOADate() : value;
        }
    }
}
