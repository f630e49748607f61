using System;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Converter
{
    /// <summary>
    /// Boolean To Notification Converter.
    /// </summary>
    /// <remarks>
    /// NOTE : bool is a tri-state (-1 false, 0 undetermined, 1 true)
    /// </remarks>
    public class BooleanToNotificationConverter : IValueConverter
    {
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
            // A non-boolean value, or null, becomes null and so counts as undetermined.
            var state = value as bool?;
            if (state == null)
                return 0;
            // Gives the tri-state from the remarks: true is 1, false is -1, and null has already
            // returned 0.
            return state.Value ? 1 : -1;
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
            // Receives the int produced by Convert, which is not a bool, so this always returns
            // null.
            return value as bool?;
        }
    }
}
