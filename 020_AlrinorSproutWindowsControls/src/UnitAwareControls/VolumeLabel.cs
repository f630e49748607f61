/*
 * Shows a nullable volume as read-only text in a chosen volume unit. Value, Precision and Unit
 * changes all call SetValueInUnit. It formats with ToVolumeString and ShowAbbreviation, then
 * passes the text to TryUpdateText. A missing or NaN value shows the shared NaN text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math.Units;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class VolumeLabel : UnitAwareBaseLabel
    {
        #region Fields

        public static readonly DependencyProperty UnitProperty;

        #endregion

        #region Constructors and Destructors

        static VolumeLabel()
        {
            // Unit defaults to cubic meters. Its callback re-renders so a unit switch updates the
            // text without a value change.
            UnitProperty = DependencyProperty.Register(
                "Unit",
                typeof(VolumeUnit),
                typeof(VolumeLabel),
                new PropertyMetadata(VolumeUnit.CubicMeter, OnUnitPropertyChangedCallback));
            // Makes the theme style lookup key on VolumeLabel instead of the base label type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VolumeLabel), new FrameworkPropertyMetadata(typeof(VolumeLabel)));
        }

        #endregion

        #region Public Properties

        public VolumeUnit Unit
        {
            get
            {
                return (VolumeUnit)GetValue(UnitProperty);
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
            // Null is tested before NaN, so Value.Value is only read when a value exists.
            if (Value != null && !double.IsNaN(Value.Value))
            {
                TryUpdateText(Value.Value.ToVolumeString(Unit, Precision, ShowAbbreviation));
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
            // The as-cast ignores any object that is not a VolumeLabel.
            var label = d as VolumeLabel;
            if (label != null)
            {
                label.SetValueInUnit();
            }
        }
        #endregion
    }
}
