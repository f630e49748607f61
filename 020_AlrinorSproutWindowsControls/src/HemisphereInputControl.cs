namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.ComponentModel.ViewModels;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Input;

    using Alrinor.Sprout.Windows.Controls.Enums;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    /// <summary>
    /// The hemisphere type input control.
    /// </summary>
    public class HemisphereInputControl : Control
    {
      
        #region Static and Constant Fields

        /// <summary>
        /// The absolute value property.
        /// </summary>
        public static readonly DependencyProperty AbsoluteValueProperty =
            DependencyProperty.Register(
                "AbsoluteValue",
                typeof(double),
                typeof(HemisphereInputControl),
                new FrameworkPropertyMetadata(
                    double.NaN,
                    AbsoluteValueChangedHandler)
                {
                    BindsTwoWayByDefault = true
                });


        /// <summary>
        /// The hemisphere property.
        /// </summary>
        public static readonly DependencyProperty HemisphereProperty =
            DependencyProperty.Register(
                "Hemisphere",
                typeof(Hemisphere),
                typeof(HemisphereInputControl),
                new PropertyMetadata(
                    Hemisphere.North,
                    HemisphereChangedCallback));


        /// <summary>
        /// The hemisphere type property.
        /// </summary>
        public static readonly DependencyProperty HemisphereTypeProperty =
            DependencyProperty.Register(
                "HemisphereType",
                typeof(HemisphereType),
                typeof(HemisphereInputControl),
                new PropertyMetadata(
                    HemisphereType.None,
                   HemisphereTypeChangedCallback));

        /// <summary>
        /// The IsReadOnly property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
           DependencyProperty.Register(
              "IsReadOnly",
              typeof(bool),
              typeof(HemisphereInputControl),
              new PropertyMetadata(
                 false,
                 IsReadOnlyChangedCallback));


        /// <summary>
        /// The value property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(double),
                typeof(HemisphereInputControl),
                new PropertyMetadata(
                    double.NaN,
                    UpdateChangedValue));

        /// <summary>
        /// The Local Enum values array.
        /// </summary>
        private static readonly EnumValue[] EnumValues =
            {
                new EnumValue(Hemisphere.East),
                new EnumValue(Hemisphere.West)
            };

        /// <summary>
        /// The list of hemispheres.
        /// </summary>
        private static readonly EnumValue[] HemisphereList =
            {
                new EnumValue(Hemisphere.North),
                new EnumValue(Hemisphere.South)
            };

        #endregion


        #region Private Fields

        /// <summary>
        /// The hemisphere ComboBox control reference. 
        /// </summary>
        private RadComboBox comboBox;

        /// <summary>
        /// The selected item property. 
        /// </summary>
        private EnumValue selectedItem;

        /// <summary>
        /// Do not continue processing.
        /// </summary>
        private bool doNotContinue;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes static members of the <see cref="HemisphereInputControl"/> class.
        /// </summary>
        static HemisphereInputControl()
        {
            // Without this override, WPF would not look up the default style keyed on this type in
            // the theme dictionary, so the template, and with it PART_HemisphereType, would never
            // be applied.
            DefaultStyleKeyProperty.OverrideMetadata(
              typeof(HemisphereInputControl),
              new FrameworkPropertyMetadata(typeof(HemisphereInputControl)));
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when AbsoluteValue is changed.
        /// </summary>
        public event EventHandler AbsoluteValueChanged;


        /// <summary>
        /// Occurs when Hemisphere is changed.
        /// </summary>
        public event EventHandler HemisphereChanged;

        /// <summary>
        /// Occurs when Value has been calculated from AbsoluteValue and Hemisphere.
        /// </summary>
        public event EventHandler ValueCalculated;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the AbsoluteValue.
        /// </summary>
        public double AbsoluteValue
        {
            // The getter reads the dependency property directly, so a value set through a binding
            // or style is returned as well, not only values assigned here.
            get { return (double)this.GetValue(AbsoluteValueProperty); }
            set { this.SetValue(AbsoluteValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Hemisphere Value .
        /// </summary>
        public Hemisphere Hemisphere
        {
            get { return (Hemisphere)this.GetValue(HemisphereProperty); }
            set { this.SetValue(HemisphereProperty, value); }
        }

        /// <summary>
        /// Gets or sets the HemisphereType.
        /// </summary>
        public HemisphereType HemisphereType
        {
            // HemisphereType defaults to HemisphereType.None, and its change callback does
            // nothing, so setting it has no effect on the combo box list here.
            get { return (HemisphereType)this.GetValue(HemisphereTypeProperty); }
            set { this.SetValue(HemisphereTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsReadOnly.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // IsReadOnly is a dependency property, so a binding can set it; the change
                // callback then enables or disables the combo box.
                return (bool)this.GetValue(IsReadOnlyProperty);
            }
            set
            {
                this.SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        public double Value
        {
            // Value defaults to NaN, so a control that has never been given a value holds NaN, not
            // zero; AbsoluteValue follows the same default.
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the SelectedItem.
        /// </summary>
        private EnumValue SelectedItem
        {
            get
            {
                // This is a private field wrapper with no change notification, so nothing in the
                // template can bind to it.
                return this.selectedItem;
            }

            set
            {
                this.selectedItem = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The on apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a RadComboBox named PART_HemisphereType; any other element
            // type under that name is treated as missing.
            this.comboBox = this.GetTemplateChild("PART_HemisphereType") as RadComboBox;

            if (this.comboBox == null)
            {
                // A missing part fails fast here instead of leaving comboBox null for later
                // handlers.
                throw new NullReferenceException("Part_HemisphereType is not found");
            }

            // The items offered are North and South from HemisphereList for a latitude, or, when no
            // HemisphereType is set, when the current hemisphere is one of them; otherwise East and
            // West from EnumValues.
            this.comboBox.ItemsSource = this.HemisphereType == HemisphereType.Latitude
                || (this.HemisphereType == HemisphereType.None && (this.Hemisphere == Hemisphere.North || this.Hemisphere == Hemisphere.South))
                ? HemisphereList
                : EnumValues;
            this.comboBox.IsEnabled = !this.IsReadOnly;

            // Handlers are attached every time the template is applied, so if the template is
            // applied again to the same part, each handler runs more than once.
            this.comboBox.SelectionChanged += this.OnHemisphereSelectionChanged;
            this.comboBox.KeyUp += this.OnHemisphereSelectionUp;
            // Assigning Value to itself does not raise a property change when the value is
            // unchanged, because WPF skips equal values.
            this.Value = this.Value;
        }
       
        #endregion

        #region Methods

        /// <summary>
        /// The absolute value decimal places.
        /// </summary>
        /// <param name="d">
        /// The degree.
        /// </param>
        /// <returns>
        /// The total number of decimal points.
        /// </returns>
        private static int AbsoluteValueDecimalPlaces(double d)
        {
            // e is the count of digits before the decimal point of |d|: 7.5 gives floor(0.875 + 1)
            // = 1, 45.2 gives 2, and 123.4 gives 3.
            var e = (int)System.Math.Floor(System.Math.Log10(System.Math.Abs(d)) + 1);
            // The places returned shrink as the integer digits grow, so digits plus places stays
            // at six: 1+5, 2+4, 3+3.
            switch (e)
            {
                case 1:
                    return 5;
                case 2:
                    return 4;
                case 3:
                    return 3;
            }

            // Values of 1000 or more, values below 1, zero (Log10 of 0 is -infinity) and NaN all
            // fall through to 0 places.
            return 0;
        }

        /// <summary>
        /// The absolute value property changed handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private static void AbsoluteValueChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((HemisphereInputControl)sender).CalculateValue();
        }

        /// <summary>
        /// The hemisphere changed handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private static void HemisphereChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((HemisphereInputControl)sender).CalculateValue();
        }

        /// <summary>
        /// The hemisphere type changed handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private static void HemisphereTypeChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The read-only changed handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private static void IsReadOnlyChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
                
            // The callback is static, so the instance is taken from the sender and ignored if it
            // is not this control.
            var hemisphereComboBox = sender as HemisphereInputControl;
            if (hemisphereComboBox != null)
            {
                // This writes back the value that has just been set; WPF sees an equal value and
                // does not raise the callback again.
                hemisphereComboBox.IsReadOnly = (bool)e.NewValue;

                if (hemisphereComboBox.comboBox != null)
                {
                    // The combo box exists only once the template has been applied, so a read-only
                    // change made before that point is not copied to it here. OnApplyTemplate
                    // copies it instead.
                    hemisphereComboBox.comboBox.IsEnabled = !hemisphereComboBox.IsReadOnly;
                }
            }
        }
        /// <summary>
        /// The value changed handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private static void UpdateChangedValue(object sender, DependencyPropertyChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// The On Hemisphere KeyUp.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnHemisphereSelectionUp(object sender, KeyEventArgs e)
        {
            // The Enter key is tested, but nothing is done with it.
            if (e.Key == Key.Enter)
            {
            }
        }
            
        /// <summary>
        /// The on hemisphere selection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void OnHemisphereSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// The update hemisphere list.
        /// </summary>
        /// <param name="comboBoxControl">
        /// The ComboBox control.
        /// </param>
        /// <param name="hemisphereType">
        /// The hemisphere type.
        /// </param>
        private void UpdateHemisphereList(RadComboBox comboBoxControl, HemisphereType hemisphereType)
        {
        }

        /// <summary>
        /// The update double.
        /// </summary>
        /// <param name="degree">
        /// The degree.
        /// </param>
        /// <param name="hemisphereType">
        /// The hemisphere type.
        /// </param>
        /// <returns>
        /// Updated double value
        /// </returns>
        private double UpdateDouble(double degree, HemisphereType hemisphereType)
        {
            // The degree value is returned unchanged whatever the hemisphere type.
            return degree;
        }

        /// <summary>
        /// The update easting and northing.
        /// </summary>
        /// <param name="degree">
        /// The degree.
        /// </param>
        private void UpdateEastingNorthing(double degree)
        {
        }

        /// <summary>
        /// The update hemisphere.
        /// </summary>
        /// <param name="hemisphere">
        /// The hemisphere.
        /// </param>
        private void UpdateHemisphere(Hemisphere hemisphere)
        {
        }

        /// <summary>
        /// The update hemisphere type.
        /// </summary>
        /// <param name="hemisphereType">
        /// The hemisphere type.
        /// </param>
        private void UpdateHemisphereType(HemisphereType hemisphereType)
        {
        }
        #endregion

        private void UpdateValueCore(double value)
        {
            // The value argument is not used; the absolute value is always taken from the current
            // Value property.
            this.UpdateAbsoluteValue();
        }
        /// <summary>
        /// Value is AbsoluteValue, negative in the southern and western hemispheres.
        /// </summary>
        private void CalculateValue()
        {
            double value = this.Hemisphere == Hemisphere.South || this.Hemisphere == Hemisphere.West ? -this.AbsoluteValue : this.AbsoluteValue;
            if (value.Equals(this.Value))
            {
                return;
            }

            this.Value = value;
            this.ValueCalculated?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateAbsoluteValue()
        {
            // AbsoluteValue binds two-way by default, so this write is passed on to any bound
            // source. NaN stays NaN, and -12.5 becomes 12.5.
            this.AbsoluteValue = System.Math.Abs(this.Value);
        }
    }
}
