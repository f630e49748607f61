using System;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Converter
{
    /// <summary>
    /// Boolean To NewState Converter.
    /// </summary>
    /// <remarks>
    /// NOTE : bool is a tri-state (-1 false, 0 undetermined, 1 true)
    /// </remarks>
    public class BooleanToNewStateConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing requires an actual bool; null or any other type throws.
            var canNavigate = (bool)value;
            if (canNavigate)
                return "10";
            return null;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The string "10" from Convert is not a bool, so the reverse direction always gives
            // null.
            return value as bool?;
        }

        #endregion
    }
}
