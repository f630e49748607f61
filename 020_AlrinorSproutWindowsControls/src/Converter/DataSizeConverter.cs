namespace Alrinor.Sprout.Windows.Controls.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Shows a size in bytes as text in the largest unit that keeps it at one or more (B, KB, MB, GB, TB),
    /// counting 1024 to the next unit.
    /// </summary>
    public class DataSizeConverter : IValueConverter
    {
        private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value is string)
            {
                return value;
            }

            double size = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            int unit = 0;
            while (Math.Abs(size) >= 1024.0 && unit < Units.Length - 1)
            {
                size /= 1024.0;
                unit++;
            }

            return size.ToString(unit == 0 ? "0" : "0.##", culture) + " " + Units[unit];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
