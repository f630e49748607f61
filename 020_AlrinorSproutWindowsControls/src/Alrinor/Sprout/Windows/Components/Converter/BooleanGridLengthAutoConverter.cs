using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Converter
{
    /// <summary>
    ///     Convert a bool to a GridLength value, where the false-value is GridUnitType.Auto.
    /// </summary>
    public class BooleanGridLengthAutoConverter : IValueConverter
    {
        /// <summary>
        ///     Convert a bool to a GridLength. If the value is false let the GridLength value be GridUnitType Auto. <br />
        ///     Otherwise the GridLength value is the parameter value in star units.
        /// </summary>
        /// <param name="value">The value to convert. Must be a Boolean.</param>
        /// <param name="targetType">The target of the converted value.</param>
        /// <param name="parameter">The star value to use if the input value is true.</param>
        /// <param name="culture">Not used; the parameter is parsed with the invariant culture.</param>
        /// <returns>A star GridLength of the parameter value if the input value is true, otherwise an Auto GridLength.</returns>
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            double unitValue = 0.0;
            if ( parameter != null )
            {
                // A parameter that fails to parse leaves unitValue at 0.0, which gives a zero star
                // size. Parsing uses the invariant culture, so "2.5" always means two and a half.
                double.TryParse( parameter.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out unitValue );
            }

            // Throws if the value is null or not a Boolean.
            var isTrue = (bool)value;
            // For example, true with parameter "2" gives 2*, and false always gives Auto, whatever
            // the parameter.
            var gridLength = isTrue ? new GridLength( unitValue, GridUnitType.Star ) : new GridLength( 0.0, GridUnitType.Auto );
            return gridLength;
        }


        /// <summary>
        ///     Convert a GridLength back to a bool.
        /// </summary>
        /// <param name="value">The value to convert back.</param>
        /// <param name="targetType">The target type of the orginal value.</param>
        /// <param name="parameter">Extra data.</param>
        /// <param name="culture">The culture to use when converting.</param>
        /// <returns>False for an Auto GridLength, true for any other GridLength, otherwise 0.0.</returns>
        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if ( value is GridLength )
            {
                var gridlength = (GridLength)value;
                switch ( gridlength.GridUnitType )
                {
                    case GridUnitType.Auto:
                        return false;
                    default:
                        return true;
                }
            }
            // Returns a double instead of a bool for a value that is not a GridLength, so the
            // binding source gets a value of a different type.
            return 0.0;
        }
    }
}
