/*
 * A content control whose template pairs an edit text box with a drop-down button. OnApplyTemplate
 * looks up both template parts, hooks the button click and DataContext changes, and then binds the
 * text box. Each click on the button flips IsDropDownBoxOpen, which the template can react to.
 * Each DataContext change rebuilds the two-way binding from the text box to the TextPath member of
 * the new data context.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// The content control of item which can be edited.
    /// </summary>
    public class EditableDropDownItem : ContentControl
    {
        /// <summary>
        /// Starts false, and within this class only the drop-down button click changes it.
        /// </summary>
        public static readonly DependencyProperty IsDropDownBoxOpenProperty = DependencyProperty.Register(
            "IsDropDownBoxOpen",
            typeof(bool),
            typeof(EditableDropDownItem),
            new PropertyMetadata(false));

        /// <summary>
        /// Read only when the binding is built: it has no change callback, so a new value has no
        /// effect until the DataContext changes or the template is applied again.
        /// </summary>
        public static readonly DependencyProperty TextPathProperty = DependencyProperty.Register("TextPath", typeof(string), typeof(EditableDropDownItem), new PropertyMetadata(null));

        private System.Windows.Controls.Primitives.ButtonBase button;

        private TextBox textBox;

        /// <summary>
        /// Initializes static members of the <see cref="EditableDropDownItem" /> class.
        /// </summary>
        static EditableDropDownItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EditableDropDownItem), new FrameworkPropertyMetadata(typeof(EditableDropDownItem)));
        }

        public bool IsDropDownBoxOpen
        {
            get
            {
                return (bool)this.GetValue(IsDropDownBoxOpenProperty);
            }

            set
            {
                this.SetValue(IsDropDownBoxOpenProperty, value);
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
            this.textBox = this.GetTemplateChild("PART_EditTextBox") as TextBox;
            // The template must supply this part; UpdateBinding uses the text box without a null
            // check.
            if (this.textBox == null)
            {
                throw new NotImplementedException("PART_EditTextBox");
            }

            this.button = this.GetTemplateChild("PART_DropDownButton") as System.Windows.Controls.Primitives.ButtonBase;
            if (this.button == null)
            {
                throw new NotImplementedException("PART_DropDownButton");
            }

            this.button.Click += this.OnDropDownButtonClick;

            this.DataContextChanged += this.OnEditableDropDownItemDataContextChanged;

            base.OnApplyTemplate();

            // Runs after the part lookups so the text box exists when the first binding is set.
            this.UpdateBinding();
        }

        /// <summary>
        /// Called when [drop down button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnDropDownButtonClick(object sender, RoutedEventArgs e)
        {
            // Toggles on each click: false, then true, then false again.
            this.IsDropDownBoxOpen = !this.IsDropDownBoxOpen;
        }

        /// <summary>
        /// Called when [editable drop down item data context changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnEditableDropDownItemDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.UpdateBinding();
        }

        /// <summary>
        /// Updates the binding.
        /// </summary>
        private void UpdateBinding()
        {
            // Typing pushes text to the source 500 ms after the last change rather than on focus
            // loss, and data error notifications are not shown as validation errors.
            Binding binding = new Binding(this.TextPath)
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Delay = 500,
                ValidatesOnNotifyDataErrors = false
            };

            // Replaces any earlier binding on Text, so repeated calls leave only one binding.
            this.textBox.SetBinding(TextBox.TextProperty, binding);
        }
    }
}
