namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Math;
    using Properties;
    using Enums;

    /// <summary>Numeric input control.</summary>
    public partial class NumericInputControl : ControlWithInputValidation
    {
        #region Public Events

        /// <summary>Occurs when value is changed.</summary>
        public event EventHandler ValueChanged;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// The allow maximum value property
        /// </summary>
        public static readonly DependencyProperty AllowMaxValueProperty = DependencyProperty.Register(
            "AllowMaxValue", 
            typeof(bool), 
            typeof(NumericInputControl), 
            new PropertyMetadata(true));

        /// <summary>
        /// The allow minimum value property
        /// </summary>
        public static readonly DependencyProperty AllowMinValueProperty = DependencyProperty.Register(
            "AllowMinValue", 
            typeof(bool), 
            typeof(NumericInputControl), 
            new PropertyMetadata(true));

        /// <summary>
        /// The allow NaN with ranges property
        /// </summary>
        public static readonly DependencyProperty AllowNaNWithRangesProperty = DependencyProperty.Register(
            "AllowNaNWithRanges", typeof(bool), typeof(NumericInputControl), new PropertyMetadata(false));

        /// <summary>
        /// The automation identifier property
        /// </summary>
        public static readonly DependencyProperty AutomationIdProperty = DependencyProperty.Register(
            "AutomationId", typeof(string), typeof(NumericInputControl), new PropertyMetadata(null));

        /// <summary>
        /// The corner radius property
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            "CornerRadius", typeof(CornerRadius), typeof(NumericInputControl), new PropertyMetadata(default(CornerRadius)));

        /// <summary>
        /// The empty text property
        /// </summary>
        public static readonly DependencyProperty EmptyTextProperty = DependencyProperty.Register(
            "EmptyText", 
            typeof(string), 
            typeof(NumericInputControl), 
            new PropertyMetadata("?", OnEmptyTextPropertyChanged));

        /// <summary>
        /// The empty value property
        /// </summary>
        public static readonly DependencyProperty EmptyValueProperty = DependencyProperty.Register(
            "EmptyValue", 
            typeof(double), 
            typeof(NumericInputControl), 
            new PropertyMetadata(double.NaN, OnEmptyValuePropertyChanged));

        /// <summary>
        /// The error border brush property
        /// </summary>
        public static readonly DependencyProperty ErrorBorderBrushProperty = DependencyProperty.Register(
            "ErrorBorderBrush", 
            typeof(Brush), 
            typeof(NumericInputControl), 
            new PropertyMetadata(Brushes.Red));

        /// <summary>
        /// The fallback value property
        /// </summary>
        public static readonly DependencyProperty FallbackValueProperty = DependencyProperty.Register(
            "FallbackValue", 
            typeof(double), 
            typeof(NumericInputControl), 
            new PropertyMetadata(double.NaN));

        /// <summary>
        /// The is out of tolerance property
        /// </summary>
        public static readonly DependencyProperty IsOutOfToleranceProperty =
            DependencyProperty.Register("IsOutOfTolerance", typeof(bool), typeof(NumericInputControl), new PropertyMetadata(false));

        /// <summary>
        /// The is read only property
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(NumericInputControl), new PropertyMetadata(false));

        /// <summary>
        /// The mathematics number format property
        /// </summary>
        public static readonly DependencyProperty MathNumberFormatProperty = DependencyProperty.Register(
            "MathNumberFormat",
            typeof(global::Alrinor.Sprout.Math.MathNumberFormat),
            typeof(NumericInputControl),
            new PropertyMetadata(global::Alrinor.Sprout.Math.MathNumberFormat.Default));

        /// <summary>
        /// The maximum precision property
        /// </summary>
        public static readonly DependencyProperty MaxPrecisionProperty = DependencyProperty.Register(
            "MaxPrecision", 
            typeof(int), 
            typeof(NumericInputControl), 
            new PropertyMetadata(10, OnMaxPrecisionPropertyChanged));

        /// <summary>
        /// The maximum text length property
        /// </summary>
        public static readonly DependencyProperty MaxTextLengthProperty = DependencyProperty.Register(
            "MaxTextLength", 
            typeof(int), 
            typeof(NumericInputControl), 
            new PropertyMetadata(15, OnMaxTextLengthPropertyChanged));

        /// <summary>
        /// The maximum value property
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            "MaxValue", 
            typeof(double), 
            typeof(NumericInputControl), 
            new PropertyMetadata(double.NaN, OnMaxValueOrMinValuePropertyChanged));

        /// <summary>
        /// The minimum value property
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            "MinValue", 
            typeof(double), 
            typeof(NumericInputControl), 
            new PropertyMetadata(double.NaN, OnMaxValueOrMinValuePropertyChanged));

        /// <summary>
        /// The numeric type property
        /// </summary>
        public static readonly DependencyProperty NumericTypeProperty = DependencyProperty.Register(
            "NumericType", 
            typeof(NumericType), 
            typeof(NumericInputControl), 
            new PropertyMetadata(NumericType.Double, OnNumericTypePropertyChanged));

        /// <summary>
        /// The precision property enables decimal precision for values with value change notification.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty =
            DependencyProperty.Register(
                "Precision", typeof(int), typeof(NumericInputControl), 
                new FrameworkPropertyMetadata(0, OnPrecisionPropertyChanged));

        /// <summary>
        /// The show maximum precision on focus property
        /// </summary>
        public static readonly DependencyProperty ShowMaxPrecisionOnFocusProperty = DependencyProperty.Register(
            "ShowMaxPrecisionOnFocus", typeof(bool), typeof(NumericInputControl), new PropertyMetadata(false));

        /// <summary>
        /// The show tool tip property
        /// </summary>
        public static readonly DependencyProperty ShowToolTipProperty = DependencyProperty.Register(
            "ShowToolTip", typeof(bool), typeof(NumericInputControl), new PropertyMetadata(false));

        /// <summary>
        /// The value property
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(NumericInputControl), new PropertyMetadata(
                double.NaN, OnValuePropertyChanged));

        /// <summary>
        /// The decimal separator
        /// </summary>
        private static readonly string DecimalSeparator;

        /// <summary>
        /// The group separator
        /// </summary>
        private static readonly string GroupSeparator;

        /// <summary>Gets or sets a value indicating whether [allow maximum value].</summary>
        /// <value>
        /// <c>true</c> if [allow maximum value]; otherwise, <c>false</c>.</value>
        public bool AllowMaxValue
        {
            get => (bool)this.GetValue(AllowMaxValueProperty);

            set => this.SetValue(AllowMaxValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether [allow minimum value].</summary>
        /// <value>
        /// <c>true</c> if [allow minimum value]; otherwise, <c>false</c>.</value>
        public bool AllowMinValue
        {
            get => (bool)this.GetValue(AllowMinValueProperty);

            set => this.SetValue(AllowMinValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether [allow no a n with ranges].</summary>
        /// <value>
        /// <c>true</c> if [allow NaN with ranges]; otherwise, <c>false</c>.</value>
        public bool AllowNaNWithRanges
        {
            get => (bool)this.GetValue(AllowNaNWithRangesProperty);

            set => this.SetValue(AllowNaNWithRangesProperty, value);
        }

        /// <summary>Gets or sets the automation identifier.</summary>
        /// <value>The automation identifier.</value>
        public string AutomationId
        {
            get => (string)this.GetValue(AutomationIdProperty);

            set => this.SetValue(AutomationIdProperty, value);
        }

        /// <summary>Gets or sets the carret index.</summary>
        /// <value>The carret index.</value>
        public int CarretIndex
        {
            get
            {
                return this.textBox?.CaretIndex ?? 0;
            }

            set
            {
                if (this.textBox == null || this.textBox.CaretIndex == value)
                {
                    return;
                }

                this.textBox.CaretIndex = value;
            }
        }

        /// <summary>Gets or sets the corner radius.</summary>
        /// <value>The corner radius.</value>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);

            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets empty text</summary>
        /// <value>The empty text.</value>
        /// <remarks>This text is displayed for empty or nan values.</remarks>
        public string EmptyText
        {
            get => (string)this.GetValue(EmptyTextProperty);

            set => this.SetValue(EmptyTextProperty, value);
        }

        /// <summary>Gets or sets the value to be set when the text is empty</summary>
        /// <value>The empty value.</value>
        /// <remarks>Default (NaN) is a valid value, too.</remarks>
        public double EmptyValue
        {
            get => (double)this.GetValue(EmptyValueProperty);

            set => this.SetValue(EmptyValueProperty, value);
        }

        /// <summary>Gets or sets the error border brush.</summary>
        /// <value>The error border brush.</value>
        public Brush ErrorBorderBrush
        {
            get => (Brush)this.GetValue(ErrorBorderBrushProperty);

            set => this.SetValue(ErrorBorderBrushProperty, value);
        }

        /// <summary>Gets or sets the error border thickness.</summary>
        /// <value>The error border thickness.</value>
        public Thickness ErrorBorderThickness { get; set; }

        /// <summary>Gets or sets the fallback value.</summary>
        /// <value>The fallback value.</value>
        /// <remarks>It is used when the user has entered an invalid double value and when he tries to trigger a value change notification.</remarks>
        public double FallbackValue
        {
            get => (double)this.GetValue(FallbackValueProperty);

            set => this.SetValue(FallbackValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether this instance is out of tolerance.</summary>
        /// <value>
        /// <c>true</c> if this instance is out of tolerance; otherwise, <c>false</c>.</value>
        public bool IsOutOfTolerance
        {
            get => (bool)this.GetValue(IsOutOfToleranceProperty);

            set => this.SetValue(IsOutOfToleranceProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether this instance is read only.</summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get => (bool)this.GetValue(IsReadOnlyProperty);

            set => this.SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>Gets or sets the mathematics number format.</summary>
        /// <value>The mathematics number format.</value>
        public global::Alrinor.Sprout.Math.MathNumberFormat MathNumberFormat
        {
            get => (global::Alrinor.Sprout.Math.MathNumberFormat)this.GetValue(MathNumberFormatProperty);

            set => this.SetValue(MathNumberFormatProperty, value);
        }

        /// <summary>Gets or sets maximum precision.</summary>
        /// <value>The maximum precision.</value>
        /// <remarks>This is the maximum precise digits.</remarks>
        public int MaxPrecision
        {
            get => (int)this.GetValue(MaxPrecisionProperty);

            set => this.SetValue(MaxPrecisionProperty, value);
        }

        /// <summary>Gets or sets the length of the maximum text.</summary>
        /// <value>The length of the maximum text.</value>
        /// <remarks>Default is 15.</remarks>
        public int MaxTextLength
        {
            get => (int)this.GetValue(MaxTextLengthProperty);

            set => this.SetValue(MaxTextLengthProperty, value);
        }

        /// <summary>Gets or sets the maximum value.</summary>
        /// <value>The maximum value.</value>
        public double MaxValue
        {
            get => (double)this.GetValue(MaxValueProperty);

            set => this.SetValue(MaxValueProperty, value);
        }

        /// <summary>Gets or sets the minimum value.</summary>
        /// <value>The minimum value.</value>
        public double MinValue
        {
            get => (double)this.GetValue(MinValueProperty);

            set => this.SetValue(MinValueProperty, value);
        }

        /// <summary>Gets or sets the type of the numeric.</summary>
        /// <value>The type of the numeric.</value>
        public NumericType NumericType
        {
            get => (NumericType)this.GetValue(NumericTypeProperty);

            set => this.SetValue(NumericTypeProperty, value);
        }

        /// <summary>Gets or sets the precision.</summary>
        /// <value>The precision.</value>
        public int Precision
        {
            get => (int)this.GetValue(PrecisionProperty);

            set => this.SetValue(PrecisionProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether [show maximum precision on focus].</summary>
        /// <value>
        /// <c>true</c> if [show maximum precision on focus]; otherwise, <c>false</c>.</value>
        public bool ShowMaxPrecisionOnFocus
        {
            get => (bool)this.GetValue(ShowMaxPrecisionOnFocusProperty);

            set => this.SetValue(ShowMaxPrecisionOnFocusProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether [show tool tip].</summary>
        /// <value>
        /// <c>true</c> if [show tool tip]; otherwise, <c>false</c>.</value>
        public bool ShowToolTip
        {
            get => (bool)this.GetValue(ShowToolTipProperty);

            set => this.SetValue(ShowToolTipProperty, value);
        }

        /// <summary>Gets or sets the value.</summary>
        /// <value>The value.</value>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);

            set => this.SetValue(ValueProperty, value);
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>Gets the length of the text.</summary>
        /// <value>The length of the text.</value>
        protected internal int TextLength => this.textBox?.Text.Length ?? 0;

        #endregion Protected Properties

        #region Private Properties

        /// <summary>Gets a value indicating whether [text box focused].</summary>
        /// <value>
        /// <c>true</c> if [text box focused]; otherwise, <c>false</c>.</value>
        private bool IsTextBoxFocused => this.textBox?.IsFocused ?? false;

        #endregion Private Properties

        #region Private Fields

        /// <summary>The text before key press.</summary>
        private string textBeforKeyDown;

        /// <summary>
        /// The text box
        /// </summary>
        private TextBox textBox;

        #endregion Private Fields

        #region Static Constructors

        /// <summary>Initializes static members of the <see cref="NumericInputControl"/> class.</summary>
        static NumericInputControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericInputControl), new FrameworkPropertyMetadata(typeof(NumericInputControl)));

            // Separators come once from MathNumberFormat.Default and are shared by all instances,
            // independent of each instance's MathNumberFormat.
            GroupSeparator = MathNumberFormat.Default.GroupSeparator.ToString();
            DecimalSeparator = MathNumberFormat.Default.DecimalSeparator.ToString();
        }

        #endregion Static Constructors

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="NumericInputControl"/> class.</summary>
        public NumericInputControl()
        {
            this.textBeforKeyDown = string.Empty;
        }

        #endregion Constructors

        #region Public Methods and Operators

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        /// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays
        /// in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.textBox = this.Template.FindName("PART_EditableTextBox", this) as TextBox;

            if (this.textBox == null)
            {
                // The template must supply a TextBox named PART_EditableTextBox; the control
                // cannot work without it.
                throw new NotImplementedException("PART_EditableTextBox");
            }

            // Setting ContextMenu to null removes the text box's built-in edit menu, leaving
            // typing as the way to enter values.
            this.textBox.ContextMenu = null;

            this.textBox.GotFocus += this.OnGotFocus;
            this.textBox.LostFocus += this.OnLostFocus;

            this.textBox.GotKeyboardFocus += this.OnGotKeyboardFocus;
            this.textBox.LostKeyboardFocus += this.OnLostKeyboardFocus;

            this.textBox.Unloaded += this.OnUnloaded;

            this.UpdateDisplay();
        }

        /// <summary>Selects all.</summary>
        public void SelectAll()
        {
            this.textBox.Focus();
            this.textBox.SelectAll();
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>Determines whether [is value in range] [the specified value].</summary>
        /// <param name="value">The value.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="allowMinValue">
        /// if set to <c>true</c> [allow minimum value].</param>
        /// <param name="allowMaxValue">
        /// if set to <c>true</c> [allow maximum value].</param>
        /// <returns>
        /// <c>true</c> if [is value in range] [the specified value]; otherwise, <c>false</c>.</returns>
        internal static bool IsValueInRange(double value, double minValue, double maxValue, bool allowMinValue, bool allowMaxValue)
        {
            var isValueInRange = true;

            // NaN is always treated as in range here; whether NaN is acceptable when bounds exist
            // is decided by IsValueInRangeNaNAware.
            if (double.IsNaN(value))
            {
                return true;
            }

            // Values and bounds are rounded to 12 decimal places before comparing, so
            // floating-point noise does not break the inclusive check. For example, 0.1 + 0.2
            // (0.30000000000000004) still counts as equal to a MaxValue of 0.3.
            var roundedValue = System.Math.Round(value, 12);

            if (!double.IsNaN(minValue))
            {
                var roundedMinValue = System.Math.Round(minValue, 12);

                // When allowMinValue is true the bound itself is accepted (value >= min); when it
                // is false the bound is excluded (value > min). The maximum check below follows
                // the same rule.
                if (allowMinValue)
                {
                    if (roundedValue < roundedMinValue)
                    {
                        isValueInRange = false;
                    }
                }
                else if (roundedValue <= roundedMinValue)
                {
                    isValueInRange = false;
                }
            }

            if (!double.IsNaN(maxValue))
            {
                var roundedMaxValue = System.Math.Round(maxValue, 12);

                if (allowMaxValue)
                {
                    if (roundedValue > roundedMaxValue)
                    {
                        isValueInRange = false;
                    }
                }
                else if (roundedValue >= roundedMaxValue)
                {
                    isValueInRange = false;
                }
            }

            return isValueInRange;
        }

        /// <summary>Ensures the length of the maximum text.</summary>
        /// <param name="maxTextLength">Length of the maximum text.</param>
        /// <param name="inputText">The number.</param>
        private static void EnsureMaxTextLength(int maxTextLength, ref string inputText)
        {
            if (string.IsNullOrEmpty(inputText))
            {
                return;
            }

            // Group separators are removed before the length check, so they do not count toward
            // MaxTextLength. Once the limit is exceeded and a decimal separator is found, the
            // returned text also has them removed.
            var numberWithoutGroupsign = inputText.Replace(GroupSeparator, string.Empty).Trim();

            if (numberWithoutGroupsign.Length <= maxTextLength)
            {
                return;
            }

            // To make sure that greater scaling factors then single digits does not need more space.
            var commaIndex = numberWithoutGroupsign.IndexOf(DecimalSeparator, StringComparison.InvariantCulture);

            if (commaIndex < 0)
            {
                return;
            }

            // Over-long text is cut to MaxTextLength characters, or to the full integer part if
            // that is longer, so integer digits are never dropped. A trailing separator is
            // trimmed. For example, with a limit of 5, "123.456789" becomes "123.4", and
            // "1234567.89" becomes "1234567". Text with no decimal separator is returned
            // unchanged, even when it is too long.
            inputText = numberWithoutGroupsign.Substring(0, commaIndex >= maxTextLength ? commaIndex : maxTextLength).TrimEnd(DecimalSeparator[0]);
        }

        /// <summary>Determines whether [is value valid for numeric type] [the specified d].</summary>
        /// <param name="d">The d.</param>
        /// <param name="numericType">Type of the numeric.</param>
        /// <returns>
        /// <c>true</c> if [is value valid for numeric type] [the specified d]; otherwise, <c>false</c>.</returns>
        private static bool IsValueValidForNumericType(double d, NumericType numericType)
        {
            // Unknown enum values are treated as invalid.
            switch (numericType)
            {
                case NumericType.None:
                    return true;
                case NumericType.Integer:
                    var isDInteger = System.Math.Truncate(d);
                    // The NaN-aware comparison lets NaN pass in integer mode, so an empty entry
                    // stays allowed.
                    return MathPrecision.AlmostEqualNaNAware(d, isDInteger);
                case NumericType.Double:
                    return true;
            }

            return false;
        }

        /// <summary>Called when [empty text property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnEmptyTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).UpdateDisplay();
        }

        /// <summary>Called when [empty value property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnEmptyValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).Value = (double)e.NewValue;
        }

        /// <summary>Called when [maximum precision property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnMaxPrecisionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).UpdateDisplay();
        }

        /// <summary>Called when [maximum text length property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnMaxTextLengthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).UpdateDisplay();
        }

        /// <summary>Called when [maximum value or minimum value property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnMaxValueOrMinValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).OnMaxValueOrMinValueChanged();
        }

        /// <summary>Called when [numeric type property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnNumericTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).UpdateValue(double.NaN);
        }

        /// <summary>Called when [precision property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnPrecisionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).UpdateDisplay();
        }

        /// <summary>Called when [value property changed].</summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericInputControl)d).OnValueChanged(e);
        }

        /// <summary>Removes the group separator.</summary>
        /// <param name="s">The string.</param>
        private static void RemoveGroupSeparator(ref string s)
        {
            if (string.IsNullOrEmpty(GroupSeparator))
            {
                return;
            }

            if (string.IsNullOrEmpty(s))
            {
                return;
            }

            if (s.Contains(GroupSeparator))
            {
                s = s.Replace(GroupSeparator, string.Empty);
            }
        }

        /// <summary>Gets the display text from value.</summary>
        /// <param name="d">The d.</param>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        private string GetDisplayTextFromValue(double d)
        {
            // NaN, and any value almost equal to EmptyValue, are shown as EmptyText when the box
            // is unfocused and as an empty string while it is being edited.
            if (double.IsNaN(d) || MathPrecision.AlmostEqualNaNAware(this.EmptyValue, d))
            {
                if (!this.IsTextBoxFocused)
                {
                    return this.EmptyText;
                }

                return string.Empty;
            }

            return this.GetValueInUnitLabel(d);
        }

        /// <summary>Gets the value in unit label.</summary>
        /// <param name="value">The value.</param>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        private string GetValueInUnitLabel(double value)
        {
            return FastConvert.ToString(
                value, 0, this.NumericType == NumericType.Integer ? 0 : this.Precision, this.MathNumberFormat);
        }

        /// <summary>Determines whether [is value in range NaN aware] [the specified new value].</summary>
        /// <param name="newValue">The new value.</param>
        /// <returns>
        /// <c>true</c> if [is value in range NaN aware] [the specified new value]; otherwise, <c>false</c>.</returns>
        private bool IsValueInRangeNaNAware(double newValue)
        {
            if (double.IsNaN(newValue))
            {
                // NaN is accepted only when AllowNaNWithRanges is set or no bound is configured at
                // all, so an empty entry is an error as soon as a range is defined.
                return this.AllowNaNWithRanges || (double.IsNaN(this.MinValue) && double.IsNaN(this.MaxValue));
            }

            return IsValueInRange(newValue, this.MinValue, this.MaxValue, this.AllowMinValue, this.AllowMaxValue);
        }

        /// <summary>Handles the <see cref="E:GotFocus" /> event.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Placeholder text is cleared on focus so it is not parsed as input. Read-only boxes
            // keep it.
            if (string.Equals(this.textBox.Text, this.EmptyText) && !this.IsReadOnly)
            {
                this.textBox.Text = string.Empty;
            }

            // TextChanged is attached only while focused, so text set by UpdateDisplay while
            // unfocused is never parsed. OnLostFocus detaches it again.
            this.textBox.TextChanged += this.OnTextChanged;
        }

        /// <summary>Handles the <see cref="E:GotKeyboardFocus" /> event.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnGotKeyboardFocus(object sender, RoutedEventArgs e)
        {
            this.textBox.PreviewKeyDown += this.OnPreviewKeyDown;
            this.textBox.PreviewKeyUp += this.OnPreviewKeyUp;
        }

        /// <summary>Handles the event when the control loses focus.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            this.textBox.TextChanged -= this.OnTextChanged;
            this.UpdateDisplay();
        }

        /// <summary>Handles the <see cref="E:LostKeyboardFocus" /> event.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            this.textBox.PreviewKeyDown -= this.OnPreviewKeyDown;
            this.textBox.PreviewKeyUp -= this.OnPreviewKeyUp;
        }

        /// <summary>Called when the maximum or minimum value changes.</summary>
        private void OnMaxValueOrMinValueChanged()
        {
            // After a bound changes, a value that now falls outside the range is cleared to NaN.
            // That write runs OnValueChanged, which validates NaN again and refreshes the display.
            this.HasError = this.Validate(this.Value);

            if (this.HasError)
            {
                this.Value = double.NaN;
                return;
            }

            this.UpdateDisplay();
        }

        /// <summary>Handles the <see cref="E:PreviewKeyDown" /> event.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // This snapshot is the text that OnTextChanged restores when the next edit cannot be
            // parsed.
            this.textBeforKeyDown = this.textBox.Text.Trim();

            if (e.Key.Equals(Key.Return) || e.Key.Equals(Key.Enter))
            {
                // Enter reformats the text and then selects it all, so the next typing replaces
                // it.
                this.UpdateDisplay();
                this.textBox.SelectAll();
            }
            else if (e.Key.Equals(Key.Space))
            {
                if (this.textBox != null && this.textBox.SelectionLength > 0)
                {
                    var oldCaratIndex = this.textBox.SelectionStart;
                    // Space never inserts a character. With a selection, it deletes the selected
                    // text instead. Replace removes every occurrence of that text, not only the
                    // selected span.
                    this.textBox.Text = this.textBox.Text.Replace(this.textBox.SelectedText, string.Empty);
                    this.textBox.CaretIndex = oldCaratIndex;
                }

                e.Handled = true;
            }
        }

        /// <summary>Handles the <see cref="E:PreviewKeyUp" /> event.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            var textBox = (TextBox)sender;
            if (e.Key.Equals(Key.Decimal))
            {
                // After the decimal key is released, everything after the first decimal separator
                // is selected, so the typed fraction digits overwrite the old ones. The separator
                // is looked up from the UI culture, while parsing uses CurrentCulture.
                var index = textBox.Text.IndexOf(CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator, StringComparison.CurrentCulture);
                if (index >= 0)
                {
                    var startSelectionAt = index + 1;
                    textBox.SelectionStart = startSelectionAt;
                    textBox.SelectionLength = textBox.Text.Length - index;
                }
            }
        }

        /// <summary>Called when [text changed].</summary>
        /// <param name="sender">The dependency object.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var d = this.EmptyValue;

            // d starts as EmptyValue but is always overwritten when the conversion succeeds; on
            // failure the value is ignored and the text is reverted.
            if (this.TryConvertStringToNumericValue(this.textBox.Text, ref d))
            {
                this.HasError = this.Validate(d);

                // An out-of-range value is never pushed into Value; only HasError and ErrorMessage
                // change, and the typed text stays visible so it can be corrected.
                if (!this.HasError)
                {
                    this.UpdateValue(d);
                }
            }
            else
            {
                // revert to previous text
                var index = this.textBox.CaretIndex;
                // Unparseable text is replaced with the text captured on the last PreviewKeyDown,
                // so the box never holds a string that could not become a value. Writing Text here
                // raises TextChanged again, and the restored text is expected to parse.
                this.textBox.Text = this.textBeforKeyDown;
                // The caret is moved one position left to sit where it was before the rejected
                // character. For example, typing "x" after "12" leaves the caret at 3, and it is
                // restored to 2. At index 0 it stays put.
                this.textBox.CaretIndex = index > 0 ? index - 1 : index;
            }
        }

        /// <summary>Handles the <see cref="E:Unloaded" /> event.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            this.textBox.GotFocus -= this.OnGotKeyboardFocus;
            this.textBox.LostFocus -= this.OnLostKeyboardFocus;
            this.textBox.Unloaded -= this.OnUnloaded;
        }

        /// <summary>Raises the <see cref="ValueChanged" /> event. This method is invoked whenever <see cref="Value" /> property
        /// changes.</summary>
        /// <param name="e">Information about state change.</param>
        private void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            var doubleValue = (double)e.NewValue;

            // Assigning a fractional value while NumericType is Integer throws. This covers bound
            // and programmatic writes as well as typed input.
            if (!IsValueValidForNumericType(doubleValue, this.NumericType))
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.ValueIsNotValidForNumericType, this.NumericType), "Value");
            }

            this.HasError = this.Validate(doubleValue);

            // While the box has focus, the text the user is typing is left alone; it is
            // reformatted when focus is lost (OnLostFocus).
            if (!this.IsTextBoxFocused)
            {
                this.UpdateDisplay(doubleValue);
            }

            this.ValueChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>Attempts to convert the string to its numeric count part.</summary>
        /// <param name="s">The s.</param>
        /// <param name="d">The d.</param>
        /// <returns>
        /// <c>true</c> if [try get double value from string] [the specified s]; otherwise, <c>false</c>.</returns>
        private bool TryConvertStringToNumericValue(string s, ref double d)
        {
            RemoveGroupSeparator(ref s);

            // Empty text, or text that becomes empty once group separators are removed, counts as
            // a successful conversion to FallbackValue, so clearing the box is never reverted.
            if (string.IsNullOrEmpty(s))
            {
                d = this.FallbackValue;
                return true;
            }

            if (string.Equals(s, NotANumber))
            {
                d = double.NaN;
                return true;
            }

            s = s?.Trim();

            switch (this.NumericType)
            {
                case NumericType.None:
                case NumericType.Double:
                    // A lone negative sign is the first keystroke of a negative number. It is
                    // accepted as negative infinity so the text is not reverted while the user
                    // keeps typing.
                    if (string.Equals(s, NumberFormatInfo.CurrentInfo.NegativeSign))
                    {
                        d = double.NegativeInfinity;
                        return true;
                    }

                    // A lone decimal separator is prefixed with NullTerminatorChar before parsing,
                    // so that typing the separator first is not reverted.
                    if (string.Equals(s, DecimalSeparator))
                    {
                        s = NullTerminatorChar + s;
                    }

                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                    {
                        return true;
                    }
                    break;
                case NumericType.Integer:
                    // For integers, a lone negative sign maps to FallbackValue instead, so the
                    // partial entry is still accepted.
                    if (string.Equals(s, NumberFormatInfo.CurrentInfo.NegativeSign))
                    {
                        d = this.FallbackValue;
                        return true;
                    }

                    // Integer mode parses through int, so whole numbers beyond the int range fail
                    // to parse and the text is reverted.
                    if (int.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out var i))
                    {
                        d = i;
                        return true;
                    }
                    break;
            }

            // if everything fails
            return false;
        }

        /// <summary>Updates the display.</summary>
        private void UpdateDisplay()
        {
            this.UpdateDisplay(this.Value);
        }

        /// <summary>Updates the display.</summary>
        /// <param name="d">The d.</param>
        private void UpdateDisplay(double d)
        {
            if (this.textBox == null)
            {
                return;
            }

            var s = this.GetDisplayTextFromValue(d);

            EnsureMaxTextLength(this.MaxTextLength, ref s);

            // Text is written only when it differs, because each write raises TextChanged.
            if (string.Equals(this.textBox.Text, s))
            {
                return;
            }

            // While editing, group separators are removed from the displayed text so they are not
            // carried into what the user types and parses.
            if (this.IsTextBoxFocused)
            {
                RemoveGroupSeparator(ref s);
            }

            this.textBox.Text = s;
        }

        /// <summary>
        /// Overrides the propertie's value.
        /// </summary>
        /// <param name="value">Then new value.</param>
        private void UpdateValue(double value)
        {
            if (this.textBox != null)
            {
                // The TextChanged handler is detached while Value is written so that a display
                // update caused by the write does not re-enter OnTextChanged and parse the
                // control's own formatted text as fresh user input. It is attached again
                // afterwards only while the text box has focus, matching OnGotFocus and OnLostFocus;
                // this method is also reached from OnNumericTypePropertyChanged, outside a focus
                // session.
                this.textBox.TextChanged -= this.OnTextChanged;
            }

            this.Value = value;

            if (this.textBox != null && this.IsTextBoxFocused)
            {
                this.textBox.TextChanged += this.OnTextChanged;
            }
        }

        /// <summary>Validates the specified value.</summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// <c>true</c> if [is out of tolerance] [the specified value]; otherwise, <c>false</c>.</returns>
        private bool Validate(double value)
        {
            var hasError = !this.IsValueInRangeNaNAware(value);

            if (hasError)
            {
                // When both bounds are set, the message names the whole range; otherwise it names
                // only the bound that exists. A NaN rejected with no bounds cannot happen, because
                // IsValueInRangeNaNAware accepts NaN when there are no bounds.
                if (!double.IsNaN(this.MaxValue) && !double.IsNaN(this.MinValue))
                {
                    this.ErrorMessage = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.ValidRangeIsMinMax, this.GetValueInUnitLabel(this.MinValue), this.GetValueInUnitLabel(this.MaxValue));
                    return hasError;
                }

                if (!double.IsNaN(this.MaxValue))
                {
                    this.ErrorMessage = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.MaxRangeIsMax, this.GetValueInUnitLabel(this.MaxValue));
                    return hasError;
                }

                if (!double.IsNaN(this.MinValue))
                {
                    this.ErrorMessage = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.MinRangeIsMin, this.GetValueInUnitLabel(this.MinValue));
                    return hasError;
                }
            }
            else
            {
                // A passing value clears any previous message.
                this.ErrorMessage = null;
            }

            return hasError;
        }

        #endregion Methods
    }
}
