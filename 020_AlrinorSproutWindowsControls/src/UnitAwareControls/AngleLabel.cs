using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Label control for displaying angles.</summary>
    /// <example>
    /// Label to display angle in double:
    /// <code>
    ///     &lt;local:AngleLabel ShowAbbreviation="True" Unit="DMS" Value="1.2"  /&gt;
    /// </code>
    /// </example>
    public class AngleLabel : AngleLabelBase
    {
        /// <summary>Identifies the <see cref="IsNormalized"/> dependency property.</summary>
        public static readonly DependencyProperty IsNormalizedProperty = DependencyProperty.Register(
            nameof(IsNormalized), typeof(bool), typeof(AngleLabel), new PropertyMetadata(true));

        static AngleLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AngleLabel),
                new FrameworkPropertyMetadata(typeof(AngleLabel)));
        }

        /// <summary>
        /// Indicates whether the displayed angle is normalized.
        /// </summary>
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
        protected override void PrecisionPropertyChanged()
        {
            // The label has no cached text, so a precision change has to rebuild the string.
            SetValueInUnit();
        }

        /// <inheritdoc />
        protected override void SetValueInUnit()
        {
            var value = Value;
            // A null or NaN value shows the shared NaN text.
            if (!value.HasValue || double.IsNaN(value.Value))
            {
                TryUpdateText(Settings.Instance.NaNText);
                return;
            }

            // Normalized output uses the normalizing formatter. Otherwise the raw angle is printed
            // as given, without wrapping it into the normalized range.
            TryUpdateText(IsNormalized
                ? value.Value.ToAngleString(Unit, Precision, ShowAbbreviation)
                : value.Value.ToRawAngleString(Unit, Precision, ShowAbbreviation));
        }

        /// <inheritdoc />
        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }
    }
}
