/*
 * Shows and edits angles in arc seconds: both types convert the stored angle to decimal degrees
 * with ToRawAngleInUnit and multiply by 3600, so 0.5 degrees appears as 1800. ArcSecondLabel only
 * renders text, and rebuilds it whenever Value or Precision changes. ArcSecondTextBox keeps
 * in-unit copies of Value, the limits and the empty and fallback values, each refreshed by its
 * change hook. When ValueInUnit changes, it is divided by 3600, converted back from decimal
 * degrees and written to Value.
 */
using System.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Label control for displaying arc seconds.</summary>
    /// <example>
    /// Label to display angle in double in arc seconds:
    /// <code>
    ///     &lt;local:ArcSecondLabel ShowAbbreviation="True" Value="0.074074074"  /&gt;
    /// </code>
    /// </example>
    public class ArcSecondLabel : UnitAwareBaseLabel
    {
        static ArcSecondLabel()
        {
            // Points the default style key at this type, so a theme style keyed on ArcSecondLabel
            // is used rather than the base label's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ArcSecondLabel),
                new FrameworkPropertyMetadata(typeof(ArcSecondLabel)));
        }

        /// <inheritdoc />
        protected override void PrecisionPropertyChanged()
        {
            SetValueInUnit();
        }

        /// <inheritdoc />
        protected override void SetValueInUnit()
        {
            var value = Value;
            // A null or NaN Value shows Settings.Instance.NaNText instead of a number and skips
            // the conversion.
            if (!value.HasValue || double.IsNaN(value.Value))
            {
                TryUpdateText(Settings.Instance.NaNText);
                return;
            }

            // The raw conversion is used, so the angle is not normalized first; 1.5 decimal
            // degrees gives 5400 arc seconds.
            double localValue = value.Value.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d;

            // The text uses a fixed 5 for FastConvert.ToString rather than Precision; with
            // ShowAbbreviation the double-quote arc-second sign is appended.
            TryUpdateText(ShowAbbreviation
                ? FastConvert.ToString(localValue, 5) + "\"" 
                : FastConvert.ToString(localValue, 5));
        }

        /// <inheritdoc />
        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }
    }


    public class ArcSecondTextBox : UnitAwareBaseControl
    {
        static ArcSecondTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ArcSecondTextBox),
                new FrameworkPropertyMetadata(typeof(ArcSecondTextBox)));
        }

        public ArcSecondTextBox()
        {
            // The unit never changes, so the label is set once to the arc-second sign.
            UnitLabel = "\"";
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
            return FastConvert.ToString(value.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d, 5) + "\"";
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
            // previousValue holds the new ValueInUnit, or NaN when it was cleared to null.
            var previousValue = double.NaN;

            if (ValueInUnit.HasValue)
            {
                previousValue = ValueInUnit.Value;
            }

            // Returns early when Value already converts to this number, as compared by
            // CompareDoubleValue with 5, so only a real change is written back.
            if (CompareDoubleValue(Value.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d,
                    previousValue, 5) == 0)
            {
                return;
            }

            // Reverses the display conversion: 1800 / 3600 gives 0.5 decimal degrees, which
            // ToRawAngle turns back into the stored angle.
            var convertedValue = (previousValue / 3600d).ToRawAngle(AngularUnit.DecimalDegrees);
            // An out-of-range entry sets HasInvalidRangeError and leaves Value as it was.
            HasInvalidRangeError = !IsValueInRange(convertedValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);
            if (HasInvalidRangeError)
            {
                return;
            }

            // SetCurrentValue changes the value without replacing a binding set on ValueProperty.
            SetCurrentValue(ValueProperty, convertedValue);
        }

        /// <inheritdoc />
        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }
        private void SetEmptyValueInUnit()
        {
            if (double.IsNaN(EmptyValue))
            {
                EmptyValueInUnit = double.NaN;
                return;
            }

            EmptyValueInUnit = EmptyValue.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d;
        }


        private void SetFallbackValueInUnit()
        {
            if (double.IsNaN(FallbackValue))
            {
                FallbackValueInUnit = double.NaN;
                return;
            }

            FallbackValueInUnit = FallbackValue.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d;
        }

        private void SetMaxValueInUnit()
        {
            // NaN limits map to null, unlike the empty and fallback values, which stay NaN.
            if (double.IsNaN(MaxValue))
            {
                MaxValueInUnit = null;
                return;
            }

            MaxValueInUnit = MaxValue.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d;
        }

        private void SetMinValueInUnit()
        {
            if (double.IsNaN(MinValue))
            {
                MinValueInUnit = null;
                return;
            }

            MinValueInUnit = MinValue.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d;
        }

        private void SetValueInUnit()
        {
            if (double.IsNaN(Value))
            {
                ValueInUnit = null;
                return;
            }

            ValueInUnit = Value.ToRawAngleInUnit(AngularUnit.DecimalDegrees) * 3600d;
        }
    }
}
