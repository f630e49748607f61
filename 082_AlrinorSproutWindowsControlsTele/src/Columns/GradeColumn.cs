/*
 * A slope column that reads grade settings instead of slope settings. It overrides the unit and
 * precision properties that SlopeColumn's edit box, abbreviation and refresh check use. It brings
 * its own static converter because SlopeColumn's converter reads the slope fields of the parameter
 * directly. The defaults are percentage at precision 2.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public class GradeColumn : SlopeColumn
    {
        public GradeColumn()
        {
            // Repeats the filter settings that SlopeColumn's constructor already applies.
            IsFilterable = false;
            ShowDistinctFilters = false;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        protected override SlopeUnit SlopeUnit
        {
            get { return UnitConverterParameter?.GradeUnit ?? SlopeUnit.Percentage; }
        }

        protected override int SlopeUnitPrecision
        {
            get { return UnitConverterParameter?.GradeUnitPrecision ?? 2; }
        }

        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            // Compares the new grade unit and precision with the current ones through the
            // overridden properties, plus the angular unit; any difference, or a missing
            // parameter, asks for a refresh.
            return UnitConverterParameter == null ||
                newUnitConverterParameter == null ||
                newUnitConverterParameter.GradeUnit != SlopeUnit ||
                newUnitConverterParameter.GradeUnitPrecision != SlopeUnitPrecision ||
                newUnitConverterParameter.AngularUnit != UnitConverterParameter.AngularUnit;
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private static readonly GradeValueConverter Converter = new GradeValueConverter();

        private sealed class GradeValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!(value is double doubleValue))
                    return Settings.Instance.NaNText;

                var unitConverterParameter = (UnitConverterParameter)parameter;
                // NaN and both infinities show the NaN text, as does any value that is not a
                // double; otherwise the grade unit, precision and angular unit default to
                // percentage, 2 and decimal degrees.
                return double.IsNaN(doubleValue) || double.IsInfinity(doubleValue)
                    ? Settings.Instance.NaNText
                    : doubleValue.ToSlopeString(unitConverterParameter?.GradeUnit ?? SlopeUnit.Percentage, unitConverterParameter?.GradeUnitPrecision ?? 2, unitConverterParameter?.AngularUnit ?? AngularUnit.DecimalDegrees);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
