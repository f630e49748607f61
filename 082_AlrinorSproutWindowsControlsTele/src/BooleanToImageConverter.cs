/*
 * Shows a bool binding value as one of two images; a null or non-bool value gets FalseValue, just
 * as false does.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Shows a bool as one of two images: TrueValue for true, FalseValue otherwise.
    /// </summary>
    public sealed class BooleanToImageConverter : IValueConverter
    {
        public ImageSource TrueValue { get; set; }

        public ImageSource FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? this.TrueValue : this.FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Maps back to true only when the value equals TrueValue; FalseValue and any other
            // image give false.
            return Equals(value, this.TrueValue);
        }
    }
}
