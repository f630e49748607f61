/*
 * Lets the user view and edit a temperature in a chosen TemperatureUnit, with Value kept in the
 * base unit and Celsius as the default display unit. Cached in-unit copies of Value, the limits
 * and the empty and fallback values are rebuilt by their change hooks, and all together when Unit
 * changes. When ValueInUnit changes, it is converted back with ToTemperature, range-checked and
 * written to Value only if it differs. TemperatureUnit.Undefined turns every conversion into a
 * pass-through.
 */
using System.Windows;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.Behaviors;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Text box that displays and allows editing temperatures with a unit.</summary>
    /// <example>
    /// Display metric temperature as imperial:
    /// <code>
    ///     &lt;local:TemperatureTextBox ShowUnitLabel="True" Unit="Fahrenheit" Value="{Binding MetricTemperatureValue}"  /&gt;
    /// </code>
    /// </example>
    public class TemperatureTextBox : UnitAwareBaseControl
    {
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
            nameof(Unit), typeof(TemperatureUnit), typeof(TemperatureTextBox), new PropertyMetadata(
                TemperatureUnit.Celsius, OnUnitPropertyChangedCallback));

        static TemperatureTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TemperatureTextBox),
                new FrameworkPropertyMetadata(typeof(TemperatureTextBox)));
        }

        public TemperatureTextBox()
        {
            // The default Celsius label is set here because the unit callback only runs on a
            // change.
            UnitLabel = Abbreviation.Get(Unit);
        }

        /// <summary>
        /// Temperature unit
        /// </summary>
        /// <remarks>
        /// Value (in the base unit) will be converted to the specified unit.
        /// </remarks>
        public TemperatureUnit Unit
        {
            get
            {
                return (TemperatureUnit)GetValue(UnitProperty);
            }
            set
            {
                SetValue(UnitProperty, value);
            }
        }

        /// <inheritdoc />
        protected internal override double MaxValueLowerLimit => 0.0;

        /// <inheritdoc />
        protected internal override double MinValueLowerLimit => 0.0;

        /// <inheritdoc />
        protected override void EmptyValuePropertyChanged()
        {
            SetEmptyValueInUnit();
        }


        /// <inheritdoc />
        protected override void FallbackValuePropertyChanged()
        {
            SetFallbackValueInUnit();
        }

        /// <inheritdoc />
        protected override string GetValueInUnitLabel(double value)
        {
            return value.ToTemperatureString(Unit, Precision);
        }

        /// <inheritdoc />
        protected override void MaxValuePropertyChanged()
        {
            SetMaxValueInUnit();
        }

        /// <inheritdoc />
        protected override void MinValuePropertyChanged()
        {
            SetMinValueInUnit();
        }

        /// <inheritdoc />
        protected override void OnValueInUnitPropertyChanged()
        {
            // previousValue is the new ValueInUnit, or NaN when the box holds no value.
            var previousValue = double.NaN;

            if (ValueInUnit.HasValue)
            {
                previousValue = ValueInUnit.Value;
            }

            int precision = Precision;
            var unit = Unit;
            // TemperatureUnit.Undefined means the value is passed through in the base unit without
            // conversion.
            var currentValueInUnit = unit == TemperatureUnit.Undefined ? Value : Value.ToTemperatureInUnit(unit);
            // NaN skips ToTemperature; otherwise the entry goes back to the base unit, while with
            // Undefined an entry of 21.5 is kept as 21.5.
            double newValue = unit == TemperatureUnit.Undefined || double.IsNaN(previousValue) ? previousValue : previousValue.ToTemperature(unit);
            // The range is checked against the base-unit newValue before the equality test, so
            // HasInvalidRangeError updates on every change and an out-of-range entry never reaches
            // Value.
            HasInvalidRangeError = !IsValueInRange(newValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);
            if (HasInvalidRangeError)
            {
                return;
            }

            // currentValueInUnit and previousValue are both in the display unit; when
            // CompareDoubleValue with Precision finds them equal, Value is not rewritten, so
            // display rounding does not alter it.
            if (CompareDoubleValue(currentValueInUnit, previousValue, precision) == 0)
            {
                return;
            }

            // SetCurrentValue leaves a binding on ValueProperty in place.
            SetCurrentValue(ValueProperty, newValue);
        }

        /// <inheritdoc />
        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }

        /// <summary>
        /// Used for the empty and fallback values, which are plain doubles, so NaN passes through
        /// as NaN.
        /// </summary>
        private static double ConvertValueToValueInUnit(double sourceValue, TemperatureUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            if (unit == TemperatureUnit.Undefined)
            {
                return sourceValue;
            }

            return sourceValue.ToTemperatureInUnit(unit);
        }
        /// <summary>
        /// Used for Value and the limits, whose in-unit copies are nullable, so NaN becomes null.
        /// </summary>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, TemperatureUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return unit != TemperatureUnit.Undefined ? sourceValue.ToTemperatureInUnit(unit) : sourceValue;
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Callbacks for objects of another type do nothing.
            if (!(d is TemperatureTextBox))
            {
                return;
            }

            var temperatureTextBox = (TemperatureTextBox)d;
            // The label comes from e.NewValue; every cached copy is rebuilt from its base-unit
            // source, so repeated unit switches do not accumulate rounding.
            temperatureTextBox.UnitLabel = Abbreviation.Get((TemperatureUnit)e.NewValue);
            temperatureTextBox.SetMinValueInUnit();
            temperatureTextBox.SetMaxValueInUnit();
            temperatureTextBox.SetValueInUnit();
            temperatureTextBox.SetFallbackValueInUnit();
            temperatureTextBox.SetEmptyValueInUnit();
        }

        private void SetEmptyValueInUnit()
        {
            EmptyValueInUnit = ConvertValueToValueInUnit(EmptyValue, Unit);
        }

        private void SetFallbackValueInUnit()
        {
            FallbackValueInUnit = ConvertValueToValueInUnit(FallbackValue, Unit);
        }

        private void SetMaxValueInUnit()
        {
            MaxValueInUnit = ConvertValueToValueInUnitNullable(MaxValue, Unit);
        }

        private void SetMinValueInUnit()
        {
            MinValueInUnit = ConvertValueToValueInUnitNullable(MinValue, Unit);
        }

        private void SetValueInUnit()
        {
            ValueInUnit = ConvertValueToValueInUnitNullable(Value, Unit);
        }
    }
}
