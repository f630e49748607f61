/*
 * Wraps the Telerik date-time picker so that a nullable Value is mirrored in two template text
 * boxes: a display box and an edit box the user types into. Typing, Return and loss of focus parse
 * the edit text into Value and set HasParseError. A change to Value comes back through the
 * property callback, converted to local time when IsTimeZoneAware is set, into both boxes, and
 * then ValueChanged is raised. Calendar and clock picks reach the text boxes only while the
 * drop-down is open, and they change text without touching Value until the next parse. Template
 * parts and every handler are wired in OnApplyTemplate; display-box refreshes made before then are
 * skipped.
 */
using Alrinor.Sprout.Math.Units;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    //--------------------------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Represents a custom date and time selector with support for displaying and editing date and time values.
    /// </summary>
    public class DateTimePicker :
        global::Telerik.Windows.Controls.RadDateTimePicker
    //----------------------------------------------------------------------------------------------------------------------------------
    {
        #region CONSTRUCTORS

        //==================================================================================================================================
        static DateTimePicker()
        {
            // Points the default style key at this type so the theme style defined for
            // DateTimePicker, with its named PART_ template parts, is applied instead of the base
            // picker's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimePicker), new FrameworkPropertyMetadata(typeof(DateTimePicker)));
        }
        
        //==================================================================================================================================
        public DateTimePicker()
        {
        }
       #endregion

        #region PROPERTIES

        //==================================================================================================================================
        public static readonly DependencyProperty DateTimeFormatProperty =
            DependencyProperty.Register("DateTimeFormat", typeof(DateTimeFormat), typeof(DateTimePicker),
                                        new PropertyMetadata(DateTimeFormat.Default, OnDateTimeFormatPropertyCallbackChanged));

        /// <summary>
        /// Value is null both when no date is set and when the last parse of the edit text failed;
        /// its change callback refreshes the text boxes before raising ValueChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimePicker),
                                        new PropertyMetadata(null, OnValuePropertyCallbackChanged));

        /// <summary>
        /// Set by UpdateValue on every parse; while it is true, UpdateEditTextBox() leaves the edit
        /// box exactly as the user typed it.
        /// </summary>
        public static readonly DependencyProperty HasParseErrorProperty =
            DependencyProperty.Register("HasParseError", typeof(bool), typeof(DateTimePicker), new PropertyMetadata(false));

        /// <summary>
        /// When true, values are converted to the local time zone only for showing in the text
        /// boxes; Value itself is stored as given.
        /// </summary>
        public static readonly DependencyProperty IsTimeZoneAwareProperty =
            DependencyProperty.Register("IsTimeZoneAware", typeof(bool), typeof(DateTimePicker), new PropertyMetadata(false));

        public static readonly DependencyProperty ShowDateTimePickerButtonProperty =
            DependencyProperty.Register("ShowDateTimePickerButton", typeof(bool), typeof(DateTimePicker), new PropertyMetadata(true));

        //==================================================================================================================================
        public DateTimeFormat DateTimeFormat
        {
            get { return (DateTimeFormat)GetValue(DateTimeFormatProperty); }
            set
            {
                SetValue(DateTimeFormatProperty, value);
            }
        }

        //==================================================================================================================================
        public new string DateTimeText
        {
            get
            {
                // Once the template is applied the display box is the source of the text; before
                // that only the base property holds it.
                if (displayTextBox != null)
                {
                    return displayTextBox.Text;
                }
                return base.DateTimeText;
            }
            set
            {
                // Returning when the display text already matches avoids rewriting the edit box,
                // whose TextChanged handler would parse the text again and may set Value.
                if (displayTextBox != null && string.Equals(displayTextBox.Text, value))
                {
                    return;
                }
                if (displayTextBox != null)
                {
                    displayTextBox.Text = value;
                }
                if (textBox != null)
                {
                    // Writing the edit box fires its TextChanged handler, so setting DateTimeText
                    // also reparses the text into Value and HasParseError.
                    textBox.Text = value;
                }
                base.DateTimeText = value;
            }
        }

        //==================================================================================================================================
        private readonly TimeZoneInfo timeZone = TimeZoneInfo.Local;

        /// <summary>
        /// Template parts, null until OnApplyTemplate finds them; the handlers below use them
        /// without null checks because they are attached only after every part has been found.
        /// </summary>
        private global::Telerik.Windows.Controls.DateTimePickerClock dateTimePickerClock;
        private System.Windows.Controls.TextBox displayTextBox;
        private global::Telerik.Windows.Controls.RadDropDownButton dropDownButton;
        private global::Telerik.Windows.Controls.RadCalendar radCalendar;
        private System.Windows.Controls.TextBox textBox;

        //==================================================================================================================================
        public bool HasParseError
        {
            get { return (bool)GetValue(HasParseErrorProperty); }
            set
            {
                SetValue(HasParseErrorProperty, value);
            }
        }

        //==================================================================================================================================
        public bool IsTimeZoneAware
        {
            get { return (bool)GetValue(IsTimeZoneAwareProperty); }
            set
            {
                SetValue(IsTimeZoneAwareProperty, value);
            }
        }

        //==================================================================================================================================
        public bool ShowDateTimePickerButton
        {
            get { return (bool)GetValue(ShowDateTimePickerButtonProperty); }
            set
            {
                SetValue(ShowDateTimePickerButtonProperty, value);
            }
        }

        //==================================================================================================================================
        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set
            {
                SetValue(ValueProperty, value);
            }
        }
        #endregion

        #region $EXPLICIT

        //==================================================================================================================================
        public override void OnApplyTemplate()
        {
            // Each part is looked up by name and cast to its expected type; a missing or wrongly
            // typed part throws NotImplementedException carrying the part name, so a style lacking
            // any of the five parts fails when the template is applied.
            dropDownButton = GetTemplateChild("PART_DropDownButton") as global::Telerik.Windows.Controls.RadDropDownButton;
            if (dropDownButton == null)
            {
                throw new NotImplementedException("PART_DropDownButton");
            }

            radCalendar = GetTemplateChild("PART_Calendar") as global::Telerik.Windows.Controls.RadCalendar;
            if (radCalendar == null)
            {
                throw new NotImplementedException("PART_Calendar");
            }

            dateTimePickerClock = GetTemplateChild("PART_Clock") as global::Telerik.Windows.Controls.DateTimePickerClock;
            if (dateTimePickerClock == null)
            {
                throw new NotImplementedException("PART_Clock");
            }

            textBox = GetTemplateChild("PART_DateTimeInput") as System.Windows.Controls.TextBox;
            if (textBox == null)
            {
                throw new NotImplementedException("PART_DateTimeInput");
            }

            displayTextBox = GetTemplateChild("PART_DisplayTextBox") as System.Windows.Controls.TextBox;
            if (displayTextBox == null)
            {
                throw new NotImplementedException("PART_DisplayTextBox");
            }

            // Fills the display box from the current Value, which may have been set before the
            // template existed and so never reached the box through the property callback.
            UpdateDateTimeText(displayTextBox, GetTimeZoneAwareDateTime(Value), DateTimeFormat, true);

            // Opening primes calendar and clock from Value before Opened attaches the selection
            // handlers, so that priming does not echo into the text boxes; Closed detaches them
            // again.
            dropDownButton.DropDownOpening += OnDropDownButtonDropDownOpening;
            dropDownButton.DropDownOpened += OnDropDownButtonDropDownOpened;
            dropDownButton.DropDownClosed += OnDropDownButtonDropDownClosed;

            // GotFocus is routed, so focus landing anywhere in the control is moved into the edit
            // box with refreshed, fully selected text.
            GotFocus += OnGotFocus;

            // Return, every text change and loss of focus each commit the edit text through
            // UpdateValue.
            textBox.PreviewKeyDown += OnPreviewKeyDown;
            textBox.TextChanged += OnTextBoxTextChanged;
            textBox.LostFocus += OnDateTimePickerLostFocus;

            ErrorBubbleProvider.SetIsEnabled(textBox, true);

            base.OnApplyTemplate();
        }
        #endregion

        /// <summary>
        /// Handles the callback for when the DateTimeFormat property has changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnDateTimeFormatPropertyCallbackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        //==================================================================================================================================
        {
            ((DateTimePicker)d).DateTimeFormatChanged(e);
        }

        //==================================================================================================================================
        private static void OnValuePropertyCallbackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (DateTimePicker)d;
            picker.ValuePropertyChanged(e);
            // The text boxes are refreshed before ValueChanged is raised, so its handlers already
            // see the new text.
            picker.ValueChanged?.Invoke(picker, new EventArgs());
        }

        //==================================================================================================================================
        private void OnDateTimePickerClockSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A clock pick updates both boxes only; the edit box is written with its TextChanged
            // handler detached, so Value keeps its old value until Return or loss of focus parses
            // the new text.
            if (!Equals(Value, SelectedValue))
            {
                UpdateEditTextBox(SelectedValue, DateTimeFormat);
                UpdateDisplayTextBox(SelectedValue, DateTimeFormat);
            }
        }

        //==================================================================================================================================
        private void OnDateTimePickerLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateValue();
        }

        //==================================================================================================================================
        private void OnDropDownButtonDropDownClosed(object sender, RoutedEventArgs e)
        {
            radCalendar.SelectionChanged -= OnRadCalendarSelectionChanged;
            dateTimePickerClock.SelectionChanged -= OnDateTimePickerClockSelectionChanged;
        }

        //==================================================================================================================================
        private void OnDropDownButtonDropDownOpened(object sender, RoutedEventArgs e)
        {
            radCalendar.SelectionChanged += OnRadCalendarSelectionChanged;
            dateTimePickerClock.SelectionChanged += OnDateTimePickerClockSelectionChanged;
        }

        //==================================================================================================================================
        private void OnDropDownButtonDropDownOpening(object sender, RoutedEventArgs e)
        {
            // With no Value the calendar and clock keep whatever selection they last had. Example:
            // a Value at 14:30 on some day sets SelectedDate to that day at midnight and
            // SelectedTime to 14:30:00, the value minus its date.
            var value = Value;
            if (!value.HasValue)
            {
                return;
            }

            radCalendar.SelectedDate = value.Value.Date;
            dateTimePickerClock.SelectedTime = value.Value.Subtract(value.Value.Date);
        }

        //==================================================================================================================================
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // This overload writes with TextChanged still attached, so the reformatted text is
            // parsed once more by UpdateValue.
            UpdateEditTextBox();
            textBox?.Focus();
        }

        //==================================================================================================================================
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the text first, then rewrites the edit box in the formatted form with
            // all text selected; if the text did not parse, the rewrite is skipped and the typed
            // text stays.
            if (e.Key == Key.Return)
            {
                UpdateValue();
                UpdateEditTextBox();
            }
        }

        //==================================================================================================================================
        private void OnRadCalendarSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As with the clock, a calendar pick changes only text; Value follows at the next
            // parse.
            if (!Equals(Value, SelectedValue))
            {
                UpdateEditTextBox(SelectedValue, DateTimeFormat);
                UpdateDisplayTextBox(SelectedValue, DateTimeFormat);
            }
        }

        //==================================================================================================================================
        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Parsing on every change keeps Value and HasParseError current while the user types;
            // ValuePropertyChanged leaves the focused edit box alone so the typing is not
            // overwritten.
            UpdateValue();
        }

        /// <summary>
        /// Invoked when the value of the DateTimeFormat property changes.
        /// </summary>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void DateTimeFormatChanged(DependencyPropertyChangedEventArgs e)
        //----------------------------------------------------------------------------------------------------------------------------------
        {
            if (Equals(e.OldValue, e.NewValue))
            {
                return;
            }
            // Only the display box is reformatted; the edit box keeps its text in the old format
            // until it is next rewritten.
            UpdateDisplayTextBox(Value, (DateTimeFormat)e.NewValue);
        }

        //==================================================================================================================================
        private DateTime? GetTimeZoneAwareDateTime(DateTime? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            var dateTime = value.Value;

            // Conversion is skipped when IsTimeZoneAware is false and for DateTime.MinValue. A
            // Local value is converted from the local zone, any other Kind is treated as UTC, and
            // the target is the local zone captured when the control was built. Example: 12:00 UTC
            // with a local zone of UTC+2 becomes 14:00, while a Local value keeps its clock time.
            if (IsTimeZoneAware && value != DateTime.MinValue)
            {
                dateTime = TimeZoneInfo.ConvertTime(dateTime, dateTime.Kind == DateTimeKind.Local
                                                                  ? TimeZoneInfo.Local
                                                                  : TimeZoneInfo.Utc, timeZone);
            }

            return dateTime;
        }

        //==================================================================================================================================
        private void UpdateDisplayTextBox(DateTime? value, DateTimeFormat dateTimeFormat)
        {
            UpdateDateTimeText(displayTextBox, value, dateTimeFormat, true);
        }

        //==================================================================================================================================
        private void UpdateEditTextBox(DateTime? value, DateTimeFormat dateTimeFormat)
        {
            // Detaching TextChanged around the write stops the programmatic text from being parsed
            // back into Value, which would run the Value callback again.
            textBox.TextChanged -= OnTextBoxTextChanged;
            UpdateDateTimeText(textBox, value, dateTimeFormat, false);
            textBox.TextChanged += OnTextBoxTextChanged;
        }

        //==================================================================================================================================
        private void UpdateEditTextBox()
        {
            // While the text is unparseable it stays as typed so the user can correct it;
            // otherwise the edit box is reformatted from Value and fully selected so the next
            // keystroke replaces it.
            if (HasParseError)
            {
                return;
            }

            UpdateDateTimeText(textBox, Value, DateTimeFormat, false);
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }

        //==================================================================================================================================
        private void UpdateValue()
        {
            // dateTime starts as DateTime.MinValue, which later marks a failed parse.
            var dateTime = default(DateTime);

            if (DateTimeFormat != null)
            {
                // The parsed result takes the Kind of the current Value; with no Value or an
                // Unspecified Kind, Local is used.
                var kind = Value?.Kind ?? DateTimeKind.Unspecified;
                DateTimeFormatter.TryParse(textBox.Text, DateTimeFormat,
                                           kind != DateTimeKind.Unspecified ? kind : DateTimeKind.Local,
                                           out dateTime);
            }
            else if (!DateTime.TryParse(textBox.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime)
                     && !DateTime.TryParseExact(textBox.Text, DateTimeFormat.Default.DefaultFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                // Without a format the text is tried in the current culture, then in the default
                // format under the invariant culture, and last in the current culture with commas
                // turned into periods; each failed DateTime.TryParse leaves dateTime at MinValue.
                DateTime.TryParse(textBox.Text.Replace(',', '.'), CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime);
            }

            // Any result equal to MinValue counts as an error, including text that really denotes
            // MinValue. Example: in the branch without a format, empty text fails all three
            // parses, so HasParseError becomes true and Value becomes null.
            HasParseError = dateTime == DateTime.MinValue;

            var newValue = HasParseError ? (DateTime?)null : dateTime;
            // Value is written only when the parse yields something different, so committing
            // unchanged text triggers no property callback.
            if (!Equals(newValue, Value))
            {
                Value = newValue;
            }
        }

        //==================================================================================================================================
        private void ValuePropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (Equals(e.OldValue, e.NewValue))
            {
                return;
            }

            // The new value is converted for showing only; a null value leaves both boxes empty or
            // undefined.
            DateTime? value = null;
            if (e.NewValue != null)
            {
                value = GetTimeZoneAwareDateTime((DateTime)e.NewValue);
            }

            // The edit box is skipped while it has focus, since this callback also runs mid-typing
            // via TextChanged and UpdateValue.
            if (textBox != null && !textBox.IsFocused)
            {
                UpdateEditTextBox(value, DateTimeFormat);
            }

            UpdateDisplayTextBox(value, DateTimeFormat);
        }

        //==================================================================================================================================
        private static void UpdateDateTimeText(System.Windows.Controls.TextBox tb, DateTime? value, DateTimeFormat dateTimeFormat, bool showUndefinedText)
        {
            // Before OnApplyTemplate the boxes are null and the call does nothing.
            if (tb == null)
            {
                return;
            }

            // A null value shows DateTimeFormatter.UndefinedText in the display box and an empty
            // string in the edit box, because only display callers pass showUndefinedText as true;
            // a null format falls back to the formatter's output without a format.
            tb.Text = value == null
                           ? showUndefinedText ? DateTimeFormatter.UndefinedText : string.Empty
                           : dateTimeFormat == null
                               ? DateTimeFormatter.Default.ToString(value.Value)
                               : DateTimeFormatter.Default.ToString(value.Value, dateTimeFormat);
        }

        #region EVENTS

        /// <summary>
        /// Raised from the Value property callback after the text boxes have been refreshed.
        /// </summary>
        public event EventHandler ValueChanged;
        #endregion
    }
}
