using System;
using System.Windows;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Converter
{
    /// <summary>
    /// Converter that takes a payload, determines applicability based on the "Applies To" data and state,
    /// and then determines the result value based on the applicabile (true) and inapplicable (false) values.
    /// This functions the same as an AppliedPropertyConverter, but simply reverses the boolean result.
    /// </summary>
    public class ApplicablePropertyConverter : IValueConverter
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
            // Negating IsApplied means the first text is chosen when the value is not applied.
            var result = !AppliedPropertyConverter.IsApplied(value);
            // The parameter must be a string with two texts separated by '|', such as "Yes|No"; a
            // null parameter throws here.
            var nameArray = (string)parameter;
            // With no '|' there is only one element, so the inapplicable branch would throw an
            // index exception.
            var nameValues = nameArray.Split(new char[] { '|' });

            // Any text after a second '|' is ignored.
            return result ? nameValues[0] : nameValues[1];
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
            // The text is passed back unchanged rather than turned back into the source value.
            return value;
        }
    }
}
