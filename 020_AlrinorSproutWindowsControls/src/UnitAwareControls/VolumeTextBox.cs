/*
 * Volume counterpart of PressureTextBox: Value holds the volume in the base unit of the ToVolume
 * conversions, while ValueInUnit and the limit, empty and fallback mirrors hold it in the chosen
 * VolumeUnit. Changing Unit relabels the control and reconverts every mirror. Editing ValueInUnit
 * converts the number back and checks it against MinValue and MaxValue. Unless it matches the
 * current Value at Precision digits, the result is written to Value. NaN becomes null in the
 * nullable mirrors, and VolumeUnit.Undefined skips conversion.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    [ExcludeFromCodeCoverage]
    public class VolumeTextBox : UnitAwareBaseControl
    {
        /// <summary>
        /// Defaults to CubicMeter, so a new box works in cubic meters until Unit is set.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(VolumeUnit), typeof(VolumeTextBox), new PropertyMetadata(VolumeUnit.CubicMeter, OnUnitPropertyChangedCallback));

        public VolumeTextBox()
        {
            // The unit callback does not fire for the default value, so the constructor sets the
            // first label.
            UnitLabel = Abbreviation.Get(Unit);
        }

        static VolumeTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VolumeTextBox), new FrameworkPropertyMetadata(typeof(VolumeTextBox)));
        }

        public VolumeUnit Unit { get => (VolumeUnit)GetValue(UnitProperty); set => SetValue(UnitProperty, value); }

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
            return Math.Units.UnitFormatExtensions.ToVolumeString(value, Unit, Precision);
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
            VolumeUnit unit = Unit;
            // Value converted into the unit, used only for the no-change comparison below; with
            // Undefined it is Value itself.
            double valueInUnit = (unit == VolumeUnit.Undefined) ? Value : Value.ToVolumeInUnit(unit);
            // Back-conversion is skipped for NaN and for Undefined, so an empty box yields NaN.
            double convertBackValue = (unit != VolumeUnit.Undefined && !double.IsNaN(convertedValueInUnit)) ? convertedValueInUnit.ToVolume(unit) : convertedValueInUnit;

            // The range test uses base-unit MinValue and MaxValue rather than their mirrors; a
            // failure sets the flag and keeps Value.
            HasInvalidRangeError = !IsValueInRange(convertBackValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);

            if (HasInvalidRangeError)
            {
                return;
            }

            // Equality at Precision digits ends here, so re-entering the same displayed number
            // does not replace a more exact Value.
            if (CompareDoubleValue(valueInUnit, convertedValueInUnit, precision) == 0)
            {
                return;
            }

            // Writes through SetCurrentValue, which keeps any binding on Value in place.
            SetCurrentValue(ValueProperty, convertBackValue);
        }

        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }

        /// <summary>
        /// Keeps NaN as NaN for the non-nullable empty and fallback mirrors; e.g. with an Undefined
        /// unit, 2.5 returns 2.5.
        /// </summary>
        private static double ConvertValueToValueInUnit(double sourceValue, VolumeUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            if (unit == VolumeUnit.Undefined)
            {
                return sourceValue;
            }

            return sourceValue.ToVolumeInUnit(unit);
        }

        /// <summary>
        /// Nullable variant for Value and the limits, where NaN gives null.
        /// </summary>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, VolumeUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return unit != VolumeUnit.Undefined ? sourceValue.ToVolumeInUnit(unit) : sourceValue;
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any object that is not a VolumeTextBox is ignored.
            VolumeTextBox volumeTextBox = d as VolumeTextBox;
            if (volumeTextBox == null)
            {
                return;
            }

            volumeTextBox.UnitLabel = Abbreviation.Get((VolumeUnit)e.NewValue);

            // The message refresh comes only after all five mirrors have been reconverted to the
            // new unit.
            volumeTextBox.SetMinValueInUnit();
            volumeTextBox.SetMaxValueInUnit();
            volumeTextBox.SetValueInUnit();
            volumeTextBox.SetEmptyValueInUnit();
            volumeTextBox.SetFallbackValueInUnit();

            volumeTextBox.UpdateErrorMessage();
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
