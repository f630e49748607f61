/*
 * A binding converter that replaces a null value with the text of the converter parameter and
 * passes any other value through unchanged. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Geospatial;

public class NullPlaceholderConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var text = value;
        // For example, a null value with parameter "None" gives "None", and a null value with no
        // parameter gives null.
        if (value == null)
        {
            if (parameter == null)
            {
                return null;
            }

            text = parameter.ToString();
        }

        return text;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
