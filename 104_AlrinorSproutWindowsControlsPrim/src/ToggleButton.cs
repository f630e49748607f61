namespace Alrinor.Sprout.Windows.Controls.Primitives
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    ///     Represents a toggle button that provides additional functionalities.
    /// </summary>
    public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// The corner radius property
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = 
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ToggleButton), new PropertyMetadata(default(CornerRadius)));

        /// <summary>
        ///     The image property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image",
            typeof(ImageSource),
            typeof(ToggleButton));

        /// <summary>
        ///     The image checked property.
        /// </summary>
        public static readonly DependencyProperty ImageCheckedProperty = DependencyProperty.Register(
            "ImageChecked",
            typeof(ImageSource),
            typeof(ToggleButton));

        /// <summary>
        ///     The 'is hover button' property.
        /// </summary>
        public static readonly DependencyProperty IsHoverButtonProperty = DependencyProperty.Register(
            "IsHoverButton",
            typeof(bool),
            typeof(ToggleButton),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        ///     The 'is toggle image active' property.
        /// </summary>
        public static readonly DependencyProperty IsToggleImageActiveProperty = DependencyProperty.Register(
            "IsToggleImageActive",
            typeof(bool),
            typeof(ToggleButton),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        ///     The size property.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size",
            typeof(ButtonSize),
            typeof(ToggleButton),
            new FrameworkPropertyMetadata((object)null));

        /// <summary>
        ///     The text property.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(ToggleButton));

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes static members of the <see cref="ToggleButton" /> class.
        /// </summary>
        static ToggleButton()
        {
            // Without this override the control keeps the base ToggleButton's default style key,
            // so a style keyed to this type would never be picked up by default and the extra
            // properties would have no template to show them.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToggleButton), new FrameworkPropertyMetadata(typeof(ToggleButton)));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get
            {
                // Unset, this returns default(CornerRadius), which is zero on all four corners, so
                // the button has square corners unless a radius is given.
                return (CornerRadius)this.GetValue(CornerRadiusProperty);
            }

            set
            {
                this.SetValue(CornerRadiusProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the image.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                // Unset, this returns null because the registration gives no default, so a
                // template must cope with there being no image.
                return (ImageSource)this.GetValue(ImageProperty);
            }

            set
            {
                this.SetValue(ImageProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the image used when the button is checked.
        /// </summary>
        public ImageSource ImageChecked
        {
            get
            {
                // Like Image, this is null until set; whether the template falls back to Image
                // when it is missing is decided in the template, not here.
                return (ImageSource)GetValue(ImageCheckedProperty);
            }

            set
            {
                SetValue(ImageCheckedProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the button should be highlighted when mouse is over it.
        /// </summary>
        public bool IsHoverButton
        {
            get
            {
                // Defaults to false from its metadata, so hover highlighting only happens when a
                // caller turns it on.
                return (bool)GetValue(IsHoverButtonProperty);
            }

            set
            {
                SetValue(IsHoverButtonProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the image should be toggled on checked state.
        /// </summary>
        public bool IsToggleImageActive
        {
            get
            {
                // Defaults to true from its metadata, so a checked button switches to ImageChecked
                // unless a caller turns this off.
                return (bool)GetValue(IsToggleImageActiveProperty);
            }

            set
            {
                SetValue(IsToggleImageActiveProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the button size.
        /// </summary>
        public Alrinor.Sprout.Windows.Controls.Primitives.ButtonSize Size
        {
            get
            {
                // The registered default is null; if ButtonSize is a value type, this cast would
                // fail on an unset property, so callers should not rely on reading Size before it
                // has been assigned.
                return (Alrinor.Sprout.Windows.Controls.Primitives.ButtonSize)this.GetValue(SizeProperty);
            }

            set
            {
                this.SetValue(SizeProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the text.
        /// </summary>
        public string Text
        {
            get
            {
                // Null until set, since the registration has no default value.
                return (string)this.GetValue(TextProperty);
            }

            set
            {
                this.SetValue(TextProperty, value);
            }
        }

        #endregion
    }
}
