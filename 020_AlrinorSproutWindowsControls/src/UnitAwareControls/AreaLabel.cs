/*
 * Renders an area Value as text in the chosen AreaUnit through ToAreaString, using Precision and
 * ShowAbbreviation. Changes to Value, Precision or Unit all lead to SetValueInUnit, which rebuilds
 * the whole text each time.
 */
using System.Windows;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>Label control for displaying areas.</summary>
    /// <example>
    /// Label to display double value for surface area:
    /// <code>
    ///     &lt;local:AreaLabel ShowAbbreviation="True" Unit="SquareMilliMeter" Value="12135.0"  /&gt;
    /// </code>
    /// </example>
    public class AreaLabel : UnitAwareBaseLabel
    {
        /// <summary>
        /// The default is SquareMeter; the callback re-renders on a change, but it does not run for
        /// the default value itself.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(
            nameof(Unit), typeof(AreaUnit), typeof(AreaLabel), new PropertyMetadata(AreaUnit.SquareMeter,
                OnUnitPropertyChangedCallback));

        static AreaLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AreaLabel),
                new FrameworkPropertyMetadata(typeof(AreaLabel)));
        }

        /// <summary>area unit to use.</summary>
        public AreaUnit Unit
        {
            get
            {
                return (AreaUnit) GetValue(UnitProperty);
            }
            set
            {
                SetValue(UnitProperty, value);
            }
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
            // A null or NaN Value shows Settings.Instance.NaNText and skips the unit conversion.
            if (!value.HasValue || double.IsNaN(value.Value))
            {
                TryUpdateText(Settings.Instance.NaNText);
                return;
            }

            TryUpdateText(value.Value.ToAreaString(Unit, Precision, ShowAbbreviation));
        }

        /// <inheritdoc />
        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }

        /// <summary>
        /// Unit changes re-render directly; a d that is not an AreaLabel is ignored by the
        /// null-conditional call.
        /// </summary>
        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var distanceLabel = d as AreaLabel;
            distanceLabel?.SetValueInUnit();
        }
    }
}
