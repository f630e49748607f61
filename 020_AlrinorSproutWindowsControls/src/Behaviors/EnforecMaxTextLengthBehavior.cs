using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behavior that enforces a maximum text length in a <see cref="NumericInputControl"/>.
    /// </summary>
    public class EnforecMaxTextLengthBehavior : Behavior<NumericInputControl>
    {
        private readonly int maxTextLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnforecMaxTextLengthBehavior"/>.
        /// </summary>
        /// <param name="maxTextLength">The maximum length of the text in the <see cref="NumericInputControl"/>.</param>
        public EnforecMaxTextLengthBehavior(int maxTextLength)
        {
            this.maxTextLength = maxTextLength;
        }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            AssociatedObject.PreviewTextInput += OnPreviewTextInput;
            base.OnAttached();
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            AssociatedObject.PreviewTextInput -= OnPreviewTextInput;
            base.OnDetaching();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Text typed while the length is already at or above the limit is dropped; paste and
            // programmatic changes do not go through this event and are not limited here.
            if (e.OriginalSource is TextBox textBox && textBox.Text.Length >= maxTextLength)
            {
                e.Handled = true;
            }
        }
    }
}
