/*
 * Lets the user edit a pressure whose Value stays in the base unit of the ToPressure conversions,
 * while the text box works on ValueInUnit, a copy converted into the selected PressureUnit. Value,
 * MinValue, MaxValue, EmptyValue and FallbackValue are each mirrored into an InUnit counterpart
 * when they or Unit change. An edit of ValueInUnit is converted back, range-checked against the
 * base-unit limits and written to Value. NaN stands for no value: it becomes null in ValueInUnit
 * and the limit mirrors and stays NaN in the empty and fallback mirrors, and an Undefined unit
 * turns every conversion into a pass-through.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    [ExcludeFromCodeCoverage]
    public class PressureTextBox : UnitAwareBaseControl
    {
        /// <summary>
        /// Defaults to Pascal; a change relabels the control and reconverts all mirrored values.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(PressureUnit), typeof(PressureTextBox), new PropertyMetadata(PressureUnit.Pascal, OnUnitPropertyChangedCallback));

        public PressureTextBox()
        {
            // WPF does not raise the change callback for a default value, so the label for the
            // default unit is set here.
            UnitLabel = Abbreviation.Get(Unit);
        }

        static PressureTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PressureTextBox), new FrameworkPropertyMetadata(typeof(PressureTextBox)));
        }

        public PressureUnit Unit { get => (PressureUnit)GetValue(UnitProperty); set => SetValue(UnitProperty, value); }

        protected override void EmptyValuePropertyChanged()
        {
            SetEmptyValueInUnit();
        }

        protected override void FallbackValuePropertyChanged()
        {
            SetFallbackValueInUnit();
        }

        protected override string GetValueInUnitLabel(double value)
        {
            return Math.Units.UnitFormatExtensions.ToPressureString(value, Unit, Precision);
        }

        protected override void MaxValuePropertyChanged()
        {
            SetMaxValueInUnit();
        }

        protected override void MinValuePropertyChanged()
        {
            SetMinValueInUnit();
        }

        protected override void OnValueInUnitPropertyChanged()
        {
            double convertedValueInUnit = double.NaN;
            if (ValueInUnit.HasValue)
            {
                convertedValueInUnit = ValueInUnit.Value;
            }

            int precision = Precision;
            PressureUnit unit = Unit;
            double valueInUnit = (unit == PressureUnit.Undefined) ? Value : Value.ToPressureInUnit(unit);
            // Converts the edited number back to the base unit; a missing ValueInUnit stays NaN,
            // and with an Undefined unit the number is used as is.
            double convertBackValue = (unit != PressureUnit.Undefined && !double.IsNaN(convertedValueInUnit)) ? convertedValueInUnit.ToPressure(unit) : convertedValueInUnit;

            // Limits are checked in base units; an out-of-range edit sets the error flag and
            // leaves Value untouched.
            HasInvalidRangeError = !IsValueInRange(convertBackValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);

            if (HasInvalidRangeError)
            {
                return;
            }

            // If CompareDoubleValue finds the edit equal to the current Value at Precision digits,
            // nothing is written, so a number that differs only by rounding does not replace the
            // more exact Value.
            if (CompareDoubleValue(valueInUnit, convertedValueInUnit, precision) == 0)
            {
                return;
            }

            // SetCurrentValue updates Value without replacing a binding set on it.
            SetCurrentValue(ValueProperty, convertBackValue);
        }

        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }

        /// <summary>
        /// Used for the empty and fallback values, which keep NaN rather than becoming null.
        /// </summary>
        private static double ConvertValueToValueInUnit(double sourceValue, PressureUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            if (unit == PressureUnit.Undefined)
            {
                return sourceValue;
            }

            return sourceValue.ToPressureInUnit(unit);
        }

        /// <summary>
        /// Used for Value and the limits, whose InUnit properties are nullable; e.g. a NaN MaxValue
        /// yields a null MaxValueInUnit.
        /// </summary>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, PressureUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return unit != PressureUnit.Undefined ? sourceValue.ToPressureInUnit(unit) : sourceValue;
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PressureTextBox pressureTextBox = d as PressureTextBox;
            if (pressureTextBox == null)
            {
                return;
            }

            // The label uses the new unit from the event args; Unit already returns that unit when
            // the setters below run.
            pressureTextBox.UnitLabel = Abbreviation.Get((PressureUnit)e.NewValue);

            // The error message is refreshed only after all five mirrored values have been
            // reconverted to the new unit.
            pressureTextBox.SetMinValueInUnit();
            pressureTextBox.SetMaxValueInUnit();
            pressureTextBox.SetValueInUnit();
            pressureTextBox.SetEmptyValueInUnit();
            pressureTextBox.SetFallbackValueInUnit();

            pressureTextBox.UpdateErrorMessage();
        }

        void SetEmptyValueInUnit()
        {
            EmptyValueInUnit = ConvertValueToValueInUnit(EmptyValue, Unit);
        }

        void SetFallbackValueInUnit()
        {
            FallbackValueInUnit = ConvertValueToValueInUnit(FallbackValue, Unit);
        }

        void SetMaxValueInUnit()
        {
            MaxValueInUnit = ConvertValueToValueInUnitNullable(MaxValue, Unit);
        }

        void SetMinValueInUnit()
        {
            MinValueInUnit = ConvertValueToValueInUnitNullable(MinValue, Unit);
        }

        void SetValueInUnit()
        {
            ValueInUnit = ConvertValueToValueInUnitNullable(Value, Unit);
        }
    }
}
