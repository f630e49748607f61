/*
 * Shows a nullable mass Value as text in the selected MassUnit. Changes to Value, Precision and
 * Unit each call SetValueInUnit, which rebuilds the text and passes it to TryUpdateText. A null or
 * NaN value shows the shared NaN text. Any other value is formatted by ToMassString, which also
 * applies the ShowAbbreviation flag.
 */
using System.Windows;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    public class MassLabel : UnitAwareBaseLabel
    {
        // -------------------------------------------------------------------
        // Public Fields
        
        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register(
                "Unit",
                typeof(MassUnit),
                typeof(MassLabel),
                new PropertyMetadata((MassUnit)4, OnUnitPropertyChangedCallback));
        
        // -------------------------------------------------------------------
        // Constructors

        static MassLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MassLabel),
                 new FrameworkPropertyMetadata(typeof(MassLabel)));
        }
        
        // -------------------------------------------------------------------
        // Public Properties

        public MassUnit Unit
        {
            get => (MassUnit)GetValue(UnitProperty);
            set => SetValue(UnitProperty, value);
        }
        
        // -------------------------------------------------------------------
        // Protected Methods

        protected override void PrecisionPropertyChanged()
        {
            // Precision only affects how the text is formatted, so a change just re-renders it.
            SetValueInUnit();
        }

        protected override void SetValueInUnit()
        {
            var value = Value;
            // Null and NaN are both shown as the shared NaN text instead of a formatted number.
            if (value == null || double.IsNaN(value.Value))
            {
                TryUpdateText(Settings.Instance.NaNText);
                return;
            }
            
            // The abbreviation is left to ToMassString through the flag, rather than appended
            // here.
            TryUpdateText(value.Value.ToMassString(Unit, Precision, ShowAbbreviation));
        }

        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }

        // -------------------------------------------------------------------
        // Private Methods

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The "as" cast with "?." skips an object that is not a MassLabel instead of throwing.
            var massLabel = d as MassLabel;
            massLabel?.SetValueInUnit();
        }
    }
}
