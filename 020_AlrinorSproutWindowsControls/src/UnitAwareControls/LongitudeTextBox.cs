/*
 * Edits a longitude, adding an optional East/West hemisphere suffix and a range check that lets
 * the allowed span wrap past ±π. Typed text is parsed by trying three degree formats in turn.
 * Displayed text and labels share one longitude format. MinValue and MaxValue default to NaN,
 * meaning no bound, and their coercion rejects bounds beyond ±π at the control's precision.
 * Toggling ShowHemisphere rebuilds the degree-minute-second box text.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System;
    using System.Windows;

    using Math;
    using Math.Units;

    using Utility;

    public class LongitudeTextBox : AngleTextBoxBase
    {
        #region Fields

        public static readonly DependencyProperty ShowHemisphereProperty;

        private static readonly string East;

        private static readonly string West;

        #endregion

        #region Constructors and Destructors

        static LongitudeTextBox()
        {
            // Defaults to true. Each change rebuilds the DMS box text so the hemisphere suffix
            // appears or disappears.
            ShowHemisphereProperty = DependencyProperty.Register(
                "ShowHemisphere",
                typeof(bool),
                typeof(LongitudeTextBox),
                new PropertyMetadata(true, OnShowHemisphereChanged));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(LongitudeTextBox), new FrameworkPropertyMetadata(typeof(LongitudeTextBox)));
            // NaN defaults mean no bound. Two NaN bounds count as unlimited in IsValueInRange, and
            // a NaN bound passes the coerce checks because every comparison with NaN is false.
            MinValueProperty.OverrideMetadata(
                typeof(LongitudeTextBox),
                new PropertyMetadata(double.NaN, OnMinValuePropertyChangedCallback, OnMinValuePropertyCoerceValueCallback));
            MaxValueProperty.OverrideMetadata(
                typeof(LongitudeTextBox),
                new PropertyMetadata(double.NaN, OnMaxValuePropertyChangedCallback, OnMaxValuePropertyCoerceValueCallback));

            // Translated hemisphere names are read once when the type is initialized and then
            // shared by every instance's mask.
            East = EnumTranslationProvider.GetTranslation(Hemisphere.East);
            West = EnumTranslationProvider.GetTranslation(Hemisphere.West);
        }

        #endregion

        #region Public Properties

        public bool ShowHemisphere
        {
            get
            {
                return (bool)GetValue(ShowHemisphereProperty);
            }

            set
            {
                SetValue(ShowHemisphereProperty, value);
            }
        }

        #endregion

        #region Methods

        internal protected override bool IsValueInRange(double value, double minValue, double maxValue, bool allowMinValue, bool allowMaxValue)
        {
            // A NaN value never raises a range error.
            if (double.IsNaN(value))
            {
                return true;
            }

            if (double.IsNaN(minValue) && double.IsNaN(maxValue))
            {
                return true;
            }

            // When max lies below min, the span crosses ±π. The base check is asked about the gap
            // from maxValue up to minValue, with the inclusive flags flipped, and its answer is
            // negated. Example: with min 170° (≈2.967) and max -170° (≈-2.967), 175° (≈3.054) is
            // outside the gap, so the base check fails and the value is accepted. A value of 0 is
            // inside the gap and is rejected.
            if (Math.Round(maxValue, 12) < Math.Round(minValue, 12))
            {
                // Use the 12th precision to compare (atan(1) should equal PI/4)
                return !base.IsValueInRange(value, maxValue, minValue, !allowMaxValue, !allowMinValue);
            }

            // This is also reached when only one bound is NaN, because comparing NaN is false.
            return base.IsValueInRange(value, minValue, maxValue, allowMinValue, allowMaxValue);
        }
        #endregion

        #region Methods

        protected override double ConvertBackValueFromUnit(double valueInUnit, AngularUnit currentUnit)
        {
            // Converts an entered number back using the control's Unit property.
            return valueInUnit.ToLongitude(Unit);
        }

        protected override double ConvertValueToUnit(double value, AngularUnit currentUnit)
        {
            if (currentUnit == AngularUnit.Undefined)
            {
                // An undefined unit yields NaN rather than passing the value through.
                return double.NaN;
            }
            else
            {
                return value.ToLongitudeInUnit(currentUnit);
            }
        }

        protected override string GetSingleTextBoxMask()
        {
            if (ShowHemisphere)
            {
                // The mask is one zero plus one per decimal, a degree sign, a space and the
                // hemisphere name. With Precision 2 and Value 0.5 it is "000° " followed by the
                // East text. Any Value for which >= 0 is false, such as a negative or NaN value,
                // picks West.
                return "0" + new string('0', Precision) + "° " + (Value >= 0 ? East : West);
            }
            else
            {
                return "0" + new string('0', Precision) + "° ";
            }
        }

        protected override string GetValueInUnitLabel(double value)
        {
            return value.ToLongitudeString(Unit, Precision, true, ShowHemisphere);
        }

        protected override bool TryParseTextBoxInput(string input, out double value)
        {
            // Formats are tried from most detailed to least, and the first successful parse wins.
            // An exception from one format is swallowed, so the next format is still tried.
            var kinds = new[]
                            {
                                DMSKind.DegreesMinutesSeconds,
                                DMSKind.DegreesMinutes,
                                DMSKind.Degrees
                            };
            value = 0;
            foreach (var kind in kinds)
            {
                try
                {
                    if (Longitude.TryParse(input, kind, out value))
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
            // Abbreviation is always on; the hemisphere follows ShowHemisphere.
            return value.ToLongitudeString(Unit, Precision, true, ShowHemisphere);
        }

        #endregion

        #region Methods

        private static object OnMaxValuePropertyCoerceValueCallback(DependencyObject d, object value)
        {
            // if the value has not be increased/decreased to max/min value after some calculating, 
            // still show the error in error box, and keep this textbox on invalid state
            // this can make sure the value in control is the same as the value showing on UI all the time
            // while the max/min value give some mistake, use non-coerce verification on UI
            var control = (UnitAwareBaseControl)d;
            // Only the comparison uses rounded numbers; an accepted value is returned unrounded.
            // Example at Precision 2: 3.1416 rounds to 3.14, which equals rounded π, so it is
            // kept. 3.15 exceeds it, so it is logged and the current MaxValue is returned, leaving
            // the property unchanged.
            var newValue = Math.Round((double)value, control.Precision);
            if (newValue > Math.Round(control.MaxValueUpperLimit, control.Precision) || newValue < Math.Round(control.MaxValueLowerLimit, control.Precision))
            {
                Logger.Error(string.Format(System.Globalization.CultureInfo.CurrentCulture, @"""{0}"" MaxValue ({1}) is out of legal range: [{2}, {3}].", control, newValue, control.MaxValueLowerLimit, control.MaxValueUpperLimit));
                return control.MaxValue;
            }

            return value;
        }

        private static object OnMinValuePropertyCoerceValueCallback(DependencyObject d, object value)
        {
            // if the value has not be increased/decreased to max/min value after some calculating, 
            // still show the error in error box, and keep this textbox on invalid state
            // this can make sure the value in control is the same as the value showing on UI all the time
            // while the max/min value give some mistake, use non-coerce verification on UI
            var control = (UnitAwareBaseControl)d;
            // Same rule as for MaxValue, checked against the MinValue limits; a rejected value
            // keeps the current MinValue.
            var newValue = Math.Round((double)value, control.Precision);
            if (newValue > Math.Round(control.MinValueUpperLimit, control.Precision)
                || newValue < Math.Round(control.MinValueLowerLimit, control.Precision))
            {
                Logger.Error(string.Format(System.Globalization.CultureInfo.CurrentCulture, @"""{0}"" MinValue ({1}) is out of legal range: [{2}, {3}].", control, newValue, control.MinValueLowerLimit, control.MinValueUpperLimit));
                return control.MinValue;
            }

            return value;
        }
        private static void OnShowHemisphereChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LongitudeTextBox)d).OnShowHemisphereChanged(e);
        }

        private void OnShowHemisphereChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateDmsTextBoxValue();
        }

        #endregion

        /// <summary>
        /// All four limits are ±π, so both bounds must lie within half a turn either side of zero.
        /// </summary>
        protected internal override double MaxValueLowerLimit
        {
            get
            {
                return -Math.PI;
            }
        }

        protected internal override double MaxValueUpperLimit
        {
            get
            {
                return Math.PI;
            }
        }

        protected internal override double MinValueLowerLimit
        {
            get
            {
                return -Math.PI;
            }
        }

        protected internal override double MinValueUpperLimit
        {
            get
            {
                return Math.PI;
            }
        }

        /// <summary>
        /// Follows ShowHemisphere, so this base setting switches together with the hemisphere
        /// suffix.
        /// </summary>
        protected override bool ShowAbsoluteInDmsTextBox
        {
            get
            {
                return ShowHemisphere;
            }
        }
    }
}
