/*
 * Shows a nullable temperature as read-only text in a chosen temperature unit. Changing Value,
 * Precision or Unit calls SetValueInUnit. It formats with ToTemperatureString and ShowAbbreviation
 * and hands the text to TryUpdateText. A null or NaN value shows the shared NaN text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math.Units;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class TemperatureLabel : UnitAwareBaseLabel
    {
        #region Fields

        public static readonly DependencyProperty UnitProperty;

        #endregion

        #region Constructors and Destructors

        static TemperatureLabel()
        {
            // Unit defaults to Celsius. The change callback re-renders, so switching units alone
            // refreshes the displayed text.
            UnitProperty = DependencyProperty.Register(
                "Unit",
                typeof(TemperatureUnit),
                typeof(TemperatureLabel),
                new PropertyMetadata(TemperatureUnit.Celsius, OnUnitPropertyChangedCallback));
            // Makes the default style lookup use TemperatureLabel, so its own theme style applies
            // rather than the base label's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TemperatureLabel), new FrameworkPropertyMetadata(typeof(TemperatureLabel)));
        }

        #endregion

        #region Public Properties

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

        #endregion

        #region Methods

        protected override void PrecisionPropertyChanged()
        {
            SetValueInUnit();
        }

        protected override void SetValueInUnit()
        {
            // Null and NaN both fall through to the NaN text; only real numbers are formatted.
            if (Value != null && !double.IsNaN(Value.Value))
            {
                TryUpdateText(Value.Value.ToTemperatureString(Unit, Precision, ShowAbbreviation));
            }
            else
            {
                TryUpdateText(Settings.Instance.NaNText);
            }
        }

        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This static callback is shared by the property system; the as-cast skips anything
            // that is not a TemperatureLabel.
            var label = d as TemperatureLabel;
            if (label != null)
            {
                label.SetValueInUnit();
            }
        }
        #endregion
    }
}
