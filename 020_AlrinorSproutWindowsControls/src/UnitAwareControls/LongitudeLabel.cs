/*
 * Shows a nullable longitude as read-only text, formatted by ToLongitudeString with the inherited
 * Unit and ShowAbbreviation. Value and Precision changes both re-render through SetValueInUnit,
 * and a missing or NaN value shows the shared NaN text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math.Units;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class LongitudeLabel : AngleLabelBase
    {
        #region Constructors and Destructors

        static LongitudeLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LongitudeLabel), new FrameworkPropertyMetadata(typeof(LongitudeLabel)));
        }

        #endregion

        #region Methods

        protected override void PrecisionPropertyChanged()
        {
            SetValueInUnit();
        }

        protected override void SetValueInUnit()
        {
            // Both a null Value and NaN end up showing the NaN text.
            if (Value != null && !double.IsNaN(Value.Value))
            {
                TryUpdateText(Value.Value.ToLongitudeString(Unit, Precision, ShowAbbreviation));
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

        #endregion
    }
}
