using JetBrains.Annotations;
using Alrinor.Sprout.Math.Units;
using System;
using System.Globalization;
using System.Windows.Controls;
using SystemResources = Alrinor.Sprout.Math.Properties.Resources;
using AssemblyResources = Alrinor.Sprout.Windows.Controls.Properties.Resources;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// Base class for AngleTextBox
    /// </summary>
    public abstract class AngleTextBoxBase : UnitAwareBaseControl
    {
        /// <summary>
        /// Unit property identifier
        /// </summary>
        public static readonly System.Windows.DependencyProperty UnitProperty =
            System.Windows.DependencyProperty.Register(Name<AngleTextBoxBase>.Property(c => c.Unit),
                                                       typeof (AngularUnit),
                                                       typeof (AngleTextBoxBase),
                                                       new System.Windows.PropertyMetadata(AngularUnit.DecimalDegrees,
                                                                                            OnUnitPropertyChangedCallback));

        /// <summary>
        /// Determines if the value is used when the DMS textbox is empty
        /// </summary>
        public static readonly System.Windows.DependencyProperty UseNaNForEmptyStringInSingleDmsBoxProperty =
            System.Windows.DependencyProperty.Register(Name<AngleTextBoxBase>.Property(c => c.UseNaNForEmptyStringInSingleDmsBox), typeof(bool), typeof(AngleTextBoxBase),
                                                       new System.Windows.PropertyMetadata(true));

        /// <summary>
        /// Defines a value if decimal DMS is visible
        /// </summary>
        private static readonly System.Windows.DependencyPropertyKey IsDmsVisiblePropertyKey =
            System.Windows.DependencyProperty.RegisterReadOnly(Name<AngleTextBoxBase>.Property(c=>c.IsDmsVisible), typeof (bool),
                                               typeof (AngleTextBoxBase),
                                               new System.Windows.PropertyMetadata(false));

        /// <summary>
        /// IsDmsVisible property instance
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsDmsVisibleProperty = IsDmsVisiblePropertyKey.DependencyProperty;

        /// <summary>
        /// Factor to convert radians to sexagesimal degrees
        /// </summary>
        private const double RadianToDegreeFactor = 180.0 / System.Math.PI;

        /// <summary>
        /// Access for the DMS textbox
        /// </summary>
        private TextBox dmsTextBox;

        /// <summary>
        /// Determines if the parser has an error
        /// </summary>
        private bool hasParserError;

        /// <summary>
        /// Initializes an instance of the <see cref="AngleTextBoxBase" /> class.
        /// </summary>
        static AngleTextBoxBase()
        {
            // Points the default style lookup at this type, so the theme's template for
            // AngleTextBoxBase, including any PART_DmsTextBox, is applied.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AngleTextBoxBase), new System.Windows.FrameworkPropertyMetadata(typeof(AngleTextBoxBase)));
        }

        /// <summary>
        /// Gets the decimal DMS flag
        /// </summary>
        [UsedImplicitly]
        public bool IsDecimalDMS
        {
            // Decimal DMS is treated as its own unit: the numeric box then holds only the seconds
            // part, and the DMS text box shows the whole angle.
            get { return this.Unit == AngularUnit.DecimalDMS; }
        }

        /// <summary>
        /// Gets or sets the IsDmsVisible flag
        /// </summary>
        [UsedImplicitly]
        public bool IsDmsVisible
        {
            get { return (bool) this.GetValue(IsDmsVisibleProperty); }
            private set
            {
                // Written through the key because the property is registered read-only; outside
                // code can read it and bind to it but cannot set it.
                this.SetValue(IsDmsVisiblePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the unit
        /// </summary>
        [UsedImplicitly]
        public AngularUnit Unit
        {
            get { return (AngularUnit) this.GetValue(UnitProperty); }
            set { this.SetValue(UnitProperty, value); }
        }

        /// <summary>
        /// Determines if the value is used when the DMS textbox is empty
        /// </summary>
        [UsedImplicitly]
        public bool UseNaNForEmptyStringInSingleDmsBox
        {
            get { return (bool)GetValue(UseNaNForEmptyStringInSingleDmsBoxProperty); }
            set { SetValue(UseNaNForEmptyStringInSingleDmsBoxProperty, value); }
        }

        /// <see cref="UnitAwareControls.UnitAwareBaseControl.MaxValueLowerLimit" />
        protected internal override double MaxValueLowerLimit
        {
            // Limits span one full turn either way in radians, so Min and Max may sit anywhere
            // from -2π to 2π.
            get { return -2 * System.Math.PI; }
        }

        /// <see cref="UnitAwareControls.UnitAwareBaseControl.MaxValueUpperLimit" />
        protected internal override double MaxValueUpperLimit
        {
            get { return 2 * System.Math.PI; }
        }

        /// <see cref="UnitAwareControls.UnitAwareBaseControl.MinValueLowerLimit" />
        protected internal override double MinValueLowerLimit
        {
            get { return -2 * System.Math.PI; }
        }

        /// <see cref="UnitAwareControls.UnitAwareBaseControl.MinValueUpperLimit" />
        protected internal override double MinValueUpperLimit
        {
            get { return 2 * System.Math.PI; }
        }

        /// <summary>
        /// Gets a value if the decimal DMS should be showed as an absolute number
        /// </summary>
        protected virtual bool ShowAbsoluteInDmsTextBox
        {
            get { return false; }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // In decimal DMS the numeric box edits seconds only, so its label is the seconds
            // abbreviation rather than the unit's own abbreviation.
            UnitLabel = this.Unit == AngularUnit.DecimalDMS ? SystemResources.Abbreviation_AngularUnit_Seconds : Abbreviation.Get(this.Unit);

            // The template part is optional; when it is absent every DMS text box path below is
            // skipped.
            this.dmsTextBox = (TextBox)GetTemplateChild("PART_DmsTextBox");
            if(this.dmsTextBox != null)
            {
                this.dmsTextBox.GotFocus += this.OnDmsTextBoxGotFocus;
                this.dmsTextBox.LostFocus += this.OnDmsTextBoxLostFocus;

                // The text is filled before the visibility handler is attached, so a template that
                // starts visible shows the current value at once.
                this.UpdateDmsTextBoxValue();
                this.dmsTextBox.IsVisibleChanged += this.OnIsDmsTextBoxVisibleChanged;
            }
        }

        /// <summary>
        /// Parses the dms text box content and sets the value
        /// </summary>
        internal void OnLostFoucs()
        {
            if(this.IsReadOnly) return;

            // An empty box clears the value to NaN only when UseNaNForEmptyStringInSingleDmsBox is
            // set; otherwise the empty text goes to the parser like any other input.
            if (string.IsNullOrEmpty(this.dmsTextBox.Text) && UseNaNForEmptyStringInSingleDmsBox)
            {
                this.Value = double.NaN;
                this.hasParserError = false;
            }
            else
            {
                double tmpValue;
                if (this.TryParseTextBoxInput(this.dmsTextBox.Text, out tmpValue))
                {
                    this.Value = tmpValue;
                    this.hasParserError = false;
                }
                else
                {
                    // A failed parse leaves Value unchanged and sets the flag, which then blocks
                    // UpdateDmsTextBoxValue from overwriting the user's text until a later parse
                    // succeeds.
                    this.hasParserError = true;
                }
            }

            this.UpdateErrorMessage();
        }

        /// <summary>
        /// Updates the control value
        /// </summary>
        /// <param name="value">New value</param>
        internal void UpdateControlValue(double value)
        {
            // Update numeric input control
            if (this.IsDecimalDMS)
            {
                int degree;
                int min;
                double sec;
                // Only the seconds from the split are shown, as an absolute value. For example,
                // 30.5125° splits into 30°, 30' and 45", so the box shows 45.
                Conversion.DegToDms(value * RadianToDegreeFactor, out degree, out min, out sec);

                TryUpdateControlValue(NumericInputControl, System.Math.Abs(sec));
            }
            else
            {
                // An unknown unit has no conversion, so the box is given NaN.
                TryUpdateControlValue(NumericInputControl,
                                      this.Unit == AngularUnit.Undefined ? double.NaN : value.ToAngleInUnit(this.Unit));
            }

            // Update dms textbox
            this.UpdateDmsTextBoxValue();
        }

        /// <summary>
        /// Converts a value in the given unit back to the system independent value
        /// </summary>
        /// <param name="valueInUnit">Value in the given unit</param>
        /// <param name="currentUnit">Unit of the value</param>
        /// <returns>The system independent value</returns>
        protected abstract double ConvertBackValueFromUnit(double valueInUnit, AngularUnit currentUnit);

        /// <summary>
        /// Converts a system independent value to the given unit
        /// </summary>
        /// <param name="value">System independent value</param>
        /// <param name="currentUnit">Unit for the new value</param>
        /// <returns>The value in the given unit</returns>
        protected abstract double ConvertValueToUnit(double value, AngularUnit currentUnit);

        /// <see cref="UnitAwareControls.UnitAwareBaseControl.EmptyValuePropertyChanged" />
        protected override void EmptyValuePropertyChanged()
        {
            this.SetEmptyValueInUnit();
        }

        /// <see cref="UnitAwareControls.UnitAwareBaseControl.FallbackValuePropertyChanged" />
        protected override void FallbackValuePropertyChanged()
        {
            this.SetFallbackValueInUnit();
        }

        /// <summary>
        /// Gets the sign mask for dms textboxes
        /// </summary>
        /// <param name="sign">Sign of the value</param>
        /// <returns>The sign mask for DMS textboxes</returns>
        protected virtual string GetMaskBySign(int sign)
        {
            // The mask is chosen by sign because the minus must be a literal in the mask; for
            // example, -12°34' needs the "-00" form.
            return sign >= 0 ? "00\u00B0\0\0\\'" : "-00\u00B0\0\0\\'";
        }

        /// <summary>
        /// Gets a mask for the single textbox
        /// </summary>
        /// <returns>Single textbox mask instance</returns>
        protected virtual string GetSingleTextBoxMask()
        {
            // One '0' is added for each digit of precision, so with a precision of 3 the seconds
            // take three decimal places.
            var leadingZeros = new String('0', Precision);
            return "00\u00B0\0\0\\'" + leadingZeros + "\"";
        }

        /// <see cref="UnitAwareBaseControl.GetValueInUnitLabel" />
        protected override string GetValueInUnitLabel(double value)
        {
            return value.ToAngleString(Unit, Precision);
        }

        /// <see cref="UnitAwareBaseControl.MaxValuePropertyChanged" />
        protected override void MaxValuePropertyChanged()
        {
            this.SetMaxValueInUnit();
        }

        /// <see cref="UnitAwareBaseControl.MinValuePropertyChanged" />
        protected override void MinValuePropertyChanged()
        {
            this.SetMinValueInUnit();
        }

        /// <see cref="UnitAwareBaseControl.OnValueInUnitPropertyChanged" />
        protected override void OnValueInUnitPropertyChanged()
        {
            var unit = this.Unit;
            var valueInUnit = this.ConvertValueToUnit(this.Value, unit);

            // The conversion above still runs for an unknown unit; only the steps after this
            // return are skipped.
            if (unit == AngularUnit.Undefined) return;

            double valueInDms = double.NaN;

            if (unit == AngularUnit.DecimalDMS)
            {
                if (this.ValueInUnit != null && !double.IsNaN(this.ValueInUnit.Value))
                {
                    // valueInDms is always NaN at this point, so the sign is 1 and the seconds
                    // from ValueInUnit are divided by 10000 as they stand.
                    var signOfValuePart = double.IsNaN(valueInDms) ? 1.0 : System.Math.Sign(valueInDms);
                    valueInDms = double.IsNaN(valueInDms) ? double.NaN : System.Math.Abs(valueInDms);

                    if (this.ValueInUnit != null && !double.IsNaN(this.ValueInUnit.Value))
                    {
                        if (double.IsNaN(valueInDms))
                        {
                            // Dividing by 10000 places the seconds two decimal places below
                            // minutes in a D.MMSS form; for example, 45 seconds becomes 0.0045.
                            valueInDms = this.ValueInUnit.Value / 10000.0;
                        }
                        else
                        {
                            valueInDms += this.ValueInUnit.Value / 10000.0;
                        }
                    }

                    if (signOfValuePart < 0.0)
                    {
                        valueInDms *= signOfValuePart;
                    }
                }
            }
            else
            {
                if (this.ValueInUnit != null) valueInDms = this.ValueInUnit.Value;
            }

            var precision = this.Precision;
            valueInUnit = this.AppylSpecialRoundingRule(valueInUnit, precision);

            // When neither the DMS value nor the rounded unit value is a number, nothing is
            // converted back and Value keeps its old content.
            if (double.IsNaN(valueInDms) && double.IsNaN(valueInUnit)) return;
            
            var newValue = this.ConvertBackValueFromUnit(valueInDms, this.Unit);
            // The range flag is set before the error check, so an out-of-range entry shows an
            // error and does not reach Value.
            this.HasInvalidRangeError = !this.IsValueInRange(newValue, this.MinValue, this.MaxValue, this.AllowMinValue, this.AllowMaxValue);
            if (!this.HasError)
            {
                // SetCurrentValue changes the value without replacing a binding or style setter on
                // Value.
                this.SetCurrentValue(ValueProperty, newValue);
            }
        }

        /// <see cref="UnitAwareBaseControl.OnValuePropertyChanged" />
        protected override void OnValuePropertyChanged()
        {
            // The unit value is refreshed first so that the DMS text box below reads a consistent
            // state.
            this.SetValueInUnit();
            this.UpdateDmsTextBoxValue();
        }

        /// <summary>
        /// Sets the value in the selected unit
        /// </summary>
        protected void SetValueInUnit()
        {
            var unit = this.Unit;
            if (unit == AngularUnit.Undefined) return;
            var precision = this.Precision;

            var tmpValue = this.Value;

            // NaN and Infinity can not be handled as double values.
            // There will be thrown a FormatException.
            if (double.IsNaN(tmpValue) || double.IsInfinity(tmpValue))
            {
                this.ValueInUnit = double.NaN;
                return;
            }

            // In decimal DMS the seconds box is filled by UpdateControlValue, not here, so the
            // mask and label are left unchanged.
            if (this.IsDecimalDMS) return;

            var valueInUnit = this.ConvertValueToUnit(this.Value, unit);
            valueInUnit = this.AppylSpecialRoundingRule(valueInUnit, precision);

            // Update this properties first, the dependency listeners expects
            // updated mask and unit label
            this.Mask = UnitLabelFactory.GetUnitLabelMask(precision);
            this.UnitLabel = Abbreviation.Get(unit);

            this.ValueInUnit = valueInUnit;
        }

        /// <see cref="object.ToString" />
        protected virtual string ToString(double value)
        {
            return value.ToAngleString(Unit, Precision);
        }

        /// <summary>
        /// Tries to parse the given string in dms representation
        /// </summary>
        /// <param name="input">String in dms</param>
        /// <param name="value">Value in rad</param>
        /// <returns>True if the parser was successful, False if not.</returns>
        // ReSharper disable once MemberCanBeProtected.Global -> Meant to be overridden by the user.
        protected virtual bool TryParseTextBoxInput(string input, out double value)
        {
            value = 0;
            return false;
        }
        
        /// <summary>
        /// Updates the dms text box content according to the value and mask
        /// </summary>
        protected void UpdateDmsTextBoxValue()
        {
            // Keeps text that failed to parse visible so the user can correct it.
            if(this.hasParserError) return;

            var tmpTextBox = this.dmsTextBox;
            if(tmpTextBox == null) return;

            var visibility = tmpTextBox.Visibility;
            // A hidden box is not updated here; OnIsDmsTextBoxVisibleChanged fills it when it
            // becomes visible again.
            if(visibility != System.Windows.Visibility.Visible) return;

            var tmpValue = this.Value;
            if (double.IsNaN(tmpValue) || double.IsInfinity(tmpValue))
            {
                // While focused, a NaN value shows an empty box ready for typing; without focus it
                // shows the configured NaN text.
                tmpTextBox.Text = tmpTextBox.IsFocused ? string.Empty : Settings.Instance.NaNText;
                return;
            }

            tmpTextBox.Text = this.ToString(tmpValue);
        }

        /// <see cref="UnitAwareBaseControl.UpdatePrecision" />
        protected override void UpdatePrecision(int precision)
        {
            // Update value after new precision
            this.SetValueInUnit();

            // Update mask first before updating the new value
            this.Mask = this.IsDecimalDMS
                        ? "00\u00B0\0\0\\'"
                        : UnitLabelFactory.GetMaskDefinition(precision);

            this.UpdateDmsTextBoxValue();
        }

        /// <summary>
        /// Will be called, when the angular unit property is changed
        /// </summary>
        /// <param name="d">DependencyObject host for this handler</param>
        /// <param name="e">Information about the changed property</param>
        private static void OnUnitPropertyChangedCallback(System.Windows.DependencyObject d,
                                                          System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var obj = d as AngleTextBoxBase;

            // DependencyProperties can be queried after deinitializing the WPF components
            // No more child-instances are available, but for an reason the dependency property callbacks are still called.
            if (obj != null)
            {
                var tmpUnit = (AngularUnit)e.NewValue;

                obj.UnitLabel = tmpUnit == AngularUnit.DecimalDMS
                                    ? SystemResources.Abbreviation_AngularUnit_Seconds
                                    : Abbreviation.Get(tmpUnit);
                // IsDmsVisible follows the unit, so templates can show or hide the DMS box when
                // the unit switches to or from decimal DMS.
                obj.IsDmsVisible = obj.IsDecimalDMS;
                
                // Limits are converted before the value, and the error message is updated last, so
                // the range check reads limits that are already in the new unit.
                obj.SetMinValueInUnit();
                obj.SetMaxValueInUnit();
                obj.SetValueInUnit();
                obj.SetEmptyValueInUnit();
                obj.SetFallbackValueInUnit();
                obj.UpdateDmsTextBoxValue();
                obj.UpdateErrorMessage();
            }
        }

        /// <summary>
        /// Applies rounding rule on the current unit
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="precision">Current precision</param>
        /// <returns>Rounded value</returns>
        private double AppylSpecialRoundingRule(double value, int precision)
        {
            // angleMax is the size of a full circle, or of a full minute in seconds for decimal
            // DMS; units not listed are returned without this rounding.
            var angleMax = double.NaN;
            switch (this.Unit)
            {
                case AngularUnit.Grads:
                    angleMax = 400.0;
                    break;

                case AngularUnit.DecimalDegrees:
                    angleMax = 360.0;
                    break;

                case AngularUnit.DecimalDMS:
                    angleMax = 60.0;
                    break;

                case AngularUnit.MilNato:
                    angleMax = 6400.0;
                    break;

                case AngularUnit.MilWarsawPact:
                    angleMax = 6000.0;
                    break;

                default:
                    break;
            }

            return double.IsNaN(angleMax) ? value : Angle.ToUnroundingValue(value, angleMax, precision);
        }
        
        /// <summary>
        /// Determines the gotfocus routed event of the dms textbox
        /// </summary>
        /// <param name="sender">The textbox</param>
        /// <param name="e">Event arguments</param>
        private void OnDmsTextBoxGotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            UpdateDmsTextBoxValue();
        }
        
        /// <summary>
        /// Determines the lostfocus routed event of the dms textbox
        /// </summary>
        /// <param name="sender">The textbox</param>
        /// <param name="e">Event arguments</param>
        private void OnDmsTextBoxLostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.OnLostFoucs();
        }

        /// <summary>
        /// Handles the visibility changed event of dms textbox
        /// </summary>
        /// <param name="sender">sender instance</param>
        /// <param name="e">Event args</param>
        private void OnIsDmsTextBoxVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible refreshes the text, since updates were skipped while the
            // box was hidden.
            if (true.Equals(e.NewValue)) this.UpdateDmsTextBoxValue();
        }

        /// <summary>
        /// Recalculates and sets the empty value in the chosen unit
        /// </summary>
        private void SetEmptyValueInUnit()
        {
            var unit = this.Unit;
            var precision = this.Precision;
            var emptyValue = EmptyValue;

            // An unknown unit or a NaN empty value is passed through as it is, without conversion.
            if(unit == AngularUnit.Undefined || double.IsNaN(emptyValue))
            {
                EmptyValueInUnit = emptyValue;
                return;
            }

            var emptyValueInUnit = this.ConvertValueToUnit(emptyValue, unit);
            emptyValueInUnit = this.AppylSpecialRoundingRule(emptyValueInUnit, precision);
            var tmpEmptyValueInUnit = emptyValueInUnit;
            var tmpValueInUnit = emptyValue;
            if (double.IsNaN(tmpEmptyValueInUnit) && double.IsNaN(tmpValueInUnit)) return;
            if (double.IsNaN(tmpValueInUnit) || double.IsInfinity(tmpValueInUnit))
            {
                EmptyValueInUnit = tmpValueInUnit;
                return;
            }

            if(!this.IsDecimalDMS)
            {
                Mask = UnitLabelFactory.GetUnitLabelMask(precision);
                UnitLabel = Abbreviation.Get(unit);
                EmptyValueInUnit = emptyValueInUnit;
                return;
            }

            int degree;
            int min;
            double sec;
            // In decimal DMS only the seconds part of the empty value is kept, because the numeric
            // box edits seconds.
            Conversion.DegToDms(emptyValueInUnit * RadianToDegreeFactor, out degree, out min, out sec);

            // For example, a precision of 2 gives the mask "0.2".
            Mask = string.Format(CultureInfo.InvariantCulture, "0.{0}", precision);
            UnitLabel = "'";
            EmptyValueInUnit = sec;
        }

        /// <summary>
        /// Recalculates and sets the fallback value in the chosen unit
        /// </summary>
        private void SetFallbackValueInUnit()
        {
            var unit = this.Unit;
            var precision = this.Precision;
            var fallbackValue = this.FallbackValue;

            if (unit == AngularUnit.Undefined || double.IsNaN(this.FallbackValue))
            {
                FallbackValueInUnit = fallbackValue;
                return;
            }

            var fallbackValueInUnit = this.ConvertValueToUnit(this.FallbackValue, unit);
            fallbackValueInUnit = this.AppylSpecialRoundingRule(fallbackValueInUnit, precision);
            var tmpFallbackValueInUnit = fallbackValueInUnit;
            var tmpFallbackValue = fallbackValue;
            if (double.IsNaN(tmpFallbackValueInUnit) && double.IsNaN(tmpFallbackValue)) return;
            if (double.IsNaN(tmpFallbackValue) || double.IsInfinity(tmpFallbackValue))
            {
                FallbackValueInUnit = tmpFallbackValue;
                return;
            }

            if (!this.IsDecimalDMS)
            {
                Mask = UnitLabelFactory.GetUnitLabelMask(precision);
                UnitLabel = Abbreviation.Get(unit);
                FallbackValueInUnit = fallbackValueInUnit;
                return;
            }

            int degree;
            int min;
            double sec;
            // As for the empty value, decimal DMS keeps only the seconds part of the fallback
            // value.
            Conversion.DegToDms(fallbackValueInUnit * RadianToDegreeFactor, out degree, out min, out sec);

            Mask = string.Format(CultureInfo.InvariantCulture, "0.{0}", precision);
            UnitLabel = "'";
            this.FallbackValueInUnit = sec;
        }

        /// <summary>
        /// Sets the max value in unit
        /// </summary>
        private void SetMaxValueInUnit()
        {
            var value = this.MaxValue;
            var unit = this.Unit;

            if(double.IsNaN(value))
            {
                // A NaN limit means no limit, so it is stored as null.
                MaxValueInUnit = null;
                return;
            }

            if(this.IsDecimalDMS)
            {
                int degree;
                int min;
                double sec;
                Conversion.DegToDms(value * RadianToDegreeFactor, out degree, out min, out sec);

                // Any whole degrees or minutes in the limit let the seconds box run up to 60;
                // otherwise the limit's own seconds are the cap.
                MaxValueInUnit = degree > 0.0 || min > 0.0 ? 60 : sec;
                return;
            }

            MaxValueInUnit = unit == AngularUnit.Undefined
                                 ? value
                                 : value.ToRawAngleInUnit(this.Unit);
        }

        /// <summary>
        /// Sets the min value in unit
        /// </summary>
        private void SetMinValueInUnit()
        {
            var value = this.MinValue;
            var unit = this.Unit;

            if (double.IsNaN(value))
            {
                MinValueInUnit = null;
                return;
            }

            if (this.IsDecimalDMS)
            {
                int degree;
                int min;
                double sec;
                Conversion.DegToDms(value*RadianToDegreeFactor, out degree, out min, out sec);

                // A minimum of less than one minute keeps its seconds; any larger minimum lowers
                // the seconds box floor to 0.
                MinValueInUnit = degree == 0.0 && min == 0.0 ? sec : 0.0;
                return;
            }

            MinValueInUnit = unit == AngularUnit.Undefined
                                 ? value
                                 : value.ToRawAngleInUnit(this.Unit);
        }

        /// <summary>
        /// Updates the error message
        /// </summary>
        private void UpdateErrorMessage()
        {
            if(this.hasParserError)
            {
                // A parse error takes priority over any range or base error message.
                ErrorMessage = AssemblyResources.ParsingErrorMessage;
                return;
            }

            base.UpdateErrorMessage();
        }
    }
}
