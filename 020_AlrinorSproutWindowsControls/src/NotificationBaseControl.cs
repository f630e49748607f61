namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Alrinor.Sprout.ComponentModel;

    /// <summary>
    /// Represents a base <see cref="ContentControl"/> that displays a <see cref="Notification"/>
    /// with indicator images.
    /// </summary>
    public abstract class NotificationBaseControl : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="NotificationBaseControl.
        /// ImageErrorIndicatorProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageErrorIndicatorProperty = DependencyProperty.Register(
            nameof(NotificationBaseControl.ImageErrorIndicator),
            typeof(ImageSource),
            typeof(NotificationBaseControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NotificationBaseControl.
        /// ImageInfoIndicatorProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageInfoIndicatorProperty = DependencyProperty.Register(
            nameof(NotificationBaseControl.ImageInfoIndicator),
            typeof(ImageSource),
            typeof(NotificationBaseControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NotificationBaseControl.
        /// ImageProcessedIndicatorProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageProcessedIndicatorProperty = DependencyProperty.Register(
            nameof(NotificationBaseControl.ImageProcessedIndicator),
            typeof(ImageSource),
            typeof(NotificationBaseControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NotificationBaseControl.
        /// ImageWarningIndicatorProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageWarningIndicatorProperty = DependencyProperty.Register(
            nameof(NotificationBaseControl.ImageWarningIndicator),
            typeof(ImageSource),
            typeof(NotificationBaseControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="NotificationBaseControl.
        /// NotificationProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NotificationProperty = DependencyProperty.Register(
            nameof(NotificationBaseControl.Notification),
            typeof(Notification),
            typeof(NotificationBaseControl),
            new PropertyMetadata(
                null,
                NotificationBaseControl.OnNotificationPropertyChanged));

        /// <summary>
        /// Initializes static members of the <see cref="NotificationBaseControl"/> class.
        /// </summary>
        static NotificationBaseControl()
        {
            // Overrides the default style used by this control type with the global style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NotificationBaseControl),
                new FrameworkPropertyMetadata(typeof(NotificationBaseControl)));
        }

        /// <summary>
        /// Gets or sets the image error indicator.
        /// </summary>
        public ImageSource ImageErrorIndicator
        {
            // Null by default. A null image leaves the error indicator blank.
            get { return (ImageSource)this.GetValue(NotificationBaseControl.ImageErrorIndicatorProperty); }
            set { this.SetValue(NotificationBaseControl.ImageErrorIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image info indicator.
        /// </summary>
        public ImageSource ImageInfoIndicator
        {
            // Null by default. A null image leaves the info indicator blank.
            get { return (ImageSource)this.GetValue(NotificationBaseControl.ImageInfoIndicatorProperty); }
            set { this.SetValue(NotificationBaseControl.ImageInfoIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image processed indicator.
        /// </summary>
        public ImageSource ImageProcessedIndicator
        {
            // Null by default. A null image leaves the processed indicator blank.
            get { return (ImageSource)this.GetValue(NotificationBaseControl.ImageProcessedIndicatorProperty); }
            set { this.SetValue(NotificationBaseControl.ImageProcessedIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image warning indicator.
        /// </summary>
        public ImageSource ImageWarningIndicator
        {
            // Null by default. A null image leaves the warning indicator blank.
            get { return (ImageSource)this.GetValue(NotificationBaseControl.ImageWarningIndicatorProperty); }
            set { this.SetValue(NotificationBaseControl.ImageWarningIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Notification"/> to display.
        /// </summary>
        public Notification Notification
        {
            // Null by default. Changing it calls the derived class's OnNotificationChanged with
            // the new value, which may be null.
            get { return (Notification)this.GetValue(NotificationBaseControl.NotificationProperty); }
            // WPF runs the change callback only when the new value differs from the old one, so
            // setting the same instance again does not call OnNotificationChanged.
            set { this.SetValue(NotificationBaseControl.NotificationProperty, value); }
        }

        /// <summary>
        /// Invoked when the <see cref="NotificationBaseControl.NotificationProperty"/> is changed.
        /// </summary>
        /// <param name="d">
        /// The <see cref="DependencyObject"/> on which the property has changed value.
        /// </param>
        /// <param name="e">
        /// Event data that is issued by any event that tracks changes to the effective value of
        /// the <see cref="NotificationBaseControl.NotificationProperty"/>.
        /// </param>
        private static void OnNotificationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NotificationBaseControl)d).OnNotificationChanged((Notification)e.NewValue);
        }

        /// <summary>
        /// Raised when the value of the <see cref="NotificationBaseControl.NotificationProperty"/>
        /// property changed.
        /// </summary>
        /// <param name="notification">
        /// The new <see cref="Notification"/> value.
        /// </param>
        protected abstract void OnNotificationChanged(Notification notification);
    }
}
