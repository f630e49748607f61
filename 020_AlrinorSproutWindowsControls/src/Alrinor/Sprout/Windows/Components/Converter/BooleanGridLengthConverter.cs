using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Converter
{
    /// <summary>
    ///     Convert a bool to a GridLength, where the true-value is 1.0 star, and the false-value is 0.0 Auto.
    /// </summary>
    internal class BooleanGridLengthConverter : IValueConverter
    {
        /// <summary>
        /// Left unset, this field defaults to GridUnitType.Auto, the first member of the enum.
        /// </summary>
        private GridUnitType falseUnitType;
        private GridUnitType trueUnitType = GridUnitType.Star;

        private double trueValue = 1.0;

        private double falseValue = 0.0;

        /// <summary>
        /// Gets or sets the unit type to use when binding is false.
        /// Defaults to Auto.
        /// </summary>
        public GridUnitType FalseUnitType
        {
            get { return this.falseUnitType; }
            set { this.falseUnitType = value; }
        }

        /// <summary>
        /// Gets or sets the value to use when binding is false.
        /// Defaults to 0.0.
        /// </summary>
        public double FalseValue
        {
            get { return this.falseValue; }
            set { this.falseValue = value; }
        }

        /// <summary>
        /// Gets or sets the unit type to use when binding is true.
        /// Defaults to star (generic proportional value).
        /// </summary>
        public GridUnitType TrueUnitType
        {
            get { return this.trueUnitType; }
            set { this.trueUnitType = value; }
        }

        /// <summary>
        /// Gets or sets the value to use when binding is true.
        /// Defaults to 1.0 to get a proportional number of the
        /// actual size to this GridDefinition.
        /// </summary>
        public double TrueValue
        {
            get { return this.trueValue; }
            set { this.trueValue = value; }
        }

        /// <summary>
        /// Turns a boolean into a GridLength value. Default conversion is
        /// 1.0 unit for true-binding, and 0.0 for false-binding. The grid unit type
        /// is star ("*") for true-binding and Auto for false-binding.
        /// </summary>
        /// <param name="value">The boolean value to convert. Must be a Boolean.</param>
        /// <param name="targetType">The expected target type, a GridLength.</param>
        /// <param name="parameter">An optional value to use when the binding is false and using the default FalseValue of 0.0.</param>
        /// <param name="culture">Not used; the parameter is parsed with the invariant culture.</param>
        /// <returns>The GridLength for the given boolean.</returns>
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            var isTrue = (bool)value;
            double parameterValue;
            // The parameter only replaces FalseValue when the value is false and the parameter
            // parses as a number. For example, false with parameter "30" and FalseUnitType Pixel
            // gives 30 pixels.
            var doubleValue = isTrue ? (double)this.TrueValue : ( parameter != null && double.TryParse( parameter.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out parameterValue ) ) ? parameterValue : (double)this.FalseValue;
            // With the default Auto unit, WPF ignores the number, so FalseValue or the parameter
            // only matters for Pixel or Star.
            var unitType = isTrue ? this.TrueUnitType : this.FalseUnitType;
            var gridLength = new GridLength( doubleValue, unitType );
            return gridLength;
        }


        /// <summary>
        /// Convert a GridLength back to its value.
        /// </summary>
        /// <param name="value">The value to convert back.</param>
        /// <param name="targetType">The target type of the orginal value.</param>
        /// <param name="parameter">Extra data.</param>
        /// <param name="culture">The culture to use when converting.</param>
        /// <returns>The value of the GridLength, otherwise 0.0.</returns>
        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if ( value is GridLength )
            {
                var gridlength = (GridLength)value;
                // The unit type is dropped, so 1 star and 1 pixel both come back as 1.0.
                return gridlength.Value;
            }
            else
            {
                return 0.0;
            }
        }
    }
}
