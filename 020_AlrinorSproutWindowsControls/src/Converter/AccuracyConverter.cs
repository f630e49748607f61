using System;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Converter
{
    /// <summary>
    /// Converts an accuracy value to a string for display.
    /// </summary>
    public sealed class AccuracyConverter : IValueConverter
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
            // A null value converts to 0.0; a value that cannot be converted throws.
            var accuracy = System.Convert.ToDouble(value);

        	// Zero gets its own branch although the general path would give the same "0°".
        	if (accuracy == 0.0)
        		return "0°";
            
            // The cast truncates toward zero, so 2.9 shows as "2°" and -0.5 as "0°", with no
            // rounding and no culture formatting.
            return (int)accuracy + "°";
        }

        /// <summary>
        /// Converts a value back.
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
            // One-way only; any binding that writes back gets null.
            return null;
        }

        #endregion
    }
}
