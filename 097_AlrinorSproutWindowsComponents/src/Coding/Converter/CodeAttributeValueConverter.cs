/*
 * Turns code attribute values into text for editing and parses edited text back into int or
 * double. Strings pass through unchanged and ints go through FastConvert. Doubles use fixed-point
 * format in MathNumberFormat's culture, and any other value shows as empty text. ConvertBack
 * returns UnsetValue when parsing fails, which makes the binding skip the update. For any other
 * target type it returns the text unchanged.
 */
namespace Alrinor.Sprout.Windows.Components.Coding.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Alrinor.Sprout.Math;

    public sealed class CodeAttributeValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value as string;
            if (strValue != null)
            {
                return strValue;
            }

            if (value is int)
            {
                return FastConvert.ToString((int)value);
            }

            if (value is double)
            {
                var doubleValue = (double)value;
                return doubleValue.ToString("f", MathNumberFormat.Default.Culture);
            }

            // Null and any type other than string, int or double display as empty text.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value as string;
            if (strValue == null)
            {
                // Text that is not a string comes back as null rather than UnsetValue.
                return null;
            }

            if (targetType == typeof(int))
            {
                int intValue;
                // A failed parse yields no value; Float style also rejects "1.5" for int,
                // so it yields no value as well.
                if (!int.TryParse(strValue, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out intValue))
                {
                    return DependencyProperty.UnsetValue;
                }

                return intValue;
            }

            if (targetType == typeof(double))
            {
                double doubleValue;
                // Parsing uses MathNumberFormat's culture, the same one used for display.
                if (!double.TryParse(strValue, System.Globalization.NumberStyles.Float, MathNumberFormat.Default.Culture, out doubleValue))
                {
                    return DependencyProperty.UnsetValue;
                }

                return doubleValue;
            }

            // For target types other than int and double, the edited text is passed back as it is.
            return strValue;
        }
    }
}
