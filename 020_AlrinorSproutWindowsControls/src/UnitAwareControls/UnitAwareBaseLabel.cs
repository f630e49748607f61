/*
 * Abstract label that shows a numeric Value through a templated TextBlock named PART_textBlock,
 * with optional Prefix and Suffix around it. Subclasses supply the unit handling: Value changes go
 * to ValuePropertyChanged, Precision changes go to PrecisionPropertyChanged, and SetValueInUnit
 * runs when the template is applied and when Prefix or Suffix changes. TryUpdateText is the
 * protected way to write the text, and it can only do so once OnApplyTemplate has found the part.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    [ExcludeFromCodeCoverage]
    public abstract class UnitAwareBaseLabel : Label
    {
        /// <summary>
        /// Defaults to two digits; changes go to the subclass's PrecisionPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register("Precision", typeof(int), typeof(UnitAwareBaseLabel), new PropertyMetadata(2, OnPrecisionPropertyChangedCallback));
        /// <summary>
        /// Prefix and Suffix share one callback that reruns SetValueInUnit so the new decoration
        /// shows at once.
        /// </summary>
        public static readonly DependencyProperty PrefixProperty = DependencyProperty.Register("Prefix", typeof(string), typeof(UnitAwareBaseLabel), new PropertyMetadata(string.Empty, OnPrefixSuffixPropertyChangedCallback));
        /// <summary>
        /// Has no change callback, so toggling it does not refresh the text by itself in this
        /// class.
        /// </summary>
        public static readonly DependencyProperty ShowAbbreviationProperty = DependencyProperty.Register("ShowAbbreviation", typeof(bool), typeof(UnitAwareBaseLabel), new PropertyMetadata(true));
        public static readonly DependencyProperty SuffixProperty = DependencyProperty.Register("Suffix", typeof(string), typeof(UnitAwareBaseLabel), new PropertyMetadata(string.Empty, OnPrefixSuffixPropertyChangedCallback));
        /// <summary>
        /// Nullable and null by default; changes go to the subclass's ValuePropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double?), typeof(UnitAwareBaseLabel), new PropertyMetadata(null, OnValuePropertyChangedCallback));

        /// <summary>
        /// Stays null until a template with a TextBlock of this name is applied; until then
        /// TryUpdateText writes nothing.
        /// </summary>
        private TextBlock PART_textBlock;

        static UnitAwareBaseLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UnitAwareBaseLabel), new FrameworkPropertyMetadata(typeof(UnitAwareBaseLabel)));
        }

        public int Precision { get => (int)GetValue(PrecisionProperty); set => SetValue(PrecisionProperty, value); }
        
        public string Prefix { get => (string)GetValue(PrefixProperty); set => SetValue(PrefixProperty, value); }

        public bool ShowAbbreviation { get => (bool)GetValue(ShowAbbreviationProperty); set => SetValue(ShowAbbreviationProperty, value); }

        public string Suffix { get => (string)GetValue(SuffixProperty); set => SetValue(SuffixProperty, value); }

        public double? Value { get => (double?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public override void OnApplyTemplate()
        {
            DependencyObject textBlockTemplate = GetTemplateChild("PART_textBlock");
            if (textBlockTemplate != null)
            {
                // A part of another type leaves the field null and skips the first text update.
                PART_textBlock = textBlockTemplate as TextBlock;
                if (PART_textBlock != null)
                {
                    // Fills the text as soon as the part exists, since earlier SetValueInUnit
                    // calls had nowhere to write.
                    SetValueInUnit();
                }
            }

            base.OnApplyTemplate();
        }

        protected bool TryUpdateText(string text)
        {
            // Compares the decorated text with the text already shown, so the block is only
            // rewritten when the shown text would change. Returns false when nothing was written.
            if (PART_textBlock != null)
            {
                // e.g. Prefix "Max", text "5.00" and Suffix "bar" give "Max 5.00 bar"; with both
                // empty the text is used unchanged.
                string labelText = string.IsNullOrEmpty(Prefix) ? text : Prefix + " " + text;
                if (!string.IsNullOrEmpty(Suffix))
                {
                    labelText += " " + Suffix;
                }

                // string.Equals is an ordinal comparison that also accepts null on either side.
                if (!string.Equals(PART_textBlock.Text, labelText))
                {
                    PART_textBlock.Text = labelText;

                    return true;
                }
            }

            return false;
        }

        protected abstract void PrecisionPropertyChanged();

        /// <summary>
        /// Runs on template application and on Prefix or Suffix changes; Value changes go through
        /// ValuePropertyChanged instead.
        /// </summary>
        protected abstract void SetValueInUnit();
        protected abstract void ValuePropertyChanged();

        private static void OnPrecisionPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UnitAwareBaseLabel unitAwareBaseLabel)
            {
                unitAwareBaseLabel.PrecisionPropertyChanged();
            }
        }

        private static void OnPrefixSuffixPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UnitAwareBaseLabel unitAwareBaseLabel)
            {
                unitAwareBaseLabel.SetValueInUnit();
            }
        }

        private static void OnValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UnitAwareBaseLabel unitAwareBaseLabel)
            {
                unitAwareBaseLabel.ValuePropertyChanged();
            }
        }
    }
}
