namespace Alrinor.Sprout.Windows.Controls.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converts between the program's <see cref="Alrinor.Sprout.Media.Color"/> and the WPF colour a picker shows.
    /// </summary>
    public class SproutColorToSystemColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Alrinor.Sprout.Media.Color))
            {
                return value;
            }

            var color = (Alrinor.Sprout.Media.Color)value;
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is System.Windows.Media.Color))
            {
                return value;
            }

            var color = (System.Windows.Media.Color)value;
            return Alrinor.Sprout.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
