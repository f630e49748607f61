namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Media;

    /// <summary>
    /// Represents a <see cref="ContentControl"/> that displays a <see cref="Color"/>.
    /// </summary>
    public class ColorPresenter : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="ColorProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            nameof(ColorPresenter.Color),
            typeof(Color?),
            typeof(ColorPresenter),
            new PropertyMetadata(
                default(Color?),
                ColorPresenter.OnColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="CornerRadiusProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            nameof(ColorPresenter.CornerRadius),
            typeof(CornerRadius),
            typeof(ColorPresenter),
            new PropertyMetadata(default(CornerRadius)));

        /// <summary>
        /// Identifies the <see cref="IsTransparentProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTransparentProperty = DependencyProperty.Register(
            nameof(ColorPresenter.IsTransparent),
            typeof(bool),
            typeof(ColorPresenter),
            new PropertyMetadata(false));

        /// <summary>
        /// Initializes static members of the <see cref="ColorPresenter"/> class.
        /// </summary>
        static ColorPresenter()
        {
            // Overrides the default style used by this control type with the global style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorPresenter),
                new FrameworkPropertyMetadata(typeof(ColorPresenter)));
        }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> that is displayed.
        /// </summary>
        public Color Color
        {
            // The property is registered as a nullable Color, so GetValue returns a boxed Color?
            // that is null until a colour is set; a null value reads as the default Color.
            get { return (Color?)this.GetValue(ColorPresenter.ColorProperty) ?? default(Color); }
            set { this.SetValue(ColorPresenter.ColorProperty, value); }
        }

        /// <summary>
        /// Radius for the swatch's rounded corners. It defaults to a zero radius, which gives
        /// square corners.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)this.GetValue(ColorPresenter.CornerRadiusProperty); }
            set { this.SetValue(ColorPresenter.CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Set by the Color change callback. It is true only when the colour's alpha channel is
        /// 0x00, so a colour with alpha 0x01 counts as not transparent.
        /// </summary>
        public bool IsTransparent
        {
            get { return (bool)this.GetValue(ColorPresenter.IsTransparentProperty); }
            set { this.SetValue(ColorPresenter.IsTransparentProperty, value); }
        }

        /// <summary>
        /// Invoked when the <see cref="ColorPresenter.ColorProperty"/> is changed.
        /// </summary>
        /// <param name="d">
        /// The <see cref="DependencyObject"/> on which the property has changed value.
        /// </param>
        /// <param name="e">
        /// Event data that is issued by any event that tracks changes to the effective value of
        /// the <see cref="ColorPresenter.ColorProperty"/>.
        /// </param>
        private static void OnColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Returns early if the callback fires for any object that is not a ColorPresenter.
            if (!(d is ColorPresenter source))
            {
                return;
            }

            // A null new value leaves IsTransparent as it was, so it keeps the result from the
            // last non-null colour.
            if (e.NewValue != null)
            {
                // Only alpha decides this, so the RGB channels are ignored. For example, ARGB
                // 00-FF-00-00 counts as transparent.
                source.IsTransparent = ((Color)e.NewValue).A.Equals(0x00);
            }
        }
    }
}
