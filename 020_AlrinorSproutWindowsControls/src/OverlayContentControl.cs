namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Represents a content control with an overlay content.
    /// </summary>
    /// <remarks>
    /// See https://stackoverflow.com/a/18260234.
    /// </remarks>
    public class OverlayContentControl : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="OverlayContentControl.OverlayContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OverlayContentProperty = DependencyProperty.Register(
            nameof(OverlayContentControl.OverlayContent),
            typeof(FrameworkElement),
            typeof(OverlayContentControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="OverlayContentControl.OverlayContentVisibility"/> dependency
        /// property.
        /// </summary>
        public static readonly DependencyProperty OverlayContentVisibilityProperty = DependencyProperty.Register(
            nameof(OverlayContentControl.OverlayContentVisibility),
            typeof(Visibility),
            typeof(OverlayContentControl),
            new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Initializes static members of the <see cref="OverlayContentControl"/> class.
        /// </summary>
        static OverlayContentControl()
        {
            // Overrides the default style used by this control type with the global style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(OverlayContentControl),
                new FrameworkPropertyMetadata(typeof(OverlayContentControl)));
        }

        /// <summary>
        /// Gets or sets the overlay <see cref="FrameworkElement"/>.
        /// </summary>
        public FrameworkElement OverlayContent
        {
            // The element drawn over the main content. It is null by default, meaning there is no
            // overlay.
            get { return (FrameworkElement)this.GetValue(OverlayContentControl.OverlayContentProperty); }
            // The value is stored as it is given; the default template decides where it appears.
            set { this.SetValue(OverlayContentControl.OverlayContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Visibility"/> of the <see cref="OverlayContentControl.
        /// OverlayContent"/>.
        /// </summary>
        public Visibility OverlayContentVisibility
        {
            // The overlay is Collapsed by default, so it takes no layout space until a caller sets
            // this to Visible.
            get { return (Visibility)this.GetValue(OverlayContentControl.OverlayContentVisibilityProperty); }
            // Setting this does not change OverlayContent; the two properties are independent.
            set { this.SetValue(OverlayContentControl.OverlayContentVisibilityProperty, value); }
        }
    }
}
