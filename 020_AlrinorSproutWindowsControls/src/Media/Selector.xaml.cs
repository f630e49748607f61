namespace Alrinor.Sprout.Windows.Controls.Media
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    using Alrinor.Sprout.Media;

    /// <summary>
    /// The palette designer selector.
    /// </summary>
    public partial class Selector : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Stores the currently selected color.
        /// </summary>
        private Color currentColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="Selector"/> class.
        /// </summary>
        internal Selector()
        {
            // The constructor is internal, so only code in this assembly, such as its own XAML,
            // can create a Selector.
            this.InitializeComponent();
        }

        /// <summary>
        /// Host event when a property was changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the currently used brush.
        /// </summary>
        public System.Windows.Media.Brush CurrentBrush
        {
            get
            {
                // A new brush is built on every read from the current color, so holders of an
                // earlier brush do not see later changes.
                return new System.Windows.Media.SolidColorBrush(ToMediaColor(this.currentColor));
            }
        }
        
        /// <summary>
        /// Gets the currently used border brush.
        /// </summary>
        public System.Windows.Media.Brush CurrentBorderBrush
        {
            get
            {
                // The border is chosen by comparing against the default Color value.
                var backgroundColor = default(Color);
                if (backgroundColor == this.currentColor)
                {
                    // When the current color equals the default value, the border is black.
                    return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                }
                else
                {
                    return new System.Windows.Media.SolidColorBrush(ToMediaColor(backgroundColor));
                }
            }
        }
               
        /// <summary>
        /// The selected <see cref="Color"/> value. This is a alrinor.sprout.media <see cref="Color"/> instance.
        /// </summary>
        internal Color CurrentColor
        {
            get
            {
                return this.currentColor;
            }

            set
            {
                this.currentColor = value;
                // Both brushes are derived from currentColor, so both must be announced whenever
                // it changes.
                this.NotifyOfPropertyChange(() => this.CurrentBrush);
                this.NotifyOfPropertyChange(() => this.CurrentBorderBrush);
            }
        }

        /// <summary>
        /// Converts a color into the corresponding presentation color.
        /// </summary>
        /// <param name="color">The color which shall be converted.</param>
        /// <returns>The presentation color.</returns>
        private static System.Windows.Media.Color ToMediaColor(Color color)
        {
            // The channels are copied one by one into the WPF Color in ARGB order.
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
        
        /// <summary>
        /// Notifies the subscribers that the value for a property was updated.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="propertyLambda">The property which has been changed.</param>
        private void NotifyOfPropertyChange<TProperty>(System.Linq.Expressions.Expression<System.Func<TProperty>> propertyLambda)
        {
            // The handler is copied to a local first, so a subscriber leaving between the null
            // check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                // The lambda body must be a plain member access such as () => this.X. Any other
                // shape throws InvalidCastException.
                var memberExpression = (System.Linq.Expressions.MemberExpression)propertyLambda.Body;
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(memberExpression.Member.Name));
            }
        }
    }
}
