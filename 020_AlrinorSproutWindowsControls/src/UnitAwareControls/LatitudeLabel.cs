/*
 * Shows a nullable latitude as read-only text, formatted by ToLatitudeString with the inherited
 * Unit and ShowAbbreviation. Precision and Value changes both re-render through SetValueInUnit,
 * and a null or NaN value shows the shared NaN text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math.Units;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class LatitudeLabel : AngleLabelBase
    {
        #region Constructors and Destructors

        static LatitudeLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LatitudeLabel), new FrameworkPropertyMetadata(typeof(LatitudeLabel)));
        }

        #endregion

        #region Methods

        protected override void PrecisionPropertyChanged()
        {
            SetValueInUnit();
        }

        protected override void SetValueInUnit()
        {
            // Null is tested first, so Value.Value is only read when a value exists.
            if (Value != null && !double.IsNaN(Value.Value))
            {
                TryUpdateText(Value.Value.ToLatitudeString(Unit, Precision, ShowAbbreviation));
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
