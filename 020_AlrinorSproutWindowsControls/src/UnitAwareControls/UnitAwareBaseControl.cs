/*
 * Abstract WPF control base that holds a double Value with an optional min/max range, a tolerance
 * band, a precision and empty/fallback values, while the number the user edits lives in an inner
 * NumericInputControl taken from the template. Value, MinValue and MaxValue changes go through
 * dependency-property callbacks that recheck the range via the inner control and set
 * HasInvalidRangeError, which refreshes ErrorMessage. ValueChanged is raised only for in-range
 * values, and the subclass hooks and the IsOutOfTolerance flag are then updated. Edits in the
 * inner control come back through its ValueChanged event into ValueInUnit, whose changes the
 * subclass handles in OnValueInUnitPropertyChanged. Before OnApplyTemplate runs, every range check
 * passes and tolerance callbacks do nothing; OnApplyTemplate wires up the inner control and checks
 * the range again.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Input;
    using Enums;
    using Math;
    using NLog;
    using Properties;

    public abstract class UnitAwareBaseControl : ControlWithInputValidation
    {
        /// <summary>
        /// Default for Precision, the number of decimal places used for the mask and for the
        /// rounded comparisons in the min/max coerce callbacks.
        /// </summary>
        public const int DefaultPrecision = 6;

        /// <summary>
        /// Passed with AllowMinValue and the bounds into the inner control's range check; both
        /// default to true.
        /// </summary>
        public static readonly DependencyProperty AllowMaxValueProperty =
            DependencyProperty.Register("AllowMaxValue", typeof(bool), typeof(UnitAwareBaseControl),
                new PropertyMetadata(true));

        public static readonly DependencyProperty AllowMinValueProperty =
            DependencyProperty.Register("AllowMinValue", typeof(bool), typeof(UnitAwareBaseControl),
                new PropertyMetadata(true));

        public static readonly DependencyProperty AutomationIdProperty =
            DependencyProperty.Register("AutomationId", typeof(string), typeof(UnitAwareBaseControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(UnitAwareBaseControl),
                new PropertyMetadata(default(CornerRadius)));

        /// <summary>
        /// Changes are copied to the inner control by EmptyTextPropertyChanged, and OnApplyTemplate
        /// copies the current value when the template arrives.
        /// </summary>
        public static readonly DependencyProperty EmptyTextProperty =
            DependencyProperty.Register("EmptyText", typeof(string), typeof(UnitAwareBaseControl),
                new PropertyMetadata(string.Empty, OnEmptyTextPropertyChanged));

        /// <summary>
        /// Has no change callback and a protected setter, so only subclasses write it.
        /// </summary>
        public static readonly DependencyProperty EmptyValueInUnitProperty = DependencyProperty.Register(
            "EmptyValueInUnit", typeof(double), typeof(UnitAwareBaseControl), new PropertyMetadata(double.NaN));

        /// <summary>
        /// NaN by default; each change is forwarded to the abstract EmptyValuePropertyChanged hook.
        /// </summary>
        public static readonly DependencyProperty EmptyValueProperty =
            DependencyProperty.Register("EmptyValue", typeof(double), typeof(UnitAwareBaseControl),
                new PropertyMetadata(double.NaN, OnEmptyValuePropertyChanged));

        public static readonly DependencyProperty FallbackValueInUnitProperty = DependencyProperty.Register(
            "FallbackValueInUnit", typeof(double), typeof(UnitAwareBaseControl), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty FallbackValueProperty =
            DependencyProperty.Register("FallbackValue", typeof(double), typeof(UnitAwareBaseControl),
                new PropertyMetadata(double.NaN, OnFallbackValuePropertyChanged));

        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register("FormatString", typeof(string), typeof(UnitAwareBaseControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Written by UpdateIsOutOfTolerance whenever Value or, after the template is applied, a
        /// tolerance property changes.
        /// </summary>
        public static readonly DependencyProperty IsOutOfToleranceProperty =
            DependencyProperty.Register("IsOutOfTolerance", typeof(bool), typeof(UnitAwareBaseControl),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly",
            typeof(bool), typeof(UnitAwareBaseControl), new PropertyMetadata(false));

        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            "Mask", typeof(string), typeof(UnitAwareBaseControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// NaN means there is no upper bound, which is how InvalidRangeErrorMessage decides which
        /// message to build. The coerce callback can reject a new value and keep the current one.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            "MaxValue", typeof(double), typeof(UnitAwareBaseControl), new PropertyMetadata(
                double.NaN, OnMaxValuePropertyChangedCallback,
                OnMaxValuePropertyCoerceValueCallback));

        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue",
            typeof(double), typeof(UnitAwareBaseControl),
            new PropertyMetadata(double.NaN, OnMinValuePropertyChangedCallback,
                OnMinValuePropertyCoerceValueCallback));

        public static readonly DependencyProperty NumericTypeProperty =
            DependencyProperty.Register("NumericType", typeof(NumericType), typeof(UnitAwareBaseControl),
                new PropertyMetadata(NumericType.None));

        public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register("Placeholder",
            typeof(char), typeof(UnitAwareBaseControl), new PropertyMetadata('_'));

        /// <summary>
        /// A change rebuilds Mask through UpdatePrecision and refreshes the error message, because
        /// the bounds in that message are formatted by the subclass.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty =
            DependencyProperty.Register("Precision", typeof(int), typeof(UnitAwareBaseControl),
                new PropertyMetadata(DefaultPrecision, OnPrecisionPropertyChangedCallback));

        public static readonly DependencyProperty ShowAbbreviationProperty = DependencyProperty.Register(
            "ShowAbbreviation", typeof(bool), typeof(UnitAwareBaseControl), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowMaxPrecisionOnFocusProperty =
            DependencyProperty.Register("ShowMaxPrecisionOnFocus", typeof(bool), typeof(UnitAwareBaseControl),
                new PropertyMetadata(false));

        public static readonly DependencyProperty ShowToolTipProperty = DependencyProperty.Register(
            "ShowToolTip", typeof(bool), typeof(UnitAwareBaseControl),
            new PropertyMetadata(true, OnShowToolTipPropertyChangedCallback));

        /// <summary>
        /// Tolerance is a symmetric limit on the absolute value; ToleranceLower and ToleranceUpper
        /// form a band instead. All three share one callback.
        /// </summary>
        public static readonly DependencyProperty ToleranceProperty = DependencyProperty.Register(
            "Tolerance", typeof(double), typeof(UnitAwareBaseControl),
            new PropertyMetadata(double.NaN, OnTolerancePropertyChangedCallback));

        public static readonly DependencyProperty ToleranceLowerProperty = DependencyProperty.Register(
            "ToleranceLower", typeof(double), typeof(UnitAwareBaseControl),
            new PropertyMetadata(double.NaN, OnTolerancePropertyChangedCallback));

        public static readonly DependencyProperty ToleranceUpperProperty = DependencyProperty.Register(
            "ToleranceUpper", typeof(double), typeof(UnitAwareBaseControl),
            new PropertyMetadata(double.NaN, OnTolerancePropertyChangedCallback));

        public static readonly DependencyProperty UnitLabelProperty =
            DependencyProperty.Register("UnitLabel", typeof(string), typeof(UnitAwareBaseControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Binds two-way by default, so a plain binding writes the user's value back to the source.
        /// NaN stands for no value.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(double),
            typeof(UnitAwareBaseControl),
            new FrameworkPropertyMetadata(double.NaN, OnValuePropertyChangedCallback)
            {
                BindsTwoWayByDefault = true
            });

        /// <summary>
        /// Shared by all instances; used for debug messages when a bound is rejected or a value
        /// falls outside the range.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Backing field for HasInvalidRangeError, whose setter refreshes ErrorMessage only when
        /// the flag flips.
        /// </summary>
        private bool hasInvalidRangeError;

        private double? maxValueInUnit;

        private double? minValueInUnit;

        /// <summary>
        /// Null means no value; a NaN coming from the inner control is stored as null.
        /// </summary>
        private double? valueInUnit;

        private EventHandler enterPressedHandler;

        private EventHandler valueChangedHandler;

        private NumericInputControl numericInputControl;

        /// <summary>
        /// Makes the theme style keyed by this type apply, and that style's template must contain
        /// the part that OnApplyTemplate looks up.
        /// </summary>
        static UnitAwareBaseControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UnitAwareBaseControl),
                new FrameworkPropertyMetadata(typeof(UnitAwareBaseControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitAwareBaseControl" /> class.
        /// </summary>
        protected UnitAwareBaseControl()
        {
            // GotFocus passes focus on to the inner control, LostFocus redraws through
            // UpdateDisplay, and PreviewKeyDown handles Ctrl+T, Enter and Tab.
            GotFocus += OnUnitAwareBaseControlGotFocus;
            LostFocus += OnUnitAwareBaseControlLostFocus;
            PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// Raised by OnPreviewKeyDown for Enter and for Tab, before focus moves.
        /// </summary>
        public event EventHandler EnterPressed
        {
            add
            {
                // Lock-free subscribe: combine with the delegate last read, and store it only if
                // the field still holds that delegate. If another thread changed the field in
                // between, CompareExchange returns the newer delegate and the loop retries with
                // it.
                var enterPressedHandler = this.enterPressedHandler;
                EventHandler comparand;
                do
                {
                    comparand = enterPressedHandler;
                    var value2 = (EventHandler)Delegate.Combine(comparand, value);
                    enterPressedHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.enterPressedHandler, value2,
                            comparand);
                } while (enterPressedHandler != comparand);
            }

            remove
            {
                // Same retry loop as add, using Delegate.Remove, so a handler is not lost when
                // subscriptions happen at the same time.
                var enterPressedHandler = this.enterPressedHandler;
                EventHandler comparand;
                do
                {
                    comparand = enterPressedHandler;
                    var value2 = (EventHandler)Delegate.Remove(comparand, value);
                    enterPressedHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.enterPressedHandler, value2,
                            comparand);
                } while (enterPressedHandler != comparand);
            }
        }

        /// <summary>
        /// Raised only from the Value callback, and only when the new Value passes the range check.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                var valueChangedHandler = this.valueChangedHandler;
                EventHandler comparand;
                do
                {
                    comparand = valueChangedHandler;
                    var value2 = (EventHandler)Delegate.Combine(comparand, value);
                    valueChangedHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.valueChangedHandler, value2,
                            comparand);
                } while (valueChangedHandler != comparand);
            }

            remove
            {
                var valueChangedHandler = this.valueChangedHandler;
                EventHandler comparand;
                do
                {
                    comparand = valueChangedHandler;
                    var value2 = (EventHandler)Delegate.Remove(comparand, value);
                    valueChangedHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.valueChangedHandler, value2,
                            comparand);
                } while (valueChangedHandler != comparand);
            }
        }

        /// <summary>
        /// Read on each access from the shared Settings instance, so it is the same for every
        /// control.
        /// </summary>
        public static string NaNText => Settings.Instance.NaNText;

        public bool AllowMaxValue
        {
            get => (bool)GetValue(AllowMaxValueProperty);
            set => SetValue(AllowMaxValueProperty, value);
        }

        public bool AllowMinValue
        {
            get => (bool)GetValue(AllowMinValueProperty);
            set => SetValue(AllowMinValueProperty, value);
        }

        public string AutomationId
        {
            get => (string)GetValue(AutomationIdProperty);
            set => SetValue(AutomationIdProperty, value);
        }

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public string EmptyText
        {
            get => (string)GetValue(EmptyTextProperty);
            set => SetValue(EmptyTextProperty, value);
        }

        public double EmptyValue
        {
            get => (double)GetValue(EmptyValueProperty);
            set => SetValue(EmptyValueProperty, value);
        }

        public double EmptyValueInUnit
        {
            get => (double)GetValue(EmptyValueInUnitProperty);
            protected set => SetValue(EmptyValueInUnitProperty, value);
        }

        public double FallbackValue
        {
            get => (double)GetValue(FallbackValueProperty);
            set => SetValue(FallbackValueProperty, value);
        }

        public double FallbackValueInUnit
        {
            get => (double)GetValue(FallbackValueInUnitProperty);
            protected set => SetValue(FallbackValueInUnitProperty, value);
        }

        public string FormatString
        {
            get => (string)GetValue(FormatStringProperty);
            set => SetValue(FormatStringProperty, value);
        }

        /// <summary>
        /// Null unless a range error is set; otherwise it describes whichever bounds are not NaN,
        /// formatted with GetValueInUnitLabel.
        /// </summary>
        public string InvalidRangeErrorMessage
        {
            get
            {
                if (!HasInvalidRangeError)
                {
                    return null;
                }

                // Both bounds set, e.g. MinValue 0 and MaxValue 10, gives the min-max message; a
                // single bound gives the max-only or min-only message.
                if (!double.IsNaN(MinValue) && !double.IsNaN(MaxValue))
                {
                    return string.Format(CultureInfo.CurrentUICulture, Properties.Resources.ValidRangeIsMinMax,
                        GetValueInUnitLabel(MinValue), GetValueInUnitLabel(MaxValue));
                }

                if (!double.IsNaN(MaxValue))
                {
                    return string.Format(CultureInfo.CurrentUICulture, Properties.Resources.MaxRangeIsMax,
                        GetValueInUnitLabel(MaxValue));
                }

                if (!double.IsNaN(MinValue))
                {
                    return string.Format(CultureInfo.CurrentUICulture, Properties.Resources.MinRangeIsMin,
                        GetValueInUnitLabel(MinValue));
                }

                // Reached when the error flag is set but both bounds are NaN, so ErrorMessage is
                // cleared.
                return null;
            }
        }

        public bool IsOutOfTolerance
        {
            get => (bool)GetValue(IsOutOfToleranceProperty);
            set => SetValue(IsOutOfToleranceProperty, value);
        }

        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        public string Mask
        {
            get => (string)GetValue(MaskProperty);
            set => SetValue(MaskProperty, value);
        }

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        /// Plain field with no change notification; subclasses set it.
        /// </summary>
        public double? MaxValueInUnit
        {
            get => this.maxValueInUnit;
            protected set
            {
                // Writes only when the value differs by IsNullableDoubleEqual, i.e. through
                // MathPrecision.AlmostEqualNaNAware, or when exactly one side is null.
                if (!IsNullableDoubleEqual(this.maxValueInUnit, value))
                {
                    this.maxValueInUnit = value;
                }
            }
        }

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public double? MinValueInUnit
        {
            get => this.minValueInUnit;
            protected set
            {
                if (!IsNullableDoubleEqual(this.minValueInUnit, value))
                {
                    this.minValueInUnit = value;
                }
            }
        }

        public NumericType NumericType
        {
            get => (NumericType)GetValue(NumericTypeProperty);
            set => SetValue(NumericTypeProperty, value);
        }

        public char Placeholder
        {
            get => (char)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public int Precision
        {
            get => (int)GetValue(PrecisionProperty);
            set => SetValue(PrecisionProperty, value);
        }

        public bool ShowAbbreviation
        {
            get => (bool)GetValue(ShowAbbreviationProperty);
            set => SetValue(ShowAbbreviationProperty, value);
        }

        public bool ShowMaxPrecisionOnFocus
        {
            get => (bool)GetValue(ShowMaxPrecisionOnFocusProperty);
            set => SetValue(ShowMaxPrecisionOnFocusProperty, value);
        }

        public bool ShowToolTip
        {
            get => (bool)GetValue(ShowToolTipProperty);
            set => SetValue(ShowToolTipProperty, value);
        }

        public double Tolerance
        {
            get => (double)GetValue(ToleranceProperty);
            set => SetValue(ToleranceProperty, value);
        }

        public double ToleranceLower
        {
            get => (double)GetValue(ToleranceLowerProperty);
            set => SetValue(ToleranceLowerProperty, value);
        }

        public double ToleranceUpper
        {
            get => (double)GetValue(ToleranceUpperProperty);
            set => SetValue(ToleranceUpperProperty, value);
        }

        public string UnitLabel
        {
            get => (string)GetValue(UnitLabelProperty);
            set => SetValue(UnitLabelProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Value shown in the inner control, which the subclass relates to Value in its
        /// OnValueInUnitPropertyChanged.
        /// </summary>
        public double? ValueInUnit
        {
            get => this.valueInUnit;
            set
            {
                // A pending range error forces the write and the hook even for an equal value, so
                // entering the same number again still lets the subclass react.
                if (HasInvalidRangeError || !IsNullableDoubleEqual(this.valueInUnit, value))
                {
                    this.valueInUnit = value;
                    // A read-only control stores the value but does not notify the subclass.
                    if (!IsReadOnly)
                    {
                        OnValueInUnitPropertyChanged();
                    }
                }

                // Runs on every set, but TryUpdateControlValue skips the write when the inner
                // control has an error or already shows this value.
                TryUpdateControlValue(NumericInputControl, this.valueInUnit);
            }
        }

        /// <summary>
        /// NaN by default, and any comparison with NaN is false, so the limit checks in the coerce
        /// callbacks never reject a value unless a subclass overrides these limits.
        /// </summary>
        protected internal virtual double MaxValueLowerLimit => double.NaN;

        protected internal virtual double MaxValueUpperLimit => double.NaN;

        protected internal virtual double MinValueLowerLimit => double.NaN;

        protected internal virtual double MinValueUpperLimit => double.NaN;

        /// <summary>
        /// Protected flag set by the range checks in the callbacks and in OnApplyTemplate.
        /// </summary>
        protected bool HasInvalidRangeError
        {
            get => this.hasInvalidRangeError;
            set
            {
                // Returning early on an unchanged flag keeps UpdateErrorMessage from running again
                // for nothing.
                if (value == this.hasInvalidRangeError)
                {
                    return;
                }

                this.hasInvalidRangeError = value;
                UpdateErrorMessage();
            }
        }

        /// <summary>
        /// Null until OnApplyTemplate finds the template part, which is why most members check it
        /// first.
        /// </summary>
        protected NumericInputControl NumericInputControl
        {
            get => this.numericInputControl;
            set => this.numericInputControl = value;
        }

        /// <summary>
        /// Hooks the subclass supplies. OnValuePropertyChanged runs after every Value, MinValue and
        /// MaxValue change, and on LostFocus when there is no range error.
        /// </summary>
        protected abstract void EmptyValuePropertyChanged();

        protected abstract void FallbackValuePropertyChanged();

        protected abstract void MinValuePropertyChanged();

        protected abstract void OnValueInUnitPropertyChanged();

        protected abstract void OnValuePropertyChanged();

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // The template must have a part named NumericInputControl of that type; otherwise the
            // control cannot work and throws.
            this.NumericInputControl = GetTemplateChild("NumericInputControl") as NumericInputControl;
            if (NumericInputControl == null)
            {
                throw new NotImplementedException("NumericInputControl");
            }

            // The current value is pushed before the ValueChanged handler is attached, so if that
            // first write raises the event right away it does not flow back into ValueInUnit.
            this.NumericInputControl.EmptyText = EmptyText;
            TryUpdateControlValue(this.NumericInputControl, this.valueInUnit);
            this.NumericInputControl.ValueChanged += OnNumericInputControlValueChanged;
            // Turns off the error bubble on the inner control, since range errors are reported
            // through this control's own ErrorMessage.
            ErrorBubbleProvider.SetIsEnabled(this.NumericInputControl, false);
            // Checked again here because every earlier check passed while there was no inner
            // control.
            HasInvalidRangeError = !IsValueInRange(Value, MinValue, MaxValue, AllowMinValue, AllowMaxValue);

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Selects all text in the control.
        /// </summary>
        public void SelectAll()
        {
            // Needs the template to be applied first; before that NumericInputControl is null.
            NumericInputControl.SelectAll();
        }

        protected abstract string GetValueInUnitLabel(double value);

        /// <summary>
        /// Delegates to the inner control. Before the template is applied every value counts as in
        /// range, and the range is checked again when the template is applied.
        /// </summary>
        protected internal virtual bool IsValueInRange(double value, double minValue, double maxValue,
            bool allowMinValue, bool allowMaxValue)
        {
            if (NumericInputControl == null)
            {
                return true;
            }

            return NumericInputControl.IsValueInRange(value, minValue, maxValue, allowMinValue, allowMaxValue);
        }

        /// <summary>
        /// Three-way comparison after rounding to precision; NaN sorts below every number and two
        /// NaNs are equal. With precision 6, 1.0000004 and 1.0000001 both round to 1.0 and give 0;
        /// with 2.5 and NaN it gives 1.
        /// </summary>
        protected static int CompareDoubleValue(double a, double b, int precision)
        {
            if (double.IsNaN(a) && double.IsNaN(b))
            {
                return 0;
            }

            if (double.IsNaN(a))
            {
                return -1;
            }

            if (double.IsNaN(b))
            {
                return 1;
            }

            var aRound = Math.Round(a, precision);
            var bRound = Math.Round(b, precision);
            var different = aRound - bRound;
            if (different > 0)
            {
                return 1;
            }

            if (different < 0)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Two nulls are equal and a null never equals a value; two values are compared with
        /// MathPrecision.AlmostEqualNaNAware.
        /// </summary>
        protected static bool IsNullableDoubleEqual(double? a, double? b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null)
            {
                return false;
            }

            if (b == null)
            {
                return false;
            }

            return MathPrecision.AlmostEqualNaNAware(a.Value, b.Value);
        }

        /// <summary>
        /// The error flag is recomputed before the hooks run, so they see the state for the new
        /// bound.
        /// </summary>
        protected static void OnMaxValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UnitAwareBaseControl sender))
            {
                return;
            }

            sender.HasInvalidRangeError = !sender.IsValueInRange(sender.Value,
                sender.MinValue, sender.MaxValue, sender.AllowMinValue, sender.AllowMaxValue);
            sender.MaxValuePropertyChanged();
            sender.OnValuePropertyChanged();
            // Called explicitly because the message text contains the bounds; when the flag stays
            // true, the HasInvalidRangeError setter would not refresh it.
            sender.UpdateErrorMessage();
        }

        /// <summary>
        /// Mirror of the MaxValue callback, calling the abstract MinValuePropertyChanged hook
        /// instead.
        /// </summary>
        protected static void OnMinValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UnitAwareBaseControl sender))
            {
                return;
            }

            sender.HasInvalidRangeError = !sender.IsValueInRange(sender.Value,
                sender.MinValue, sender.MaxValue, sender.AllowMinValue, sender.AllowMaxValue);
            sender.MinValuePropertyChanged();
            sender.OnValuePropertyChanged();
            sender.UpdateErrorMessage();
        }

        /// <summary>
        /// Returns true only when it actually wrote a value; null becomes NaN. It does nothing with
        /// no inner control, with an inner control that reports an error, or when the inner value
        /// is already almost equal.
        /// </summary>
        protected static bool TryUpdateControlValue(NumericInputControl nic, double? value)
        {
            if (nic == null)
            {
                return false;
            }

            // false if there is an error on the NIC
            if (nic.HasError)
            {
                return false;
            }

            var nullableDouble = value ?? double.NaN;

            if (MathPrecision.AlmostEqualNaNAware(nic.Value, nullableDouble))
            {
                return false;
            }

            nic.Value = value ?? double.NaN;
            return true;
        }

        protected virtual void EmptyTextPropertyChanged()
        {
            if (NumericInputControl != null)
            {
                NumericInputControl.EmptyText = EmptyText;
            }
        }

        /// <summary>
        /// False before the template is applied as well as when the inner control reports an error.
        /// </summary>
        protected bool IsNumericInputControlValid()
        {
            return NumericInputControl != null && !NumericInputControl.HasError;
        }

        /// <summary>
        /// Empty by default; subclasses override it to react to MaxValue changes.
        /// </summary>
        protected virtual void MaxValuePropertyChanged()
        {
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The Precision callback never fires for the default value, so the mask is first built
            // here from the current precision.
            Mask = UnitLabelFactory.GetMaskDefinition(Precision);
        }

        /// <summary>
        /// While the value is out of range the subclass hook is not run, so leaving the control
        /// does not redraw a rejected value.
        /// </summary>
        protected virtual void UpdateDisplay()
        {
            if (!HasInvalidRangeError)
            {
                OnValuePropertyChanged();
            }
        }

        protected virtual void UpdateErrorMessage()
        {
            // ErrorMessage comes from the base class; a null message clears it.
            ErrorMessage = InvalidRangeErrorMessage;
        }

        protected virtual void UpdatePrecision(int precision)
        {
            Mask = UnitLabelFactory.GetMaskDefinition(precision);
        }

        private static void OnEmptyTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UnitAwareBaseControl)?.EmptyTextPropertyChanged();
        }

        private static void OnEmptyValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UnitAwareBaseControl)?.EmptyValuePropertyChanged();
        }

        private static void OnFallbackValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UnitAwareBaseControl)?.FallbackValuePropertyChanged();
        }

        /// <summary>
        /// Accepts or rejects a new MaxValue by comparing values rounded to Precision, but on
        /// acceptance it returns the original, unrounded value.
        /// </summary>
        private static object OnMaxValuePropertyCoerceValueCallback(DependencyObject d, object value)
        {
            var sender = (UnitAwareBaseControl)d;
            var setMaxValue = Math.Round((double)value, sender.Precision);
            // With Precision 2 and MinValue 5, a new maximum of 4.999 rounds to 5.00, is not below
            // 5, and is kept as 4.999, while 4.99 is rejected. A NaN bound or NaN MinValue
            // compares false, so clearing the bound is always accepted here.
            if (setMaxValue < Math.Round(sender.MinValue, sender.Precision))
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture,
                    "MaxValue of #{0} is #{1}, which is samller than sender.MinValue #{2}.", sender, setMaxValue,
                    sender.MinValue));
                // Rejecting by returning the current MaxValue leaves the effective value
                // unchanged.
                return sender.MaxValue;
            }

            if (setMaxValue > Math.Round(sender.MaxValueUpperLimit, sender.Precision) ||
                setMaxValue < Math.Round(sender.MaxValueLowerLimit, sender.Precision))
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture,
                    "MaxValue of #{0} is #{1}, which is samller than MaxValueLowerLimit #{2} or bigger than MaxValueUpperLimit #{3}.",
                    sender, setMaxValue, sender.MaxValueLowerLimit, sender.MaxValueUpperLimit));
                return sender.MaxValue;
            }

            return value;
        }

        /// <summary>
        /// Mirror of the MaxValue coerce: a new minimum is rejected when, after rounding, it is
        /// above MaxValue or outside the subclass limits.
        /// </summary>
        private static object OnMinValuePropertyCoerceValueCallback(DependencyObject d, object value)
        {
            var sender = (UnitAwareBaseControl)d;
            var setMinValue = Math.Round((double)value, sender.Precision);
            if (setMinValue > Math.Round(sender.MaxValue, sender.Precision))
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture,
                    "MinValue of #{0} is #{1}, which is bigger than sender.MaxValue #{2}.", sender, (double)value,
                    sender.MaxValue));
                return sender.MinValue;
            }

            if (setMinValue > Math.Round(sender.MinValueUpperLimit, sender.Precision) ||
                setMinValue < Math.Round(sender.MinValueLowerLimit, sender.Precision))
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture,
                    "MinValue of #{0} is #{1}, which is samller than MinValueLowerLimit #{2} or bigger than MinValueUpperLimit #{3}.",
                    sender, setMinValue, sender.MinValueLowerLimit, sender.MinValueUpperLimit));
                return sender.MinValue;
            }

            return value;
        }

        /// <summary>
        /// The new precision is taken from the event args, because the mask must follow it.
        /// </summary>
        private static void OnPrecisionPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UnitAwareBaseControl sender))
            {
                return;
            }

            sender.UpdatePrecision((int)e.NewValue);
            sender.UpdateErrorMessage();
        }

        private static void OnShowToolTipPropertyChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Before the template is applied, tolerance changes are not evaluated; the next Value
        /// change recomputes the flag.
        /// </summary>
        private static void OnTolerancePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as UnitAwareBaseControl;
            if (sender?.NumericInputControl == null)
            {
                return;
            }

            sender.UpdateIsOutOfTolerance();
        }

        /// <summary>
        /// Order matters: the error flag is set first, so the ValueChanged handlers, the subclass
        /// hook and the error message all see the result for the new value.
        /// </summary>
        private static void OnValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UnitAwareBaseControl sender))
            {
                return;
            }

            sender.HasInvalidRangeError = !sender.IsValueInRange(sender.Value,
                sender.MinValue, sender.MaxValue, sender.AllowMinValue, sender.AllowMaxValue);
            if (sender.HasInvalidRangeError)
            {
                Logger.Debug(string.Format(CultureInfo.CurrentCulture,
                    "Value #{1} of #{0} is out of min #{2} - max #{3} range.", sender, e.NewValue,
                    sender.MinValue, sender.MaxValue));
            }
            else
            {
                // Handlers are told only about values that pass the range check; an out-of-range
                // value is only logged.
                sender.valueChangedHandler?.Invoke(sender, new EventArgs());
            }

            // Unlike UpdateDisplay, this calls the hook even when the value is out of range.
            sender.OnValuePropertyChanged();
            sender.UpdateErrorMessage();
            sender.UpdateIsOutOfTolerance();
        }

        /// <summary>
        /// Edits from the inner control flow back here; NaN, meaning an empty field, is stored as
        /// null.
        /// </summary>
        private void OnNumericInputControlValueChanged(object sender, EventArgs e)
        {
            var numericInput = sender as NumericInputControl;
            if (numericInput == null)
            {
                return;
            }

            if (double.IsNaN(numericInput.Value))
            {
                ValueInUnit = null;
            }
            else
            {
                ValueInUnit = numericInput.Value;
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+T toggles ShowToolTip and leaves the key event unhandled.
            if (Key.T.Equals(e.Key))
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    ShowToolTip = !ShowToolTip;
                    return;
                }
            }

            // Enter and Tab, with Shift reversing the direction, are marked handled so the default
            // key processing does not also move focus, and focus is moved here instead.
            if (Key.Return.Equals(e.Key) || Key.Return.Equals(e.Key) || Key.Tab.Equals(e.Key))
            {
                e.Handled = true;
                TraversalRequest traversalRequest;
                TraversalRequest reverseTraversalRequest;
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    traversalRequest = new TraversalRequest(FocusNavigationDirection.Previous);
                    reverseTraversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
                }
                else
                {
                    traversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
                    reverseTraversalRequest = new TraversalRequest(FocusNavigationDirection.Previous);
                }

                // Raised before focus moves, so handlers still see this control as focused.
                enterPressedHandler?.Invoke(this, EventArgs.Empty);

                // With no focused UIElement the event is raised but focus stays where it is.
                if (!(Keyboard.FocusedElement is UIElement element))
                {
                    return;
                }

                element.MoveFocus(traversalRequest);
                // With a range error, focus goes back the other way from the newly focused
                // element. Tabbing out of a value of 12 with MaxValue 10 moves Next, then
                // Previous, and returns to this control.
                if (!HasInvalidRangeError)
                {
                    return;
                }

                element = (UIElement)Keyboard.FocusedElement;
                element.MoveFocus(reverseTraversalRequest);
            }
        }

        private void OnUnitAwareBaseControlGotFocus(object sender, RoutedEventArgs e)
        {
            // Focus goes to the inner editor, so keyboard input reaches it; before the template is
            // applied nothing happens.
            NumericInputControl?.Focus();
        }

        private void OnUnitAwareBaseControlLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// A NaN Value is never out of tolerance. With Tolerance 0.5, a Value of -0.7 is out and
        /// 0.5 is not, because the check is strict.
        /// </summary>
        private void UpdateIsOutOfTolerance()
        {
            if (double.IsNaN(Value))
            {
                IsOutOfTolerance = false;
                return;
            }

            if (!double.IsNaN(Tolerance))
            {
                IsOutOfTolerance = Tolerance < Math.Abs(Value);
                return;
            }

            // Needs both band limits: with lower 1 and upper 3, a Value of 3.2 is out. If only one
            // limit is set, the flag keeps its previous value.
            if (!double.IsNaN(ToleranceUpper) && !double.IsNaN(ToleranceLower))
            {
                IsOutOfTolerance = ToleranceUpper < Value || ToleranceLower > Value;
            }
        }
    }
}
