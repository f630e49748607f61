namespace Alrinor.Sprout.Windows.Components.Backstage.Welcome
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// The has items to height converter.
    /// This is currently used within backstage for user command lists
    /// After the clean up phase these actions will be irrelevant since therefore no backstage will still exist
    /// anymore
    /// So it would be waste of time to refactor/ clean up this legacy code.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed")]
    public class HasItemsToHeightConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert.ToInt32 turns a null value into 0, so a missing count is treated as an empty
            // list; a non-numeric value throws.
            var numItem = System.Convert.ToInt32(value);

            if (numItem != 0)
            {
                // UnsetValue leaves the height unset rather than fixing it, so a list with items
                // takes its natural size.
                return DependencyProperty.UnsetValue;
            }

            // An empty list gets the height passed as parameter, e.g. a parameter of 0 collapses
            // it; a null parameter also gives 0.
            return System.Convert.ToDouble(parameter);
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        /// <exception cref="NotSupportedException">Converting back is not supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding only flows from source to target, so converting back is never supported.
            throw new NotSupportedException();
        }
    }
}
