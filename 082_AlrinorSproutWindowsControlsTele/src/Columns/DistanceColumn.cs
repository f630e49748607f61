/*
 * Shows distance values as text in the grid's current linear unit and precision, and edits them in
 * a DistanceTextBox. A single static converter serves every instance and reads the unit from the
 * UnitConverterParameter passed to it, so no converter state needs updating when units change.
 * CanRefresh lets the base column skip a redraw when a new parameter changes neither unit nor
 * precision. GetAbbreviation supplies a bracketed unit suffix.
 */
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using System;
using System.Globalization;
using Telerik.Windows.Controls.GridView;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Data;


namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public class DistanceColumn : UnitAwareBaseColumn
    {
        private static readonly IValueConverter Converter = new DistanceValueConverter();

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // The editor takes the unit and precision current at edit time and shows the
            // abbreviation only when ShowUnitInCellEdit is set.
            var editor = new DistanceTextBox
            {
                Unit = this.UnitConverterParameter.LinearUnit,
                Precision = this.UnitConverterParameter.LinearUnitPrecision,
                ShowAbbreviation = ShowUnitInCellEdit
            };

			this.SetValueBinding(editor);

			return editor.WrapWithGrid();
        }

        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            // A null on either side always counts as a change. For example, going from Millimeter
            // with precision 2 to Millimeter with precision 3 returns true, while the same unit
            // and precision again returns false, and no refresh follows.
            return this.UnitConverterParameter == null || newUnitConverterParameter == null || newUnitConverterParameter.LinearUnit != this.UnitConverterParameter.LinearUnit ||
                   newUnitConverterParameter.LinearUnitPrecision != this.UnitConverterParameter.LinearUnitPrecision;
        }

        protected override string GetAbbreviation()
        {
            // The result has a leading space, e.g. " [" + abbreviation + "]", so it can be
            // appended straight to a header; it is empty when no parameter is set.
            return (this.UnitConverterParameter != null) ? $" [{Abbreviation.Get(this.UnitConverterParameter.LinearUnit)}]" : string.Empty;
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private sealed class DistanceValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!(value is double distance))
                {
                    // Null and non-double values show the NaN text, the same as a double NaN
                    // below.
                    return Settings.Instance.NaNText;
                }

                var converterParameter = (UnitConverterParameter)parameter;
                // Without a parameter the value is formatted in millimetres with 2 digits.
                return double.IsNaN(distance) ? Settings.Instance.NaNText : distance.ToDistanceString(converterParameter?.LinearUnit ?? LinearUnit.Millimeter, converterParameter?.LinearUnitPrecision ?? 2, false);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // An empty or non-string input yields UnsetValue rather than a number, so the
                // bound source is not updated.
                if (!(value is string text) || string.IsNullOrEmpty(text))
                {
                    // NOTE: The congroller will handle this case: https://docs.microsoft.com/en-us/dotnet/api/system.windows.data.ivalueconverter.convertback
                    return OperatorValueFilterDescriptorBase.UnsetValue;
                }

                var converterParameter = (UnitConverterParameter)parameter;

                // Parsing uses the binding's culture with NumberStyles.Number, so group separators
                // are accepted. In en-US, "1,234.5" gives 1234.5, which is then passed to
                // ToDistance with the display unit, or with millimetres if no parameter is set.
                // Unparsable text yields UnsetValue.
                return double.TryParse(text, NumberStyles.Number, culture, out double distance) ? distance.ToDistance(converterParameter?.LinearUnit ?? LinearUnit.Millimeter) : OperatorValueFilterDescriptorBase.UnsetValue;
            }
        }
    }
}
