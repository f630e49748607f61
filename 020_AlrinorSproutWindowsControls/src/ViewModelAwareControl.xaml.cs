namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Provides a control for displaying arbitrary view models on the UI
    /// which take their view depending on the rendering context.
    /// </summary>
    public partial class ViewModelAwareControl : UserControl
    {
        /// <summary>
        /// The dependency property used to display the decorated content.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", 
            typeof(object), 
            typeof(ViewModelAwareControl), 
            new PropertyMetadata(null, HandleValueChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelAwareControl"/> class.
        /// </summary>
        public ViewModelAwareControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>Value to display within this control e.g. a view model.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Reviewed. Suppression is OK here.")]
        public object Value
        {
            // Bindings and styles call SetValue directly and skip this wrapper. Any logic on
            // change must go in HandleValueChanged, not in the setter.
            get { return this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Runs only when the stored value actually changes. Assigning the same instance twice does
        /// not refresh the content.
        /// </summary>
        private static void HandleValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared, so the sender is cast and checked before use.
            var control = sender as ViewModelAwareControl;
            if (control != null)
            {
                // NewValue may be null. Passing null clears the hosted content.
                control.UpdateContent(e.NewValue);
            }
        }

        private void UpdateContent(object value)
        {
            // The value itself becomes the content, so WPF picks its view through data templates
            // in scope.
            this.ContentControl.Content = value;
        }
    }
}
