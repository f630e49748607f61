namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math;
    using Math.Units;

    using Utility;

    /// <summary>
    /// Specialization of UnitAwareTextBox for <see cref="LinearUnit"/>.
    /// </summary>
    public class DistanceTextBox : UnitAwareBaseControl
    {
        #region Fields

        /// <summary>
        /// Identifies the <see cref="Unit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnitProperty;

        #endregion
        #region Constructors and Destructors

        static DistanceTextBox()
        {
            UnitProperty = DependencyProperty.Register(
                "Unit",
                typeof(LinearUnit),
                typeof(DistanceTextBox),
                new PropertyMetadata(LinearUnit.Meter, OnUnitPropertyChangedCallback));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistanceTextBox), new FrameworkPropertyMetadata(typeof(DistanceTextBox)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistanceTextBox"/> class.
        /// </summary>
        public DistanceTextBox()
        {
            // Sets the label from the default unit, since the unit-changed callback does not run
            // for a default value.
            UnitLabel = Abbreviation.Get(Unit);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the unit of this instance.
        /// </summary>
        public LinearUnit Unit
        {
            get
            {
                return (LinearUnit)GetValue(UnitProperty);
            }

            set
            {
                SetValue(UnitProperty, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the empty value in m has been changed.
        /// </summary>
        protected override void EmptyValuePropertyChanged()
        {
            SetEmptyValueInUnit();
        }

        /// <summary>
        /// Called when the fallback value in m has been changed.
        /// </summary>
        protected override void FallbackValuePropertyChanged()
        {
            SetFallbackValueInUnit();
        }

        /// <summary>
        /// Returns a string representing the passed length value in m in the associated unit.
        /// </summary>
        protected override string GetValueInUnitLabel(double value)
        {
            return value.ToDistanceString(Unit, Precision);
        }

        /// <summary>
        /// Called when MaxValue has been changed.
        /// </summary>
        protected override void MaxValuePropertyChanged()
        {
            SetMaxValueInUnit();
        }

        /// <summary>
        /// Called when the MinValue has been changed.
        /// </summary>
        protected override void MinValuePropertyChanged()
        {
            SetMinValueInUnit();
        }

        /// <summary>
        /// Called when ValueInUnit has been changed.
        /// </summary>
        protected override void OnValueInUnitPropertyChanged()
        {
            // Treats a null ValueInUnit as NaN, so clearing the input is checked like any other
            // entry.
            var originalValueInUnit = double.NaN;

            // generate a valid value if the ValueInUnit has valid value
            if (ValueInUnit != null)
            {
                originalValueInUnit = ValueInUnit.Value;
            }

            // compare the ValueInUnit with precision
            var precision = Precision;

            var unit = Unit;
            // LinearUnit.Undefined means no conversion; values pass through as they are.
            var newValue = unit == LinearUnit.Undefined ? Value : Value.ToDistanceInUnit(unit);
            var valueInUnit = unit == LinearUnit.Undefined || double.IsNaN(originalValueInUnit)
                                  ? originalValueInUnit
                                  : originalValueInUnit.ToDistance(unit);

            // The range check runs on the value converted back to metres, because MinValue and
            // MaxValue are kept in metres.
            HasInvalidRangeError = !IsValueInRange(valueInUnit, MinValue, MaxValue, AllowMinValue, AllowMaxValue);
            if (HasInvalidRangeError)
            {
                // Do not override binding for the invalid value
                return;
            }

            // Compares at the shown precision, so a value equal to the current Value when rounded
            // is not written back.
            if (CompareDoubleValue(newValue, originalValueInUnit, precision) == 0)
            {
                // don't update if the newValue is the same with "Value", or it would lead
                // a crash when the next time updating the Value it out of bound and coerced 
                return;
            }

            // use SetCurrentValue
            // 1. to make WPF not convert the old value, after dependency property changed
            //    there's an implicit convert when call SetValue(DependencyPropert, value)
            // 2. for the case that the new value is same as the last value in m, when callback
            //    called and convert value from m to input unit, the unit may be different from 
            //    the last input unit (the input value will be update after m value changed
            //    in DoSelectionChanged()); then call SetValue(ValueProperty, newValue), because
            //    the value in m is same as the last time, the next time DP change callback
            //    will not fire, and the converter will not convert to right unit even the unit
            //    itself has changed; use SetCurrentValue to solve this issue.
            SetCurrentValue(ValueProperty, valueInUnit);
        }

        /// <summary>
        /// Called when Value has been changed.
        /// </summary>
        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }

        /// <summary>
        /// NaN stays NaN for the empty and fallback values, which are non-nullable.
        /// </summary>
        private static double ConvertValueToValueInUnit(double sourceValue, LinearUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            return unit == LinearUnit.Undefined ? sourceValue : sourceValue.ToDistanceInUnit(unit);
        }

        /// <summary>
        /// NaN becomes null for the value and bounds, which the nullable in-unit properties use to
        /// mean "none".
        /// </summary>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, LinearUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return unit == LinearUnit.Undefined ? sourceValue : sourceValue.ToDistanceInUnit(unit);
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as DistanceTextBox;
            if (textBox == null)
            {
                return;
            }

            // The suffix follows the new unit straight away.
            textBox.UnitLabel = Abbreviation.Get((LinearUnit)e.NewValue);

            // Because the unit has been changed here and it is not sure which DependencyProperty will be notified first,
            // let all values be synchronized again by calling corresponding methods 
            textBox.SetMinValueInUnit();
            // All in-unit values are recomputed here, because the order in which other property
            // callbacks fire is not fixed.
            textBox.SetMaxValueInUnit();
            textBox.SetValueInUnit();
            textBox.SetFallbackValueInUnit();
            textBox.SetEmptyValueInUnit();

            // force update the error message in new unit
            textBox.UpdateErrorMessage();
        }

        /// <summary>
        /// Updates the EmptyValueInUnit.
        /// </summary>
        private void SetEmptyValueInUnit()
        {
            EmptyValueInUnit = ConvertValueToValueInUnit(EmptyValue, Unit);
        }

        /// <summary>
        /// Updates the FallbackValueInUnit.
        /// </summary>
        private void SetFallbackValueInUnit()
        {
            FallbackValueInUnit = ConvertValueToValueInUnit(FallbackValue, Unit);
        }

        /// <summary>
        /// Updates the max value in Unit.
        /// </summary>
        private void SetMaxValueInUnit()
        {
            MaxValueInUnit = ConvertValueToValueInUnitNullable(MaxValue, Unit);
        }

        /// <summary>
        /// Updates the min value in Unit.
        /// </summary>
        private void SetMinValueInUnit()
        {
            MinValueInUnit = ConvertValueToValueInUnitNullable(MinValue, Unit);
        }

        /// <summary>
        /// Updates the value in Unit.
        /// </summary>
        private void SetValueInUnit()
        {
            ValueInUnit = ConvertValueToValueInUnitNullable(Value, Unit);
        }
        #endregion
    }
}
