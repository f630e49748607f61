/*
 * Maps bool values to the localised Yes and No strings from the resources for WPF bindings, and
 * maps those strings back to bool when a user edits the value.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Alrinor.Sprout.Windows.Controls.Telerik.Properties;

    /// <summary>
    /// Shows a bool as the localised Yes or No of the yes/no column, and reads those labels back.
    /// </summary>
    public sealed class YesNoLabelConverter : IValueConverter
    {
        /// <summary>
        /// Static form of the mapping that Convert uses, for callers outside a binding.
        /// </summary>
        public static string BooleanToString(bool value)
        {
            return value ? Resources.YesNoComboColumn_Yes : Resources.YesNoComboColumn_No;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool flag)
            {
                return flag ? Resources.YesNoComboColumn_Yes : Resources.YesNoComboColumn_No;
            }

            // Anything that is not a bool, including null, shows no label.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            // The current culture is used and case is ignored, so "YES" matches the label "Yes".
            if (string.Equals(text, Resources.YesNoComboColumn_Yes, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            if (string.Equals(text, Resources.YesNoComboColumn_No, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }

            // Text that matches neither label gives null, while a value that is already a bool is
            // returned unchanged.
            return value is bool ? value : null;
        }
    }
}
