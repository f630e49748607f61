using System;
using System.Globalization;

using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using PropertyMetadata = System.Windows.PropertyMetadata;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using TextBox = System.Windows.Controls.TextBox;
using TextChangedEventArgs = System.Windows.Controls.TextChangedEventArgs;
using TextChangedEventHandler = System.Windows.Controls.TextChangedEventHandler;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    ///   Editable textbox for a TimeSpan.
    /// </summary>
    /// <seealso cref="TimeSpanBaseControl" />
    public class TimeSpanTextBox : TimeSpanBaseControl
    {
        /// <summary>
        ///   The is read only property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsReadOnlyProperty;

        /// <summary>
        ///   The show zero as undefined property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ShowZeroAsUndefinedProperty;

        /// <summary>
        ///   The allow max value property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AllowMaxValueProperty;

        /// <summary>
        ///   The allow min value property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AllowMinValueProperty;

        /// <summary>
        ///   The max value property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MaxValueProperty;

        /// <summary>
        ///   The min value property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MinValueProperty;

        /// <summary>
        ///   Initializes static members of the <see cref="TimeSpanTextBox" /> class.
        /// </summary>
        static TimeSpanTextBox()
        {
            // The box is editable unless a user of the control sets this to true.
            IsReadOnlyProperty = System.Windows.DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(TimeSpanTextBox), new PropertyMetadata(false));

            ShowZeroAsUndefinedProperty = System.Windows.DependencyProperty.Register(nameof(ShowZeroAsUndefined), typeof(bool), typeof(TimeSpanTextBox), new PropertyMetadata(true));

            AllowMaxValueProperty = System.Windows.DependencyProperty.Register(nameof(AllowMaxValue), typeof(bool), typeof(TimeSpanTextBox), new PropertyMetadata(false));

            AllowMinValueProperty = System.Windows.DependencyProperty.Register(nameof(AllowMinValue), typeof(bool), typeof(TimeSpanTextBox), new PropertyMetadata(false));

            // Both limits default to TimeSpan.MinValue and trigger revalidation whenever either
            // changes.
            MaxValueProperty = System.Windows.DependencyProperty.Register(
                nameof(MaxValue),
                typeof(TimeSpan), typeof(TimeSpanTextBox), new PropertyMetadata(TimeSpan.MinValue, OnMaxValueOrMinValuePropertyChanged));

            MinValueProperty = System.Windows.DependencyProperty.Register(
                nameof(MinValue),
                typeof(TimeSpan), typeof(TimeSpanTextBox), new PropertyMetadata(TimeSpan.MinValue, OnMaxValueOrMinValuePropertyChanged));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeSpanTextBox), new System.Windows.FrameworkPropertyMetadata(typeof(TimeSpanTextBox)));
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this instance [allow max value].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [allow max value]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowMaxValue
        {
            get => (bool)GetValue(AllowMaxValueProperty);
            set => SetValue(AllowMaxValueProperty, value);
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this instance [allow min value].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [allow min value]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowMinValue
        {
            get => (bool)GetValue(AllowMinValueProperty);
            set => SetValue(AllowMinValueProperty, value);
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        ///   Gets or sets the maximum allowed value.
        /// </summary>
        /// <value>
        ///   The maximum allowed value.
        /// </value>
        public TimeSpan MaxValue
        {
            get => (TimeSpan)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        ///   Gets or sets the minimum allowed value.
        /// </summary>
        /// <value>
        ///   The minimum allowed value.
        /// </value>
        public TimeSpan MinValue
        {
            get => (TimeSpan)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this instance [show zero as undefined].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [show zero as undefined]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowZeroAsUndefined
        {
            get => (bool)GetValue(ShowZeroAsUndefinedProperty);
            set => SetValue(ShowZeroAsUndefinedProperty, value);
        }

        /// <summary>
        ///   Gets a value indicating whether this instance is text box focused.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is text box focused; otherwise, <c>false</c>.
        /// </value>
        private bool IsTextBoxFocused
        {
            get { return textBox?.IsFocused ?? false; }
        }

        /// <summary>
        ///   When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        ///   <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />.
        ///   In simplest terms, this means the method is called just before a UI element displays in an application.
        ///   For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The template must provide a TextBox named PART_InputTextBox; every later step writes
            // to it.
            textBox = GetTemplateChild("PART_InputTextBox") as TextBox;
            if (textBox == null)
            {
                throw new NotImplementedException("PART_InputTextBox");
            }

            base.OnApplyTemplate();

            // The initial text is set after the base template is applied so it reflects the
            // current Value and format.
            textBox.Text = TimeSpanFormatter.Default.ToString(Value, TimeSpanFormat, ShowZeroAsUndefined);
            textBox.GotFocus += OnGotFocus;
            textBox.LostFocus += OnLostFocus;
        }

        /// <summary>
        ///   Determines whether [is value in range] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="allowMinValue">if set to <c>true</c> [allow minimum value].</param>
        /// <param name="allowMaxValue">if set to <c>true</c> [allow maximum value].</param>
        /// <returns>
        ///   <c>true</c> if [is value in range] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        internal static Boolean IsValueInRange(TimeSpan value, TimeSpan minValue, TimeSpan maxValue, Boolean allowMinValue, Boolean allowMaxValue)
        {
            var comparisonResult = true;

            // An undefined value always passes here; the instance overload decides separately
            // whether undefined is acceptable.
            if (TimeSpanFormatter.IsUndefined(value))
            {
                return true;
            }

            if (!TimeSpanFormatter.IsUndefined(minValue))
            {
                // AllowMinValue makes the lower limit inclusive; otherwise it is exclusive.
                // Example: with a limit of 5 s, a value of 5 s passes only when AllowMinValue is
                // true.
                if (allowMinValue)
                {
                    if (value.Ticks < minValue.Ticks)
                    {
                        comparisonResult = false;
                    }
                }
                else
                {
                    if (value.Ticks <= minValue.Ticks)
                    {
                        comparisonResult = false;
                    }
                }
            }

            if (!TimeSpanFormatter.IsUndefined(maxValue))
            {
                // AllowMaxValue makes the upper limit inclusive in the same way; an undefined
                // limit is not checked at all.
                if (allowMaxValue)
                {
                    if (value.Ticks > maxValue.Ticks)
                    {
                        comparisonResult = false;
                    }
                }
                else
                {
                    if (value.Ticks >= maxValue.Ticks)
                    {
                        comparisonResult = false;
                    }
                }
            }

            return comparisonResult;
        }

        /// <summary>
        ///   Raises the property changed.
        /// </summary>
        /// <param name="dependencyPropertyChangedEventArgs">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        protected override void PropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Any property change from the base control is shown through UpdateDisplay, which
            // skips the write while the user is typing.
            UpdateDisplay();
        }

        /// <summary>
        ///   Called when [maximum value or minimum value property changed].
        /// </summary>
        /// <param name="d">The Dependency Object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnMaxValueOrMinValuePropertyChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as TimeSpanTextBox;
            if (instance == null)
            {
                return;
            }

            // A limit change revalidates the current Value without reparsing text; the display is
            // refreshed only when the value still fits.
            instance.HasError = instance.Validate(instance.Value);

            if (!instance.HasError)
            {
                instance.UpdateDisplay();
            }
        }

        /// <summary>
        ///   Determines whether [is value in range] [the specified new value].
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <returns>
        ///   <c>true</c> if [is value in range] [the specified new value]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsValueInRange(TimeSpan newValue)
        {
            if (TimeSpanFormatter.IsUndefined(newValue))
            {
                // An undefined value is in range only when neither limit is set.
                return TimeSpanFormatter.IsUndefined(MinValue) && TimeSpanFormatter.IsUndefined(MaxValue);
            }

            return IsValueInRange(newValue, MinValue, MaxValue, AllowMinValue, AllowMaxValue);
        }

        /// <summary>
        ///   Called when [got focus].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Text is parsed only while the box has focus, so text written by the control itself
            // while unfocused never feeds back into Value.
            textBox.TextChanged += OnTextChanged;
        }

        /// <summary>
        ///   Called when [lost focus].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Unhooked before UpdateDisplay rewrites the text, so the formatted value is not
            // parsed back as if the user had typed it.
            textBox.TextChanged -= OnTextChanged;
            UpdateDisplay();
        }

        /// <summary>
        /// Called when [text changed].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = ((TextBox)sender).Text;

            // Cleared first so that one good parse after a bad entry removes the parse error.
            hasParserError = false;

            // A leading minus sign selects AssumeNegative so that the custom formats, which carry
            // no sign of their own, parse "-01:30" as a negative span; without it an exact format
            // would reject or misread the signed text.
            var result = TimeSpan.TryParseExact(text, new[] { Format, AssumeNegativeFormat }, CultureInfo, text.Length > 0 && text[0] == '-' ? TimeSpanStyles.AssumeNegative : TimeSpanStyles.None, out var nullableValue);

            if (!result)
            {
                // Falls back to the culture's general TimeSpan parsing when neither exact format
                // matches, so entries such as "1.02:03:04" are still accepted.
                result = TimeSpan.TryParse(text, CultureInfo, out nullableValue);
            }

            if (result)
            {
                Value = nullableValue;
            }
            else
            {
                // The bad text stays in the box and Value keeps its last good value; the flag
                // makes UpdateDisplay leave the text alone and makes Validate report a parse error
                // instead of a range error.
                hasParserError = true;
            }
        }

        /// <summary>
        /// Updates the display.
        /// </summary>
        private void UpdateDisplay()
        {
            // While the user is typing, the text is left untouched so that reformatting does not
            // move the caret or overwrite half-typed input; the display catches up on focus loss.
            if (textBox == null || IsTextBoxFocused)
            {
                return;
            }

            // The handler is detached around the programmatic write so the write does not trigger
            // OnTextChanged, then attached again so later user edits are parsed.
            textBox.TextChanged -= OnTextChanged;

            if (!hasParserError)
            {
                textBox.Text = TimeSpanFormatter.Default.ToString(Value, TimeSpanFormat, ShowZeroAsUndefined);
            }

            textBox.TextChanged += OnTextChanged;

            // Runs even when the text was kept, so a parse error keeps HasError and its message
            // after focus leaves.
            Validate();
        }

        /// <summary>
        /// Validates the specified given value.
        /// </summary>
        private void Validate()
        {
            if (hasParserError)
            {
                HasError = true;
                ErrorMessage = Properties.Resources.ParsingErrorMessage;
            }
            else
            {
                HasError = Validate(Value);
            }
        }

        /// <summary>
        /// Validates the specified given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>True</c> if an error is found otherwise <c>false</c>.</returns>
        private Boolean Validate(TimeSpan value)
        {
            // Returns true when there is an error. The message names whichever limits are set:
            // both, only the upper, or only the lower.
            var result = !IsValueInRange(value);

            if (result)
            {
                if (!TimeSpanFormatter.IsUndefined(MaxValue) && !TimeSpanFormatter.IsUndefined(MinValue))
                {
                    ErrorMessage = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ValidRangeIsMinMax, TimeSpanFormatter.Default.ToString(MinValue, TimeSpanFormat), TimeSpanFormatter.Default.ToString(MaxValue, TimeSpanFormat));

                    return result;
                }

                if (!TimeSpanFormatter.IsUndefined(MaxValue))
                {
                    ErrorMessage = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.MaxRangeIsMax, TimeSpanFormatter.Default.ToString(MaxValue, TimeSpanFormat));

                    return result;
                }

                if (!TimeSpanFormatter.IsUndefined(MinValue))
                {
                    ErrorMessage = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.MinRangeIsMin, TimeSpanFormatter.Default.ToString(MinValue, TimeSpanFormat));
                    return result;
                }
            }
            else
            {
                // Clearing the message keeps an old range or parse message from showing once the
                // value is valid.
                ErrorMessage = null;
            }

            return result;
        }

        #region private Variables

        /// <summary>
        ///   The input text box.
        /// </summary>
        private TextBox textBox;

        /// <summary>
        /// Indicates whether a parser error has been encountered.
        /// </summary>
        private Boolean hasParserError;

        #endregion
    }
}
