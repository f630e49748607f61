/*
 * Edits a plain number with no unit conversion: ValueInUnit simply mirrors Value, with NaN mapped
 * to null. An optional rounding precision, unset until UpdatePrecision is called, rounds the
 * empty, fallback, minimum and maximum mirrors. The same precision decides whether an edit of
 * ValueInUnit differs from Value. An edit that passes the range check and differs is written back
 * to Value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    [ExcludeFromCodeCoverage]
    public class UnitLessTextBox : UnitAwareBaseControl
    {
        /// <summary>
        /// Prefix and Suffix have no change callbacks in this class.
        /// </summary>
        public static readonly DependencyProperty PrefixProperty = DependencyProperty.Register("Prefix", typeof(string), typeof(UnitLessTextBox), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty SuffixProperty = DependencyProperty.Register("Suffix", typeof(string), typeof(UnitLessTextBox), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Null means no rounding; only UpdatePrecision sets it.
        /// </summary>
        private int? valueInUnitPrecision = null;

        static UnitLessTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UnitLessTextBox), new FrameworkPropertyMetadata(typeof(UnitLessTextBox)));
        }

        public string Prefix { get => (string)GetValue(PrefixProperty); set => SetValue(PrefixProperty, value); }
        public string Suffix { get => (string)GetValue(SuffixProperty); set => SetValue(SuffixProperty, value); }

        protected override void EmptyValuePropertyChanged()
        {
            // Rounded with the precision in force at this moment; a later UpdatePrecision does not
            // redo it.
            EmptyValueInUnit = ConvertValueToValueInUnit(EmptyValue, valueInUnitPrecision);
        }

        protected override void FallbackValuePropertyChanged()
        {
            if (double.IsNaN(FallbackValue))
            {
                FallbackValueInUnit = double.NaN;
            }
            else
            {
                // e.g. FallbackValue 1.23456 with precision 2 becomes 1.23; System.Math.Round
                // rounds exact midpoints to even by default.
                FallbackValueInUnit = valueInUnitPrecision != null ? System.Math.Round(FallbackValue, (int)valueInUnitPrecision) : FallbackValue;
            }
        }

        protected override string GetValueInUnitLabel(double value)
        {
            // Formats with the Precision property, not valueInUnitPrecision.
            return Math.FastConvert.ToString(value, Precision);
        }

        protected override void MaxValuePropertyChanged()
        {
            if (double.IsNaN(MaxValue))
            {
                // A NaN limit becomes null, as Value does.
                MaxValueInUnit = null;
            }
            else
            {
                MaxValueInUnit = valueInUnitPrecision != null ? System.Math.Round(MaxValue, (int)valueInUnitPrecision) : MaxValue;
            }
        }

        protected override void MinValuePropertyChanged()
        {
            if (double.IsNaN(MinValue))
            {
                MinValueInUnit = null;
            }
            else
            {
                MinValueInUnit = valueInUnitPrecision != null ? System.Math.Round(MinValue, (int)valueInUnitPrecision) : MinValue;
            }
        }

        protected override void OnValueInUnitPropertyChanged()
        {
            double originalValue = Value;
            double convertBackValue = double.NaN;
            if (ValueInUnit.HasValue)
            {
                convertBackValue = ValueInUnit.Value;
            }

            // Both sides empty means nothing changed, so the range check is skipped and the error
            // flag keeps its previous state.
            if (double.IsNaN(convertBackValue) && double.IsNaN(originalValue))
            {
                return;
            }

            // The check uses the raw MinValue and MaxValue, not their rounded mirrors.
            HasInvalidRangeError = !IsValueInRange(convertBackValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);

            if (HasInvalidRangeError)
            {
                return;
            }

            if (valueInUnitPrecision != null)
            {
                // Compares against Value rounded to the precision so rounding alone doesn't
                // overwrite it: Value 1.23456, precision 2 and ValueInUnit 1.23 leave Value at
                // 1.23456.
                if (convertBackValue.Equals(System.Math.Round(originalValue, (int)valueInUnitPrecision)))
                {
                    return;
                }
            }
            else
            {
                // Without a precision the edit must match Value exactly; NaN equals NaN under
                // double.Equals.
                if (convertBackValue.Equals(originalValue))
                {
                    return;
                }
            }

            SetCurrentValue(ValueProperty, convertBackValue);
        }

        protected override void OnValuePropertyChanged()
        {
            SetValueInUnit();
        }

        protected override void UpdatePrecision(int precision)
        {
            // Only ValueInUnit is refreshed here, and it mirrors Value unrounded because
            // SetValueInUnit ignores the precision.
            valueInUnitPrecision = precision;
            SetValueInUnit();
        }

        /// <summary>
        /// NaN passes through as NaN, and a null precision leaves the value as it is.
        /// </summary>
        private static double ConvertValueToValueInUnit(double sourceValue, int? valueInUnitPrecision)
        {
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            if (valueInUnitPrecision != null)
            {
                return System.Math.Round(sourceValue, (int)valueInUnitPrecision);
            }

            return sourceValue;
        }

        private void SetValueInUnit()
        {
            if (double.IsNaN(Value))
            {
                ValueInUnit = null;
            }
            else
            {
                ValueInUnit = Value;
            }
        }
    }
}
