using JetBrains.Annotations;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// Distance input
    /// </summary>
    public class RelationalDistanceTextBox : UnitAwareBaseControl
    {
        /// <summary>
        /// Unit property identifier
        /// </summary>
        public static readonly System.Windows.DependencyProperty UnitProperty =
            System.Windows.DependencyProperty.Register(Name<RelationalDistanceTextBox>.Property(c => c.Unit),
                                                       typeof(LinearUnit), typeof(RelationalDistanceTextBox),
                                                       new System.Windows.PropertyMetadata(LinearUnit.Meter, OnUnitPropertyChangedCallback));

        /// <summary>
        /// Initializes an instance of the <see cref="RelationalDistanceTextBox" /> class.
        /// </summary>
        public RelationalDistanceTextBox()
        {
            // The label takes the form base unit / base multiple unit, for example "mm/m".
            UnitLabel = Abbreviation.Get(this.Unit.ToBaseUnit()) + "/" + Abbreviation.Get(this.Unit.ToBaseMultipleUnit());
        }

        /// <summary>
        /// Initializes the <see cref="RelationalDistanceTextBox" /> type.
        /// </summary>
        static RelationalDistanceTextBox()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RelationalDistanceTextBox), new System.Windows.FrameworkPropertyMetadata(typeof(RelationalDistanceTextBox)));
        }

        /// <summary>
        /// Gets or sets the unit for the current value
        /// </summary>
        [UsedImplicitly]
        public LinearUnit Unit
        {
            get { return (LinearUnit)this.GetValue(UnitProperty); }
            set { this.SetValue(UnitProperty, value); }
        }

        /// <see cref="UnitAwareBaseControl.EmptyValuePropertyChanged" />
        protected override void EmptyValuePropertyChanged()
        {
            this.SetEmptyValueInUnit();
        }

        /// <see cref="UnitAwareBaseControl.FallbackValuePropertyChanged" />
        protected override void FallbackValuePropertyChanged()
        {
            this.SetFallbackValueInUnit();
        }

        /// <see cref="UnitAwareBaseControl.GetValueInUnitLabel" />
        protected override string GetValueInUnitLabel(double value)
        {
            return value.ToRelationalDistanceString(Unit, Precision, true);
        }

        /// <see cref="UnitAwareBaseControl.MaxValuePropertyChanged" />
        protected override void MaxValuePropertyChanged()
        {
            this.SetMaxValueInUnit();
        }

        /// <see cref="UnitAwareBaseControl.MinValuePropertyChanged" />
        protected override void MinValuePropertyChanged()
        {
            this.SetMinValueInUnit();
        }

        /// <see cref="UnitAwareBaseControl.OnValueInUnitPropertyChanged" />
        protected override void OnValueInUnitPropertyChanged()
        {
            double valueInUnit = double.NaN;

            if(this.ValueInUnit != null)
            {
                valueInUnit = this.ValueInUnit.Value;
            }

            var precision = this.Precision;
            var baseUnit = this.Unit.ToBaseUnit();
            // The current Value is converted to the display unit so it can be compared with the
            // entered value at the current precision.
            var value = baseUnit == LinearUnit.Undefined ? this.Value : this.Value.ToRelationalDistanceInUnit(this.Unit);
            var newValue = baseUnit == LinearUnit.Undefined || double.IsNaN(valueInUnit)
                               ? valueInUnit 
                               : valueInUnit.ToRelationalDistance(this.Unit);

            this.HasInvalidRangeError = ! this.IsValueInRange(newValue, this.MinValue, this.MaxValue, this.AllowMinValue, this.AllowMaxValue);
            // An out-of-range entry keeps the error and does not reach Value.
            if (this.HasInvalidRangeError) return;
            // When the entry equals the current value at the display precision, Value is not
            // written, so small rounding differences are not written back.
            if (CompareDoubleValue(value, valueInUnit, precision) == 0) return;
            
            // SetCurrentValue changes the value without replacing a binding on Value.
            this.SetCurrentValue(ValueProperty, newValue);
        }

        /// <see cref="UnitAwareBaseControl.OnValuePropertyChanged" />
        protected override void OnValuePropertyChanged()
        {
            this.SetValueInUnit();
        }
        
        /// <summary>
        /// Converts a given system indepedent distance to a unit aware value
        /// </summary>
        /// <param name="sourceValue">System independent value</param>
        /// <param name="unit">Unit for the new value</param>
        /// <returns>The unit aware value</returns>
        private static double ConvertValueToValueInUnit(double sourceValue, LinearUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                // Returns NaN rather than null because the empty and fallback values are plain
                // doubles.
                return double.NaN;
            }
            return unit == LinearUnit.Undefined ? sourceValue : sourceValue.ToRelationalDistanceInUnit(unit);
        }

        /// <summary>
        /// Converts a given system depedent distance to a unit aware value
        /// </summary>
        /// <param name="sourceValue">System dependent value</param>
        /// <param name="unit">Unit for the new value</param>
        /// <returns>The unit aware value</returns>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, LinearUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                // A NaN limit or value becomes null, which means no limit or no value.
                return null;
            }
            return (unit == LinearUnit.Undefined ? sourceValue : sourceValue.ToRelationalDistanceInUnit(unit));
        }

        /// <summary>
        /// Will be called, when the unit property is changed
        /// </summary>
        /// <param name="d">DependencyObject host for this handler</param>
        /// <param name="e">Information about the changed property</param>
        private static void OnUnitPropertyChangedCallback(System.Windows.DependencyObject d,
                                                          System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var obj = d as RelationalDistanceTextBox;

            // DependencyProperties can be queried after deinitialization the WPF components
            // There are not available instances
            if (obj == null) return;

            var tmpUnit = (LinearUnit)(e.NewValue);

            obj.UnitLabel = Abbreviation.Get(tmpUnit.ToBaseUnit()) + "/" + Abbreviation.Get(tmpUnit.ToBaseMultipleUnit());

            // Limits are converted before the value, so the range state matches the new unit
            // before the error message is refreshed.
            obj.SetMinValueInUnit();
            obj.SetMaxValueInUnit();
            obj.SetValueInUnit();
            obj.SetFallbackValueInUnit();
            obj.SetEmptyValueInUnit();
            obj.UpdateErrorMessage();
        }

        /// <summary>
        /// Recalculates and sets the empty value in the chosen unit
        /// </summary>
        private void SetEmptyValueInUnit()
        {
            EmptyValueInUnit = ConvertValueToValueInUnit(EmptyValue, Unit);
        }

        /// <summary>
        /// Recalculates and sets the fallback value in the chosen unit
        /// </summary>
        private void SetFallbackValueInUnit()
        {
            FallbackValueInUnit = ConvertValueToValueInUnit(FallbackValue, Unit);
        }

        /// <summary>
        /// Sets the max value in unit
        /// </summary>
        private void SetMaxValueInUnit()
        {
            MaxValueInUnit = ConvertValueToValueInUnitNullable(MaxValue, Unit);
        }

        /// <summary>
        /// Sets the min value in unit
        /// </summary>
        private void SetMinValueInUnit()
        {
            MinValueInUnit = ConvertValueToValueInUnitNullable(MinValue, Unit);
        }

        /// <summary>
        /// Sets the value in the selected unit
        /// </summary>
        private void SetValueInUnit()
        {
            ValueInUnit = ConvertValueToValueInUnitNullable(Value, Unit);
        }
    }
}
