/*
 * Maps a bound height to a brush by interpolating linearly between evenly spaced land colours,
 * with one fixed colour for negative heights; the conversion is one-way.
 */
namespace Alrinor.Sprout.Windows.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Colours a height as a topographic map does: water blue below zero, then green lowland, yellow and brown hills up to the
    /// converter parameter's height (1000 when none is given), and white above it.
    /// </summary>
    public sealed class TopographyColorConverter : IValueConverter
    {
        /// <summary>
        /// The stops sit evenly across zero to the top height, so four stops give three equal
        /// bands.
        /// </summary>
        private static readonly Color[] LandStops = { Color.FromRgb(34, 139, 34), Color.FromRgb(238, 221, 130), Color.FromRgb(139, 90, 43), Color.FromRgb(255, 255, 255) };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double height;
            try
            {
                // Null converts to 0 and so shows the first land colour, while unconvertible
                // values fall through to a transparent brush.
                height = System.Convert.ToDouble(value, culture);
            }
            catch (Exception exception) when (exception is FormatException || exception is InvalidCastException)
            {
                return Brushes.Transparent;
            }

            if (height < 0)
            {
                return new SolidColorBrush(Color.FromRgb(30, 144, 255));
            }

            // The parameter is read in the invariant culture, whereas the value uses the binding's
            // culture.
            double top = parameter == null ? 1000 : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            double position = System.Math.Min(1, height / top) * (LandStops.Length - 1);
            // Example with top 1000: height 500 gives position 1.5, index 1 and f 0.5, halfway
            // from yellow to brown. Heights at or above the top clamp position to 3, and index to
            // 2 so index + 1 stays in range, giving f = 1, pure white.
            int index = System.Math.Min((int)position, LandStops.Length - 2);
            double f = position - index;
            Color a = LandStops[index];
            Color b = LandStops[index + 1];
            return new SolidColorBrush(Color.FromRgb((byte)(a.R + (b.R - a.R) * f), (byte)(a.G + (b.G - a.G) * f), (byte)(a.B + (b.B - a.B) * f)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings that write back through this converter throw.
            throw new NotSupportedException();
        }
    }
}
