/*
 * Lets the user view and edit an area in a chosen AreaUnit while Value itself stays in the base
 * unit. Value, the limits and the empty and fallback values each have a cached in-unit copy that
 * their change hook rebuilds, and a Unit change rebuilds all of them together with the unit label.
 * When ValueInUnit changes, it is converted back with ToArea, range-checked and written to Value
 * only when it differs. AreaUnit.Undefined turns every conversion into a pass-through.
 */
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.Behaviors;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Text box that displays and allows editing area values with a unit.</summary>
    /// <example>
    /// Bind double value for surface area in millimeter and display as square millimeter:
    /// <code>
    ///     &lt;local:AreaTextBox ShowUnitLabel="True" Unit="SquareMilliMeter" Value="{Binding BaseArea}"  /&gt;
    /// </code>
    /// </example>
    public class AreaTextBox : UnitAwareBaseControl
    {
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
            nameof(Unit), typeof(AreaUnit), typeof(AreaTextBox), new PropertyMetadata(AreaUnit.SquareMeter,
                OnUnitPropertyChangedCallback));

        static AreaTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AreaTextBox),
                new FrameworkPropertyMetadata(typeof(AreaTextBox)));
        }

        public AreaTextBox()
        {
            // The unit callback does not run for the default SquareMeter, so the label for it is
            // set here.
            UnitLabel = Abbreviation.Get(Unit);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        /// <remarks>
        /// Value (in the base unit) will be converted to the specified unit.
        /// </remarks>
        public AreaUnit Unit
        {
            get
            {
                return (AreaUnit)GetValue(UnitProperty);
            }
            set
            {
                SetValue(UnitProperty, value);
            }
        }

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
            return value.ToAreaString(Unit, Precision);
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
            var previousValue = double.NaN;

            if (ValueInUnit.HasValue)
            {
                previousValue = ValueInUnit.Value;
            }

            int precision = Precision;
            var unit = Unit;
            // AreaUnit.Undefined means no conversion is done, and values pass through in the base unit.
            var currentValueInUnit = unit == AreaUnit.Undefined ? Value : Value.ToAreaInUnit(unit);
            // NaN skips ToArea and stays NaN; otherwise the in-unit number is turned back into the
            // base unit, and with Undefined an entry of 12.5 stays 12.5.
            double newValue = unit == AreaUnit.Undefined || double.IsNaN(previousValue) ? previousValue : previousValue.ToArea(unit);
            // The range check comes before the equality test, so HasInvalidRangeError is refreshed
            // even when the entry matches Value; an out-of-range value is never written.
            HasInvalidRangeError = !IsValueInRange(newValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);
            if (HasInvalidRangeError)
            {
                return;
            }

            // Both sides are in the display unit and are compared by CompareDoubleValue with
            // Precision, so an entry that matches Value there leaves it untouched.
            if (CompareDoubleValue(currentValueInUnit, previousValue, precision) == 0)
            {
                return;
            }

            // SetCurrentValue keeps any binding on ValueProperty in place.
            SetCurrentValue(ValueProperty, newValue);
        }

        /// <inheritdoc />
        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }
        /// <summary>
        /// Used for the empty and fallback values, which are plain doubles, so NaN stays NaN.
        /// </summary>
        private static double ConvertValueToValueInUnit(double sourceValue, AreaUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            if (unit == AreaUnit.Undefined)
            {
                return sourceValue;
            }

            return sourceValue.ToAreaInUnit(unit);
        }
        /// <summary>
        /// Used for Value and the limits, whose in-unit copies are nullable, so NaN becomes null.
        /// </summary>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, AreaUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return unit != AreaUnit.Undefined ? sourceValue.ToAreaInUnit(unit) : sourceValue;
        }
        /// <summary>
        /// A unit change re-derives every cached in-unit value so the limits, text and messages
        /// agree with the new unit. FallbackValueInUnit is refreshed here as well.
        /// </summary>
        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is AreaTextBox))
            {
                return;
            }

            var areaTextBox = (AreaTextBox)d;
            // e.NewValue is the unit just set; each cached copy below is rebuilt from its
            // base-unit source, not from the old in-unit copy, so repeated unit switches do not
            // compound rounding.
            areaTextBox.UnitLabel = Abbreviation.Get((AreaUnit)e.NewValue);
            areaTextBox.SetMinValueInUnit();
            areaTextBox.SetMaxValueInUnit();
            areaTextBox.SetValueInUnit();
            areaTextBox.SetEmptyValueInUnit();
            areaTextBox.SetFallbackValueInUnit();
            // UpdateErrorMessage runs after every cached value has been rebuilt.
            areaTextBox.UpdateErrorMessage();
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
