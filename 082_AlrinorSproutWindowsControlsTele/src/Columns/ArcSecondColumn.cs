/*
 * Shows angle values in a grid column as arc seconds and lets the user edit them. Display goes
 * through one shared static converter that turns the stored angle into decimal degrees, scales it
 * to seconds and formats it. Editing uses an AngleTextBox bound to the cell value at the
 * latitude/longitude precision. The column only asks for a refresh when that precision changes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

using Telerik.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ArcSecondColumn : UnitAwareBaseColumn
    {
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var element = new AngleTextBox { Precision = UnitConverterParameter.LatitudeLongitudeUnitPrecision, ShowAbbreviation = ShowUnitInCellEdit };
            this.SetValueBinding(element);
            return element.WrapWithGrid();
        }

        /// <summary>
        /// True when either parameter is missing or the latitude/longitude precision differs; a
        /// change to any other unit leaves the column as it is, since the converter reads nothing
        /// else from the parameter.
        /// </summary>
        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            return UnitConverterParameter == null || newUnitConverterParameter == null || newUnitConverterParameter.LatitudeLongitudeUnitPrecision != UnitConverterParameter.LatitudeLongitudeUnitPrecision;
        }

        protected override string GetAbbreviation()
        {
            return " [\"]";
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private sealed class ArcSecondValueConverter : IValueConverter
        {
            /// <summary>
            /// 3600 seconds make one degree: Convert multiplies by it and ConvertBack divides, so
            /// 0.5 degrees shows as 1800 and typing 7200 stores 2 degrees.
            /// </summary>
            private const double SecondsPerDegree = 60 * 60;

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Anything that is not a double, null included, shows the NaN text.
                if (!(value is double doubleValue))
                    return Settings.Instance.NaNText;

                var unitConverterParameter = (UnitConverterParameter)parameter;
                if (double.IsNaN(doubleValue))
                    return Settings.Instance.NaNText;
                // The precision falls back to 2 when no parameter is passed.
                return FastConvert.ToString(doubleValue.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * SecondsPerDegree, unitConverterParameter?.LatitudeLongitudeUnitPrecision ?? 2);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var doubleAsString = value as string;
                if (string.IsNullOrEmpty(doubleAsString))
                    return OperatorValueFilterDescriptorBase.UnsetValue;

                // Parsing uses the invariant culture, so the decimal separator is '.' whatever the
                // culture argument says; text that fails to parse yields UnsetValue, as empty text
                // does.
                if (!double.TryParse(doubleAsString, NumberStyles.Float, CultureInfo.InvariantCulture, out var doubleValue))
                    return OperatorValueFilterDescriptorBase.UnsetValue;

                return (doubleValue / SecondsPerDegree).ToRawAngle(AngularUnit.DecimalDegrees);
            }
        }

        private static readonly IValueConverter Converter = new ArcSecondValueConverter();
    }
}
