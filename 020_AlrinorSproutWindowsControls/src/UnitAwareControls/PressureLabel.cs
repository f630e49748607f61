/*
 * Shows a nullable pressure as read-only text in a chosen pressure unit. Value, Precision and Unit
 * changes all lead to SetValueInUnit. It formats the value with ToPressureString, honouring
 * ShowAbbreviation, and sends the text through TryUpdateText. A missing or NaN value shows the
 * shared NaN text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math.Units;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class PressureLabel : UnitAwareBaseLabel
    {
        #region Fields

        public static readonly DependencyProperty UnitProperty;

        #endregion

        #region Constructors and Destructors

        static PressureLabel()
        {
            // Unit defaults to hectopascal. Its callback re-renders so a unit switch alone updates
            // the text.
            UnitProperty = DependencyProperty.Register(
                "Unit",
                typeof(PressureUnit),
                typeof(PressureLabel),
                new PropertyMetadata(PressureUnit.HectoPascal, OnUnitPropertyChangedCallback));
            // Makes the theme style lookup key on PressureLabel instead of the base label type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PressureLabel), new FrameworkPropertyMetadata(typeof(PressureLabel)));
        }

        #endregion

        #region Public Properties

        public PressureUnit Unit
        {
            get
            {
                return (PressureUnit)GetValue(UnitProperty);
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
            // Null is checked before NaN so Value.Value is never read from an empty value.
            if (Value != null && !double.IsNaN(Value.Value))
            {
                TryUpdateText(Value.Value.ToPressureString(Unit, Precision, ShowAbbreviation));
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
            // The as-cast ignores any object that is not a PressureLabel.
            var label = d as PressureLabel;
            if (label != null)
            {
                label.SetValueInUnit();
            }
        }
        #endregion
    }
}
