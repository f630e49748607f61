/*
 * Extends DistanceColumn to display and edit distances in the base multiple of the configured
 * linear unit, with two decimals. A single static converter formats doubles, showing NaN text for
 * NaN and for anything that is not a double. Its ConvertBack parses filter text in the given
 * culture and returns the filter's UnsetValue for empty or unparsable text. The header
 * abbreviation shows that unit in brackets.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class MultipleUnitDistanceColumn : DistanceColumn
    {
        /// <summary>
        /// One instance shared by all columns; it keeps no state, and the unit comes from the
        /// converter parameter.
        /// </summary>
        private static readonly IValueConverter Converter = new MultipleUnitDistanceValueConverter();

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Editing uses the base multiple unit at a fixed precision of 2.
            var textBox = new DistanceTextBox { Unit = UnitConverterParameter.LinearUnit.ToBaseMultipleUnit(), Precision = 2 };
            SetValueBinding(textBox);
            return textBox.WrapWithGrid();
        }

        protected override string GetAbbreviation()
        {
            // Empty when there is no parameter; otherwise the unit abbreviation in brackets with a
            // leading space, such as " [" + abbreviation + "]".
            return UnitConverterParameter == null ? string.Empty : " [" + Abbreviation.Get(UnitConverterParameter.LinearUnit.ToBaseMultipleUnit()) + "]";
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private sealed class MultipleUnitDistanceValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Anything other than a boxed double, including null or an integer such as 5,
                // shows the NaN text.
                if (!(value is double))
                    return Settings.Instance.NaNText;
                var unitConverterParameter = (UnitConverterParameter)parameter;
                var number = (double)value;
                // A null parameter falls back to metres.
                return double.IsNaN(number) ? Settings.Instance.NaNText : number.ToDistanceString(unitConverterParameter != null ? unitConverterParameter.LinearUnit.ToBaseMultipleUnit() : LinearUnit.Meter, 2, false);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var stringValue = value as string;
                // Empty or null text returns UnsetValue, so no filter value is set.
                if (string.IsNullOrEmpty(stringValue))
                    return OperatorValueFilterDescriptorBase.UnsetValue;

                var unitConverterParameter = (UnitConverterParameter)parameter;
                double temp;
                // NumberStyles.Number accepts signs, a decimal point and thousands separators but
                // not exponents. For example, "1,234.5" parses to 1234.5 in an English culture and
                // is then turned into a distance in the base multiple unit.
                return double.TryParse(stringValue, NumberStyles.Number, culture, out temp)
                           ? temp.ToDistance(unitConverterParameter != null ? unitConverterParameter.LinearUnit.ToBaseMultipleUnit() : LinearUnit.Meter)
                           : (object)OperatorValueFilterDescriptorBase.UnsetValue;
            }
        }
    }
}
