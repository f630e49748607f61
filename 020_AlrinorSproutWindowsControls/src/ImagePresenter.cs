namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Media;

    using Alrinor.Sprout.ComponentModel;

    /// <summary>
    /// Represents an <see cref="ContentControl"/> that displays an  <see cref="ImageSource"/> with notification overlays.
    /// </summary>
    /// <remarks>
    /// A common use of this type is to bind its <see cref="Source"/> property to the <see
    /// cref="Binding.TargetNullValue"/> of a <see cref="Binding"/>. The <see
    /// cref="Binding.FallbackValue"/> property is used as a placeholder value while the binding
    /// is pending and the <see cref="Binding.TargetNullValue"/> property is used as a placeholder
    /// value when the bound value turns out to be null.
    /// </remarks>
    public class ImagePresenter : NotificationBaseControl
    {
        /// <summary>
        /// Identifies the <see cref="ImagePresenter.NotificationKindProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NotificationKindProperty = DependencyProperty.Register(
            nameof(ImagePresenter.NotificationKind),
            typeof(NotificationKind),
            typeof(ImagePresenter),
            new PropertyMetadata(NotificationKind.None));

        /// <summary>
        /// Identifies the <see cref="ImagePresenter.NotificationTextProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NotificationTextProperty = DependencyProperty.Register(
            nameof(ImagePresenter.NotificationText),
            typeof(string),
            typeof(ImagePresenter),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ImagePresenter.SourceProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            nameof(ImagePresenter.Source),
            typeof(ImageSource),
            typeof(ImagePresenter),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ImagePresenter.StretchProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register(
            nameof(ImagePresenter.Stretch),
            typeof(Stretch),
            typeof(ImagePresenter),
            new PropertyMetadata(Stretch.None));

        /// <summary>
        /// Initializes static members of the <see cref="ImagePresenter"/> class.
        /// </summary>
        static ImagePresenter()
        {
            // Overrides the default style used by this control type with the global style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ImagePresenter),
                new FrameworkPropertyMetadata(typeof(ImagePresenter)));
        }

        /// <summary>
        /// Gets the <see cref="NotificationKind"/> of the <see cref="ImagePresenter.Notification"/>.
        /// </summary>
        public NotificationKind NotificationKind
        {
            // Read-only to callers. It is set only from OnNotificationChanged, so it always
            // mirrors the current Notification.
            get { return (NotificationKind)this.GetValue(ImagePresenter.NotificationKindProperty); }
            // Private setter. It is a normal dependency property, not a read-only registration, so
            // a style or binding can still set it through SetValue.
            private set { this.SetValue(ImagePresenter.NotificationKindProperty, value); }
        }

        /// <summary>
        /// Gets the text of the <see cref="ImagePresenter.Notification"/>.
        /// </summary>
        public string NotificationText
        {
            // Mirrors Notification.Text. It becomes empty, not null, when the notification is
            // cleared.
            get { return (string)this.GetValue(ImagePresenter.NotificationTextProperty); }
            // Written only by OnNotificationChanged.
            private set { this.SetValue(ImagePresenter.NotificationTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ImageSource"/> to display.
        /// </summary>
        public ImageSource Source
        {
            // Null by default. Placeholders for a pending or null binding come from the binding's
            // FallbackValue and TargetNullValue.
            get { return (ImageSource)this.GetValue(ImagePresenter.SourceProperty); }
            set { this.SetValue(ImagePresenter.SourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that controls the <see cref="Stretch"/> mode of the <see cref="ImagePresenter.Source"/>.
        /// </summary>
        public Stretch Stretch
        {
            // Defaults to Stretch.None, so the image is shown at its own size unless a caller
            // changes this.
            get { return (Stretch)this.GetValue(ImagePresenter.StretchProperty); }
            set { this.SetValue(ImagePresenter.StretchProperty, value); }
        }

        /// <inheritdoc/>
        protected override void OnNotificationChanged(Notification notification)
        {
            // A cleared notification resets both mirrors, so the template shows no overlay instead
            // of stale text.
            if (notification == null)
            {
                // Set to the empty string rather than null, so bound text elements receive a
                // string.
                this.NotificationText = string.Empty;
                this.NotificationKind = NotificationKind.None;
            }
            else
            {
                // Text is assigned before Kind, so anything reacting to the Kind change already
                // sees the new text.
                this.NotificationText = notification.Text;
                this.NotificationKind = notification.Kind;
            }
        }
    }
}
