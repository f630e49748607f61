namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System.Windows;
    using System.Windows.Controls;

    using global::Telerik.Windows.Controls;

    /// <summary>
    /// The drop down list box.
    /// </summary>
    public class DropDownListBox : RadComboBox
    {
        /// <summary>
        /// The is selection enabled property.
        /// </summary>
        public static readonly DependencyProperty IsSelectionEnabledProperty = DependencyProperty.Register(
            "IsSelectionEnabled", typeof(bool), typeof(DropDownListBox), new PropertyMetadata(true));

        /// <summary>
        /// Initializes static members of the <see cref="DropDownListBox"/> class.
        /// </summary>
        static DropDownListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropDownListBox), new FrameworkPropertyMetadata(typeof(DropDownListBox)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is selection enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is selection enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectionEnabled
        {
            get
            {
                return (bool)this.GetValue(IsSelectionEnabledProperty);
            }

            set
            {
                this.SetValue(IsSelectionEnabledProperty, value);
            }
        }

        /// <summary>
        /// The on selection changed.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // While selection is disabled, every selection change is undone by clearing
            // SelectedItem and no SelectionChanged event is raised.
            if (this.IsSelectionEnabled)
            {
                base.OnSelectionChanged(e);
            }
            else
            {
                // Clearing SelectedItem triggers this override again; that pass sets null again.
                this.SelectedItem = null;
            }
        }
    }
}
