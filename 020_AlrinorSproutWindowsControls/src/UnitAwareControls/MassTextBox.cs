using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// Specialized text box for input or display of <see cref="double"/> values having an unit.
    /// The value property <see cref="UnitAwareBaseControl.Value"/> is always the <see cref="double"/> value in Kg. 
    /// If the <see cref="double.NaN"/> - value was entered, its possible to replace it directly, with 
    /// the values from the <see cref="UnitAwareBaseControl.FallbackValue"/> or <see cref="UnitAwareBaseControl.EmptyValue"/> value,
    /// when the TextBox lose the keyboard focus. For this replacement the <see cref="UnitAwareBaseControl.ValueReplacementStatus"/>-property
    /// needs to be set, when the <see cref="MassTextBox"/> lose the keyboard focus. Otherwise, <see cref="double.NaN"/>-values are stored only on
    /// the ViewModel-side.
    /// <see cref="UnitAwareBaseControl.MinValue"/> and <see cref="UnitAwareBaseControl.MaxValue"/> always are in Kg.
    /// </summary>
    public class MassTextBox : UnitAwareBaseControl
    {
        // -------------------------------------------------------------------
        // Public Fields

        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register(
                "Unit",
                typeof(MassUnit),
                typeof(MassTextBox),
                new PropertyMetadata((MassUnit)4, OnUnitPropertyChangedCallback));

        // -------------------------------------------------------------------
        // Constructors

        static MassTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MassTextBox),
                new FrameworkPropertyMetadata(typeof(MassTextBox)));
        }

        /// <summary>
        /// UnitLabel is set here from the default Unit because the unit callback only runs when
        /// Unit actually changes from its default.
        /// </summary>
        public MassTextBox()
        {
            UnitLabel = Abbreviation.Get(Unit);
        }

        // -------------------------------------------------------------------
        // Public Properties

        public MassUnit Unit
        {
            get => (MassUnit)GetValue(UnitProperty);
            set => SetValue(UnitProperty, value);
        }

        // -------------------------------------------------------------------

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
            return value.ToMassString(Unit, Precision);
        }

        protected override void MaxValuePropertyChanged()
        {
            SetMaxValueInUnit();
        }

        protected override void MinValuePropertyChanged()
        {
            SetMinValueInUnit();
        }

        /// <summary>
        /// Pushes edited text back into Value (kilograms), but only when the entry is in range and
        /// differs from the current Value at the shown precision.
        /// </summary>
        protected override void OnValueInUnitPropertyChanged()
        {
            // A null ValueInUnit is treated as NaN so an empty entry still goes through the range
            // check.
            var valueInUnitInUnit = double.NaN;
            if (ValueInUnit != null)
            {
                valueInUnitInUnit = ValueInUnit.Value;
            }

            var precision = Precision;
            var sourceUnit = Unit;

            // Current Value expressed in the display unit, used only for the change comparison
            // below.
            var tempValue = sourceUnit == MassUnit.Kilogram ? Value : Value.ToMassInUnit(sourceUnit);
            // Entered value converted back to kilograms; NaN is passed through unconverted so it
            // stays NaN.
            var tempValueInUnit = sourceUnit == MassUnit.Kilogram || double.IsNaN(valueInUnitInUnit) ? valueInUnitInUnit : valueInUnitInUnit.ToMass(sourceUnit);
            // The range is checked in kilograms because MinValue and MaxValue are stored in
            // kilograms.
            HasInvalidRangeError = !IsValueInRange(tempValueInUnit, MinValue, MaxValue, AllowMinValue, AllowMaxValue);

            // An out-of-range entry leaves Value untouched, so the last valid kilogram value is
            // kept while the error shows.
            if (HasInvalidRangeError)
            {
                // do not update Value
                return;
            }

            // Compare with Kg as target unit because the Value setter uses Kg as target unit also.
            if (CompareDoubleValue(tempValue, valueInUnitInUnit, precision) == 0)
            {
                // Only update Value when it has changed.
                return;
            }

            // SetCurrentValue keeps any binding on Value instead of replacing it with a local
            // value.
            this.SetCurrentValue(ValueProperty, tempValueInUnit);
        }

        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }

        // -------------------------------------------------------------------

        private static double ConvertValueToValueInUnit(double sourceValue, MassUnit unit)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            return unit == MassUnit.Kilogram ? sourceValue : sourceValue.ToMassInUnit(unit);
        }

        /// <summary>
        /// NaN maps to null here, meaning "no value" for Value, MinValue and MaxValue, while
        /// fallback and empty values keep NaN.
        /// </summary>
        private static double? ConvertValueToValueInUnitNullable(double sourceValue, MassUnit sourceUnit)
        {
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return sourceUnit == MassUnit.Kilogram ? sourceValue : sourceValue.ToMassInUnit(sourceUnit);
        }

        /// <summary>
        /// On a unit change every derived in-unit value is recomputed before the error message, so
        /// the message uses the new unit's limits.
        /// </summary>
        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var massTextBox = d as MassTextBox;
            if (massTextBox == null)
            {
                return;
            }

            massTextBox.UnitLabel = Abbreviation.Get((MassUnit)e.NewValue);
            massTextBox.SetMinValueInUnit();
            massTextBox.SetMaxValueInUnit();
            massTextBox.SetValueInUnit();
            massTextBox.SetFallbackValueInUnit();
            massTextBox.SetEmptyValueInUnit();
            massTextBox.UpdateErrorMessage();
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
