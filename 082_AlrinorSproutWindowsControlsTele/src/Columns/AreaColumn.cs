/*
 * Provides a grid column for area values held as doubles, edited in an AreaTextBox and shown as
 * plain numbers in the column's area unit. One converter instance is shared by every AreaColumn,
 * because unit and precision arrive as the converter parameter on each call. Without a parameter
 * it falls back to two decimals.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using global::Telerik.Windows.Controls.GridView;
    using global::Telerik.Windows.Data;

    public sealed class AreaColumn : UnitAwareBaseColumn
    {
        /// <summary>
        /// Static and shared, since the converter keeps no state between calls.
        /// </summary>
        private static readonly IValueConverter Converter = new AreaValueConverter();

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Reads UnitConverterParameter directly, so it must be set before editing starts.
            var editor = new AreaTextBox
            {
                Unit = this.UnitConverterParameter.AreaUnit,
                Precision = this.UnitConverterParameter.AreaUnitPrecision,
                ShowAbbreviation = this.ShowUnitInCellEdit
            };

            this.SetValueBinding(editor);

            return editor.WrapWithGrid();
        }

        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            // A refresh is needed only when a parameter is missing or when the area unit or its
            // precision changed; changes to other units return false.
            return this.UnitConverterParameter == null
                   || newUnitConverterParameter == null
                   || newUnitConverterParameter.AreaUnit != this.UnitConverterParameter.AreaUnit
                   || newUnitConverterParameter.AreaUnitPrecision != this.UnitConverterParameter.AreaUnitPrecision;
        }

        protected override string GetAbbreviation()
        {
            // Gives the abbreviation wrapped in brackets with a leading space, or an empty string
            // when no parameter is set.
            return this.UnitConverterParameter == null
                ? string.Empty
                : " [" + Abbreviation.Get(this.UnitConverterParameter.AreaUnit) + "]";
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private sealed class AreaValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null, non-double and NaN values all show the configured NaN text.
                if (!(value is double area))
                {
                    return Settings.Instance.NaNText;
                }

                var areaParameter = (UnitConverterParameter)parameter;

                if (double.IsNaN(area))
                {
                    return Settings.Instance.NaNText;
                }

                // As in the reverse conversion, square meters are used without a unit parameter.
                return area.ToAreaString(areaParameter?.AreaUnit ?? AreaUnit.SquareMeter, areaParameter?.AreaUnitPrecision ?? 2, false);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var valueString = value as string;

                // Empty or non-string input returns Telerik's unset filter value.
                if (string.IsNullOrEmpty(valueString))
                {
                    return OperatorValueFilterDescriptorBase.UnsetValue;
                }

                var areaParameter = (UnitConverterParameter)parameter;

                // Only a plain number in the given culture is accepted; it is read in the display
                // unit and converted with ToArea. Any other text, including text with letters
                // after the number, yields the unset value.
                if (double.TryParse(valueString, NumberStyles.Number, culture, out double area))
                {
                    return area.ToArea(areaParameter?.AreaUnit ?? AreaUnit.SquareMeter);
                }

                return OperatorValueFilterDescriptorBase.UnsetValue;
            }
        }
    }
}
