/*
 * A grid column for slopes that formats values by the slope unit, precision and angular unit of
 * the shared unit converter parameter. Editing uses a SlopeTextBox bound either to separate
 * horizontal and vertical members or, when neither binding is given, to the cell value. The unit
 * and precision properties are virtual so that GradeColumn can switch them to grade settings, and
 * the edit box, abbreviation and refresh check all read them. The static display converter instead
 * reads the parameter's slope fields directly.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public class SlopeColumn : UnitAwareBaseColumn
    {
        private Binding horizontalValueBinding;
        private Binding verticalValueBinding;

        public SlopeColumn()
        {
            IsFilterable = false;
            ShowDistinctFilters = false;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        public Binding HorizontalValueBinding
        {
            get { return horizontalValueBinding; }
            set
            {
                if (horizontalValueBinding == value)
                    return;

                horizontalValueBinding = value;
                OnPropertyChanged(nameof(HorizontalValueBinding));
            }
        }

        public Binding VerticalValueBinding
        {
            get { return verticalValueBinding; }
            set
            {
                if (verticalValueBinding == value)
                    return;

                verticalValueBinding = value;
                OnPropertyChanged(nameof(VerticalValueBinding));
            }
        }

        protected AngularUnit AngularUnit
        {
            get { return UnitConverterParameter?.AngularUnit ?? AngularUnit.DecimalDegrees; }
        }

        /// <summary>
        /// Virtual so a subclass can pick another unit; falls back to run over rise when no
        /// parameter is set.
        /// </summary>
        protected virtual SlopeUnit SlopeUnit
        {
            get { return UnitConverterParameter?.SlopeUnit ?? SlopeUnit.RunOverRise; }
        }

        protected virtual int SlopeUnitPrecision
        {
            get { return UnitConverterParameter?.SlopeUnitPrecision ?? 2; }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            // Unit and precision come through the virtual properties, so a GradeColumn edit box
            // uses the grade settings.
            var element = new SlopeTextBox { Unit = AngularUnit, SlopeUnit = SlopeUnit, Precision = SlopeUnitPrecision, ShowAbbreviation = ShowUnitInCellEdit };
            if (HorizontalValueBinding != null)
                element.SetBinding(SlopeTextBox.HorizontalValueProperty, HorizontalValueBinding);
            if (VerticalValueBinding != null)
                element.SetBinding(SlopeTextBox.VerticalValueProperty, VerticalValueBinding);
            // If only one of the two bindings is set, the box gets no value binding, only that one
            // component.
            if (HorizontalValueBinding == null && VerticalValueBinding == null)
                this.SetValueBinding(element);

            return element.WrapWithGrid();
        }

        protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
        {
            // Asks for a refresh when a parameter is missing or the slope unit, precision or
            // angular unit differs from the current one.
            return UnitConverterParameter == null ||
                newUnitConverterParameter == null ||
                newUnitConverterParameter.SlopeUnit != SlopeUnit ||
                newUnitConverterParameter.SlopeUnitPrecision != SlopeUnitPrecision ||
                newUnitConverterParameter.AngularUnit != UnitConverterParameter.AngularUnit;
        }

        protected override string GetAbbreviation()
        {
            // Empty without a parameter; otherwise a space followed by the unit abbreviation in
            // square brackets.
            return UnitConverterParameter == null ? string.Empty : " [" + Abbreviation.Get(SlopeUnit, UnitConverterParameter.AngularUnit) + "]";
        }

        protected override IValueConverter GetValueConverter()
        {
            return Converter;
        }

        private static readonly SlopeValueConverter Converter = new SlopeValueConverter();

        private sealed class SlopeValueConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (!(value is double doubleValue))
                    return Settings.Instance.NaNText;

                var unitConverterParameter = (UnitConverterParameter)parameter;
                // NaN and both infinities show the NaN text; the defaults are run over rise,
                // precision 2 and decimal degrees.
                return double.IsNaN(doubleValue) || double.IsInfinity(doubleValue)
                    ? Settings.Instance.NaNText
                    : doubleValue.ToSlopeString(unitConverterParameter?.SlopeUnit ?? SlopeUnit.RunOverRise, unitConverterParameter?.SlopeUnitPrecision ?? 2, unitConverterParameter?.AngularUnit ?? AngularUnit.DecimalDegrees);
            }

            /// <summary>
            /// Display is one-way; this always throws.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
