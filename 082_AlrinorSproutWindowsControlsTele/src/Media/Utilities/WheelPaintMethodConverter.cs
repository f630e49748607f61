/*
 * Converts a WheelPaintMethod to its int value for binding, and turns the int back into
 * WheelPaintMethod.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities
{
    internal sealed class WheelPaintMethodConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Value must be a boxed int; unboxing any other numeric type throws
            // InvalidCastException.
            return (WheelPaintMethod)(int)value;
        }
    }
}
