using System;

using Alrinor.Sprout.Math.Units;

using DependencyPropertyChangedEventArgs = System.Windows.DependencyPropertyChangedEventArgs;
using TextBox = System.Windows.Controls.TextBox;

namespace Alrinor.Sprout.Windows.Controls
{
    /// <summary>
    /// Editable textbox for a DateTime.
    /// </summary>
    /// <seealso cref="DateTimeBaseControl"/>
    public class DateTimeTextBox : DateTimeBaseControl
    {
        /// <summary>
        ///   Initializes static members of the <see cref="DateTimeTextBox" /> class.
        /// </summary>
        static DateTimeTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateTimeTextBox), new System.Windows.FrameworkPropertyMetadata(typeof(DateTimeTextBox)));
        }

        /// <summary>
        ///   When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
        ///   <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />.
        ///   In simplest terms, this means the method is called just before a UI element displays in an application.
        ///   For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The template must provide a TextBox named PART_InputTextBox, otherwise the control
            // cannot show its value.
            textBox = GetTemplateChild("PART_InputTextBox") as TextBox;
            if (textBox == null)
            {
                throw new NotImplementedException("PART_InputTextBox");
            }

            base.OnApplyTemplate();

            // The text is filled as soon as the template is applied, because values set before
            // that had no box to show them in.
            textBox.Text = DateTimeFormatter.Default.ToString(Value, DateTimeFormat);
        }


        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="dependencyPropertyChangedEventArgs">The dependency property changed event arguments.</param>
        protected override void PropertyChanged(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Property changes can arrive before the template is applied, when there is no box
            // yet; the text is then set in OnApplyTemplate.
            if (textBox != null)
            {
                textBox.Text = DateTimeFormatter.Default.ToString(Value, DateTimeFormat);
            }
        }

        #region Fields

        /// <summary>
        ///   Holds the input text box instance.
        /// </summary>
        private TextBox textBox;

        #endregion
    }
}
