/*
 * Converts between int or double sources and double targets. Convert widens an int to double only
 * when the target is double and passes doubles through. Null becomes NaN when AllowNull is set and
 * 0 otherwise. ConvertBack rounds doubles to int and turns NaN or infinity into null or 0,
 * depending on AllowNull. Any other value type throws NotSupportedException.
 */
namespace Alrinor.Sprout.Windows.Components.Coding.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class IntDoubleConverter : IValueConverter
    {
        public bool AllowNull { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                if (this.AllowNull)
                {
                    // NaN represents null here, so ConvertBack can turn it back into null.
                    return double.NaN;
                }

                return 0d;
            }

            if (value is int)
            {
                if (targetType != typeof(double))
                {
                    throw new NotSupportedException();
                }

                return System.Convert.ToDouble((int)value);
            }

            if (value is double)
            {
                return value;
            }

            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            if (!(value is double))
            {
                throw new NotSupportedException();
            }

            var local = (double)value;
            if (double.IsNaN(local) || double.IsInfinity(local))
            {
                if (this.AllowNull)
                {
                    return null;
                }

                return 0;
            }

            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4. Values
            // outside the int range throw OverflowException.
            return System.Convert.ToInt32(local);
        }
    }
}
