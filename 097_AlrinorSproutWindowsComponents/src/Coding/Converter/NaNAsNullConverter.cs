/*
 * Passes values to the target unchanged and, on the way back to the source, turns a double NaN
 * into null; every other value, null included, is returned as it came.
 */
using System;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Coding.Converter
{
    internal class NaNAsNullConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            return value;
        }

        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if( value == null )
                return null;

            if( value is double doubleValue )
            {
                // Only NaN is replaced, so ordinary numbers such as 0 or -1 reach the source
                // untouched.
                if( double.IsNaN( doubleValue ) )
                    return null;
            }

            return value;
        }
    }
}
