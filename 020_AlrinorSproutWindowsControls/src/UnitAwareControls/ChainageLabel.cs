/*
 * Shows a nullable distance Value as a station (chainage) label and keeps that text current.
 * Changes to Value, Character and FormatKind all route to SetValueInUnit, which rebuilds the whole
 * string each time and hands it to TryUpdateText. A null or NaN value shows the shared NaN text.
 * Any other value is formatted by ToStationLabelString using FormatKind, Character, Precision and
 * Unit, and the unit abbreviation is appended when ShowAbbreviation is set.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    public class ChainageLabel : DistanceLabel
    {
        // -------------------------------------------------------------------
        // Public Fields

        public static readonly DependencyProperty CharacterProperty = DependencyProperty.Register("Character",
            typeof(string), typeof(ChainageLabel), new PropertyMetadata(null, OnCharacterPropertyChangedCallback));

        /// <summary>
        /// Defaults to Kilo; setting a new kind re-renders the text at once through the callback.
        /// </summary>
        public static readonly DependencyProperty FormatKindProperty = DependencyProperty.Register("FormatKind",
            typeof(StationLabelFormatKind), typeof(ChainageLabel),
            new PropertyMetadata(StationLabelFormatKind.Kilo, OnFormatKindPropertyChangedCallback));

        // -------------------------------------------------------------------
        // Constructors

        static ChainageLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChainageLabel),
                new FrameworkPropertyMetadata(typeof(ChainageLabel)));
        }

        // -------------------------------------------------------------------
        // Public Properties

        public string Character
        {
            get { return (string)GetValue(CharacterProperty); }
            set { SetValue(CharacterProperty, value); }
        }

        public StationLabelFormatKind FormatKind
        {
            get { return (StationLabelFormatKind)GetValue(FormatKindProperty); }
            set { SetValue(FormatKindProperty, value); }
        }

        // -------------------------------------------------------------------
        // Protected Methods

        protected override void SetValueInUnit()
        {
            var value = Value;
            // Null and NaN both count as no value, so neither reaches the station formatter.
            if (value == null || double.IsNaN(value.Value))
            {
                TryUpdateText(Settings.Instance.NaNText);
                return;
            }

            var text = value?.ToStationLabelString(FormatKind, Character, Precision, Unit);
            // With ShowAbbreviation on, the unit abbreviation follows the formatted station after
            // a single space; otherwise the formatted text is used as is.
            TryUpdateText(ShowAbbreviation ? $"{text} {Abbreviation.Get(Unit)}" : text);
        }

        /// <summary>
        /// A Value change re-renders the whole text with the current format, character, precision
        /// and unit.
        /// </summary>
        protected override void ValuePropertyChanged()
        {
            SetValueInUnit();
        }

        // -------------------------------------------------------------------
        // Private Methods

        private static void OnCharacterPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageLabel)d).SetValueInUnit();
        }

        private static void OnFormatKindPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ChainageLabel)d).SetValueInUnit();
        }
    }
}
