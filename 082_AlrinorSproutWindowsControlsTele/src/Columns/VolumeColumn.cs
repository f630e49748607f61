/*
 * Column for volume values shown in the unit and precision from the column's
 * UnitConverterParameter, with a VolumeTextBox editor and a bracketed unit abbreviation for the
 * header. One static converter serves every instance and reads the unit settings from the
 * converter parameter on each call. When that parameter is null, it falls back to cubic meters and
 * precision 2.
 */
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class VolumeColumn : UnitAwareBaseColumn
    {
        private static readonly IValueConverter Converter = new VolumeValueConverter();

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Unit and precision are copied into the edit box once, when the editor is created,
            // not bound to the parameter.
            var unitTb = new VolumeTextBox
            {
                Unit = UnitConverterParameter.VolumeUnit,
                Precision = UnitConverterParameter.VolumeUnitPrecision,
                ShowAbbreviation = ShowUnitInCellEdit
            };
            SetValueBinding(unitTb);
            return unitTb.WrapWithGrid();
        }

        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            // A redraw is allowed only when unit or precision differ, or either parameter is null;
            // other changes to the shared settings leave volume cells as they are.
            return UnitConverterParameter == null || newUnitConverterParameter == null ||
                   newUnitConverterParameter.VolumeUnit != UnitConverterParameter.VolumeUnit ||
                   newUnitConverterParameter.VolumeUnitPrecision != UnitConverterParameter.VolumeUnitPrecision;
        }

        protected override string GetAbbreviation()
        {
            // Example: a unit whose abbreviation is "L" gives " [L]"; the leading space separates
            // it from the header text.
            return UnitConverterParameter != null
                ? " [" + global::Alrinor.Sprout.Math.Units.Abbreviation.Get(UnitConverterParameter.VolumeUnit) + "]"
                : string.Empty;
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private sealed class VolumeValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Any value not boxed as a double, including null and int, shows the NaN text, as
                // does NaN itself.
                if (!(value is double))
                {
                    return Settings.Instance.NaNText;
                }

                var param = (UnitConverterParameter)parameter;
                var dblValue = (double)value;
                return !double.IsNaN(dblValue) ?
                    global::Alrinor.Sprout.Math.Units.UnitFormatExtensions.ToVolumeString(dblValue, param?.VolumeUnit ?? VolumeUnit.CubicMeter, param?.VolumeUnitPrecision ?? 2, false) :
                    Settings.Instance.NaNText;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var strValue = value as string;
                if (string.IsNullOrEmpty(strValue))
                {
                    return OperatorValueFilterDescriptorBase.UnsetValue;
                }

                var param = (UnitConverterParameter)parameter;
                double dblValue;
                // Text is parsed with the binding culture, and ToVolume then receives the number
                // together with the column's unit. Unparsable text gives UnsetValue, just as empty
                // text does.
                return
                    double.TryParse(strValue, NumberStyles.Number, culture, out dblValue) ?
                        global::Alrinor.Sprout.Math.Units.UnitFormatExtensions.ToVolume(dblValue, param?.VolumeUnit ?? VolumeUnit.CubicMeter) :
                        OperatorValueFilterDescriptorBase.UnsetValue;
            }
        }
    }
}
