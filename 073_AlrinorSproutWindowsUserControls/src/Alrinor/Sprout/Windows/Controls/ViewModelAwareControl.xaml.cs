using System.Windows;
using System.Windows.Controls;
namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// User Control to display the Ui Content for the View that is mapped to the View Model  specified.
    /// </summary>
    public partial class ViewModelAwareControl : System.Windows.Controls.UserControl
    {
        #region Fields

        /// <summary>
        /// Identifies the ValueProperty dependency property. 
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                nameof(Value),
                typeof(object),
                typeof(ViewModelAwareControl),
                new PropertyMetadata(null, OnValuePropertyChanged));
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ViewModelAwareControl class.
        /// </summary>
        public ViewModelAwareControl()
        {
            // This creates the named ContentControl that OnValueChanged writes to.
            InitializeComponent();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Value. 
        /// This is a ViewModel to be associated with a View. This property is set through binding.
        /// </summary>
        public object Value
        {
            get => GetValue(ValueProperty);
            // Bindings call SetValue directly and bypass this wrapper, so any logic added here
            // would not run for bound values. Such logic belongs in the change callback.
            set => SetValue(ValueProperty, value);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles Changes to the Value property.
        /// </summary>
        /// <param name="d">The dependency object that has changed.</param>
        /// <param name="e">The event args.</param>
        private static void OnValuePropertyChanged(
            object d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared by every instance, so the changed instance is
            // recovered from the sender.
            var candidate = d as ViewModelAwareControl;
            // A null value is ignored, so the control keeps showing the previous view instead of
            // clearing it. A non-null value replaces the previous content.
            if (candidate != null && e.NewValue != null)
            {
                candidate.OnValueChanged(e.NewValue);
            }
        }

        /// <summary>
        /// Handles Changes to the Value property.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object newValue)
        {
            // WPF picks the view for this view model through a DataTemplate matching its type.
            ContentControl.Content = newValue;
        }
        #endregion
    }
}
