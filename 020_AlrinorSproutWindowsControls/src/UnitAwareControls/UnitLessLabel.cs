/*
 * Shows a nullable plain number as read-only text with no unit. Value and Precision changes both
 * call SetValueInUnit. It formats with FastConvert at the current precision, or shows the shared
 * NaN text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Windows;

    using Math;

    using Settings = Alrinor.Sprout.Windows.Controls.Settings;

    public class UnitLessLabel : UnitAwareBaseLabel
    {
        #region Constructors and Destructors

        static UnitLessLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UnitLessLabel), new FrameworkPropertyMetadata(typeof(UnitLessLabel)));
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
            // There is no Unit property here, so only value and precision changes alter the text;
            // null and NaN both give the NaN text.
            if (Value.HasValue && !double.IsNaN(Value.Value))
            {
                text = Math.FastConvert.ToString(Value.Value, Precision);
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

        #endregion
    }
}
