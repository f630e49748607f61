/*
 * Shows a nullable distance as read-only text in a chosen linear unit. Value, Precision and Unit
 * changes all lead to SetValueInUnit. It formats the value with ToDistanceString and passes the
 * result to TryUpdateText. A missing or NaN value shows the shared NaN text instead.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math.Units;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class DistanceLabel : UnitAwareBaseLabel
    {
        #region Fields

        public static readonly DependencyProperty UnitProperty;

        #endregion

        #region Constructors and Destructors

        static DistanceLabel()
        {
            // Unit defaults to meters. Its change callback re-renders the text, so the display
            // follows a unit switch even when the value stays the same.
            UnitProperty = DependencyProperty.Register(
                "Unit",
                typeof(LinearUnit),
                typeof(DistanceLabel),
                new PropertyMetadata(LinearUnit.Meter, OnUnitPropertyChangedCallback));
            // Makes the default style lookup use this type, so a theme style keyed to
            // DistanceLabel applies instead of the base label's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistanceLabel), new FrameworkPropertyMetadata(typeof(DistanceLabel)));
        }

        #endregion

        #region Public Properties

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

        protected override void PrecisionPropertyChanged()
        {
            SetValueInUnit();
        }

        protected override void SetValueInUnit()
        {
            string text;
            // A null Value and a NaN Value both go to the else branch; only a real number is
            // formatted.
            if (Value.HasValue && !double.IsNaN(Value.Value))
            {
                text = Value.Value.ToDistanceString(Unit, Precision, ShowAbbreviation);
            }
            else
            {
                text = Settings.Instance.NaNText;
            }

            TryUpdateText(text);
        }

        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The dependency property system calls this static callback; the as-cast skips any
            // object that is not a DistanceLabel.
            var label = d as DistanceLabel;
            if (label != null)
            {
                label.SetValueInUnit();
            }
        }
        #endregion
    }
}
