using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.Behaviors;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Text box that displays and allows editing angle values with a unit.</summary>
    /// <example>
    /// Bind double value (in radian) and allow users to edit as DMS string.
    /// <code>
    ///     &lt;local:AngleTextBox ShowUnitLabel="True" Unit="DMS" Value="{Binding ValueInRad}"  /&gt;
    /// </code>
    /// </example>
    public class AngleTextBox : AngleTextBoxBase
    {
        /// <summary>Identifies the <see cref="IsNormalized"/> dependency property.</summary>
        public static readonly DependencyProperty IsNormalizedProperty = DependencyProperty.Register(
            nameof(IsNormalized), typeof(bool), typeof(AngleTextBox), new PropertyMetadata(true));

        /// <summary>
        /// Parse formats, tried in this order. The first format that succeeds decides how ambiguous
        /// input is read.
        /// </summary>
        private readonly DMSKind[] supportedDmsTypes;

        static AngleTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AngleTextBox),
                new FrameworkPropertyMetadata(typeof(AngleTextBox)));
        }

        public AngleTextBox()
        {
            // default dms types
            supportedDmsTypes = new[] { DMSKind.DegreesMinutesSeconds, DMSKind.DegreesMinutes, DMSKind.DecimalDegreesMinutesSeconds, DMSKind.Degrees };
        }

        /// <summary>Indicates whether value is normalized.</summary>
        /// <inheritdoc cref="Angle.Normalized"/>
        public bool IsNormalized
        {
            get
            {
                return (bool) GetValue(IsNormalizedProperty);
            }

            set
            {
                SetValue(IsNormalizedProperty, value);
            }
        }

        /// <inheritdoc />
        /// <inheritdoc cref="IsNormalized"/>
        protected override double ConvertBackValueFromUnit(double valueInUnit, AngularUnit currentUnit)
        {
            // When not normalized, the raw conversion keeps angles beyond the normalized range
            // instead of wrapping them.
            if (!IsNormalized)
            {
                // The result uses the Unit property, not currentUnit.
                return valueInUnit.ToRawAngle(Unit);
            }

            return valueInUnit.ToAngle(Unit);
        }

        /// <inheritdoc />
        protected override double ConvertValueToUnit(double value, AngularUnit currentUnit)
        {
            // With AngularUnit.Undefined there is no unit to convert into, so the result is NaN.
            if (currentUnit == AngularUnit.Undefined)
            {
                return double.NaN;
            }

            if (!IsNormalized)
            {
                return value.ToRawAngleInUnit(currentUnit);
            }

            return value.ToAngleInUnit(currentUnit);
        }

        /// <inheritdoc />
        protected override string GetValueInUnitLabel(double value)
        {
            // The label always uses the raw formatter, whatever IsNormalized is set to.
            return value.ToRawAngleString(Unit, Precision);
        }

        /// <inheritdoc />
        protected override string ToString(double value)
        {
            if (!IsNormalized)
            {
                return value.ToRawAngleString(Unit, Precision);
            }

            return value.ToAngleString(Unit, Precision);
        }

        /// <inheritdoc />
        protected override bool TryParseTextBoxInput(string input, out double value)
        {
            value = 0.0;
            // Returns false only if every supported format fails. In that case value holds
            // whatever the last TryParse wrote.
            foreach (var ds in supportedDmsTypes)
            {
                if (RawAngle.TryParse(input, ds, out value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc />
        protected override void UpdatePrecision(int precision)
        {
            base.UpdatePrecision(precision);
            // The displayed value is recomputed so that the text shows the new number of digits.
            SetValueInUnit();
        }
    }
}
