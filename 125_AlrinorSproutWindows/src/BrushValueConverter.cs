/*
 * Converts a string such as a color name or hex code into a Brush for bindings, parsing with
 * BrushConverter under invariant culture. Any value that is not a string, null included, gives
 * black.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows
{
    [ValueConversion(typeof(string), typeof(Brush))]
    public sealed class BrushValueConverter : IValueConverter
    {
        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string brush)
            {
                var brushConverter = new BrushConverter();
                // A new converter is created on each call, and a string it cannot parse does not
                // fall back to black.
                return brushConverter.ConvertFromInvariantString(brush);
            }

            return Brushes.Black;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
