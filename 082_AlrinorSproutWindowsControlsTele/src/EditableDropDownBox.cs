namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using global::Telerik.Windows.Controls;

    /// <summary>
    /// The items control of drop down item which can be edited.
    /// </summary>
    public class EditableDropDownBox : ItemsControl
    {
        public static readonly DependencyProperty TextPathProperty = DependencyProperty.Register("TextPath", typeof(string), typeof(EditableDropDownBox), new PropertyMetadata(null));

        /// <summary>
        /// SelectedItem is stored but nothing here connects it to the combo box; the change
        /// callback does nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem",
            typeof(object),
            typeof(EditableDropDownBox),
            new PropertyMetadata(
                null,
                OnSelectedItemPropertyChanged));

        private RadComboBox comboBox;

        private EditableDropDownItem editableDropDownItem;

        /// <summary>
        /// Initializes static members of the <see cref="EditableDropDownBox" /> class.
        /// </summary>
        static EditableDropDownBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EditableDropDownBox), new FrameworkPropertyMetadata(typeof(EditableDropDownBox)));
        }

        public object SelectedItem
        {
            get
            {
                return this.GetValue(SelectedItemProperty);
            }

            set
            {
                this.SetValue(SelectedItemProperty, value);
            }
        }

        public string TextPath
        {
            get
            {
                return (string)this.GetValue(TextPathProperty);
            }

            set
            {
                this.SetValue(TextPathProperty, value);
            }
        }

        public override void OnApplyTemplate()
        {
            // Both parts are required; a template missing either one throws when applied.
            this.comboBox = this.GetTemplateChild("PART_ComboBox") as RadComboBox;
            if (this.comboBox == null)
            {
                throw new NotImplementedException("PART_ComboBox");
            }

            this.editableDropDownItem = this.GetTemplateChild("PART_EditableDropDownItem") as EditableDropDownItem;
            if (this.editableDropDownItem == null)
            {
                throw new NotImplementedException("PART_EditableDropDownItem");
            }

            // Each time the drop-down closes the combo box is hidden, but it keeps its layout
            // space because Hidden is used instead of Collapsed.
            this.comboBox.DropDownClosed += this.OnComboBoxDropDownClosed;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Called when [selected item property changed].
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectedItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when [combo box drop down closed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnComboBoxDropDownClosed(object sender, EventArgs e)
        {
            this.comboBox.Visibility = Visibility.Hidden;
        }
    }
}
