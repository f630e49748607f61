namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    ///     Control that presents visualizations for enum values by an image.
    /// </summary>
    public class EnumVisualizationControl : Control
    {
        #region Constants and Fields

        /// <summary>
        ///     Identifies the <see cref="EnumType" /> dependancy property.
        /// </summary>
        public static readonly DependencyProperty EnumTypeProperty = DependencyProperty.Register(
            "EnumType",
            typeof(Type),
            typeof(EnumVisualizationControl),
            new PropertyMetadata(null),
            OnValidateEnumType);

        /// <summary>
        ///     Identifes the <see cref="MissingIcon" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MissingIconProperty = DependencyProperty.Register(
            "MissingIcon",
            typeof(ImageSource),
            typeof(EnumVisualizationControl),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="SwitchMode" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty SwitchModeProperty = DependencyProperty.Register(
            "SwitchMode",
            typeof(SwitchMode),
            typeof(EnumVisualizationControl),
            new PropertyMetadata(SwitchMode.ByVisualizationIndex));

        /// <summary>
        ///     Identifies the <see cref="Value" /> dependancy property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(EnumVisualizationControl),
            new PropertyMetadata(null, OnValueChanged),
            OnValidateValue);

        /// <summary>
        ///     Identifies the <see cref="Visualizations" /> dependancy property.
        /// </summary>
        public static readonly DependencyProperty VisualizationsProperty = DependencyProperty.Register(
            "Visualizations",
            typeof(IEnumerable),
            typeof(EnumVisualizationControl),
            new PropertyMetadata(null));

        /// <summary>
        ///     The image control that presents the visualization for the current enum value.
        /// </summary>
        private Image image;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes static members of the <see cref="EnumVisualizationControl" /> class.
        /// </summary>
        static EnumVisualizationControl()
        {
            // Without this override, the control would not pick up its theme style, and
            // OnApplyTemplate would find no "image" part.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(EnumVisualizationControl),
                new FrameworkPropertyMetadata(typeof(EnumVisualizationControl)));
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="EnumVisualizationControl" /> class.
        /// </summary>
        public EnumVisualizationControl()
        {
            // An empty handler is attached so that Clicked can be raised without a null check.
            Clicked = (sender, args) => { };
        }

        #endregion

        #region Events

        /// <summary>
        ///     This event is triggered when this control has been clicked.
        /// </summary>
        public event EventHandler Clicked;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the enum type.
        /// </summary>
        public Type EnumType
        {
            get
            {
                return (Type)this.GetValue(EnumTypeProperty);
            }

            set
            {
                this.SetValue(EnumTypeProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the image source, that gets displayed if no icon could be found.
        /// </summary>
        public ImageSource MissingIcon
        {
            get
            {
                return (ImageSource)this.GetValue(MissingIconProperty);
            }

            set
            {
                this.SetValue(MissingIconProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the switch mode.
        /// </summary>
        public SwitchMode SwitchMode
        {
            get
            {
                return (SwitchMode)this.GetValue(SwitchModeProperty);
            }

            set
            {
                this.SetValue(SwitchModeProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        public object Value
        {
            get
            {
                return this.GetValue(ValueProperty);
            }

            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the visualizations.
        /// </summary>
        public IEnumerable Visualizations
        {
            get
            {
                return (IEnumerable)this.GetValue(VisualizationsProperty);
            }

            set
            {
                this.SetValue(VisualizationsProperty, value);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Called when the <see cref="EnumVisualizationControl" /> has been applied to the parent control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.image = (Image)this.GetTemplateChild("image");

            if (this.image == null)
            {
                // The template must contain an Image named "image". A template without it is
                // rejected immediately rather than showing nothing.
                throw new InvalidOperationException();
            }

            this.SetIcon();
        }

        /// <summary>
        ///     Called when the left mouse button was clicked.
        /// </summary>
        /// <param name="e">
        ///     Occurence arguments.
        /// </param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // A click does something only when EnumType, Value and Visualizations are all set.
            // Otherwise it is left unhandled and keeps bubbling.
            if (this.EnumType != null && this.Value != null && this.Visualizations != null)
            {
                if (this.SwitchMode == SwitchMode.NoSwitch)
                {
                    // In NoSwitch mode the value never changes. The click is only reported through
                    // Clicked.
                    this.Clicked(this, EventArgs.Empty);
                }
                else
                {
                    object value = this.GetNextEnumValue();
                    if (value != null)
                    {
                        // Setting Value triggers SetIcon through OnValueChanged, so the picture
                        // updates on its own.
                        this.Value = value;
                    }
                }

                e.Handled = true;
            }

            base.OnMouseLeftButtonDown(e);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Validates the enum type.
        /// </summary>
        /// <param name="value">
        ///     The new enum type.
        /// </param>
        /// <returns>
        ///     True if it is null or an enum type.
        /// </returns>
        private static bool OnValidateEnumType(object value)
        {
            var type = value as Type;

            // A null type is allowed so that the property can be cleared. Any non-enum type makes
            // SetValue throw.
            return type == null || type.IsEnum;
        }

        /// <summary>
        ///     Called when the value changes.
        /// </summary>
        /// <param name="value">
        ///     The new value.
        /// </param>
        /// <returns>
        ///     True if it is an enum value.
        /// </returns>
        private static bool OnValidateValue(object value)
        {
            if (value == null)
            {
                return true;
            }

            // Only enum values or null are accepted. The value is not checked against EnumType.
            return value.GetType().IsEnum;
        }

        /// <summary>
        ///     An event that occurs when the enum value changes.
        /// </summary>
        /// <param name="d">
        ///     The dependency object.
        /// </param>
        /// <param name="e">
        ///     The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.
        /// </param>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((EnumVisualizationControl)d).OnValueChanged(e);
        }

        /// <summary>
        ///     Get next enum value.
        /// </summary>
        /// <returns>
        ///     The enum value.
        /// </returns>
        private object GetNextEnumValue()
        {
            if (this.SwitchMode == SwitchMode.ByEnumValues || this.SwitchMode == SwitchMode.ByVisualizationIndex)
            {
                // ByEnumValue cycles in the order Enum.GetValues returns, which is sorted by
                // underlying value. ByVisualizationIndex cycles in the order of the
                // EnumVisualization entries and ignores any other item types.
                var values = this.SwitchMode == SwitchMode.ByEnumValues ? Enum.GetValues(this.EnumType).Cast<object>().ToList() : this.Visualizations != null ? this.Visualizations.OfType<EnumVisualization>().Select(v => v.Value).ToList() : new System.Collections.Generic.List<object>();
                var index = values.IndexOf(this.Value);
                // When Value is not in the list, IndexOf returns -1, which becomes 0, so the cycle
                // restarts at the first entry. At the end of the list the index wraps around. For
                // example, with 3 values, index 2 moves to 3 and wraps to 0.
                index++;
                if (index >= values.Count || index < 0)
                {
                    index = 0;
                }

                // An empty list leaves index 0 with no element, so null is returned. That happens when
                // Visualizations holds no EnumVisualization items.
                return values.Count == 0 ? null : values[index];
            }

            return this.Value;
        }

        /// <summary>
        ///     Called whenever the value changes.
        /// </summary>
        /// <param name="e">
        ///     The arguments.
        /// </param>
        private void OnValueChanged(DependencyPropertyChangedEventArgs e)
        {
            this.SetIcon();
        }

        /// <summary>
        ///     Sets the icon to the image.
        /// </summary>
        private void SetIcon()
        {
            if (this.image == null)
            {
                return;
            }

            if (this.Visualizations != null && this.Value != null)
            {
                foreach (EnumVisualization visualization in this.Visualizations.OfType<EnumVisualization>())
                {
                    // Equals compares boxed enum values by type and value, so a visualization only
                    // matches when its Value has the same enum type as the current Value.
                    if (Equals(visualization.Value, this.Value))
                    {
                        this.image.Source = visualization.Image;
                        this.image.Opacity = visualization.Opacity;
                        // An empty tooltip text is turned into null so that no empty tooltip box
                        // appears.
                        this.image.ToolTip = string.IsNullOrEmpty(visualization.TooltipText)
                            ? null
                            : visualization.TooltipText;
                        return;
                    }
                }
            }

            // When there is no match, the value is null or Visualizations is unset, the
            // MissingIcon is shown at full opacity with no tooltip.
            this.image.Source = this.MissingIcon;
            this.image.Opacity = 1d;
            this.image.ToolTip = null;
        }

        #endregion
    }
}
