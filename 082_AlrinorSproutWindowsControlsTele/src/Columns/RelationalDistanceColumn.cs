/*
 * Provides a grid column that shows a distance value scaled by the base unit of the column's
 * linear unit. Editing goes through a RelationalDistanceTextBox bound by SetValueBinding, because
 * the display converter is one-way. All filter UI is switched off. The abbreviation pairs the base
 * unit with the root of its base multiple unit.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using global::Telerik.Windows.Controls.GridView;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

    public sealed class RelationalDistanceColumn : UnitAwareBaseColumn
    {
        /// <summary>
        /// The square root of this factor divides kilometre values in Convert.
        /// </summary>
        private const double MilesPerKilometer = 0.6213711922373340;

        private const double UsMilesPerKilometer = 0.6213699493769715;

        public RelationalDistanceColumn()
        {
            this.IsFilterable = false;
            this.ShowDistinctFilters = false;
            this.ShowFieldFilters = false;
            this.ShowFilterButton = false;
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Without a unit parameter the editor falls back to millimeters with two decimals.
            var editor = new RelationalDistanceTextBox
            {
                Unit = this.UnitConverterParameter == null ? LinearUnit.Millimeter : this.UnitConverterParameter.LinearUnit,
                Precision = this.UnitConverterParameter == null ? 2 : this.UnitConverterParameter.LinearUnitPrecision
            };

            this.SetValueBinding(editor);

            return editor.WrapWithGrid();
        }

        protected override string GetAbbreviation()
        {
            // Builds " [a/√b]" from the abbreviations of the base unit and the base multiple unit
            // of LinearUnit, or an empty string without a parameter.
            return this.UnitConverterParameter == null
                ? string.Empty
                : $" [{Abbreviation.Get(this.UnitConverterParameter.LinearUnit.ToBaseUnit())}/√{Abbreviation.Get(this.UnitConverterParameter.LinearUnit.ToBaseMultipleUnit())}]";
        }

        protected override IValueConverter GetValueConverter()
        {
            // Creates a new converter on each call; the converter keeps no state.
            return new RelationalDistanceValueConverter();
        }

        private sealed class RelationalDistanceValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Null shows the NaN text; any other non-double value makes the cast below throw.
                if (value == null)
                {
                    return Settings.Instance.NaNText;
                }

                var unitConverterParameter = (UnitConverterParameter)parameter;
                var distance = (double)value;

                if (double.IsNaN(distance))
                {
                    return Settings.Instance.NaNText;
                }

                // Switches on the base unit, so every linear unit sharing a base takes the same
                // branch; without a parameter millimetres are used.
                var linearUnit = unitConverterParameter == null ? LinearUnit.Millimeter : unitConverterParameter.LinearUnit.ToBaseUnit();

                // Kilometre and US survey mile values are divided by the square root of the
                // matching per-kilometre factor. For kilometres, a value of 1 after
                // ToDistanceInUnit becomes about 1.2686. Base units without a case keep the stored
                // value unconverted.
                switch (linearUnit)
                {
                    case LinearUnit.Kilometer:
                        distance = distance.ToDistanceInUnit(linearUnit) / System.Math.Sqrt(MilesPerKilometer);
                        break;
                    case LinearUnit.UsSurveyMile:
                        distance = distance.ToDistanceInUnit(linearUnit) / System.Math.Sqrt(UsMilesPerKilometer);
                        break;
                    case LinearUnit.Millimeter:
                        distance = distance.ToDistanceInUnit(linearUnit);
                        break;
                }

                // Precision falls back to two decimals, the same as the editor fallback.
                return FastConvert.ToString(distance, unitConverterParameter == null ? 2 : unitConverterParameter.LinearUnitPrecision);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The converter is one-way; text is never parsed back through it.
                throw new NotSupportedException();
            }
        }
    }
}
