/*
 * Turns a bound list of choices into one comma-separated display string, formatting each item by
 * its runtime type; a value that is not an IList<object> yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.Coding.Converter
{
    public class ChoiceListConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if( !( value is IList<object> choices) )
                return null;

            return string.Join(", ", choices.Select(ChoiceListItemToString));
        }

        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        private static string ChoiceListItemToString(object value)
        {
            if (value is string choice)
                return choice;

            // A double is shown with exactly one decimal place in the current culture, so 3
            // becomes "3.0" and 0.46 becomes "0.5".
            if (value is double d)
                return d.ToString("0.0");

            if (value is int i)
                return FastConvert.ToString(i);

            // Any other type, null included, becomes an empty entry, so its separators still
            // appear, as in "a, , b".
            return string.Empty;
        }
    }
}
