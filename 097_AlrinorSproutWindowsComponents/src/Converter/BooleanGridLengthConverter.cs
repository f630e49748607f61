/*
 * Turns a bound boolean into a GridLength, so a row or column size can switch between two settings
 * set from XAML. Each case has its own size and unit type. Conversion runs one way only.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Converter
{
    public class BooleanGridLengthConverter : IValueConverter
    {
        /// <summary>
        /// Unset unit types keep the enum default, Auto, so an unset case gives GridLength(0,
        /// Auto).
        /// </summary>
        private GridUnitType _falseUnitType;
        private GridUnitType _trueUnitType;

        private double _falseValue;
        private double _trueValue;

        public GridUnitType FalseUnitType
        {
            get { return _falseUnitType; }
            set { _falseUnitType = value; }
        }

        public double FalseValue
        {
            get { return _falseValue; }
            set { _falseValue = value; }
        }

        public GridUnitType TrueUnitType
        {
            get { return _trueUnitType; }
            set { _trueUnitType = value; }
        }

        public double TrueValue
        {
            get { return _trueValue; }
            set { _trueValue = value; }
        }

        /// <summary>
        /// Example: with TrueValue 2 and TrueUnitType Star, true gives a 2* length. False uses the
        /// other pair in the same way.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Boolean)
            {
                if ((bool)value)
                {
                    return new GridLength(_trueValue, _trueUnitType);
                }
                else
                {
                    return new GridLength(_falseValue, _falseUnitType);
                }
            }
            // Any value that is not a boolean, null included, gives null instead of a GridLength.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter is one-way, so a two-way binding throws here.
            throw new NotSupportedException();
        }
    }
}
