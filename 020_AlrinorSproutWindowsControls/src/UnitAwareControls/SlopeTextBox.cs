namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Represents a <see cref="SlopeTextBox"/> control.
    /// </summary>
    [TemplatePart(Name = DividendNumericInputControl, Type = typeof(NumericInputControl))]
    [TemplatePart(Name = DivisorNumericInputControl, Type = typeof(NumericInputControl))]
    [TemplatePart(Name = SlopeAngleTextBox, Type = typeof(AngleTextBox))]
    public partial class SlopeTextBox : UnitAwareBaseControl
    {
        /// <summary>
        /// Identifies the <see cref="SlopeUnit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SlopeUnitProperty;

        /// <summary>
        /// Identifies the <see cref="HorizontalValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalValueProperty;

        /// <summary>
        /// Identifies the <see cref="VerticalValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalValueProperty;

        /// <summary>
        /// Identifies the <see cref="Unit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnitProperty;

        /// <summary>
        /// The dividend numeric input control.
        /// </summary>
        private NumericInputControl divdendNumericInputControl;

        /// <summary>
        /// The divisor numeric input control.
        /// </summary>
        private NumericInputControl divisorNumericInputControl;

        /// <summary>
        /// The slope angle text box.
        /// </summary>
        private AngleTextBox slopeAngleTextBox;

        /// <summary>
        /// Initializes static members of the <see cref="SlopeTextBox"/> class.
        /// </summary>
        static SlopeTextBox()
        {
            SlopeUnitProperty = DependencyProperty.Register(
                            "SlopeUnit",
                            typeof(SlopeUnit),
                            typeof(SlopeTextBox),
                            new PropertyMetadata(SlopeUnit.Undefined, OnSlopeUnitPropertyChangedCallback));

            HorizontalValueProperty = DependencyProperty.Register(
                            "HorizontalValue",
                            typeof(double),
                            typeof(SlopeTextBox),
                            new FrameworkPropertyMetadata(double.NaN, OnHorizontalValuePropertyChanged) { BindsTwoWayByDefault = true });

            VerticalValueProperty = DependencyProperty.Register(
                            "VerticalValue",
                            typeof(double),
                            typeof(SlopeTextBox),
                            new FrameworkPropertyMetadata(double.NaN, OnVerticalValuePropertyChanged) { BindsTwoWayByDefault = true });

            UnitProperty = DependencyProperty.Register(
                            "Unit",
                            typeof(AngularUnit),
                            typeof(SlopeTextBox),
                            new PropertyMetadata(AngularUnit.DecimalDegrees, OnUnitPropertyChangedCallback));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SlopeTextBox), new FrameworkPropertyMetadata(typeof(SlopeTextBox)));
        }

        /// <summary>
        /// Gets or sets the horizontal value.
        /// </summary>
        public double HorizontalValue
        {
            get { return (double)this.GetValue(HorizontalValueProperty); }
            set { this.SetValue(HorizontalValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="SlopeUnit"/> type of the slope value.
        /// </summary>
        /// <value>The slope unit.</value>
        public SlopeUnit SlopeUnit
        {
            get { return (SlopeUnit)this.GetValue(SlopeUnitProperty); }
            set { this.SetValue(SlopeUnitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the angular unit.
        /// </summary>
        public AngularUnit Unit
        {
            get { return (AngularUnit)this.GetValue(UnitProperty); }
            set { this.SetValue(UnitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical value.
        /// </summary>
        public double VerticalValue
        {
            get { return (double)this.GetValue(VerticalValueProperty); }
            set { this.SetValue(VerticalValueProperty, value); }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal
        ///     processes (such as a rebuilding layout pass) call System.Windows.Controls.Control.ApplyTemplate().
        ///     In simplest terms, this means the method is called just before a UI element
        ///     displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without any of the named parts fails at once instead of leaving the field
            // null.
            this.divdendNumericInputControl = this.GetTemplateChild(DividendNumericInputControl) as NumericInputControl ??
                                              throw new NotImplementedException(DividendNumericInputControl);
            this.divisorNumericInputControl = this.GetTemplateChild(DivisorNumericInputControl) as NumericInputControl ??
                                              throw new NotImplementedException(DivisorNumericInputControl);
            this.slopeAngleTextBox = this.GetTemplateChild(SlopeAngleTextBox) as AngleTextBox ??
                                              throw new NotImplementedException(SlopeAngleTextBox);

            this.divdendNumericInputControl.EmptyText = this.EmptyText;
            this.divisorNumericInputControl.EmptyText = this.EmptyText;
            this.slopeAngleTextBox.EmptyText = this.EmptyText;
            this.divdendNumericInputControl.ValueChanged += this.OnSlopeRatioDividendNumericInputControlValueChanged;
            this.divisorNumericInputControl.ValueChanged += this.OnSlopeRatioDivisorNumericInputControlValueChanged;
            this.slopeAngleTextBox.ValueChanged += this.OnSlopeAngleTextBoxValueChanged;

            // Only the left box handles the right arrow and only the right box handles the left
            // arrow, so the caret can step across the pair.
            this.divdendNumericInputControl.PreviewKeyDown += OnSlopeHorizontalNumericInputControlPreviewKeyDown;
            this.divisorNumericInputControl.PreviewKeyDown += OnSlopeVerticalNumericInputControlPreviewKeyDown;

            // The sub-controls exist only after the template is applied, so values set earlier
            // have to be pushed into them here. When all three values are NaN there is nothing to
            // show.
            if (!double.IsNaN(this.Value) || !double.IsNaN(this.HorizontalValue) || !double.IsNaN(this.VerticalValue))
            {
                this.UpdateComponentsDisplay();
            }
        }

        /// <summary>
        /// Called when the value of the <see cref="UnitAwareBaseControl.EmptyValue"/> property has changed.
        /// </summary>
        protected override void EmptyValuePropertyChanged()
        {
            this.SetEmptyValueInUnit();
        }

        /// <summary>
        /// Called when the value of the <see cref="UnitAwareBaseControl.FallbackValue"/> property has changed.
        /// </summary>
        protected override void FallbackValuePropertyChanged()
        {
            this.SetFallbackValueInUnit();
        }

        /// <summary>
        /// Gets a string representation of the slope.
        /// </summary>
        /// <param name="value">The ratio.</param>
        /// <returns>The slope as string.</returns>
        protected override string GetValueInUnitLabel(double value)
        {
            // The ratio is formatted by the current slope unit and angular unit, so both must be
            // set for the label to match the input.
            return value.ToSlopeString(this.SlopeUnit, this.Precision, this.Unit, true);
        }

        /// <summary>
        /// Called when the value of the <see cref="UnitAwareBaseControl.MaxValue"/> property has changed.
        /// </summary>
        protected override void MaxValuePropertyChanged()
        {
            this.SetMaxValueInUnit();
            this.UpdateErrorMessage();
        }

        /// <summary>
        /// Called when the value of the <see cref="UnitAwareBaseControl.MinValue"/> property has changed.
        /// </summary>
        protected override void MinValuePropertyChanged()
        {
            this.SetMinValueInUnit();
            this.UpdateErrorMessage();
        }

        /// <summary>
        /// Called when the value of the <see cref="UnitAwareBaseControl.ValueInUnit"/> property changed.
        /// </summary>
        protected override void OnValueInUnitPropertyChanged()
        {
            // convert to ratio
            double ratio = double.NaN;
            if (this.ValueInUnit.HasValue)
            {
                // ValueInUnit is in percent while Value is a plain ratio; e.g. 25 becomes 0.25. An
                // empty ValueInUnit gives NaN.
                ratio = this.ValueInUnit.Value / 100.0;
            }

            // validate range
            this.HasInvalidRangeError = !IsValueInRange(ratio, this.MinValue, this.MaxValue, this.AllowMinValue, this.AllowMaxValue);
            if (this.HasInvalidRangeError)
            {
                return;
            }

            // skip setting an unchanged value
            if (CompareDoubleValue(this.Value, ratio, this.Precision + 2) == 0)
            {
                return;
            }

            // SetCurrentValue keeps any binding on Value, which a plain assignment would replace.
            this.SetCurrentValue(ValueProperty, ratio);
        }

        /// <summary>
        /// Called when the value of the <see cref="UnitAwareBaseControl.Value"/> property has changed.
        /// </summary>
        protected override void OnValuePropertyChanged()
        {
            // Update textbox explicit
            this.SetValueInUnit();

            // Value is stored as the tangent of the slope angle, so the angle shown is its
            // arctangent.
            this.UpdateSlopeAngleValueDisplay(Math.Atan(this.Value));

            bool updateNumbericinputcontrolValues = false;

            // Update statics?
            switch (this.SlopeUnit)
            {
                case SlopeUnit.Percentage:
                case SlopeUnit.Unitless:
                    updateNumbericinputcontrolValues = true;
                    break;
                case SlopeUnit.RiseOverRun:
                case SlopeUnit.RunOverRise:
                    // In Rise and Run modes the parts are kept as typed when they already give the
                    // same slope, so entering 2 and 4 is not turned into 1 and 2.
                    if (!MathPrecision.AlmostEqualNaNAware(this.Value, this.VerticalValue / this.HorizontalValue))
                    {
                        updateNumbericinputcontrolValues = true;
                    }

                    break;
            }

            if (!updateNumbericinputcontrolValues)
            {
                return;
            }

            // The parts are reset so that VerticalValue / HorizontalValue reproduces Value with a
            // vertical part of 1; e.g. Value 0.25 gives HorizontalValue 4. A Value of 0 gives an
            // infinite HorizontalValue.
            this.HorizontalValue = 1.0 / this.Value;
            this.VerticalValue = 1;
        }

        /// <summary>
        /// Called when the value of the <see cref="EmptyText"/> property has changed.
        /// </summary>
        protected override void EmptyTextPropertyChanged()
        {
            base.EmptyTextPropertyChanged();

            if (this.slopeAngleTextBox != null)
            {
                this.slopeAngleTextBox.EmptyText = this.EmptyText;
            }

            if (this.divdendNumericInputControl != null)
            {
                this.divdendNumericInputControl.EmptyText = this.EmptyText;
            }

            if (this.divisorNumericInputControl != null)
            {
                this.divisorNumericInputControl.EmptyText = this.EmptyText;
            }
        }

        private static double ConvertValueToValueInUnit(double sourceValue)
        {
            // Value contains slope
            if (double.IsNaN(sourceValue))
            {
                return double.NaN;
            }

            // Value is a ratio, so the unit value is percent: 0.25 becomes 25.
            return sourceValue * 100.0;
        }

        private static double? ConvertValueToValueInUnitNullable(double sourceValue)
        {
            // Value contains slope
            if (double.IsNaN(sourceValue))
            {
                return null;
            }

            return sourceValue * 100.0;
        }

        private static void MoveFocus(RoutedEventArgs e, FocusNavigationDirection focusNavigationDirection)
        {
            if (!(Keyboard.FocusedElement is UIElement focusedElement))
            {
                return;
            }

            // The key is marked handled only when focus actually moved, so the key is not
            // swallowed at the edge of the tab order.
            if (focusedElement.MoveFocus(new TraversalRequest(focusNavigationDirection)))
            {
                e.Handled = true;
            }
        }

        private static void OnHorizontalValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is SlopeTextBox slopeTextBox))
            {
                return;
            }

            var newHorizontalValue = (double)e.NewValue;

            // HorizontalValue belongs to the dividend box in Rise mode and to the divisor box in
            // Run mode. Other slope units show no parts, so nothing is done for them.
            switch (slopeTextBox.SlopeUnit)
            {
                case SlopeUnit.RiseOverRun:
                    if (slopeTextBox.divdendNumericInputControl == null)
                    {
                        return;
                    }

                    // A value equal to the one shown is not written again, so an update cannot
                    // echo back through the box's ValueChanged handler.
                    if (MathPrecision.AlmostEqualNaNAware(slopeTextBox.divdendNumericInputControl.Value, newHorizontalValue))
                    {
                        return;
                    }

                    slopeTextBox.divdendNumericInputControl.Value = newHorizontalValue;
                    break;
                case SlopeUnit.RunOverRise:
                    if (slopeTextBox.divisorNumericInputControl == null)
                    {
                        return;
                    }

                    if (MathPrecision.AlmostEqualNaNAware(slopeTextBox.divisorNumericInputControl.Value, newHorizontalValue))
                    {
                        return;
                    }

                    slopeTextBox.divisorNumericInputControl.Value = newHorizontalValue;
                    break;
            }
        }

        private static void OnSlopeHorizontalNumericInputControlPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is NumericInputControl numericInputControl))
            {
                return;
            }

            // Focus moves to the next box only when the caret already stands at the end of the
            // text; anywhere else the arrow key moves the caret within the box.
            if ((e.Key != Key.Right) || (numericInputControl.CarretIndex != numericInputControl.TextLength))
            {
                return;
            }

            MoveFocus(e, FocusNavigationDirection.Next);
        }

        private static void OnSlopeUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is SlopeTextBox slopeTextBox))
            {
                return;
            }

            // The new unit changes the label, how limits are shown and which parts are shown, so
            // limits, error text and the parts are all refreshed.
            slopeTextBox.UnitLabel = Abbreviation.Get((SlopeUnit)e.NewValue, slopeTextBox.Unit);
            slopeTextBox.SetMinValueInUnit();
            slopeTextBox.SetMaxValueInUnit();
            slopeTextBox.UpdateErrorMessage();
            slopeTextBox.UpdateComponentsDisplay();
        }

        private static void OnSlopeVerticalNumericInputControlPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is NumericInputControl numericInputControl))
            {
                return;
            }

            // Focus moves back only when the caret stands at the start of the text.
            if ((e.Key != Key.Left) || (numericInputControl.CarretIndex != 0))
            {
                return;
            }

            MoveFocus(e, FocusNavigationDirection.Previous);
        }

        private static void OnUnitPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is SlopeTextBox slopeTextBox))
            {
                return;
            }

            slopeTextBox.UnitLabel = Abbreviation.Get(slopeTextBox.SlopeUnit, (AngularUnit)e.NewValue);
            slopeTextBox.SetMinValueInUnit();
            slopeTextBox.SetMaxValueInUnit();
            // A change of angular unit alters only how the value is shown, so the unit values are
            // refreshed without touching Value.
            slopeTextBox.SetValueInUnit();
            slopeTextBox.SetEmptyValueInUnit();
            slopeTextBox.UpdateErrorMessage();
        }

        private static void OnVerticalValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is SlopeTextBox slopeTextBox))
            {
                return;
            }

            var newVerticalValue = (double)e.NewValue;

            // VerticalValue belongs to the divisor box in Rise mode and to the dividend box in Run
            // mode.
            switch (slopeTextBox.SlopeUnit)
            {
                case SlopeUnit.RiseOverRun:
                    if (slopeTextBox.divisorNumericInputControl == null)
                    {
                        return;
                    }

                    if (MathPrecision.AlmostEqualNaNAware(slopeTextBox.divisorNumericInputControl.Value, newVerticalValue))
                    {
                        return;
                    }

                    slopeTextBox.divisorNumericInputControl.Value = newVerticalValue;
                    break;
                case SlopeUnit.RunOverRise:
                    if (slopeTextBox.divdendNumericInputControl == null)
                    {
                        return;
                    }

                    if (MathPrecision.AlmostEqualNaNAware(slopeTextBox.divdendNumericInputControl.Value, newVerticalValue))
                    {
                        return;
                    }

                    slopeTextBox.divdendNumericInputControl.Value = newVerticalValue;
                    break;
            }
        }

        /// <summary>
        /// Called when the slope angle text box value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSlopeAngleTextBoxValueChanged(object sender, EventArgs e)
        {
            // The reverse of the Atan in OnValuePropertyChanged: the angle typed in is turned back
            // into a tangent ratio. Angles near a quarter turn give very large ratios.
            this.Value = Math.Tan(this.slopeAngleTextBox.Value);
        }

        /// <summary>
        /// Called when the slope ratio dividend numeric input control value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSlopeRatioDividendNumericInputControlValueChanged(object sender, EventArgs e)
        {
            // Update statics?
            switch (this.SlopeUnit)
            {
                case SlopeUnit.RiseOverRun:
                    // The value is copied only when it differs, and the slope is worked out again
                    // from both boxes.
                    if (!MathPrecision.AlmostEqual(this.HorizontalValue, this.divdendNumericInputControl.Value))
                    {
                        this.HorizontalValue = this.divdendNumericInputControl.Value;
                        this.UpdateValueByRunAndRise(SlopeUnit.RiseOverRun);
                    }

                    break;
                case SlopeUnit.RunOverRise:
                    if (!MathPrecision.AlmostEqual(this.VerticalValue, this.divdendNumericInputControl.Value))
                    {
                        this.VerticalValue = this.divdendNumericInputControl.Value;
                        this.UpdateValueByRunAndRise(SlopeUnit.RunOverRise);
                    }

                    break;
                // Percent and Ratio modes derive the boxes from Value, so edits in them are not
                // turned back into a slope here.
                default:
                    return;
            }

            this.UpdateSlopeAngleValueDisplay(Math.Atan(this.Value));
        }

        /// <summary>
        /// Called when the slope ratio divisor numeric input control value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSlopeRatioDivisorNumericInputControlValueChanged(object sender, EventArgs e)
        {
            // Update statics?
            switch (this.SlopeUnit)
            {
                case SlopeUnit.RiseOverRun:
                    if (!MathPrecision.AlmostEqual(this.VerticalValue, this.divisorNumericInputControl.Value))
                    {
                        this.VerticalValue = this.divisorNumericInputControl.Value;
                        this.UpdateValueByRunAndRise(SlopeUnit.RiseOverRun);
                    }

                    break;
                case SlopeUnit.RunOverRise:
                    if (!MathPrecision.AlmostEqual(this.HorizontalValue, this.divisorNumericInputControl.Value))
                    {
                        this.HorizontalValue = this.divisorNumericInputControl.Value;
                        this.UpdateValueByRunAndRise(SlopeUnit.RunOverRise);
                    }

                    break;
                default:
                    return;
            }

            this.UpdateSlopeAngleValueDisplay(Math.Atan(this.Value));
        }

        /// <summary>
        /// Sets the empty value in unit.
        /// </summary>
        private void SetEmptyValueInUnit()
        {
            // if EmptyValue is NaN, the EmptyValueInUnit has to be NaN too
            this.EmptyValueInUnit = double.IsNaN(this.EmptyValue) ? double.NaN : ConvertValueToValueInUnit(this.EmptyValue);
        }

        /// <summary>
        /// Sets the fallback value in unit.
        /// </summary>
        private void SetFallbackValueInUnit()
        {
            // if FallbackValue is NaN, the FallbackValueInUnit has to be NaN too
            this.FallbackValueInUnit = double.IsNaN(this.FallbackValue) ? double.NaN : ConvertValueToValueInUnit(this.FallbackValue);
        }

        /// <summary>
        /// Sets the maximum value in unit.
        /// </summary>
        private void SetMaxValueInUnit()
        {
            // A NaN limit means no limit and is kept as null rather than a number.
            this.MaxValueInUnit = double.IsNaN(this.MaxValue) ? null : ConvertValueToValueInUnitNullable(this.MaxValue);
        }

        /// <summary>
        /// Sets the minimum value in unit.
        /// </summary>
        private void SetMinValueInUnit()
        {
            this.MinValueInUnit = double.IsNaN(this.MinValue) ? null : ConvertValueToValueInUnitNullable(this.MinValue);
        }

        /// <summary>
        /// Sets the value in unit.
        /// </summary>
        private void SetValueInUnit()
        {
            // Infinity is also shown as empty, since a vertical slope has no percent value.
            if (double.IsNaN(this.Value) || double.IsInfinity(this.Value))
            {
                this.ValueInUnit = null;
                return;
            }

            this.ValueInUnit = this.Value * 100.0;
        }

        /// <summary>
        /// Updates the operand numeric input controls displayed values.
        /// </summary>
        private void UpdateComponentsDisplay()
        {
            // Parts that were never set are derived from Value, so that Rise and Run modes do not
            // recompute Value from empty boxes.
            if (((this.SlopeUnit == SlopeUnit.RiseOverRun) || (this.SlopeUnit == SlopeUnit.RunOverRise)) &&
                double.IsNaN(this.HorizontalValue) && double.IsNaN(this.VerticalValue) && !double.IsNaN(this.Value))
            {
                this.HorizontalValue = 1.0 / this.Value;
                this.VerticalValue = 1;
            }

            switch (this.SlopeUnit)
            {
                case SlopeUnit.Percentage:
                case SlopeUnit.Unitless:
                    // In Percent and Ratio modes the boxes show the slope as an n to 1 form with n
                    // = 1 / Value; e.g. Value 0.5 shows 2 and 1.
                    this.UpdateDividendNumericInputControlValue(1.0 / this.Value);
                    this.UpdateDivisorNumericInputControlValue(1.0);
                    break;
                case SlopeUnit.RiseOverRun:
                    this.UpdateDividendNumericInputControlValue(this.HorizontalValue);
                    this.UpdateDivisorNumericInputControlValue(this.VerticalValue);
                    this.UpdateValueByRunAndRise(SlopeUnit.RiseOverRun);
                    break;
                case SlopeUnit.RunOverRise:
                    this.UpdateDividendNumericInputControlValue(this.VerticalValue);
                    this.UpdateDivisorNumericInputControlValue(this.HorizontalValue);
                    this.UpdateValueByRunAndRise(SlopeUnit.RunOverRise);
                    break;
            }

            this.UpdateSlopeAngleValueDisplay(Math.Atan(this.Value));
        }

        /// <summary>
        /// Updates the slope ratio dividend numeric input control value.
        /// </summary>
        /// <remarks>
        /// This method does not trigger the value changed handler.
        /// </remarks>
        /// <param name="value">The value.</param>
        private void UpdateDividendNumericInputControlValue(double value)
        {
            if (this.divdendNumericInputControl == null)
            {
                return;
            }

            // The handler is removed for the moment of the set so that writes made by code are not
            // taken as user input and fed back into Value. The same applies to the other two
            // Update*Value methods.
            this.divdendNumericInputControl.ValueChanged -= this.OnSlopeRatioDividendNumericInputControlValueChanged;
            this.divdendNumericInputControl.Value = value;
            this.divdendNumericInputControl.ValueChanged += this.OnSlopeRatioDividendNumericInputControlValueChanged;
        }

        /// <summary>
        /// Updates the slope ratio divisor numeric input control value.
        /// </summary>
        /// <remarks>
        /// This method does not trigger the value changed handler.
        /// </remarks>
        /// <param name="value">The value.</param>
        private void UpdateDivisorNumericInputControlValue(double value)
        {
            if (this.divisorNumericInputControl == null)
            {
                return;
            }

            this.divisorNumericInputControl.ValueChanged -= this.OnSlopeRatioDivisorNumericInputControlValueChanged;
            this.divisorNumericInputControl.Value = value;
            this.divisorNumericInputControl.ValueChanged += this.OnSlopeRatioDivisorNumericInputControlValueChanged;
        }

        /// <summary>
        /// Updates the slope angle text box displayed value.
        /// </summary>
        /// <remarks>
        /// This method does not trigger the value changed handler.
        /// </remarks>
        /// <param name="value">The value.</param>
        private void UpdateSlopeAngleValueDisplay(double value)
        {
            // Slopeangle displayed
            if (this.slopeAngleTextBox == null)
            {
                return;
            }

            this.slopeAngleTextBox.ValueChanged -= this.OnSlopeAngleTextBoxValueChanged;
            this.slopeAngleTextBox.Value = value;
            this.slopeAngleTextBox.ValueChanged += this.OnSlopeAngleTextBoxValueChanged;
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        /// <param name="value">The value.</param>
        private void UpdateValue(double value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Updates the <see cref="UnitAwareBaseControl.Value"/> by rise and run.
        /// </summary>
        /// <param name="slopeUnit">The slope unit.</param>
        private void UpdateValueByRunAndRise(SlopeUnit slopeUnit)
        {
            if ((this.divisorNumericInputControl == null) || (this.divdendNumericInputControl == null))
            {
                return;
            }

            // Value
            switch (slopeUnit)
            {
                case SlopeUnit.RiseOverRun:
                    // In Rise mode the dividend box holds the horizontal part and the divisor box
                    // the vertical part, so Value is vertical over horizontal; e.g. 2 over 4 gives
                    // 0.5. A zero horizontal part yields an infinite Value or NaN, which
                    // SetValueInUnit turns into an empty ValueInUnit.
                    this.UpdateValue(this.divisorNumericInputControl.Value / this.divdendNumericInputControl.Value);
                    break;
                case SlopeUnit.RunOverRise:
                    // In Run mode the boxes swap roles: the dividend holds the vertical part and
                    // the divisor the horizontal part, so Value is still vertical over horizontal.
                    this.UpdateValue(this.divdendNumericInputControl.Value / this.divisorNumericInputControl.Value);
                    break;
            }
        }
    }
}
