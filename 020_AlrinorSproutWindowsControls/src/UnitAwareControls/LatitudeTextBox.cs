/*
 * Edits a latitude held as a raw angle in radians and bounded to plus or minus pi/2, converting it
 * to and from the control's AngularUnit through the Math.Units extension methods. Text input is
 * parsed by trying degree-minute-second, degree-minute and plain degree forms in turn. Output
 * strings and the single-box input mask can carry a translated North or South word. ShowHemisphere
 * drives both that word and the DMS boxes' absolute-value display, and changing it asks the base
 * class to refresh those boxes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    [ExcludeFromCodeCoverage]
    public class LatitudeTextBox : AngleTextBoxBase
    {
        /// <summary>
        /// Defaults to true; its callback refreshes the DMS boxes so a toggle shows at once.
        /// </summary>
        public static readonly DependencyProperty ShowHemisphereProperty = DependencyProperty.Register("ShowHemisphere", typeof(bool), typeof(LatitudeTextBox), new PropertyMetadata(true, OnShowHemisphereChanged));

        private static readonly string North;
        private static readonly string South;

        /// <summary>
        /// The hemisphere words are looked up once, when the type is first used, so every instance
        /// shares the same translated text.
        /// </summary>
        static LatitudeTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LatitudeTextBox), new FrameworkPropertyMetadata(typeof(LatitudeTextBox)));
            South = EnumTranslationProvider.GetTranslation(Hemisphere.South);
            North = EnumTranslationProvider.GetTranslation(Hemisphere.North);
        }

        public bool ShowHemisphere { get => (bool)GetValue(ShowHemisphereProperty); set => SetValue(ShowHemisphereProperty, value); }

        // 90 degrees south
        protected internal override double MaxValueLowerLimit => -1.5707963267948966;

        // 90 degrees north
        protected internal override double MaxValueUpperLimit => 1.5707963267948966;

        // 90 degrees south
        protected internal override double MinValueLowerLimit => -1.5707963267948966;

        // 90 degrees north
        protected internal override double MinValueUpperLimit => 1.5707963267948966;

        /// <summary>
        /// Showing the hemisphere switches on the base class's absolute-value display for the DMS
        /// boxes; turning ShowHemisphere off switches it off.
        /// </summary>
        protected override bool ShowAbsoluteInDmsTextBox => ShowHemisphere;

        protected override double ConvertBackValueFromUnit(double valueInUnit, AngularUnit currentUnit)
        {
            // Converts with the control's own Unit property, not the passed unit.
            return valueInUnit.ToRawAngle(Unit);
        }

        protected override double ConvertValueToUnit(double value, AngularUnit currentUnit)
        {
            // An Undefined unit has no conversion, so NaN is returned.
            if (currentUnit != AngularUnit.Undefined)
            {
                return value.ToLatitudeInUnit(currentUnit);
            }

            return double.NaN;
        }

        protected override string GetSingleTextBoxMask()
        {
            if (ShowHemisphere)
            {
                // The hemisphere word is chosen from the sign of Value at the moment the mask is
                // built, with zero counted as North; e.g. Precision 2 gives a mask starting "#00D
                // d " followed by that word.
                return "#" + new string('0', Precision) + "D d " + ((Value >= 0) ? North : South);
            }
            else
            {
                return "#" + new string('0', Precision) + "D d";
            }
        }

        protected override string GetValueInUnitLabel(double value)
        {
            return value.ToLatitudeString(Unit, Precision, true, ShowHemisphere);
        }

        protected override bool TryParseTextBoxInput(string input, out double value)
        {
            // Forms are tried from most to least detailed, and the first one Latitude.TryParse
            // accepts supplies the value.
            DMSKind[] types = { DMSKind.DegreesMinutesSeconds, DMSKind.DegreesMinutes, DMSKind.Degrees };
            value = new double();
            foreach (DMSKind kind in types)
            {
                try
                {
                    // An exception from one form is swallowed so the next form is still tried; if
                    // no form succeeds the method returns false.
                    if (Latitude.TryParse(input, kind, out value))
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        protected override string ToString(double value)
        {
            // Uses the same formatting call as the unit label, so both agree on precision and
            // hemisphere.
            return value.ToLatitudeString(Unit, Precision, true, ShowHemisphere);
        }

        private static void OnShowHemisphereChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var longitudeTextBox = (LatitudeTextBox)d;
            longitudeTextBox.OnShowHemisphereChanged(e);
        }

        /// <summary>
        /// Only the DMS boxes are refreshed here.
        /// </summary>
        private void OnShowHemisphereChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateDmsTextBoxValue();
        }
    }
}
