/*
 * Supplies a WPF binding converter that ignores all of its arguments and returns null in both
 * directions, so each bound side receives null.
 */
namespace Alrinor.Sprout.Windows.Controls.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class LabelTextConverter : IValueConverter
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
