/*
 * Supplies a WPF binding converter whose Convert and ConvertBack both return null, whatever value,
 * target type, parameter or culture they receive.
 */
namespace Alrinor.Sprout.Windows.Controls.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Alrinor.Sprout.Math.Units;

    class EnumStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
